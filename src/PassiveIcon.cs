/*
 * Shows a tooltip while the pointer is over a character's passive icon and removes it when the
 * pointer leaves.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.EventSystems;
/// <summary> 사이드 버튼 이벤트 </summary>
public class PassiveIcon : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public CharacterWindow mywindow;
    /// <summary> 커서 올릴 시 툴팁 생성 </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        string descript = string.Empty;
        // Characters at LV 2 or above, and the Phoenix and Mement characters at any level, get the
        // PassiveUnlock panel. Others get only the localized PassiveLevel text.
        if (mywindow.AllyCharacter.Info.LV >= 2 || mywindow.AllyCharacter.Info.GetData.Key == GameDataEditor.GDEItemKeys.Character_Phoenix || mywindow.AllyCharacter.Info.GetData.Key == GameDataEditor.GDEItemKeys.Character_Mement)
        {

            PassiveUnlock passiveUnlock = ToolTipWindow.WindowToolTip(mywindow.CharStat.UnlockObject).GetComponent<PassiveUnlock>();
            // With raycasts off, the panel cannot take the pointer away from this icon, so it does
            // not trigger OnPointerExit by itself.
            passiveUnlock.GetComponent<CanvasGroup>().blocksRaycasts = false;
            passiveUnlock.Init(mywindow.AllyCharacter.Info);
        }
        else
        {
            descript = ScriptLocalization.UI_CharInfo.PassiveLevel;
            ToolTipWindow.NewToolTip(transform, descript, 350, Vector2.zero, Vector2.zero, Vector2.zero);
        }
    }
    /// <summary> 커서 내릴시 툴팁 제거 </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        // The same call removes either kind of tooltip.
        ToolTipWindow.ToolTipDestroy();
    }
  
}
