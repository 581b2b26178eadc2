/// <summary>
/// Entry names of a reward table that InventoryManager.RewardKey draws from; each name is drawn
/// with the same weight and matched against the table's field names.
/// </summary>
public enum ITEMTYPE
{
	Gold,
	Soul,
	Heal,
	TimeMoney,
	ItemKey,
	Equip,
	Consume,
	Passive,
	Active,
	PublicSkill,
	Potions,
	Scroll
}
