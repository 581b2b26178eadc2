/*
 * Offers a rare skill to party members that have none and teaches the picked one. Each member
 * whose Skills and BasicSkill are all non-rare adds one random rare skill from GetMySkills. Every
 * offered skill is added to SkillPreView if absent, and then the same selection window and
 * SkillAdd callback as SkillBookCharacter are used.
 */
using System.Collections.Generic;
using UnityEngine;
using Film;
using DarkTonic.MasterAudio;
using GameDataEditor;


namespace UseItem
{
    public class SkillBookCharacter_Rare : UseitemBase
    {
        public override void Use()
        {
            List<Skill> TempSkill = new List<Skill>();
            List<BattleAlly> Temp2 = PlayData.Battleallys;
            BattleTeam Team = PlayData.TempBattleTeam;

            for (int i = 0; i < PlayData.TSavedata.Party.Count; i++)
            {
                // Becomes true if any of the member's skills, or its basic skill, is rare; such
                // members get no candidate.
                bool Origin = false;

                foreach (var item in PlayData.TSavedata.Party[i].Skills)
                {
                    if (item.Rare)
                    {
                        Origin = true;
                    }
                }

                if (PlayData.TSavedata.Party[i].BasicSkill.Rare)
                {
                    Origin = true;
                }

                if (!Origin)
                {
                    TempSkill.Add(Skill.TempSkill(PlayData.GetMySkills(PlayData.TSavedata.Party[i].KeyData, true).Random().KeyID, Temp2[i], Team));
                }
            }

            foreach (var item in TempSkill)
            {
                // The IsUnlock check keeps each key from being added to SkillPreView twice.
                if (!SaveManager.IsUnlock(item.MySkill.KeyID, SaveManager.NowData.unlockList.SkillPreView))
                {
                    SaveManager.NowData.unlockList.SkillPreView.Add(item.MySkill.KeyID);
                }
            }

            FieldSystem.DelayInput(BattleSystem.I_OtherSkillSelect(TempSkill, SkillAdd, I2.Loc.ScriptLocalization.System_Item.SkillAdd));
        }

        public void SkillAdd(SkillButton Mybutton)
        {
            Mybutton.Myskill.Master.Info.UseSoulStone(Mybutton.Myskill);
            UIManager.inst.CharstatUI.GetComponent<CharStatV3>().SkillUPdate();
        }
    }
}
