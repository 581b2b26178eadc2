/// <summary>
/// Skill options that get their own explanation box beside a skill tooltip.
/// </summary>
public enum SKILLOPTION
{
	BASIC,
	CHAINHEAL,
	COUNTING,
	EXCEPT,
	ONETIME,
	SWIFT,
	TRACK,
	IGNORETAUNT,
	FIXED,
	VOID
}
