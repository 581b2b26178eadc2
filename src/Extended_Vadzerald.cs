using GameDataEditor;

/// <summary>
/// Skill extension that applies an APChange of +1 on init.
/// </summary>
public class Extended_Vadzerald : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        APChange = 1;
    }
}
