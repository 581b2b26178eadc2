/*
 * On the first click during a battle, if the Queen character is alive on the ally team, heals her
 * through the ally dummy character. It then queues a line of battle text followed by a one-second
 * real-time wait. The flag is set only after a successful trigger, so clicks made while the Queen
 * is not alive leave it free to fire later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class HuzEasterEgg : MonoBehaviour, IPointerClickHandler
{
    private bool flag = false;
    public void OnPointerClick(PointerEventData eventData)
    {
        if(!flag && BattleSystem.instance != null)
        {
            if(BattleSystem.instance.AllyTeam.AliveChars.Find(a => a.Info.KeyData == GameDataEditor.GDEItemKeys.Character_Queen) != null)
            {
                var QueenChar = BattleSystem.instance.AllyTeam.AliveChars.Find(a => a.Info.KeyData == GameDataEditor.GDEItemKeys.Character_Queen);
                QueenChar.Heal(BattleSystem.instance.AllyTeam.DummyChar, 0, 10, 0);
                BattleSystem.DelayInput(Easter(QueenChar));

                flag = true;
            }
        }
       
    }
    public IEnumerator Easter(BattleChar PhoenixChar)
    {
        yield return BattleText.InstBattleTextAlly_Co(PhoenixChar, PhoenixChar.Info.GetData.Text_Field_Potion_P[0], true);

        yield return new WaitForSecondsRealtime(1);
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
