/*
 * Shows how many waits the ally team has left and spends one on a left click, handing the turn to
 * the enemy.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using DarkTonic.MasterAudio;

public class WaitButton : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler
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

        Num.text = BattleSystem.instance.AllyTeam.WaitCount.ToString();
        // The count's parent object is hidden when no waits remain.
        if (BattleSystem.instance.AllyTeam.WaitCount == 0)
        {
            Num.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            Num.transform.parent.gameObject.SetActive(true);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            if (BattleSystem.instance.ActWindow.On)
            {
                // Acts only while the action window is open and at least one wait remains, so
                // WaitCount never drops below zero from here.
                if (BattleSystem.instance.AllyTeam.WaitCount >= 1)
                {
                    BattleSystem.instance.AllyTeam.WaitCount--;
                    BattleSystem.instance.AllyTeam.TurnActionNum++;
                    
                    MasterAudio.PlaySound("WaitButton");
                    // The coroutine is started on BattleSystem rather than on this button, so its
                    // lifetime follows BattleSystem's.
                    BattleSystem.instance.StartCoroutine(BattleSystem.instance.EnemyTurn(false));
                }
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // As on the discard button, pointer animations are skipped while WasteMode is on.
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
