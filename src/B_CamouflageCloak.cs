/*
 * Grants perfect dodge, then removes itself on the holder's first dodge.
 */
using GameDataEditor;

public class B_CamouflageCloak : Buff, IP_Dodge
{
    public void Dodge(BattleChar Char, SkillParticle SP)
    {
        SelfDestroy();
    }
    public override void Init()
    {
        base.Init();
        PlusStat.PerfectDodge = true;
    }
}
