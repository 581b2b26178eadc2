using System.Linq;
using GameDataEditor;
using Xunit;

namespace Game.Tests
{
	// The field's trading and event objects: the shop, crafting altars, shrines and NPC quests.
	public class EventTests
	{
		static Play Party(int gold)
		{
			Play play = Play.Start("Field");
			play.Run("call FieldSystem.PartyAdd Lian", "call PartyInventory.UpdateInvenUI", "wait 0.5", "call PlayData.set_Gold " + gold);
			return play;
		}

		// A run started as the start door starts it: the starting items (necklace, 2 bread, a key) in a live inventory.
		static Play Run(int gold)
		{
			// A new game process: no party inventory from an earlier test (Play.Start keeps the game's statics).
			PartyInventory.Ins = null;
			Play play = Play.Start("Field");
			// The field first checks for a run to resume (0.1 s after it starts); the run starts after that.
			play.Run("wait 0.2", "call FieldSystem.PartyAdd Lian", "call FieldSystem.StageStart", "wait 1", "call PlayData.set_Gold " + gold);
			return play;
		}

		static Play Store(int gold)
		{
			Play play = Run(gold);
			play.Run("call FieldStore.Init", "call FieldStore.OpenStore", "wait 0.5");
			return play;
		}

		[Fact]
		public void ShopBuysADroppedItemForHalfItsPrice()
		{
			Play play = Store(100);
			Assert.Equal("", play.Run("drag Bread => Sell", "drag Item_Key => Sell"));
			// Bread (200) pays 100 and one of the two goes; the key (10) pays 5 and leaves its slot.
			Assert.Equal(205, PlayData.Gold);
			string shown = play.Run("show PartyInventory");
			Assert.Contains("Bread/StackText: 1", shown);
			Assert.DoesNotContain("Item_Key", shown);
			Assert.DoesNotContain(PlayData.TSavedata.Inventory, i => i != null && i.itemkey == GDEItemKeys.Item_Misc_Item_Key);
		}

		[Fact]
		public void ShopIdentifiesForTwoHundredThenAHundredMoreEachTime()
		{
			Play play = Store(500);
			Item_Equip mask = (Item_Equip)ItemBase.GetItem(GDEItemKeys.Item_Equip_RabbitMask);
			PartyInventory.InvenM.AddNewItem(mask);
			play.Run("click UI/Store/IdentifyTab", "wait 0.5", "drag RabbitMask => IdentifyUI(Clone)/Align/InventorySlot(Clone)", "click UI/Store/Identify", "wait 0.2");
			Assert.True(mask._Isidentify);
			Assert.Equal(300, PlayData.Gold);
			Assert.Contains("RabbitMask", play.Run("show PartyInventory"));
			// Not identified: a key is identified by its key for every copy, and 300 is now too dear for the 200 left.
			PlayData.Gold = 200;
			string o = play.Run("drag Item_Key => IdentifyUI(Clone)/Align/InventorySlot(Clone)", "click UI/Store/Identify", "wait 0.2");
			Assert.Equal("", o);
			Assert.Equal(200, PlayData.Gold);
			Assert.DoesNotContain(GDEItemKeys.Item_Misc_Item_Key, PlayData.TSavedata.IdentifyItems);
			PlayData.Gold = 300;
			play.Run("wait 0.1", "click UI/Store/Identify", "wait 0.2");
			Assert.Equal(0, PlayData.Gold);
			Assert.Contains(GDEItemKeys.Item_Misc_Item_Key, PlayData.TSavedata.IdentifyItems);
		}

		const string PartySlot = "PartyInventory/Align/InventorySlot(Clone)/";

		static Item_Equip Give(string key)
		{
			// A plain one: no enchant or curse of its own.
			Item_Equip item = (Item_Equip)ItemBase.GetItem(key);
			item.Enchant = new ItemEnchant();
			item.Curse = new EquipCurse();
			PartyInventory.InvenM.AddNewItem(item);
			return item;
		}

