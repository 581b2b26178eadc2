/*
 * Defines the shared item model and the factory that builds every item from its game data record.
 * GetItem loads the field dictionary for a key, picks a subclass from the record's _gdeSchema
 * value, and sets the icon. It then stores the key and dictionary and calls the virtual InputInfo,
 * where each subclass reads its own typed record. The getters below read flags and text from that
 * dictionary, and MyManager, the inventory holding the item, decides which use and discard hints
 * appear and whether ShiftClick may remove it. Clone does not copy fields; it rebuilds the item
 * from its key and stack count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using GameDataEditor;
using I2.Loc;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ItemBase
{
	/// <summary>
	/// Data key the item was built from; Clone rebuilds from it and the necklace checks compare
	/// against it.
	/// </summary>
	public string itemkey;

	/// <summary>
	/// Number of items in this stack; starts at 1 and is overwritten by GetItem(key, Stack).
	/// </summary>
	public int StackCount = 1;

	protected bool outInventory;

	protected bool consume;

	protected bool active_battle;

	protected bool active_field;

	protected bool equip;

	protected int maxstack;

	protected int timemoneyprice;

	protected Sprite icon;

	/// <summary>
	/// Raw field dictionary of the item's record, replaced wholesale by GetItem; the indexer-based
	/// getters below throw if a field such as "name" is absent.
	/// </summary>
	protected Dictionary<string, object> KeyDictionary = new Dictionary<string, object>();

	/// <summary>
	/// Class tier set by subclass InputInfo: 1 UnCommon, 2 Rare, 3 Unique, 4 Legendary, and 0 when
	/// no class matched.
	/// </summary>
	[XmlIgnore]
	public int ItemClassNum;

	/// <summary>
	/// When true, UseRemoveString returns an empty string, so the tooltip shows no use or discard
	/// hints.
	/// </summary>
	[XmlIgnore]
	public bool Store;

	[XmlIgnore]
	public InventoryManager MyManager;

	[XmlIgnore]
	public virtual string GetName => KeyDictionary["name"].ToString();

	[XmlIgnore]
	public virtual string GetDescription => KeyDictionary["Description"].ToString();

	/// <summary>
	/// True only when "Off" exists, is non-null and reads as true through TryGetBool; a missing or
	/// null field gives false.
	/// </summary>
	[XmlIgnore]
	public virtual bool GetOff
	{
		get
		{
			if (KeyDictionary.ContainsKey("Off") && KeyDictionary["Off"] != null)
			{
				KeyDictionary.TryGetBool("Off", out var value);
				if (value)
				{
					return true;
				}
			}
			return false;
		}
	}

	[XmlIgnore]
	public virtual bool GetLock
	{
		get
		{
			if (KeyDictionary.ContainsKey("Lock") && KeyDictionary["Lock"] != null)
			{
				KeyDictionary.TryGetBool("Lock", out var value);
				// A locked item stops counting as locked once its itemkey appears in the save's
				// UnlockItems list.
				if (value && SaveManager.NowData.unlockList.UnlockItems.Find((string Temp) => Temp == itemkey) == null)
				{
					return true;
				}
			}
			return false;
		}
	}

	[XmlIgnore]
	public virtual bool GetSpecialUnlock
	{
		get
		{
			if (KeyDictionary.ContainsKey("SpecialUnlock") && KeyDictionary["SpecialUnlock"] != null)
			{
				KeyDictionary.TryGetBool("SpecialUnlock", out var value);
				if (value)
				{
					return true;
				}
			}
			return false;
		}
	}

	[XmlIgnore]
	public Sprite GetSprite => icon;

	[XmlIgnore]
	public int GetUnlockPrice => Convert.ToInt32(KeyDictionary["TimeMoneyPrice"]);

	[XmlIgnore]
	public bool GetisEquip => equip;

	[XmlIgnore]
	public string ColorKey
	{
		get
		{
			string result = "FFFFFFFF";
			// Tiers 1 to 4 each get their own colour string; tier 0 and any other value keep the
			// default.
			switch (ItemClassNum)
			{
			case 1:
				result = "74FF3EFF";
				break;
			case 2:
				result = "96B9FFFF";
				break;
			case 3:
				result = "FF24E3FF";
				break;
			case 4:
				result = "FFB900FF";
				break;
			}
			return result;
		}
	}

	[XmlIgnore]
	public bool UnChangeable
	{
		get
		{
			// With no manager the item is always changeable; a cursed Item_Equip is locked only
			// inside a CharEquipInven, and an Unchangeable passive only inside an ArkPartsInven.
			if (MyManager != null)
			{
				if (MyManager is CharEquipInven && this is Item_Equip && (this as Item_Equip).IsCurse)
				{
					return true;
				}
				if (MyManager is ArkPartsInven && this is Item_Passive && (this as Item_Passive).Unchangeable)
				{
					return true;
				}
			}
			return false;
		}
	}

	[XmlIgnore]
	public virtual bool IsIdentify => true;

	[XmlIgnore]
	public bool Active
	{
		get
		{
			bool result = false;
			// Any scene other than "Field" or "Battle" leaves the result false. For example, a
			// battle-only item checked in the Field scene returns false.
			if (SceneManager.GetActiveScene().name == "Field" && active_field)
			{
				result = true;
			}
			if (SceneManager.GetActiveScene().name == "Battle" && active_battle)
			{
				result = true;
			}
			// An Item_Active with no charges left is inactive in every scene, overriding the scene
			// checks.
			if (this is Item_Active && (this as Item_Active).ChargeNow == 0)
			{
				result = false;
			}
			return result;
		}
	}

	[XmlIgnore]
	public bool Consume => consume;

	[XmlIgnore]
	public int MaxStack => maxstack;

	[XmlIgnore]
	public bool OutInventory => outInventory;

	public virtual void Init()
	{
	}

	/// <summary>
	/// Hook called by GetItem after itemkey and KeyDictionary are set; subclasses read their typed
	/// record here.
	/// </summary>
	public virtual void InputInfo(string key)
	{
	}

	public virtual string ToolTip()
	{
		// Shared tooltip header: the name at size 28, coloured by tier; subclasses append their
		// own lines.
		return Misc.InputColor("<size=28>" + GetName + "</size>", ColorKey);
	}

	/// <summary>
	/// Subclasses return false when they pass the item to FieldSystem for target selection; the
	/// base has no effect and returns true.
	/// </summary>
	public virtual bool Use()
	{
		return true;
	}

	public virtual int Price()
	{
		return 100;
	}

	/// <summary>
	/// Builds the hint lines. With OnlyRemove false and UseString "Use", this gives
	/// "\n&lt;sprite=3&gt; Use" followed by the Ctrl discard line. OnlyRemove true keeps only the
	/// discard line, and nothing is added when there is no manager or it is in ItemView mode.
	/// </summary>
	public string UseRemoveString(bool OnlyRemove, string UseString)
	{
		if (itemkey == GameDataEditor.GDEItemKeys.Item_Active_LucysNecklace || itemkey == GameDataEditor.GDEItemKeys.Item_Active_LucysNecklace2 || itemkey == GameDataEditor.GDEItemKeys.Item_Active_LucysNecklace3 || itemkey == GameDataEditor.GDEItemKeys.Item_Active_LucysNecklace4)
		{
			return string.Empty;
		}
		if (Store)
		{
			return string.Empty;
		}
		string text = string.Empty;
		if (MyManager != null && !MyManager.ItemView)
		{
			if (!OnlyRemove)
			{
				text = text + "\n<sprite=3> " + UseString;
			}
			text = text + "\nCtrl - <sprite=3> " + ScriptLocalization.System_Item.Waste;
		}
		return text;
	}

	/// <summary>
	/// An empty key returns null. A record whose schema matches none of the checks stays a plain
	/// ItemBase.
	/// </summary>
	public static ItemBase GetItem(string key)
	{
		if (key == string.Empty)
		{
			return null;
		}
		ItemBase itemBase = new ItemBase();
		GDEDataManager.Get(key, out var valuesDict);
		valuesDict.TryGetString("_gdeSchema", out var value);
		// These schema checks are independent ifs, so exactly one subclass is assigned per schema;
		// the misc skill key is swapped for Item_Skill.
		if (valuesDict["_gdeSchema"].ToString() == GameDataEditor.GDESchemaKeys.Item_Consume)
		{
			itemBase = new Item_Consume();
		}
		if (valuesDict["_gdeSchema"].ToString() == GameDataEditor.GDESchemaKeys.Item_Misc)
		{
			itemBase = new Item_Misc();
			if (key == GameDataEditor.GDEItemKeys.Item_Misc_Item_Skill)
			{
				itemBase = new Item_Skill();
			}
		}
		if (valuesDict["_gdeSchema"].ToString() == GameDataEditor.GDESchemaKeys.Item_Passive)
		{
			itemBase = new Item_Passive();
		}
		if (valuesDict["_gdeSchema"].ToString() == GameDataEditor.GDESchemaKeys.Item_Active)
		{
			itemBase = new Item_Active();
		}
		if (valuesDict["_gdeSchema"].ToString() == GameDataEditor.GDESchemaKeys.Item_Equip)
		{
			itemBase = new Item_Equip();
		}
		if (valuesDict["_gdeSchema"].ToString() == GameDataEditor.GDESchemaKeys.Item_Potions)
		{
			itemBase = new Item_Potions();
			// Potion and scroll icons come from per-run sprite lists; if a list is empty, the icon
			// stays null.
			if (PlayData.PotionImages.Count != 0)
			{
				itemBase.icon = PlayData.PotionImages.Find((PotionSprite a) => a.key == key).sprite;
			}
		}
		else if (valuesDict["_gdeSchema"].ToString() == GameDataEditor.GDESchemaKeys.Item_Scroll)
		{
			itemBase = new Item_Scroll();
			if (PlayData.ScrollImages.Count != 0)
			{
				itemBase.icon = PlayData.ScrollImages.Find((ScrollSprite a) => a.key == key).sprite;
			}
		}
		else
		{
			// Every schema other than potions and scrolls loads its texture from Resources using
			// the record's "image" path.
			itemBase.icon = Misc.CreatSprite(Resources.Load<Texture2D>(valuesDict["image"].ToString()));
		}
		// The key and dictionary are set before InputInfo so the hook runs on an item whose base
		// getters already work.
		itemBase.itemkey = key;
		itemBase.KeyDictionary = valuesDict;
		itemBase.InputInfo(key);
		return itemBase;
	}

	public static ItemBase GetItem(string key, int Stack)
	{
		ItemBase item = GetItem(key);
		item.StackCount = Stack;
		return item;
	}

	/// <summary>
	/// Builds the generic skill-carrier item, then binds the given skill through Item_Skill.Init.
	/// </summary>
	public static Item_Skill GetItem(GDESkillData skilldata)
	{
		Item_Skill item_Skill = GetItem(GDEItemKeys.Item_Misc_Item_Skill) as Item_Skill;
		item_Skill.Init(skilldata);
		return item_Skill;
	}

	public virtual ItemBase Clone()
	{
		return GetItem(itemkey, StackCount);
	}

	/// <summary>
	/// Requires MyManager to be set. It removes one from the stack unless the item is one of the
	/// four necklace keys or is UnChangeable.
	/// </summary>
	public void ShiftClick()
	{
		bool flag = false;
		if (itemkey == GameDataEditor.GDEItemKeys.Item_Active_LucysNecklace || itemkey == GameDataEditor.GDEItemKeys.Item_Active_LucysNecklace2 || itemkey == GameDataEditor.GDEItemKeys.Item_Active_LucysNecklace3 || itemkey == GameDataEditor.GDEItemKeys.Item_Active_LucysNecklace4)
		{
			flag = true;
		}
		if (UnChangeable)
		{
			flag = true;
		}
		if (!flag)
		{
			MyManager.DelItem(this, 1);
		}
	}
}
