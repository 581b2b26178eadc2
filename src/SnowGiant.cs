/*
 * Snow Giant chain. When a bearer of B_SnowGiant_P dies, SnowGiant_1 is summoned, and a bearer of
 * B_SnowGiant_1_P summons SnowGiant_2 on death. When Init sees B_SnowGiant_1_0 at exactly 2
 * stacks, it kills its bearer with Dead(true) and summons SnowGiant_0.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;

public class B_SnowGiant_P : Buff, IP_Dead
{
    public void Dead()
    {
        BattleSystem.instance.StartCoroutine(BattleSystem.instance.NewEnemyAutoPos(GDEItemKeys.Enemy_S3_SnowGiant_1));
    }
}

public class B_SnowGiant_1_P : Buff, IP_Dead
{
    public void Dead()
    {
        BattleSystem.instance.StartCoroutine(BattleSystem.instance.NewEnemyAutoPos(GDEItemKeys.Enemy_S3_SnowGiant_2));
    }
}

public class B_SnowGiant_1_0 : Buff
{
    public override void Init()
    {
        base.Init();

        if (StackNum == 2)
        {
            BChar.Dead(true);
            BattleSystem.instance.StartCoroutine(BattleSystem.instance.NewEnemyAutoPos(GDEItemKeys.Enemy_S3_SnowGiant_0));
        }
    }
}

public class B_SnowGiant_2 : Buff
{
    public override void Init()
    {
        base.Init();
        // The dodge change is -5 plus the stack count: 1 stack gives -4 dodge and 3 stacks give
        // -2.
        PlusStat.dod = -5 + StackNum;
    }
}
