using System;
using System.Collections.Generic;

/// <summary>
/// Keys unlocked for good, saved inside NewSaveData. NewSaveData.SaveInit starts from default
/// and gives every list a new empty list.
/// </summary>
[Serializable]
public struct UnlockList
{
	// Item and skill keys waiting as buy buttons in the Ark upgrade screen (rebuilt by
	// PlayData.ArkUnlockUpdate).
	public List<string> EquipKey;

	public List<string> PassiveKey;

	public List<string> LucySkillKey;

	public List<string> PublicSkillKey;

	// Bought or unlocked item, skill and Ark upgrade keys (SaveManager.IsUnlock).
	public List<string> UnlockItems;

	public List<string> UnlockBoss;

	// Skills whose card may be shown in previews.
	public List<string> SkillPreView;

	public List<string> UnlockCharacter;
}
