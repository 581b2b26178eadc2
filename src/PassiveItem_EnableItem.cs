/// <summary>
/// A relic script that acts once when the relic is put into the relic slots (ArkPartsInven).
/// </summary>
public interface PassiveItem_EnableItem
{
	void EnableItem();
}