		[Fact]
		public void AnvilConvertsAnEquipAtHalfPriceFirstThenCombinesTwo()
		{
			Play play = Run(1000);
			Give(GDEItemKeys.Item_Equip_RabbitMask);
			string shown = play.Run("call AnvilObject.WindowOpen", "wait 0.2", "click ConvertTab",
				"drag " + PartySlot + "RabbitMask => Anvil(Clone)/Align/InventorySlot(Clone)", "wait 0.1", "show Anvil(Clone)/Buttons");
			// An uncommon equip converts for 350, halved on first use.
			Assert.Contains("Convert (175System/Gold) UI/Field/Object/Anvil/Sale", shown);
			play.Run("click UI/Field/Object/Anvil/Convert (175System/Gold) UI/Field/Object/Anvil/Sale", "wait 0.2");
			Assert.Equal(825, PlayData.Gold);
			ItemBase converted = Assert.Single(Rewarded());
			Assert.NotEqual(GDEItemKeys.Item_Equip_RabbitMask, converted.itemkey);
			Assert.Equal(1, converted.ItemClassNum);
			Assert.DoesNotContain(PartyInventory.InvenM.InventoryItems, i => i != null && i.itemkey == GDEItemKeys.Item_Equip_RabbitMask);
		}

		[Fact]
		public void EnchantAltarIsFreeOnceThenCosts400()
		{
			Play play = Run(399);
			Item_Equip first = Give(GDEItemKeys.Item_Equip_RabbitMask);
			Item_Equip second = Give(GDEItemKeys.Item_Equip_RabbitMask);
			play.Run("call EnchantObject.WindowOpen", "wait 0.2", "drag " + PartySlot + "RabbitMask => Enchant(Clone)/Align/InventorySlot(Clone)", "wait 0.1",
				"click UI/Field/Object/Enchant/Enchant (UI/Field/Object/Enchant/Sale)", "wait 0.2");
			Assert.False(string.IsNullOrEmpty(first.Enchant.Key));
			Assert.Equal(399, PlayData.Gold);
			// The second costs 400: refused with 399, taken with 400.
			string shown = play.Run("drag " + PartySlot + "RabbitMask => Enchant(Clone)/Align/InventorySlot(Clone)", "wait 0.1", "show Enchant(Clone)/Buttons",
				"click UI/Field/Object/Enchant/Enchant (400 System/Gold)", "wait 0.2");
			Assert.Contains("Enchant (400 System/Gold)", shown);
			Assert.True(string.IsNullOrEmpty(second.Enchant.Key));
			Assert.Equal(399, PlayData.Gold);
			play.Run("call PlayData.set_Gold 400", "wait 0.1", "click UI/Field/Object/Enchant/Enchant (400 System/Gold)", "wait 0.2");
			Assert.False(string.IsNullOrEmpty(second.Enchant.Key));
			Assert.Equal(0, PlayData.Gold);
		}

		static ItemBase[] Rewarded() => UnityEngine.Object.FindObjectsOfType<InventoryManager>().Where(m => m.name.StartsWith("RewardUI"))
			.SelectMany(m => m.InventoryItems).Where(i => i != null).ToArray();

		[Fact]
		public void AnvilCombinesTwoEquipsIntoOneOfTheirMeanClass()
		{
			Play play = Run(0);
			Give(GDEItemKeys.Item_Equip_RabbitMask);
			Give(GDEItemKeys.Item_Equip_RabbitMask);
			play.Run("call AnvilObject.WindowOpen", "wait 0.2",
				"drag " + PartySlot + "RabbitMask => Anvil(Clone)/Align/InventorySlot(Clone)", "drag " + PartySlot + "RabbitMask => Anvil(Clone)/Align/InventorySlot(Clone)[1]",
				"wait 0.1", "click UI/Field/Object/Anvil/Comb", "wait 0.2");
			ItemBase made = Assert.Single(Rewarded());
			Assert.IsType<Item_Equip>(made);
			// Two uncommon (1): ceil((1 + 1 + 1) / 2) = 2.
			Assert.Equal(2, made.ItemClassNum);
			Assert.DoesNotContain(PlayData.TSavedata.Inventory, i => i != null && i.itemkey == GDEItemKeys.Item_Equip_RabbitMask);
		}

