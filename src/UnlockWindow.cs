using System.Collections.Generic;
using GameDataEditor;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The popup of UIManager.UnlockUI that tells the player something new is unlocked, and the
/// static calls that write an unlock into the save (SaveManager.NowData.unlockList). A key already
/// in its list is neither added again nor shown again.
/// </summary>
public class UnlockWindow : UI
{
	public TextMeshProUGUI Title;

	public TextMeshProUGUI Desc;

	public Image Icon;

	public TextMeshProUGUI ButtonText;

	/// <summary>
	/// Adds UnlockKey to UnlockPool. The window shows the text and picture of the UnlockWindow
	/// entry WindowKey when View is set; Save writes the meta save at once.
	/// </summary>
	public static void Unlock(string WindowKey, List<string> UnlockPool, string UnlockKey, bool View, bool Save)
	{
		if (SaveManager.IsUnlock(UnlockKey, UnlockPool))
		{
			return;
		}
		UnlockPool.Add(UnlockKey);
		if (Save)
		{
			SaveManager.savemanager.Save();
		}
		if (View)
		{
			GDEUnlockWindowData data = new GDEUnlockWindowData(WindowKey);
			Open(ScriptLocalization.UI.UnlockWindow_PartyMember, data.UnlockString, data.UnlockSprite);
		}
	}

	/// <summary>
	/// Unlocks an item for the item pools. The window shows when the item is new, or always when
	/// ForceView is set (an item given by a code).
	/// </summary>
	public static void ItemUnlock(string ItemKey, bool ForceView = false)
	{
		bool isNew = !SaveManager.IsUnlock(ItemKey);
		if (isNew)
		{
			SaveManager.NowData.unlockList.UnlockItems.Add(ItemKey);
		}
		if (isNew || ForceView)
		{
			ItemBase item = ItemBase.GetItem(ItemKey);
			Open(ScriptLocalization.UI.UnlockWindow_Item, item.GetName, item.GetSprite);
		}
	}

	/// <summary>
	/// An upgrade bought in the Ark upgrade screen: its key joins the unlocked items and a window
	/// shows its name and icon.
	/// </summary>
	public static void UnlockSimple(ArkUpgradeButton Button)
	{
		if (!SaveManager.IsUnlock(Button.Key))
		{
			SaveManager.NowData.unlockList.UnlockItems.Add(Button.Key);
		}
		Open(ScriptLocalization.UI.UnlockWindow_Item, Button.NameText.text, Button.Icon.sprite);
	}

	private static UnlockWindow Open(string TitleText, string DescText, Sprite Image)
	{
		UnlockWindow window = UIManager.InstantiateActive(UIManager.inst.UnlockUI).GetComponent<UnlockWindow>();
		window.Title.text = TitleText;
		window.Desc.text = DescText;
		if (Image != null)
		{
			window.Icon.sprite = Image;
		}
		window.ButtonText.text = ScriptLocalization.UI.UnlockWindow_Button;
		return window;
	}
}
