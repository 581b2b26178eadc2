/*
 * Makes the holder invincible for as long as the buff lasts.
 */
using GameDataEditor;

public class B_Featheroflife : Buff
{
    public override void Init()
    {
        base.Init();
        PlusStat.invincibility = true;
    }
}
