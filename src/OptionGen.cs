/*
 * Base window for an options page. Update enables Apply only while some option differs from its
 * last applied state, and Escape fires the Back button's click trigger. Apply commits every
 * option's current choice and calls SaveManager's OptionApply, and Open clears the description and
 * disables Apply.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.EventSystems;

public class OptionGen : MonoBehaviour
{
    public TextMeshProUGUI Desc;
    public OptionButton ApplyButton;
    public OptionButton BackButton;

    public List<ToggleOption> Options = new List<ToggleOption>();

    public virtual void Update()
    {
        bool i = false;
        foreach (var OO in Options)
        {
            if (OO.BeforeState != OO.NowState)
            {
                i = true;
                break;
            }
        }
        ApplyButton.Interactable = i;

        if (Input.GetKeyDown(KeyCode.Escape) )
        {
            BackButton.GetComponent<EventTrigger>().OnPointerClick(null);
        }
    }

    public virtual void Apply()
    {
        foreach (var OO in Options)
        {
            OO.BeforeState = OO.NowState;
        }

        SaveManager.savemanager.OptionApply(true, true);
    }

    public virtual void Back()
    {
    }

    public virtual void Open()
    {
        Desc.text = string.Empty;
        ApplyButton.Interactable = false;
    }
}
