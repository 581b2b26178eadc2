/// <summary>
/// Buff that adds 10 barrier HP to its holder when it is initialized.
/// </summary>
public class Common_Buff_DefultSkill_2 : Buff
{
    public Common_Buff_DefultSkill_2() { }

    public override void Init()
    {
        base.Init();
        this.BarrierHP += 10;
    }
}
