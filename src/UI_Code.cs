/*
 * Code-entry window. Check matches the typed text against a fixed set of codes: most unlock an
 * item and one unlocks a character. The code string itself is saved as the unlock marker. Unknown
 * text shows a tooltip on the confirm button. On success the window closes and the save is written
 * right away.
 */
using GameDataEditor;
using I2.Loc;
using TMPro;
using UnityEngine;

public class UI_Code : UI
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void Check()
	{
		// Matching is exact and case-sensitive, because a string switch uses ordinal equality.
		switch (this.TextInput.text)
		{
		case "bluegoguma":
			this.EquipItem("bluegoguma", GDEItemKeys.Item_Equip_SweetPotato);
			return;
		case "winterflake":
			this.EquipItem("winterflake", GDEItemKeys.Item_Equip_HeartofIceSpirit);
			return;
		case "luckyzzang":
			this.EquipItem("luckyzzang", GDEItemKeys.Item_Equip_ArmletofGambler);
			return;
		case "godwatch":
			this.EquipItem("godwatch", GDEItemKeys.Item_Passive_OldHourglass);
			return;
		case "lovefoxxxx":
			this.EquipItem("lovefoxxxx", GDEItemKeys.Item_Equip_FoxOrb);
			return;
		case "all-in":
			this.EquipItem("all-in", GDEItemKeys.Item_Equip_StraightFlush);
			return;
		case "NKMASK!":
			this.EquipItem("NKMASK!", GDEItemKeys.Item_Equip_HalfMask);
			return;
		case "AI81sLamp":
			this.EquipItem("AI81sLamp", GDEItemKeys.Item_Passive_MagicLamp);
			return;
		case "QueenHuz":
			this.UnlockHuz("QueenHuz", GDEItemKeys.Character_Queen);
			return;
		}
		ToolTipWindow.NewToolTip(this.ConfirmButton, ScriptLocalization.UI_SmallUI.CodeNull);
	}

	public void UnlockHuz(string EventKey, string CharacterKey)
	{
		// The code string is checked against the character unlock list, not the character key.
		if (!SaveManager.IsUnlock(EventKey, SaveManager.NowData.unlockList.UnlockCharacter))
		{
			UnlockWindow.Unlock(GDEItemKeys.UnlockWindow_Unlock_Huz, SaveManager.NowData.unlockList.UnlockCharacter, CharacterKey, true, true);
			this.Delete();
			SaveManager.savemanager.Save();
		}
		else
		{
			ToolTipWindow.NewToolTip(this.ConfirmButton, ScriptLocalization.UI_SmallUI.CodeIsUnlocked);
		}
	}

	public void EquipItem(string EventKey, string ItemKey)
	{
		if (!SaveManager.IsUnlock(EventKey))
		{
			UnlockWindow.ItemUnlock(ItemKey, true);
			// Both the code and the item key are recorded. The item key is added only if it is not
			// already unlocked, so an item unlocked some other way is not added twice.
			SaveManager.NowData.unlockList.UnlockItems.Add(EventKey);
			SaveManager.NowData.SaveedKey = ItemKey;
			if (!SaveManager.IsUnlock(ItemKey))
			{
				SaveManager.NowData.unlockList.UnlockItems.Add(ItemKey);
			}
			this.Delete();
			SaveManager.savemanager.Save();
		}
		else
		{
			// A code that was already used only shows a tooltip, and nothing is saved.
			ToolTipWindow.NewToolTip(this.ConfirmButton, ScriptLocalization.UI_SmallUI.CodeIsUnlocked);
		}
	}

	public TMP_InputField TextInput;

	public Transform ConfirmButton;
}
