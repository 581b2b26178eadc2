using System;

/// <summary>
/// An inventory or passive item in the run save (TempSaveData.ItemToData): its key and stack, the
/// charge of an active item, and for a skill book the key of its skill. Skill is true for a skill
/// book and IsSkill then holds the skill key.
/// </summary>
[Serializable]
public class Data_Item
{
	public string Key;

	public int Stack;

	public int ChargeNow;

	public bool Active;

	public bool Skill;

	public string IsSkill;
}
