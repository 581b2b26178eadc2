/*
 * Cursed variant with only the base effects plus its own red name prefix.
 */
using UnityEngine;
using GameDataEditor;
using DarkTonic.MasterAudio;

public class B_CursedMob_4 : B_CursedMob
{
    public B_CursedMob_4()
    {

    }

    public override void Init()
    {
        base.Init();

        BChar.Info.Name = "<color=red>" + new GDESpecialKeyData(GDEItemKeys.SpecialKey_SPK_CursedMob_4).Name + " " + BChar.Info.Name + "</color>";
    }
}
