/*
 * Offers a choice of character skills and teaches the picked one. Use walks the party in order,
 * taking two candidates for CharInfo and one for each other member, each from the rare pool when
 * Misc.RandomPer(200, 1) is true and the regular pool otherwise. The list reaches
 * BattleSystem.I_OtherSkillSelect through FieldSystem.DelayInput, and the SkillAdd callback
 * teaches the chosen skill through UseSoulStone and refreshes the stat window.
 */
using System.Collections.Generic;
using UnityEngine;
using Film;
using DarkTonic.MasterAudio;
using GameDataEditor;


namespace UseItem
{
    public class SkillBookCharacter : UseitemBase
    {

        public override void Use(Character CharInfo)
        {
            List<Skill> TempSkill = new List<Skill>();
            // Battleallys is read with the party index, so entry i must be the ally for party
            // member i.
            List<BattleAlly> Temp2 = PlayData.Battleallys;
            BattleTeam Team = PlayData.TempBattleTeam;

            for (int i = 0; i < PlayData.TSavedata.Party.Count; i++)
            {
                if (CharInfo == PlayData.TSavedata.Party[i])
                {
                    List<GDESkillData> CharacterSkillNoOverLap = PlayData.GetCharacterSkillNoOverLap(PlayData.TSavedata.Party[i], false);
                    List<GDESkillData> RareCharacterSkillNoOverLap = PlayData.GetCharacterSkillNoOverLap(PlayData.TSavedata.Party[i], true);

                    // Both pools are shuffled before Dequeue takes the two candidates.
                    CharacterSkillNoOverLap = BattleTeam.Shuffle<GDESkillData>(CharacterSkillNoOverLap);
                    RareCharacterSkillNoOverLap = BattleTeam.Shuffle<GDESkillData>(RareCharacterSkillNoOverLap);

                    for (int j = 0; j < 2; j++)
                    {
                        if (Misc.RandomPer(200, 1))
                        {
                            TempSkill.Add(Skill.TempSkill(RareCharacterSkillNoOverLap.Dequeue().KeyID, Temp2[i], Team));
                        }
                        else
                        {
                            TempSkill.Add(Skill.TempSkill(CharacterSkillNoOverLap.Dequeue().KeyID, Temp2[i], Team));
                        }
                    }

                    // Skips the single draw below, so CharInfo gets only its two candidates.
                    continue;
                }

                if (Misc.RandomPer(200, 1))
                {
                    TempSkill.Add(Skill.TempSkill(PlayData.GetCharacterSkillNoOverLap(PlayData.TSavedata.Party[i],true).Random().KeyID, Temp2[i], Team));
                }
                else
                {
                    TempSkill.Add(Skill.TempSkill(PlayData.GetCharacterSkillNoOverLap(PlayData.TSavedata.Party[i], false).Random().KeyID, Temp2[i], Team));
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
