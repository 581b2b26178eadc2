/*
 * Buff that stuns its holder until it ends. A holder on the ally side keeps it through one turn
 * update and loses it on the second; an enemy holder loses it on the first. The buff also ends
 * when a skill owned by the holder is discarded. Ending destroys the buff and adds
 * Buff_B_Common_CCRsis to the holder six times.
 */
using GameDataEditor;
using UnityEngine;
public class Common_Buff_Rest : Buff, IP_Discard
{
    public bool flag = false;
    public Common_Buff_Rest() { }
    public override string DescExtended()
    {
        // Only for an ally holder, and only when View is false, is the localized rest text with
        // the holder's name appended.
        if (View == false && BChar != null)
            if (BChar.Info.Ally == true)
            {
                return base.DescExtended() + "\n" + string.Format(I2.Loc.ScriptLocalization.UI_Battle_Buff.RestBuffDesc, BChar.Info.Name);
            }
        return base.DescExtended();
    }

    public override void TurnUpdate()
    {
        if (BChar.Info.Ally == true)
        {
            // flag records that the first turn update has already passed.
            if (flag == false)
            {
                flag = true;
            }
            else
            {
                Destr();
            }
        }
        else
        {
            Destr();
        }
    }

    public void Destr()
    {
        this.SelfDestroy();
        this.BChar.BuffAdd(GDEItemKeys.Buff_B_Common_CCRsis, this.BChar, false, 0, false, -1, false);
        this.BChar.BuffAdd(GDEItemKeys.Buff_B_Common_CCRsis, this.BChar, false, 0, false, -1, false);
        this.BChar.BuffAdd(GDEItemKeys.Buff_B_Common_CCRsis, this.BChar, false, 0, false, -1, false);
        this.BChar.BuffAdd(GDEItemKeys.Buff_B_Common_CCRsis, this.BChar, false, 0, false, -1, false);
        this.BChar.BuffAdd(GDEItemKeys.Buff_B_Common_CCRsis, this.BChar, false, 0, false, -1, false);
        this.BChar.BuffAdd(GDEItemKeys.Buff_B_Common_CCRsis, this.BChar, false, 0, false, -1, false);
    }

    public override void Init()
    {
        this.PlusStat.Stun = true;
    }

    public void Discard(bool Click, Skill skill)
    {
        if (skill.Master == this.BChar)
        {
            Destr();
        }
    }
}
