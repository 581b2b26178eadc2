/*
 * Reaper boss passive. At battle start it queues the boss's opening line and places the Reaper
 * battle UI prefab on the main canvas. Every frame it makes sure the ally skill list carries a
 * SkillExtended_Reaper_Ex_0 mark, and it gives Buff_B_Reaper_3 to each living non-boss enemy that
 * lacks it. The boss AI's TargetSelect aims at the owner of the marked skill.
 */
using DarkTonic.MasterAudio;
using UnityEngine;

public class B_Enemy_Boss_Reaper_P : Buff, IP_BattleStart_Ones
{
    /// <summary>
    /// Set by B_Enemy_Boss_Reaper_P_0 when it plays the Reaper's first-hit line, so that line plays
    /// only once while this buff exists.
    /// </summary>
    public bool firsthit;
    public void BattleStart(BattleSystem Ins)
    {
        BattleSystem.DelayInput(BattleText.InstBattleText_Co(BChar, I2.Loc.ScriptLocalization.CharText_Enemy_Reaper.Battlestart));

        Object.Instantiate(new GameDataEditor.GDEGameobjectDatasData(GameDataEditor.GDEItemKeys.GameobjectDatas_GUI_ReaperBattleUI).Gameobject, BattleSystem.instance.MainUICanvas.transform);
    }
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        if (!(BattleSystem.instance == null) && !(BattleSystem.instance.AllyTeam == null))
        {
            // The scan stops at the first skill that already has the mark, or it marks the first
            // skill whose owner is neither Lucy nor a dummy. For example, with skills [Lucy's,
            // A's, B's] and none marked, A's skill gets the mark. SkillExtended_Reaper_Ex_0 then
            // removes any later duplicates.
            for (int i = 0; i < BattleSystem.instance.AllyTeam.Skills.Count; i++)
            {
                if(BattleSystem.instance.AllyTeam.Skills[i].ExtendedFind("SkillExtended_Reaper_Ex_0") != null)
                {
                    break;
                }
                if (BattleSystem.instance.AllyTeam.Skills[i].ExtendedFind("SkillExtended_Reaper_Ex_0") == null
                    && !BattleSystem.instance.AllyTeam.Skills[i].Master.IsLucy
                    && !BattleSystem.instance.AllyTeam.Skills[i].Master.Dummy)
                { 
                    BattleSystem.instance.AllyTeam.Skills[i].ExtendedAdd(Skill_Extended.DataToExtended(GameDataEditor.GDEItemKeys.SkillExtended_Reaper_Ex_0));
                    break;
                }
            }
            foreach (BattleEnemy item in BattleSystem.instance.EnemyTeam.AliveChars)
            {
                // The BuffFind check means each enemy gets Buff_B_Reaper_3 added once by this
                // passive. That buff then adds its own stacks at each turn end.
                if (!item.Boss && !item.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Reaper_3))
                {
                    item.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_Reaper_3, BChar);
                }
            }
        }
    }
}
