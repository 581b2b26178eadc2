/*
 * Shows a tooltip through ToolTipWindow while the pointer is over this UI element and removes it
 * on exit, passing the configured width, anchors and pivot.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using I2.Loc;


public class SimpleTooltip : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [TextArea]
    public string TooltipString;
    public LocalizedString ToolTipString_l2;
    public Vector2 Pivot;
    public int MaxWitdth;
    public Vector2 AnchorMin, AnchorMax;
    
    public virtual void OnPointerEnter(PointerEventData eventData)
    {
        // A width of 0 counts as unset. It is replaced by 350 and written back to the field, so
        // later hovers see 350.
        if(MaxWitdth == 0)
        {
            MaxWitdth = 350;
        }
        // The localized string is used when it converts to a non-empty string; otherwise the plain
        // TooltipString is used.
        if(string.IsNullOrEmpty(ToolTipString_l2))
            ToolTipWindow.NewToolTip(transform, TooltipString, MaxWitdth, AnchorMin, AnchorMax, Pivot);
        else
            ToolTipWindow.NewToolTip(transform, ToolTipString_l2, MaxWitdth, AnchorMin, AnchorMax, Pivot);
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        ToolTipWindow.ToolTipDestroy();
    }
    void Start()
    {

    }


    void Update()
    {
        
    }

}
