/// <summary>
/// Each fixed update marks the owning skill NotCount when it is a basic skill.
/// </summary>
public class Extended_Defult : Skill_Extended
{
	public override void FixedUpdate()
	{
		if (this.MySkill.BasicSkill)
		{
			this.MySkill.NotCount = true;
		}
	}
}