		[Fact]
		public void CombineAltarTakesItemsUntilItsPointsGiveTheReward()
		{
			Play play = Run(0);
			Character lian = PlayData.TSavedata.Party[0];
			lian.Hp = 1;
			Give(GDEItemKeys.Item_Equip_RabbitMask);
			Give(GDEItemKeys.Item_Equip_AgentSunglass);
			// The stage rolls the altar's reward and its points (2 to 4 at most) when it places it; an equip is worth 2 or 2.5.
			play.Run("call CombineObject.Init", "call CombineObject.WindowOpen", "wait 0.2",
				"drag " + PartySlot + "RabbitMask => Combine(Clone)/Align/InventorySlot(Clone)", "click UI/Field/Object/Combine/PutItem", "wait 0.2");
			Assert.True(PlayData.TSavedata.Inventory.Any(i => i != null && i.itemkey == GDEItemKeys.Item_Equip_RabbitMask) == false);
			play.Run("drag " + PartySlot + "AgentSunglass => Combine(Clone)/Align/InventorySlot(Clone)", "click UI/Field/Object/Combine/PutItem", "wait 0.2");
			// The reward: an equip, potion, scroll or skill in a reward window, or a heal of the party.
			Assert.True(Rewarded().Length > 0 || lian.Hp > 1);
		}

		[Fact]
		public void GreedShrineEatsABreadForAReward()
		{
			Play play = Run(0);
			// Without bread the shrine takes nothing.
			play.Run("call Greed.WindowOpen", "wait 0.2", "click UI/Field/Object/Greed/PutItem", "wait 0.2");
			Assert.Empty(Rewarded());
			play.Run("drag Bread => Greed(Clone)/Align/InventorySlot(Clone)", "wait 0.1", "click UI/Field/Object/Greed/PutItem", "wait 0.2");
			GreedEventWindow window = UnityEngine.Object.FindObjectOfType<GreedEventWindow>();
			Assert.Equal(1, window.FindItem(GDEItemKeys.Item_Consume_Bread));
			Assert.NotEmpty(Rewarded());
			// After the first feed the shrine is greedier: a quarter of feeds give only gold.
			Assert.Equal(25, UnityEngine.Object.FindObjectOfType<Greed>().Fail);
		}

		[Fact]
		public void RelicChestOpensOnTwoArkPartsAndGivesThePickedOne()
		{
			Play play = Run(0);
			play.Run("call RelicChset.WindowOpen", "wait 0.2", "click UI/Field/Object/RelicChest/Use", "wait 0.2");
			RelicChset chest = UnityEngine.Object.FindObjectOfType<RelicChset>();
			Assert.True(chest.Opend);
			Assert.Equal(2, chest.Relics.Count);
			Assert.All(chest.Relics, r => Assert.IsType<Item_Passive>(r));
			ItemBase picked = chest.Relics[1];
			play.Run("rclick RelicChest(Clone)/Align/InventorySlot(Clone)/" + picked.itemkey, "wait 0.2");
			Assert.Same(picked, Assert.Single(Rewarded()));
			Assert.True(chest.Used);
		}

		[Fact]
		public void TimeVaultKeepsAnEquipForTheNextRunStart()
		{
			Play play = Run(0);
			Give(GDEItemKeys.Item_Equip_RabbitMask);
			play.Run("call TimeVault.WindowOpen", "wait 0.2", "drag " + PartySlot + "RabbitMask => TimeVault(Clone)/Align/InventorySlot(Clone)", "wait 0.1",
				"click UI/Field/Object/TimeVault/Enchant", "wait 0.2");
			Assert.Equal(GDEItemKeys.Item_Equip_RabbitMask, SaveManager.NowData.SaveedKey);
			// The item itself goes back to the party now.
			Assert.Equal(GDEItemKeys.Item_Equip_RabbitMask, Assert.Single(Rewarded()).itemkey);
			// The next run starts with it.
			play.Run("call PlayData.init", "call FieldSystem.PartyAdd Lian", "call FieldSystem.StageStart", "wait 1");
			Assert.Contains(PlayData.TSavedata.Inventory, i => i != null && i.itemkey == GDEItemKeys.Item_Equip_RabbitMask);
			Assert.Equal(string.Empty, SaveManager.NowData.SaveedKey);
		}

