/*
 * Defensive enemy buffs. Protected grants 80 defence and removes itself once Usestate_F has no HP
 * left. B_Dochi grants 50 defence and counts hits from the opposing side. It changes the enemy's
 * sprite on each hit and removes itself after two.
 */
using UnityEngine;
using GameDataEditor;

public class Protected : Buff
{
    public Protected()
    {

    }

    public override void Init()
    {
        PlusStat.def = 80;
    }

    public override void FixedUpdate()
    {
        if (Usestate_F.HP <= 0)
        {
            SelfDestroy();
        }
    }
}

public class B_Dochi : Buff, IP_Hit
{
    public B_Dochi()
    {

    }

    public override void Init()
    {
        PlusStat.def = 50;

        base.Init();
    }

    public int Stack2 = 2;

    public void Hit(SkillParticle SP, int Dmg, bool Cri)
    {
        // Only hits from the opposing side count, so damage from the bearer's own side does not
        // wear the buff down.
        if (SP.UseStatus.Info.Ally != BChar.Info.Ally)
        {
            BattleEnemy MyBe = BChar as BattleEnemy;
            C_Dochi MyMono = MyBe.MyComponent as C_Dochi;

            // Stack2 starts at 2. The first counted hit sets it to 1 and shows Dochi2. The second
            // sets it to 0, shows Dochi1 and removes the buff.
            Stack2--;
            if (Stack2 == 1)
            {
                MyBe.ChangeSprite(MyMono.Dochi2);
            }
            if (Stack2 == 0)
            {
                MyBe.ChangeSprite(MyMono.Dochi1);
                SelfDestroy();
            }
        }
    }
}
