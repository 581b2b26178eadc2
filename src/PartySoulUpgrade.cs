using System;

/// <summary>
/// Soul upgrades bought during a run (levels, starting at 0), saved inside TempSaveData.
/// </summary>
[Serializable]
public struct PartySoulUpgrade
{
	public int AP;

	public int SPD;

	public int SkillDraw;

	public int SkillSlot;
}
