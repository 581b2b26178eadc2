/*
 * Cursed variant with a second extra action. Init adds one action before the base adds its own, so
 * the bearer has two. Uncurse takes back the second action and drops one more queued cast of this
 * bearer, this time without calling CastingWaste.
 */
using UnityEngine;
using GameDataEditor;

public class B_CursedMob_0 : B_CursedMob
{
    public B_CursedMob_0()
    {

    }

    public override void Init()
    {
        // Added before base.Init so the base's ForceGetStat takes this extra action into account.
        BChar.Info.PlusActCount.Add(1);

        base.Init();

        BChar.Info.Name = "<color=red>" + new GDESpecialKeyData(GDEItemKeys.SpecialKey_SPK_CursedMob_0).Name + " " + BChar.Info.Name + "</color>";
    }

    public override void Uncurse()
    {
        base.Uncurse();
        if (BChar.Info.PlusActCount.Count >= 1)
        {
            BChar.Info.PlusActCount.RemoveAt(BChar.Info.PlusActCount.Count - 1);
        }
        for (int i = BattleSystem.instance.EnemyCastSkills.Count - 1; i >= 0; i--)
        {
            if (BattleSystem.instance.EnemyCastSkills[i].Usestate == BChar)
            {
                BattleSystem.instance.EnemyCastSkills.RemoveAt(i);
                break;
            }
        }
    }
}
