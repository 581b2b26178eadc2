/// <summary>
/// Names for tutorial numbers passed to TutorialSystem.TutorialFlag(int). Each value indexes both
/// NewSaveData.TutorialFlags and TutorialSystem.Tutorials. EnoughSoul opens the soul tutorial whose
/// follow-ups are 11 (CharStatV3) and 12 (CharacterWindow); DebugScript's F10 resets 3, 10, 11
/// and 12 together.
/// </summary>
public static class TutorialFlagCheck
{
	public const int OpenChest2 = 3;

	public const int DemoStartEnd = 4;

	public const int EnoughSoul = 10;
}