		[Fact]
		public void ArchAngelForgetsASkillForAnotherFreeOnceThen1000()
		{
			Play play = Run(999);
			Character lian = PlayData.TSavedata.Party[0];
			lian.Skills.Add(new GDESkillData("S_Lian_1"));
			play.Run("call ArchAngel.WindowOpen", "wait 0.2", "click UI/Field/Object/ArchAngle/Use (UI/Field/Object/Enchant/Sale)", "wait 0.2");
			// The party's own skills are listed (default and public skills are not); the one clicked is forgotten.
			play.Run("click SelectSkillList(Clone)/Align/SkillButton(Clone)/Card", "wait 0.2");
			Assert.DoesNotContain(lian.Skills, k => k.Key == "S_Lian_1");
			Assert.Equal(999, PlayData.Gold);
			// Then 4 other skills of the member are offered; the one clicked is learnt.
			Assert.Equal(4, play.Run("show SelectSkillList").Split('\n').Count(l => l.Contains("/Card/Name: Lian")));
			int before = lian.Skills.Count;
			play.Run("click SelectSkillList(Clone)/Align/SkillButton(Clone)/Card", "wait 0.2");
			Assert.Equal(before + 1, lian.Skills.Count);
			Assert.Contains(lian.Skills, k => k.Key.StartsWith("S_Lian_") && k.Key != "S_Lian_1");
			// The next prayer costs 1000: refused with 999.
			Assert.Equal("", play.Run("click UI/Field/Object/ArchAngle/Use (1000 System/Gold)", "wait 0.2"));
			Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<SelectSkillList>(), l => l.gameObject.activeInHierarchy);
		}

