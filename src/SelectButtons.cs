/*
 * Builds a popup menu of buttons from ButtonData entries and keeps it in sync each frame. Init
 * clears old children, instantiates one prefab per entry, wires its click action and an optional
 * close-on-click, adds a tooltip when text is given, and then fits the panel on screen. Update
 * closes the whole popup when any mouse button is pressed outside an object tagged SelectButton,
 * unless ClickNoCancel is set, and greys out the labels of buttons that are not interactable.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class SelectButton_Btn : MonoBehaviour
{
    public Button mybtn;
    public TextMeshProUGUI Text;
    ButtonData MainData;
}

public class ButtonData
{
    public string Text;
    public UnityAction call;
    public bool NoDelete;
    public string ToolTipstring;
    public bool interact = true;
}

public class SelectButtons : UI
{
    public GameObject ButtonPrefab;
    public List<SelectButton_Btn> Buttons = new List<SelectButton_Btn>();
    public bool ClickNoCancel;

    public void Update()
    {
        if (!ClickNoCancel)
        {
            if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1) || Input.GetMouseButtonDown(2))
            {
                // A press with nothing selected, or with a selected object lacking the tag, counts
                // as a click outside the menu.
                if (EventSystem.current.currentSelectedGameObject == null || EventSystem.current.currentSelectedGameObject.tag != "SelectButton")
                {
                    SelfDestroy();
                }
            }
        }

        foreach (var a in Buttons)
        {
            if (a.mybtn.interactable)
            {
                a.Text.color = Color.white;
            }
            else
                a.Text.color = Color.gray;
        }
    }

    public void Init(List<ButtonData> buttons)
    {
        ChildClear.Clear(transform);
        Buttons.Clear();
        foreach (var a in buttons)
        {
            var btn = Instantiate(ButtonPrefab, transform).GetComponent<SelectButton_Btn>();
            if(a.call != null)
            {
                btn.mybtn.onClick.AddListener(a.call);
            }
            if (!a.NoDelete)
            {
                // Runtime listeners run in the order added, so the entry's own call runs before
                // the closing animation starts.
                btn.mybtn.onClick.AddListener(() => { Delete(); });
            }
            if (a.ToolTipstring != null)
            {
                btn.gameObject.AddComponent<SimpleTooltip>();
                btn.GetComponent<SimpleTooltip>().enabled = true;
                btn.GetComponent<SimpleTooltip>().TooltipString = a.ToolTipstring;
            }
            btn.Text.text = a.Text;
            btn.mybtn.interactable = a.interact;
            if(!a.interact)
            {
                btn.Text.color = Color.gray;
            }
            Buttons.Add(btn);
        }
        Misc.ScreenDetect(GetComponent<RectTransform>());
    }

    /// <summary>
    /// Closing here only starts the SelectButtonOff animation; this method does not destroy the
    /// object itself.
    /// </summary>
    public override void Delete()
    {
        GetComponent<Animator>().Play("SelectButtonOff");
    }
}
