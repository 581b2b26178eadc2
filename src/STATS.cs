/// <summary>
/// The stats Stat.StatChange can raise.
/// </summary>
public enum STATS
{
	ATK,
	DEF,
	CRI,
	DOD,
	HIT,
	REG
}