		[Fact]
		public void BookShrineSells1Of3LucySkillsFor1000()
		{
			Play play = Run(999);
			int known = PlayData.TSavedata.LucySkills.Count;
			play.Run("call Event_Book.WindowOpen", "wait 0.2", "click UI/Field/Object/Book/Use (1000 System/Gold)", "wait 0.2");
			Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<SelectSkillList>(), l => l.gameObject.activeInHierarchy);
			play.Run("call PlayData.set_Gold 1000", "wait 0.1", "click UI/Field/Object/Book/Use (1000 System/Gold)", "wait 0.2");
			Assert.Equal(0, PlayData.Gold);
			Assert.Equal(3, play.Run("show SelectSkillList").Split('\n').Count(l => l.Contains("/Card/Name:")));
			play.Run("click SelectSkillList(Clone)/Align/SkillButton(Clone)/Card", "wait 0.2");
			Assert.Equal(known + 1, PlayData.TSavedata.LucySkills.Count);
			Assert.Equal("Lucy", new GDESkillData(PlayData.TSavedata.LucySkills.Last()).User);
		}

		static HopeStatue Statue() => UnityEngine.Object.FindObjectOfType<HopeStatue>();

		[Fact]
		public void HopeStatueSwapsASkillFor400ChargesTheNecklaceAndGivesARareBook()
		{
			Play play = Run(400);
			Character lian = PlayData.TSavedata.Party[0];
			int known = lian.Skills.Count;
			// Two of Lian's own skills are offered; the one clicked is learnt for 400 gold.
			string shown = play.Run("call HopeStatue.SkillChange", "wait 0.2", "show SelectSkillList");
			Assert.Equal(2, shown.Split('\n').Count(l => l.Contains("/Card/Name: Lian")));
			play.Run("click SelectSkillList(Clone)/Align/SkillButton(Clone)/Card", "wait 0.2");
			Assert.Equal(0, PlayData.Gold);
			Assert.Equal(known + 1, lian.Skills.Count);
			Assert.True(Statue().SkillChanged);
			// The necklace gains a charge, once.
			Item_Active neck = (Item_Active)PartyInventory.InvenM.InventoryItems.First(i => i is Item_Active);
			neck.ChargeNow = 0;
			play.Run("call HopeStatue.ChargeLucyNeck");
			Assert.Equal(1, neck.ChargeNow);
			Assert.True(Statue().Charged);
			// Two character skill books make a rare one.
			PartyInventory.InvenM.AddNewItem(ItemBase.GetItem(GDEItemKeys.Item_Consume_SkillBookCharacter, 2));
			play.Run("call HopeStatue.GiveRareSkillBook", "wait 0.2");
			Assert.Equal(0, PartyInventory.InvenM.FindItem(GDEItemKeys.Item_Consume_SkillBookCharacter));
			Assert.Equal(GDEItemKeys.Item_Consume_SkillBookCharacter_Rare, Assert.Single(Rewarded()).itemkey);
		}

		[Fact]
		public void HopeStatueRefusesTheSwapUnder400()
		{
			Play play = Run(399);
			Character lian = PlayData.TSavedata.Party[0];
			int known = lian.Skills.Count;
			play.Run("call HopeStatue.SkillChange", "wait 0.2", "click SelectSkillList(Clone)/Align/SkillButton(Clone)/Card", "wait 0.2");
			Assert.Equal(399, PlayData.Gold);
			Assert.Equal(known, lian.Skills.Count);
			Assert.False(Statue().SkillChanged);
		}

		[Fact]
		public void ObliviRerollsLucySkillsFor200OrResetsAMemberToLevel1()
		{
			Play play = Run(200);
			PlayData.TSavedata.LucySkills.Clear();
			PlayData.TSavedata.LucySkills.Add(PlayData.ALLSKILLLIST.First(k => k.User == "Lucy" && k.Category.Key == GDEItemKeys.SkillCategory_LucySkill).KeyID);
			// Each Lucy skill is forgotten and a choice of 3 offered in its place.
			string shown = play.Run("call Oblivi.Ovl1", "wait 0.2", "show SelectSkillList");
			Assert.Equal(0, PlayData.Gold);
			Assert.Empty(PlayData.TSavedata.LucySkills);
			Assert.Equal(3, shown.Split('\n').Count(l => l.Contains("/Card/Name:")));
			play.Run("click SelectSkillList(Clone)/Align/SkillButton(Clone)/Card", "wait 0.2");
			Assert.Single(PlayData.TSavedata.LucySkills);
			// Under 200 gold the reroll is greyed out.
			Dialogue.conversationOptionIsDisabled = false;
			play.Run("call Oblivi.NeedBread");
			Assert.True(Dialogue.conversationOptionIsDisabled);
			Dialogue.conversationOptionIsDisabled = false;
			// A reset: level 1, own skills gone for the default ones, the soul put in given back.
			Character lian = PlayData.TSavedata.Party[0];
			lian.Skills.Add(new GDESkillData("S_Lian_1"));
			lian.LV = 3;
			lian.InputSoul = 5;
			play.Run("call Oblivi.Ovl2", "wait 0.2");
			Assert.Equal(1, lian.LV);
			Assert.Equal(0, lian.InputSoul);
			Assert.DoesNotContain(lian.Skills, k => k.Key == "S_Lian_1");
			Assert.Contains(lian.Skills, k => k.Key == GDEItemKeys.Skill_S_DefultSkill_1);
			ItemBase soul = Assert.Single(Rewarded());
			Assert.Equal(GDEItemKeys.Item_Misc_Soul, soul.itemkey);
			Assert.Equal(5, soul.StackCount);
		}

		[Fact]
		public void CampEventHealsOneOrTheWholePartyFor5BreadOrBuffsAP()
		{
			Play play = Run(0);
			Character lian = PlayData.TSavedata.Party[0];
			lian.Hp = 1;
			lian.Incapacitated = true;
			play.Run("call CampEvent.Heal1");
			Assert.False(lian.Incapacitated);
			Assert.Equal(lian.get_stat.maxhp, lian.Hp);
			// The party heal needs 5 bread: greyed out with the 2 the run starts with.
			Dialogue.conversationOptionIsDisabled = false;
			play.Run("call CampEvent.NeedFood");
			Assert.True(Dialogue.conversationOptionIsDisabled);
			Dialogue.conversationOptionIsDisabled = false;
			PartyInventory.InvenM.AddNewItem(ItemBase.GetItem(GDEItemKeys.Item_Consume_Bread, 3));
			play.Run("call CampEvent.NeedFood");
			Assert.False(Dialogue.conversationOptionIsDisabled);
			lian.Hp = 1;
			play.Run("call CampEvent.PartyHeal", "call CampEvent.APBuff");
			Assert.Equal(0, PartyInventory.InvenM.FindItem(GDEItemKeys.Item_Consume_Bread));
			Assert.Equal(lian.get_stat.maxhp, lian.Hp);
			Assert.Contains(PlayData.TSavedata.FieldBuffs, b => b is CampHPBuff);
			Assert.Contains(PlayData.TSavedata.FieldBuffs, b => b is CampAPBuff);
		}

		// A run on the given try, at the first stage.
		static Play RunOnTry(int tryNum)
		{
			PartyInventory.Ins = null;
			Play play = Play.Start("Field");
			play.Run("wait 0.2");
			SaveManager.NowData.TryNum = tryNum;
			SaveManager.NowData.Quest_Dorchi = 0;
			play.Run("call FieldSystem.PartyAdd Lian", "call FieldSystem.StageStart", "wait 1");
			return play;
		}

		[Fact]
		public void DorchiTakesBreadThen3KeysForAGoldenAppleThenTheCapesToUnlockTheTwins()
		{
			Play play = RunOnTry(3);
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<Dorchi_Quest>());
			// Step 1: a bread.
			play.Run("call Dorchi_Quest.BreadUse", "call Dorchi_Quest.EndEnable1");
			Assert.Equal(1, PartyInventory.InvenM.FindItem(GDEItemKeys.Item_Consume_Bread));
			Assert.Equal(1, SaveManager.NowData.Quest_Dorchi);
			// Step 2: 3 keys (greyed out with the 1 the run starts with) for a golden apple.
			Dialogue.conversationOptionIsDisabled = false;
			play.Run("call Dorchi_Quest.Quest2Need");
			Assert.True(Dialogue.conversationOptionIsDisabled);
			Dialogue.conversationOptionIsDisabled = false;
			PartyInventory.InvenM.AddNewItem(ItemBase.GetItem(GDEItemKeys.Item_Misc_Item_Key, 2));
			play.Run("call Dorchi_Quest.KeyUse", "call Dorchi_Quest.GetApple", "call Dorchi_Quest.EndEnable2", "wait 0.2");
			Assert.Equal(0, PartyInventory.InvenM.FindItem(GDEItemKeys.Item_Misc_Item_Key));
			Assert.Equal(GDEItemKeys.Item_Consume_GoldenApple, Assert.Single(Rewarded()).itemkey);
			Assert.Equal(2, SaveManager.NowData.Quest_Dorchi);
			// Step 3: both capes; one alone is not enough.
			PartyInventory.InvenM.AddNewItem(ItemBase.GetItem(GDEItemKeys.Item_Equip_SunCape));
			play.Run("call Dorchi_Quest.Quest3Need");
			Assert.True(Dialogue.conversationOptionIsDisabled);
			Dialogue.conversationOptionIsDisabled = false;
			PartyInventory.InvenM.AddNewItem(ItemBase.GetItem(GDEItemKeys.Item_Equip_CrescentCape));
			play.Run("call Dorchi_Quest.CapeUse", "call Dorchi_Quest.UnlockTwins", "call Dorchi_Quest.EndEnable3", "wait 0.2");
			Assert.Equal(0, PartyInventory.InvenM.FindItem(GDEItemKeys.Item_Equip_SunCape));
			Assert.Contains(GDEItemKeys.Character_TW_Blue, SaveManager.NowData.unlockList.UnlockCharacter);
			Assert.Contains(GDEItemKeys.Character_TW_Red, SaveManager.NowData.unlockList.UnlockCharacter);
			Assert.Equal(3, SaveManager.NowData.Quest_Dorchi);
		}

		[Fact]
		public void DorchiIsAbsentBeforeTheThirdTry()
		{
			RunOnTry(2);
			Assert.Null(UnityEngine.Object.FindObjectOfType<Dorchi_Quest>());
		}

		[Fact]
		public void HuzEasterEggHealsQueenBy10OnceInABattle()
		{
			Play play = Play.Start("Field");
			// Outside a battle the click does nothing.
			Assert.Equal("", play.Run("call FieldSystem.PartyAdd Queen", "click HuzEasterEgg", "wait 1"));
			play.Run("call FieldSystem.BattleStart TestQueue TestMap", "wait 5");
			BattleChar queen = BattleSystem.instance.AllyTeam.AliveChars.Find(a => a.Info.KeyData == GDEItemKeys.Character_Queen);
			queen.HP = 20;
			Assert.Equal("", play.Run("click HuzEasterEgg", "wait 2"));
			Assert.Equal(30, queen.HP);
			play.Run("click HuzEasterEgg", "wait 2");
			Assert.Equal(30, queen.HP);
		}

		[Fact]
		public void ShopSellsTheKeyForItsPrice()
		{
			Play play = Party(1000);
			string shown = play.Run("call FieldStore.Init", "call FieldStore.OpenStore", "wait 0.5", "click UI/Store/Buy", "wait 0.5",
				"click Item Key", "show CashdeskPrice", "click BuyButton", "wait 0.5");
			Assert.Contains("CashdeskPrice: 10", shown);
			Assert.Equal(990, PlayData.Gold);
			Assert.Contains(PartyInventory.InvenM.InventoryItems, i => i != null && i.itemkey == GDEItemKeys.Item_Misc_Item_Key);
		}

		[Fact]
		public void ShopRefusesAPurchaseBeyondTheGold()
		{
			Play play = Party(5);
			play.Run("call FieldStore.Init", "call FieldStore.OpenStore", "wait 0.5", "click UI/Store/Buy", "wait 0.5",
				"click Item Key", "click BuyButton", "wait 0.5");
			Assert.Equal(5, PlayData.Gold);
			Assert.DoesNotContain(PartyInventory.InvenM.InventoryItems, i => i != null && i.itemkey == GDEItemKeys.Item_Misc_Item_Key);
		}
	
		[Fact]
		public void HealingShrineIsFreeOnceThenCosts800()
		{
			Play play = Party(1000);
			Character lian = PlayData.TSavedata.Party[0];
			lian.Hp = 1;
			play.Run("call Healing.WindowOpen", "wait 0.5", "click UI/Field/Object/Healing/Use");
			Assert.Equal(1000, PlayData.Gold);
			Assert.True(lian.Hp > 1);
			play.Run("click UI/Field/Object/Healing/Use");
			Assert.Equal(200, PlayData.Gold);
		}
	
		[Fact]
		public void HuzDonationsAddUpAndUnlockQueenAt7000()
		{
			Play play = Party(1000);
			SaveManager.NowData.HuzUnlockGold = 6000;
			play.Run("call HuzUnlockBox.Gold", "wait 0.2");
			Assert.Equal(6500, SaveManager.NowData.HuzUnlockGold);
			Assert.Equal(500, PlayData.Gold);
			Assert.DoesNotContain(GDEItemKeys.Character_Queen, SaveManager.NowData.unlockList.UnlockCharacter);
			play.Run("call HuzUnlockBox.Gold", "wait 0.2");
			Assert.Equal(7000, SaveManager.NowData.HuzUnlockGold);
			Assert.Contains(GDEItemKeys.Character_Queen, SaveManager.NowData.unlockList.UnlockCharacter);
		}
	}
}
