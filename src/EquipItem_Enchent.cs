/// <summary>
/// An equipment script that reacts when its item gets an enchantment (ItemEnchant).
/// </summary>
public interface EquipItem_Enchent
{
	void Enchent();
}
