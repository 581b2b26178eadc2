/// <summary>
/// Values of Option.Difficulty: 0 normal, 1 casual, 2 the hardest setting (expert).
/// </summary>
public enum Difficulty
{
	Normal,
	Casual,
	Hell
}
