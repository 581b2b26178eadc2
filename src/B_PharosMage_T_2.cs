/// <summary>
/// While this buff exists, it deletes every skill in the team's skill list whose Master is the
/// holder. It does this once on Awake and again every frame, so skills that character gains later
/// are removed as well.
/// </summary>
public class B_PharosMage_T_2 : Buff, IP_Awake
{
    public void Awake()
    {
        foreach (var skill in BChar.MyTeam.Skills)
        {
            if (skill.Master == BChar)
            {
                skill.Delete(false);
            }
        }
    }

    public override void FixedUpdate()
    {        
        foreach (var skill in BChar.MyTeam.Skills)
        {
            if (skill.Master == BChar)
            {
                skill.Delete(false);
            }            
        }        
    }
}
