/*
 * Equipment items and their enchantments. ItemEnchant builds an enchant from an EnchantList
 * record, either by key or at random, with curse options kept apart from normal ones. Item_Equip
 * loads its record, creates a behaviour script from the EItem namespace, and hides its curse and
 * enchant until it is identified, which EquipFunc does. IsCurse keeps an item in a character's
 * equip inventory. RightClick moves items between the party inventory and the character equip
 * inventories, swapping out the current occupant when needed.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using GameDataEditor;
using I2.Loc;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// One enchantment on an equipment item: display name, record key, curse flag and the behaviour
/// object that applies it.
/// </summary>
[Serializable]
public class ItemEnchant
{
	public string Name;

	public string Key;

	public bool CurseEnchant;

	public EquipBase EnchantData = new EquipBase();

	/// <summary>
	/// If no class named "Enchent." plus ClassName exists, EnchantData stays a plain EquipBase and
	/// CurseEnchant stays false, but Name is still filled.
	/// </summary>
	public static ItemEnchant NewEnchant(Item_Equip MainItem, string EnKey)
	{
		GDEEnchantListData gDEEnchantListData = new GDEEnchantListData(EnKey);
		ItemEnchant itemEnchant = new ItemEnchant();
		itemEnchant.EnchantData = new EquipBase();
		itemEnchant.Key = EnKey;
		Type type = Type.GetType("Enchent." + gDEEnchantListData.ClassName);
		if (type != null)
		{
			itemEnchant.EnchantData = (EquipBase)Activator.CreateInstance(type);
			itemEnchant.EnchantData.Init();
			itemEnchant.EnchantData.MyItem = MainItem;
			if (gDEEnchantListData.CurseOption)
			{
				itemEnchant.CurseEnchant = true;
			}
		}
		itemEnchant.Name = gDEEnchantListData.Name;
		return itemEnchant;
	}

	/// <summary>
	/// Pass ExsistKey to reroll into a different enchant. EndlessScroll always rolls as a good
	/// enchant, which drops three named keys.
	/// </summary>
	public static void RandomEnchant(Item_Equip MainItem, string ExsistKey = "", bool GoodEnchaents = false)
	{
		GDEDataManager.GetAllDataKeysBySchema(GameDataEditor.GDESchemaKeys.EnchantList, out var knownKeys);
		knownKeys.Remove(ExsistKey);
		if (MainItem.itemkey == GameDataEditor.GDEItemKeys.Item_Equip_EndlessScroll)
		{
			GoodEnchaents = true;
		}
		if (GoodEnchaents)
		{
			knownKeys.Remove("En_uncomfortable");
			knownKeys.Remove("En_Broken");
			knownKeys.Remove("En_heavy");
		}
		for (int i = 0; i < knownKeys.Count; i++)
		{
			GDEEnchantListData gDEEnchantListData = new GDEEnchantListData(knownKeys[i]);
			// Stepping i back after RemoveAt re-checks the element shifted into this slot. With
			// keys [A, B(curse), C], removing B at 1 puts C at 1, and the loop checks it next.
			if (gDEEnchantListData.CurseOption)
			{
				knownKeys.RemoveAt(i);
				i--;
			}
		}
		// The random pick replaces any existing enchant; a script of type EquipItem_Enchent is
		// then told so it can react.
		MainItem.Enchant = NewEnchant(MainItem, knownKeys.Random());
		if (MainItem.ItemScript is EquipItem_Enchent)
		{
			(MainItem.ItemScript as EquipItem_Enchent).Enchent();
		}
	}

	/// <summary>
	/// Inverse filter that keeps only curse options; the enchant is returned, not assigned to
	/// MainItem.
	/// </summary>
	public static ItemEnchant RandomCurseEnchant(Item_Equip MainItem)
	{
		GDEDataManager.GetAllDataKeysBySchema(GameDataEditor.GDESchemaKeys.EnchantList, out var knownKeys);
		for (int i = 0; i < knownKeys.Count; i++)
		{
			GDEEnchantListData gDEEnchantListData = new GDEEnchantListData(knownKeys[i]);
			if (!gDEEnchantListData.CurseOption)
			{
				knownKeys.RemoveAt(i);
				i--;
			}
		}
		return NewEnchant(MainItem, knownKeys.Random());
	}
}
[Serializable]
public class Item_Equip : ItemBase
{
	/// <summary>
	/// Set only when the equip script type was found and created.
	/// </summary>
	public bool InitFlag;

	[XmlIgnore]
	public GameDataEditor.GDEItem_EquipData MyData;

	/// <summary>
	/// Set by EquipFunc; gates whether the curse and enchant names are shown.
	/// </summary>
	public bool _Isidentify;

	public EquipBase ItemScript = new EquipBase();

	public ItemEnchant Enchant = new ItemEnchant();

	public EquipCurse Curse = new EquipCurse();

	public override bool IsIdentify
	{
		get
		{
			bool flag = false;
			// An item with neither a curse nor an enchant name always counts as identified.
			if (Curse.Name != null && Curse.Name != string.Empty)
			{
				flag = true;
			}
			if (Enchant.Name != null && Enchant.Name != string.Empty)
			{
				flag = true;
			}
			if (flag)
			{
				return _Isidentify;
			}
			return true;
		}
	}

	[XmlIgnore]
	public bool IsCurse
	{
		get
		{
			// Either a cursed enchant or any non-empty curse name makes the item cursed.
			if (Enchant != null && Enchant.CurseEnchant)
			{
				return true;
			}
			if (Curse.Name != null && Curse.Name != string.Empty)
			{
				return true;
			}
			return false;
		}
	}

	public override string GetName
	{
		get
		{
			if (_Isidentify)
			{
				// Only an identified item shows its enchant: enchant "Keen" on "Sword" reads "Keen
				// Sword".
				if (Enchant.Name != null && Enchant.Name != string.Empty)
				{
					return Enchant.Name + " " + base.GetName;
				}
				return base.GetName;
			}
			return base.GetName;
		}
	}

	public override void InputInfo(string key)
	{
		equip = true;
		GDEItem_EquipData gDEItem_EquipData = new GDEItem_EquipData(key);
		MyData = gDEItem_EquipData;
		// The script type is looked up by "EItem." plus Equip_Script and used after the tier
		// mapping.
		Type type = Type.GetType("EItem." + gDEItem_EquipData.Equip_Script);
		if (gDEItem_EquipData.Itemclass.Key == GameDataEditor.GDEItemKeys.ItemClass_UnCommon)
		{
			ItemClassNum = 1;
		}
		if (gDEItem_EquipData.Itemclass.Key == GameDataEditor.GDEItemKeys.ItemClass_Rare)
		{
			ItemClassNum = 2;
		}
		if (gDEItem_EquipData.Itemclass.Key == GameDataEditor.GDEItemKeys.ItemClass_Unique)
		{
			ItemClassNum = 3;
		}
		if (gDEItem_EquipData.Itemclass.Key == GameDataEditor.GDEItemKeys.ItemClass_Legendary)
		{
			ItemClassNum = 4;
		}
		if (type != null)
		{
			ItemScript = (EquipBase)Activator.CreateInstance(type);
			if (ItemScript != null)
			{
				ItemScript.MyItem = this;
				ItemScript.Init();
			}
			ItemScript.MyItem = this;
			InitFlag = true;
		}
	}

	public override string ToolTip()
	{
		string text = string.Empty;
		text = base.ToolTip() + "\n" + I2.Loc.ScriptLocalization.System_ItemCategory.Equip;
		string text2 = string.Empty;
		bool flag = false;
		// An unidentified item hides its curse name but still sets flag, which triggers the
		// unknown-equipment notice below.
		if (Curse.Name != null && Curse.Name != string.Empty)
		{
			if (_Isidentify)
			{
				text2 = text2 + "\n" + Misc.InputColor(Curse.Name, "FF0000");
			}
			flag = true;
		}
		text2 += ItemScript.DescInit();
		if (GetDescription != string.Empty)
		{
			text2 = text2 + "\n" + ItemScript.DescExtended(GetDescription);
		}
		if (Enchant.Name != null && Enchant.Name != string.Empty)
		{
			if (_Isidentify)
			{
				if (Enchant.CurseEnchant)
				{
					// Cursed and normal enchants differ only in colour; both append the enchant's
					// stat bonuses.
					text2 = text2 + "\n" + Misc.InputColor(Enchant.Name + Misc.StatString(Enchant.EnchantData.PlusStat, default(PerStat)), "FFDD09");
				}
				else
				{
					text2 = text2 + "\n" + Misc.InputColor(Enchant.Name + Misc.StatString(Enchant.EnchantData.PlusStat, default(PerStat)), "97D8FFFF");
				}
			}
			flag = true;
		}
		if (flag && !_Isidentify)
		{
			text2 = text2 + "\n" + Misc.InputColor(I2.Loc.ScriptLocalization.System_Item.UnknownEquipNotice, "97D8FFFF");
		}
		bool flag2 = false;
		// Use hints are reduced to the discard line while a battle is running.
		if (BattleSystem.instance == null)
		{
			flag2 = true;
		}
		string text3 = I2.Loc.ScriptLocalization.System_Item.Equip_On;
		// Inside a character's equip inventory the action label becomes unequip, and cursed items
		// get a warning line instead of hints; a cursed enchant picks the stronger warning.
		if (MyManager is CharEquipInven)
		{
			if (IsCurse && Enchant != null && Enchant.CurseEnchant)
			{
				text2 = text2 + "\n" + Misc.InputColor(I2.Loc.ScriptLocalization.System_Item.Equip_Cantall, "FF0000");
			}
			else if (IsCurse)
			{
				text2 = text2 + "\n" + Misc.InputColor(I2.Loc.ScriptLocalization.System_Item.Equip_Cant, "FF0000");
			}
			text3 = I2.Loc.ScriptLocalization.System_Item.Equip_Off;
		}
		if (!IsCurse || !(MyManager is CharEquipInven))
		{
			text2 += UseRemoveString(!flag2, text3);
		}
		return text + text2;
	}

	public override int Price()
	{
		switch (ItemClassNum)
		{
		// Price by tier, for example Rare (2) gives 1200; any tier outside 0 to 4 gives 1000.
		case 0:
			return 600;
		case 1:
			return 800;
		case 2:
			return 1200;
		case 3:
			return 1700;
		case 4:
			return 2100;
		default:
			return 1000;
		}
	}

	/// <summary>
	/// Equipping identifies the item for good and adds each of its skills to the character;
	/// UnEquipFunc removes the same entries, but identification remains.
	/// </summary>
	public void EquipFunc(Character Info)
	{
		_Isidentify = true;
		foreach (GameDataEditor.GDESkillData item in MyData.EquipSkill)
		{
			Info.Skills.Add(item);
		}
	}

	public void UnEquipFunc(Character Info)
	{
		foreach (GameDataEditor.GDESkillData item in MyData.EquipSkill)
		{
			Info.Skills.Remove(item);
		}
	}

	/// <summary>
	/// Inside a character equip inventory, a non-cursed item moves to the party inventory, and is
	/// removed from its source only if the add succeeded. Anywhere else, a button menu opens at the
	/// mouse.
	/// </summary>
	public void RightClick()
	{
		if (MyManager is CharEquipInven)
		{
			if (!IsCurse)
			{
				// The source inventory is captured before AddNewItem, so DelItem targets it even
				// if the add reassigns MyManager.
				InventoryManager myManager = MyManager;
				if (PartyInventory.InvenM.AddNewItem(this))
				{
					myManager.DelItem(this);
				}
			}
			return;
		}
		List<ButtonData> list = new List<ButtonData>();
		GameObject gameObject = UIManager.InstantiateActive(UIManager.inst.SelectButtons);
		Camera component = GameObject.FindGameObjectWithTag("MainUICanvas").GetComponent<Canvas>().worldCamera;
		// Converts the mouse position to world space with the UI canvas camera, then zeroes the
		// local z.
		gameObject.transform.position = component.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, 0f);
		int num = 0;
		// Button num is labelled with Party[num], so CharEquips and Party must be in the same
		// order.
		foreach (CharEquipInven inven in PlayData.CharEquips)
		{
			ButtonData buttonData = new ButtonData();
			buttonData.call = delegate
			{
				InventoryManager myManager2 = MyManager;
				if (inven.AddNewItem(this))
				{
					myManager2.DelItem(this);
				}
				else
				{
					// If the slot is full, its first item is swapped out unless it is cursed; the
					// displaced item goes back to the source inventory.
					if ((inven.InventoryItems[0] as Item_Equip).IsCurse)
					{
						return;
					}
					ItemBase itemBase = inven.InventoryItems[0];
					inven.DelItem(0);
					inven.AddNewItem(this);
					myManager2.DelItem(this);
					myManager2.AddNewItem(itemBase);
				}
				// Every character equip panel is rebuilt so all of them reflect the change.
				GameObject[] array = GameObject.FindGameObjectsWithTag("MainCharEquipInven");
				for (int i = 0; i < array.Length; i++)
				{
					array[i].GetComponent<CharEquipInven>().CreateInven(array[i].GetComponent<CharEquipInven>().Info.Equip);
				}
			};
			// Disabled when OnDropSlot returns true for this item.
			if (inven.OnDropSlot(this))
			{
				buttonData.interact = false;
			}
			else
			{
				buttonData.interact = true;
			}
			buttonData.Text = I2.Loc.ScriptLocalization.System_Item.Equip_On + " : " + PlayData.TSavedata.Party[num].Name;
			list.Add(buttonData);
			num++;
		}
		// The cancel button has no call, so choosing it changes nothing.
		ButtonData item2 = new ButtonData
		{
			Text = I2.Loc.ScriptLocalization.UI.Cancel
		};
		list.Add(item2);
		gameObject.GetComponent<SelectButtons>().Init(list);
	}
}
