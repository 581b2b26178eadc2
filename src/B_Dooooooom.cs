/*
 * Whenever the holder uses one of its own skills, a Misc.RandomPer(100, 15) roll may waste a
 * random team skill.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using UnityEngine;

public class B_Dooooooom : Buff, IP_SkillUseHand_Team
{
    public void SKillUseHand_Team(Skill skill)
    {
        if(skill.Master == BChar && Misc.RandomPer(100,15))
        {
            BChar.MyTeam.Skills.Random().MyButton.Waste();
        }
    }
}
