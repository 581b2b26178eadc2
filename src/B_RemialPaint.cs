/*
 * Shows and applies a damage tick of 20 percent of maxhp, truncated, while HP stays above that
 * amount.
 */
using GameDataEditor;

public class B_RemialPaint : Buff
{
    public override string DescExtended()
    {
        return base.DescExtended().Replace("&b", ((int)(BChar.GetStat.maxhp * 0.2f)).ToString()).Replace("&a", ((int)(BChar.GetStat.maxhp * 0.2f)).ToString());
    }
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        // Example: maxhp 47 gives 9.4, so HP 10 keeps a tick of 9 and HP 9 sets it to 0.
        if (BChar.HP > BChar.GetStat.maxhp * 0.2f)
        {
            PlusDamageTick = (int)(BChar.GetStat.maxhp * 0.2f);
        }
        else
        {
            PlusDamageTick = 0;
        }
    }
}
