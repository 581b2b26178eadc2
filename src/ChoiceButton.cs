/*
 * Drives one dialogue choice button. Clicking passes its option to currentDialogue, plays the exit
 * animation on the parent and sets EndFlag, which stops the hover, press and leave animations from
 * replaying.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using TMPro;

public class ChoiceButton : MonoBehaviour
{
    public TextMeshProUGUI text;
    [HideInInspector]
    public Dialogue currentDialogue;
    [HideInInspector]
    public ConversationOption option;

    public Animator MyAni;
    public int MyNum;
    public bool EndFlag = false;

    public Color NomalColor;

    public void Start()
    {
    }

    public void CallOption()
    {
        if (option != null)
        {
            MasterAudio.PlaySound("SE_ClickButton");
            transform.parent.GetComponent<Animator>().Play("Choice butten_exit");
            MyAni.Play("Choice butten mouse over");
            currentDialogue.CallOption(option);
            EndFlag = true;
            // Clears both dialogue start flags once an option is taken.
            UIManager.inst.TextDialogue.TextStart = false;
            UIManager.inst.TextDialogue.ChoiceStart = false;
        }
    }

    /// <summary>
    /// Clearing option makes later CallOption calls do nothing.
    /// </summary>
    public void Disable()
    {
        text.color = UnityEngine.Color.gray;
        option = null;
    }

    public void Down()
    {
        
        if (!EndFlag)
            MyAni.Play("Choice butten mouse click");
    }

    public void Enter()
    {
        if (!EndFlag)
            MyAni.Play("Choice butten mouse over");
    }

    /// <summary>
    /// Hovering reports MyNum to the text dialogue's OptionKeySelect.
    /// </summary>
    public void MouseEnter()
    {
        if (!EndFlag)
        UIManager.inst.TextDialogue.OptionKeySelect(MyNum);
    }

    public void Exit()
    {
        if (!EndFlag)
            MyAni.Play("Choice butten mouse off");
    }
}
