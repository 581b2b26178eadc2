/*
 * Cursed variant with 100 more MaxHP and an enlarged model. FixedUpdate keeps the model at 1.1
 * scale every frame until Uncurse sets it back to 1 and sets flag, which stops the enlargement
 * from being reapplied.
 */
using UnityEngine;
using GameDataEditor;
using DarkTonic.MasterAudio;

public class B_CursedMob_1 : B_CursedMob
{
    private bool flag;

    public B_CursedMob_1()
    {

    }

    public override void FixedUpdate()
    {
        if (!flag)
            (BChar as BattleEnemy).CharObject.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
    }

    public override void Init()
    {
        // Set before base.Init so the base's ForceGetStat counts this MaxHP bonus along with its
        // own.
        PlusPerStat.MaxHP += 100;

        base.Init();

        BChar.Info.Name = "<color=red>" + new GDESpecialKeyData(GDEItemKeys.SpecialKey_SPK_CursedMob_1).Name + " " + BChar.Info.Name + "</color>";
    }

    public override void Uncurse()
    {
        base.Uncurse();
        (BChar as BattleEnemy).CharObject.transform.localScale = new Vector3(1, 1, 1);
        flag = true;
    }
}
