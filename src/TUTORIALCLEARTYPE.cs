/// <summary>
/// What the player must do to close a tutorial step.
/// </summary>
public enum TUTORIALCLEARTYPE
{
	MOVE,
	INTERECT,
	OPENSTAT
}
