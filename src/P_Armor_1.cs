/*
 * One-shot guard buff. It grants PerfectShield and removes itself after the first hit of at least
 * 1 damage from an attacker without Buff_B_Armor_0_T, showing a localized guard text.
 */
using UnityEngine;

public class P_Armor_1 : Buff ,IP_Hit
{
    public P_Armor_1()
    {

    }

    public override void Init()
    {
        this.PlusStat.PerfectShield = true;
        base.Init();
    }

    public void Hit(SkillParticle SP, int Dmg, bool Cri)
    {
        if (Dmg >= 1)
            if (SP.UseStatus.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Armor_0_T,false) == false)
        {
            GameObject A = Misc.UIInst(this.BChar.BattleInfo.EffectView);
            // The text appears at the character's position for allies and at the top position for
            // enemies.
            if (this.BChar.Info.Ally == true)
            {
                A.transform.position = this.BChar.GetPos();
            }
            else
            {
                A.transform.position = this.BChar.GetTopPos();
            }
            A.GetComponent<EffectView>().TextOut(this.BChar.Info.Ally, I2.Loc.ScriptLocalization.CharText_ArmorBoss.Guard);
            this.SelfDestroy();
        }
    }

}
