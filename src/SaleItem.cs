using System;

/// <summary>
/// A shop price set in the inspector: the item with this key sells for Price.
/// </summary>
[Serializable]
public class SaleItem
{
	public string ItemKey;

	public int Price;
}
