/*
 * Controls the discard toggle, WasteMode on BattleSystem, and its button. Update shows the discard
 * count and turns WasteMode on while Left Shift is held outside target selection. By comparing
 * against BeforeMode, it plays the on or off animation on every wasteable skill button once per
 * change. Clicks toggle the mode, and Quit turns it off.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using DarkTonic.MasterAudio;

public class TrashButton : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler,IPointerDownHandler
{
    public Animator Ani;
    public bool BeforeMode;
    public Text Num;

    void Update()
    {
        if (BattleSystem.instance == null)
        {
            return;
        }

        Num.text = BattleSystem.instance.AllyTeam.DiscardCount.ToString();
        // The count's parent object is hidden when nothing has been discarded.
        if (BattleSystem.instance.AllyTeam.DiscardCount == 0)
        {
            Num.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            Num.transform.parent.gameObject.SetActive(true);
        }



        if (BattleSystem.instance.WasteMode)
        {
            Ani.SetTrigger("Click");
        }
        // Holding Left Shift forces the mode on every frame, so while it is held neither Escape
        // nor a click can turn it off. Escape only takes effect once Shift is up.
        if (Input.GetKey(KeyCode.LeftShift) && !BattleSystem.instance.TargetSelecting)
        {
            BattleSystem.instance.WasteMode = true;
        }
        else if (Input.GetKeyUp(KeyCode.LeftShift) || Input.GetKey(KeyCode.Escape))
        {
            BattleSystem.instance.WasteMode = false;
            Ani.SetTrigger("Nomal");
            Ani.ResetTrigger("Click");
        }

        // BeforeMode is written at the end of Update, so the per-button animations play once per
        // change, whether that change came from Shift, a click or Quit.
        if (BeforeMode != BattleSystem.instance.WasteMode)
        {
            if (BattleSystem.instance.WasteMode)
            {
                // Entering the mode cancels any target selection in progress.
                BattleSystem.instance.TargetSelectCancel();
                SkillButton[] SkillButtons = BattleSystem.instance.ActWindow.Window.GetComponentsInChildren<SkillButton>();
                foreach (SkillButton But in SkillButtons)
                {
                    if (But.CanWaste)
                    {
                        But.WasteButton.GetComponent<Animator>().Play("TrashButton_On");
                    }
                }
            }
            else
            {
                SkillButton[] SkillButtons = BattleSystem.instance.ActWindow.Window.GetComponentsInChildren<SkillButton>();
                foreach (SkillButton But in SkillButtons)
                {
                    if (But.CanWaste)
                    {
                        But.WasteButton.GetComponent<Animator>().Play("TrashButton_Off");
                    }
                }
            }
        }

        BeforeMode = BattleSystem.instance.WasteMode;
    }

    public void Quit()
    {
        BattleSystem.instance.WasteMode = false;
        Ani.SetTrigger("Nomal");
        Ani.ResetTrigger("Click");
    }

    public void WasteAfter()
    {
        SkillButton[] SkillButtons = BattleSystem.instance.ActWindow.Window.GetComponentsInChildren<SkillButton>();
        foreach (SkillButton But in SkillButtons)
        {
            // Only buttons that went from wasteable to not wasteable get the off animation. All
            // others keep their current state.
            if (But.CanWaste != But.BeforeWaste)
            {
                if (But.CanWaste == false)
                {
                    But.WasteButton.GetComponent<Animator>().Play("TrashButton_Off");
                }
            }
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            BattleSystem.instance.WasteMode = !BattleSystem.instance.WasteMode;
            if (BattleSystem.instance.WasteMode == false)
            {
                Ani.SetTrigger("Nomal");
                Ani.ResetTrigger("Click");
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Pointer effects are skipped in WasteMode so that hover and exit triggers do not replace
        // the held Click state.
        if (!BattleSystem.instance.WasteMode)
        {
            Ani.SetTrigger("Click");
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (!BattleSystem.instance.WasteMode)
        {
            Ani.ResetTrigger("Nomal");
            Ani.SetTrigger("Over");
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (!BattleSystem.instance.WasteMode)
        {
            Ani.SetTrigger("Nomal");
        }
    }
}
