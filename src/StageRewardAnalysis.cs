/// <summary>
/// Holds five float reward totals (key, gold, heal, soul, equip). Each operator changes the left
/// operand's fields in place and returns that same object, so `a + b` also alters `a`. Division by
/// the int divides every field, and dividing by zero yields infinity or NaN.
/// </summary>
public class StageRewardAnalysis
{
	public float Key;
	public float Gold;
	public float Heal;
	public float Soul;
	public float Equip;
	public static StageRewardAnalysis operator +(StageRewardAnalysis a, StageRewardAnalysis b)
	{
		StageRewardAnalysis result = a;
		a.Key += b.Key;
		a.Gold += b.Gold;
		a.Heal += b.Heal;
		a.Soul += b.Soul;
		a.Equip += b.Equip;
		return result;
	}

	public static StageRewardAnalysis operator -(StageRewardAnalysis a, StageRewardAnalysis b)
	{
		StageRewardAnalysis result = a;
		a.Key -= b.Key;
		a.Gold -= b.Gold;
		a.Heal -= b.Heal;
		a.Soul -= b.Soul;
		a.Equip -= b.Equip;
		return result;
	}

	public static StageRewardAnalysis operator /(StageRewardAnalysis a, int num)
	{
		StageRewardAnalysis result = a;
		a.Key /= num;
		a.Gold /= num;
		a.Heal /= num;
		a.Soul /= num;
		a.Equip /= num;
		return result;
	}
}
