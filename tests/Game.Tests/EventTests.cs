using System.Linq;
using GameDataEditor;
using Xunit;

namespace Game.Tests
{
	// The stage's event objects (crafting altars, shrines, NPC quests) and its shop, each walked up to on the map and used with E.
	public class EventTests
	{
		// The stage of the run at stageNum (the first by default) with no monsters on its tiles, so Lucy walks to any object,
		// and with the given gold; its first large event is the object of the given FieldObject key. setUp sets what else the
		// stage starts with.
		static Play Run(int gold, string key = null, int stageNum = 0, System.Action setUp = null)
		{
			Play play = Play.Stage(() =>
			{
				setUp?.Invoke();
				PlayData.TSavedata.StageNum = stageNum;
				GDEStageData stage = new GDEStageListData(GDEItemKeys.StageList_NomalStage).Stages[stageNum];
				stage.EnemyNum = 0;
				if (key == null)
					return;
				// Its only large event: a rare one is placed at most once a run.
				stage.FixedObject = new GDEFieldObjectData(key);
				stage.Event_L = 1;
			});
			PlayData.Gold = gold;
			return play;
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

		static ItemBase[] Rewarded() => UnityEngine.Object.FindObjectsOfType<InventoryManager>().Where(m => m.name.StartsWith("RewardUI"))
			.SelectMany(m => m.InventoryItems).Where(i => i != null).ToArray();

		// The stage draws its large event from its pool (the seeded run: the arch angel) and places it on its tile; E by it
		// opens its window. The prayer makes a member forget a skill for another, free once, then for 1000 gold.
		[Fact]
		public void TheStagesLargeEventIsOnItsTileAndEOpensIt()
		{
			Play play = Run(999);
			MapTile tile = Assert.Single(StageSystem.instance.Map.EventTileList, t => t.Info.Type is TileTypes.BlockEvent && t.TileEventObject.gameObject.activeSelf);
			Assert.Equal("O_L_ArchAngel", tile.TileEventObject.ObjectData.Key);
			Character lian = PlayData.TSavedata.Party[0];
			lian.Skills.Add(new GDESkillData("S_Lian_1"));
			Assert.Contains("ArchAngel(Clone)/Buttons", play.Use("O_L_ArchAngel"));
			play.Run("click UI/Field/Object/ArchAngle/Use (UI/Field/Object/Enchant/Sale)", "wait 0.2");
			// The party's own skills are listed (default and public skills are not); the one clicked is forgotten.
			play.Run("click SelectSkillList(Clone)/Align/SkillButton(Clone)/Card", "wait 0.2");
			Assert.DoesNotContain(lian.Skills, k => k.Key == "S_Lian_1");
			Assert.Equal(999, PlayData.Gold);
			// Then 4 other skills of the member are offered; the one clicked is learnt.
			Assert.Equal(4, play.Run("show SelectSkillList").Split('\n').Count(l => l.Contains("/Card/Name: Lian")));
			int before = lian.Skills.Count;
			play.Run("click SelectSkillList(Clone)/Align/SkillButton(Clone)/Card", "wait 0.2");
			Assert.Equal(before + 1, lian.Skills.Count);
			// The next prayer costs 1000: refused with 999.
			Assert.Equal("", play.Run("click UI/Field/Object/ArchAngle/Use (1000 System/Gold)", "wait 0.2"));
			Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<SelectSkillList>(), l => l.gameObject.activeInHierarchy);
		}

		[Fact]
		public void HealingShrineIsFreeOnceThenRefusedWithTooLittleGold()
		{
			Play play = Run(700, "O_L_Healing");
			Character lian = PlayData.TSavedata.Party[0];
			lian.Hp = 1;
			play.Use("O_L_Healing");
			play.Run("click Healbutton", "wait 0.2");
			Assert.Equal(700, PlayData.Gold);
			Assert.Equal(1 + 16, lian.Hp);
			// Now a heal costs 800.
			lian.Hp = 1;
			string shown = play.Run("show Healbutton", "click Healbutton", "wait 0.2");
			Assert.Contains("Healbutton/Text: UI/Field/Object/Healing/Use (800 System/Gold)", shown);
			Assert.Equal(700, PlayData.Gold);
			Assert.Equal(1, lian.Hp);
		}

		[Fact]
		public void AnvilConvertsAnEquipAtHalfPriceFirstThenCombinesTwo()
		{
			Play play = Run(1000, "O_L_Anvil");
			Give(GDEItemKeys.Item_Equip_RabbitMask);
			play.Use("O_L_Anvil");
			string shown = play.Run("click ConvertTab", "drag " + PartySlot + "RabbitMask => Anvil(Clone)/Align/InventorySlot(Clone)", "wait 0.1", "show Anvil(Clone)/Buttons");
			// An uncommon equip converts for 350, halved on first use.
			Assert.Contains("Convert (175System/Gold) UI/Field/Object/Anvil/Sale", shown);
			play.Run("click UI/Field/Object/Anvil/Convert (175System/Gold) UI/Field/Object/Anvil/Sale", "wait 0.2");
			Assert.Equal(825, PlayData.Gold);
			ItemBase converted = Assert.Single(Rewarded());
			Assert.NotEqual(GDEItemKeys.Item_Equip_RabbitMask, converted.itemkey);
			Assert.Equal(1, converted.ItemClassNum);

			// E takes it from the reward window (which stops Lucy, so the anvil is not opened again).
			string taken = play.Run("wait 0.5", "key E", "wait 0.5", "show Slot/");
			Assert.DoesNotContain("RewardUI", taken);
			Assert.Single(taken.Split('\n'), l => l.EndsWith("/Anvil(Clone)"));
			Assert.Contains(converted, PlayData.TSavedata.Inventory);

			// Two uncommon (1) combine into one of class ceil((1 + 1 + 1) / 2) = 2.
			Give(GDEItemKeys.Item_Equip_RabbitMask);
			Give(GDEItemKeys.Item_Equip_RabbitMask);
			play.Run("click CombineTab", "drag " + PartySlot + "RabbitMask => Anvil(Clone)/Align/InventorySlot(Clone)",
				"drag " + PartySlot + "RabbitMask => Anvil(Clone)/Align/InventorySlot(Clone)[1]", "wait 0.1", "click UI/Field/Object/Anvil/Comb", "wait 0.2");
			ItemBase made = Assert.Single(Rewarded());
			Assert.IsType<Item_Equip>(made);
			Assert.Equal(2, made.ItemClassNum);
			Assert.DoesNotContain(PlayData.TSavedata.Inventory, i => i != null && i.itemkey == GDEItemKeys.Item_Equip_RabbitMask);
		}

		[Fact]
		public void EnchantAltarIsFreeOnceThenCosts400()
		{
			Play play = Run(399, "O_L_Enchant");
			Item_Equip first = Give(GDEItemKeys.Item_Equip_RabbitMask);
			Item_Equip second = Give(GDEItemKeys.Item_Equip_RabbitMask);
			play.Use("O_L_Enchant");
			play.Run("drag " + PartySlot + "RabbitMask => Enchant(Clone)/Align/InventorySlot(Clone)", "wait 0.1",
				"click UI/Field/Object/Enchant/Enchant (UI/Field/Object/Enchant/Sale)", "wait 0.2");
			Assert.False(string.IsNullOrEmpty(first.Enchant.Key));
			Assert.Equal(399, PlayData.Gold);
			// The second costs 400: refused with 399, taken with 400.
			string shown = play.Run("drag " + PartySlot + "RabbitMask => Enchant(Clone)/Align/InventorySlot(Clone)", "wait 0.1", "show Enchant(Clone)/Buttons",
				"click UI/Field/Object/Enchant/Enchant (400 System/Gold)", "wait 0.2");
			Assert.Contains("Enchant (400 System/Gold)", shown);
			Assert.True(string.IsNullOrEmpty(second.Enchant.Key));
			PlayData.Gold = 400;
			play.Run("wait 0.1", "click UI/Field/Object/Enchant/Enchant (400 System/Gold)", "wait 0.2");
			Assert.False(string.IsNullOrEmpty(second.Enchant.Key));
			Assert.Equal(0, PlayData.Gold);
		}

		// The stage rolls the altar's reward and the points it wants as it places it; an equip put in is worth 2 or 2.5. The
		// seeded altar wants an equip's worth (2.47): the mask's 2.5 gives an equip, then it wants more than the next one gives.
		[Fact]
		public void CombineAltarTakesItemsUntilItsPointsGiveTheReward()
		{
			Play play = Run(0, "O_L_Combine");
			Give(GDEItemKeys.Item_Equip_RabbitMask);
			Give(GDEItemKeys.Item_Equip_AgentSunglass);
			play.Use("O_L_Combine");
			play.Run("drag " + PartySlot + "RabbitMask => Combine(Clone)/Align/InventorySlot(Clone)", "click UI/Field/Object/Combine/PutItem", "wait 0.2");
			Assert.DoesNotContain(PlayData.TSavedata.Inventory, i => i != null && i.itemkey == GDEItemKeys.Item_Equip_RabbitMask);
			Assert.IsType<Item_Equip>(Assert.Single(Rewarded()));
			play.Run("drag " + PartySlot + "AgentSunglass => Combine(Clone)/Align/InventorySlot(Clone)", "click UI/Field/Object/Combine/PutItem", "wait 0.2");
			Assert.Single(Rewarded());
		}

		[Fact]
		public void GreedShrineEatsABreadForAReward()
		{
			Play play = Run(0, "O_L_Greed");
			// Without bread the shrine takes nothing: a herb dropped on its slot stays in the inventory.
			play.Run("call FieldSystem.ItemAdd Herb");
			play.Use("O_L_Greed");
			play.Run("drag Herb => Greed(Clone)/Align/InventorySlot(Clone)", "wait 0.1", "click UI/Field/Object/Greed/PutItem", "wait 0.2");
			Assert.Contains(PartySlot + "Herb", play.Run("show " + PartySlot));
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
			Play play = Run(0, "O_L_RelicChest");
			play.Use("O_L_RelicChest");
			RelicChset chest = UnityEngine.Object.FindObjectOfType<RelicChset>();
			// Before Use the relics lie hidden: none is taken.
			play.Run("rclick RelicChest(Clone)/Align/InventorySlot(Clone)/" + chest.Relics[0].itemkey, "wait 0.2");
			Assert.Empty(Rewarded());
			Assert.False(chest.Used);
			play.Run("click UI/Field/Object/RelicChest/Use", "wait 0.2");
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
			Play play = Run(0, "O_L_TimeVault");
			Give(GDEItemKeys.Item_Equip_RabbitMask);
			play.Use("O_L_TimeVault");
			play.Run("drag " + PartySlot + "RabbitMask => TimeVault(Clone)/Align/InventorySlot(Clone)", "wait 0.1", "click UI/Field/Object/TimeVault/Enchant", "wait 0.2");
			Assert.Equal(GDEItemKeys.Item_Equip_RabbitMask, SaveManager.NowData.SaveedKey);
			// The item itself goes back to the party now.
			Assert.Equal(GDEItemKeys.Item_Equip_RabbitMask, Assert.Single(Rewarded()).itemkey);
			// The next run starts with it.
			play.Run("call PlayData.init", "call FieldSystem.PartyAdd Lian", "call FieldSystem.StageStart", "wait 1");
			Assert.Contains(PlayData.TSavedata.Inventory, i => i != null && i.itemkey == GDEItemKeys.Item_Equip_RabbitMask);
			Assert.Equal(string.Empty, SaveManager.NowData.SaveedKey);
		}

		[Fact]
		public void BookShrineSells1Of3LucySkillsFor1000()
		{
			Play play = Run(999, "O_L_Book");
			int known = PlayData.TSavedata.LucySkills.Count;
			play.Use("O_L_Book");
			play.Run("click UI/Field/Object/Book/Use (1000 System/Gold)", "wait 0.2");
			Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<SelectSkillList>(), l => l.gameObject.activeInHierarchy);
			PlayData.Gold = 1000;
			play.Run("wait 0.1", "click UI/Field/Object/Book/Use (1000 System/Gold)", "wait 0.2");
			Assert.Equal(0, PlayData.Gold);
			Assert.Equal(3, play.Run("show SelectSkillList").Split('\n').Count(l => l.Contains("/Card/Name:")));
			play.Run("click SelectSkillList(Clone)/Align/SkillButton(Clone)/Card", "wait 0.2");
			Assert.Equal(known + 1, PlayData.TSavedata.LucySkills.Count);
			Assert.Equal("Lucy", new GDESkillData(PlayData.TSavedata.LucySkills.Last()).User);
		}

		// Late in a run, when the run has taken all but two of Lucy's skills, the shrine offers the two left.
		[Fact]
		public void BookShrineOffersTheLucySkillsLeftWhenFewerThan3Are()
		{
			Play play = Run(1000, "O_L_Book");
			System.Collections.Generic.List<string> taken = PlayData.TSavedata.LucySkillList_Legendary;
			taken.AddRange(PlayData.ALLSKILLLIST.Where(s => s.Category.Key == GDEItemKeys.SkillCategory_LucySkill && s.User == "Lucy"
				&& SaveManager.IsUnlock(s) && !taken.Contains(s.Key)).Select(s => s.Key).Skip(2).ToList());
			play.Use("O_L_Book");
			play.Run("click UI/Field/Object/Book/Use (1000 System/Gold)", "wait 0.2");
			Assert.Equal(2, play.Run("show SelectSkillList").Split('\n').Count(l => l.Contains("/Card/Name:")));
		}

		// The statue's talk (with the Ark's second vending upgrade): two character skill books for a rare one, a skill of a
		// member's own for 400 gold, and a charge of the necklace; each once.
		[Fact]
		public void HopeStatueGivesARareBookSwapsASkillFor400AndChargesTheNecklace()
		{
			Play play = Run(400, "O_L_HopeStatue");
			SaveManager.NowData.unlockList.UnlockItems.Add(GDEItemKeys.ArkUpgrade_Vending2);
			PartyInventory.InvenM.AddNewItem(ItemBase.GetItem(GDEItemKeys.Item_Consume_SkillBookCharacter, 2));
			Character lian = PlayData.TSavedata.Party[0];
			int known = lian.Skills.Count;
			Assert.Contains("Two skill books for a rare one", play.Use("O_L_HopeStatue"));
			play.Run("key S", "key S", "key Space", "wait 0.5");
			Assert.Equal(0, PartyInventory.InvenM.FindItem(GDEItemKeys.Item_Consume_SkillBookCharacter));
			Assert.Equal(GDEItemKeys.Item_Consume_SkillBookCharacter_Rare, Assert.Single(Rewarded()).itemkey);
			// Two of Lian's own skills are offered; the one clicked is learnt for 400 gold.
			string shown = play.Run("click GetAll", "wait 0.5", "key E", "wait 1.5", "key Space", "wait 0.5", "show SelectSkillList");
			Assert.Equal(2, shown.Split('\n').Count(l => l.Contains("/Card/Name: Lian")));
			play.Run("click SelectSkillList(Clone)/Align/SkillButton(Clone)/Card", "wait 0.2");
			Assert.Equal(0, PlayData.Gold);
			Assert.Equal(known + 1, lian.Skills.Count);
			// The swap is offered no more; the necklace gains a charge.
			Item_Active neck = (Item_Active)PartyInventory.InvenM.InventoryItems.First(i => i is Item_Active);
			neck.ChargeNow = 0;
			shown = play.Run("key E", "wait 1.5", "show ChoiceList");
			Assert.DoesNotContain("Learn another skill", shown);
			play.Run("key Space", "wait 0.5");
			Assert.Equal(1, neck.ChargeNow);
		}

		[Fact]
		public void HopeStatueRefusesTheSwapUnder400()
		{
			Play play = Run(399, "O_L_HopeStatue");
			Character lian = PlayData.TSavedata.Party[0];
			int known = lian.Skills.Count;
			play.Use("O_L_HopeStatue");
			play.Run("key Space", "wait 0.5", "click SelectSkillList(Clone)/Align/SkillButton(Clone)/Card", "wait 0.2");
			Assert.Equal(399, PlayData.Gold);
			Assert.Equal(known, lian.Skills.Count);
		}

		// The spring rerolls Lucy's skills for 200 gold: each is forgotten and a choice of 3 offered in its place. Then it is dry.
		[Fact]
		public void ObliviRerollsLucySkillsFor200()
		{
			Play play = Run(200, "O_L_Oblivi");
			PlayData.TSavedata.LucySkills.Clear();
			PlayData.TSavedata.LucySkills.Add(PlayData.ALLSKILLLIST.First(k => k.User == "Lucy" && k.Category.Key == GDEItemKeys.SkillCategory_LucySkill).KeyID);
			play.Use("O_L_Oblivi");
			string shown = play.Run("key Space", "wait 0.5", "show SelectSkillList");
			Assert.Equal(0, PlayData.Gold);
			Assert.Empty(PlayData.TSavedata.LucySkills);
			Assert.Equal(3, shown.Split('\n').Count(l => l.Contains("/Card/Name:")));
			play.Run("click SelectSkillList(Clone)/Align/SkillButton(Clone)/Card", "wait 0.2");
			Assert.Single(PlayData.TSavedata.LucySkills);
			Assert.True(UnityEngine.Object.FindObjectOfType<Oblivi>().MyEventObj.BUseless);
		}

		// Under 200 gold the reroll is refused; a reset takes a member to level 1, own skills gone for the default ones, and
		// gives back the soul put in.
		[Fact]
		public void ObliviUnder200RefusesTheRerollButResetsAMember()
		{
			Play play = Run(199, "O_L_Oblivi");
			Character lian = PlayData.TSavedata.Party[0];
			lian.Skills.Add(new GDESkillData("S_Lian_1"));
			lian.LV = 3;
			lian.InputSoul = 5;
			int lucy = PlayData.TSavedata.LucySkills.Count;
			play.Use("O_L_Oblivi");
			play.Run("key Space", "wait 0.5");
			Assert.Equal(199, PlayData.Gold);
			Assert.Equal(lucy, PlayData.TSavedata.LucySkills.Count);
			play.Run("key S", "key Space", "wait 0.5");
			Assert.Equal(1, lian.LV);
			Assert.Equal(0, lian.InputSoul);
			Assert.DoesNotContain(lian.Skills, k => k.Key == "S_Lian_1");
			Assert.Contains(lian.Skills, k => k.Key == GDEItemKeys.Skill_S_DefultSkill_1);
			ItemBase soul = Assert.Single(Rewarded());
			Assert.Equal(GDEItemKeys.Item_Misc_Soul, soul.itemkey);
			Assert.Equal(5, soul.StackCount);
		}

		// The abandoned camp: 5 bread cooked heal the whole party and strengthen it; then the camp is used up.
		[Fact]
		public void CampEventCooks5BreadToHealTheParty()
		{
			Play play = Run(0, "O_L_CampEvent");
			Character lian = PlayData.TSavedata.Party[0];
			lian.Hp = 1;
			lian.Incapacitated = true;
			PartyInventory.InvenM.AddNewItem(ItemBase.GetItem(GDEItemKeys.Item_Consume_Bread, 3));
			play.Use("O_L_CampEvent");
			play.Run("key S", "key S", "key Space", "wait 0.5", "key Space", "wait 0.5");
			Assert.Equal(0, PartyInventory.InvenM.FindItem(GDEItemKeys.Item_Consume_Bread));
			Assert.False(lian.Incapacitated);
			Assert.Equal(lian.get_stat.maxhp, lian.Hp);
			Assert.Contains(PlayData.TSavedata.FieldBuffs, b => b is CampHPBuff);
			Assert.True(UnityEngine.Object.FindObjectOfType<CampEvent>().MyEventObj.BUseless);
		}

		// With the 2 bread the run starts with, cooking is refused; resting by the fire strengthens the party instead.
		[Fact]
		public void CampEventRefusesToCookWithoutFiveBread()
		{
			Play play = Run(0, "O_L_CampEvent");
			play.Use("O_L_CampEvent");
			play.Run("key S", "key S", "key Space", "wait 0.5");
			Assert.Equal(2, PartyInventory.InvenM.FindItem(GDEItemKeys.Item_Consume_Bread));
			Assert.DoesNotContain(PlayData.TSavedata.FieldBuffs, b => b is CampHPBuff);
			play.Run("key S", "key Space", "wait 0.5");
			Assert.Contains(PlayData.TSavedata.FieldBuffs, b => b is CampAPBuff);
		}

		// Dorchi stands on the stage's fixed large tile from the third try: a bread for the first quest, then his thanks.
		[Fact]
		public void DorchiTakesABreadForTheFirstQuest()
		{
			Play play = Run(0, "O_L_Dorchi", 0, () => SaveManager.NowData.TryNum = 3);
			Assert.Contains("Could you spare a bread?", play.Use("O_L_Dorchi"));
			play.Run("key Space", "wait 0.5", "key Space", "wait 0.5", "key Space", "wait 0.5");
			Assert.Equal(1, PartyInventory.InvenM.FindItem(GDEItemKeys.Item_Consume_Bread));
			Assert.Equal(1, SaveManager.NowData.Quest_Dorchi);
			Assert.Contains("Thanks again!", play.Run("key E", "wait 1", "show MainText"));
		}

		// On the third stage the second quest wants three keys: with one the offer is refused.
		[Fact]
		public void DorchisSecondQuestRefusesFewerThanThreeKeys()
		{
			Play play = Run(0, "O_L_Dorchi", 2, () =>
			{
				SaveManager.NowData.TryNum = 3;
				SaveManager.NowData.Quest_Dorchi = 1;
			});
			PartyInventory.InvenM.AddNewItem(ItemBase.GetItem(GDEItemKeys.Item_Misc_Item_Key));
			Assert.Contains("three keys", play.Use("O_L_Dorchi"));
			play.Run("key Space", "wait 0.5");
			Assert.Equal(1, PartyInventory.InvenM.FindItem(GDEItemKeys.Item_Misc_Item_Key));
			Assert.Equal(1, SaveManager.NowData.Quest_Dorchi);
			Assert.Empty(Rewarded());
		}

		[Fact]
		public void DorchiIsAbsentBeforeTheThirdTry()
		{
			Run(0, "O_L_Dorchi", 0, () => SaveManager.NowData.TryNum = 2);
			Assert.Null(UnityEngine.Object.FindObjectOfType<Dorchi_Quest>());
		}

		// At a camp after the second stage, Huz's box takes 500 gold a time (refused with less) until 7000 brings the Queen.
		[Fact]
		public void HuzsBoxTakes500GoldATimeAndUnlocksQueenAt7000()
		{
			Play play = Play.Stage(() => PlayData.TSavedata.StageNum = 1);
			play.Run("call FieldSystem.ReturnArk", "wait 2");
			HuzUnlockBox box = UnityEngine.Object.FindObjectOfType<HuzUnlockBox>();
			PlayData.Gold = 100;
			SaveManager.NowData.HuzUnlockGold = 6500;
			play.Steer(box.transform.position);
			play.Run("key E", "wait 1.5", "key Space", "wait 0.5");
			Assert.Equal(100, PlayData.Gold);
			Assert.Equal(6500, SaveManager.NowData.HuzUnlockGold);
			play.Run("key S", "key Space", "wait 0.5");
			PlayData.Gold = 1000;
			play.Run("key E", "wait 1.5", "key Space", "wait 0.5");
			Assert.Equal(500, PlayData.Gold);
			Assert.Equal(7000, SaveManager.NowData.HuzUnlockGold);
			Assert.Contains(GDEItemKeys.Character_Queen, SaveManager.NowData.unlockList.UnlockCharacter);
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

		// Every stage after the first has a shop tile: E by it opens the shop, whose key costs 10 and public skill book 100.
		[Fact]
		public void TheShopTileSellsTheKeyAndASkillBookForTheirPrice()
		{
			Play play = Run(1000, null, 1);
			MapTile shop = StageSystem.instance.Map.EventTileList.First(t => t.Info.Type is TileTypes.Store);
			Assert.Equal(GDEItemKeys.FieldObject_O_L_F_FieldStore, shop.TileEventObject.ObjectData.Key);
			play.Walk(shop.Pos);
			string shown = play.Run("key E", "wait 1", "click UI/Store/Buy", "wait 0.5", "click Item Key", "show CashdeskPrice", "click BuyButton", "wait 0.5");
			Assert.Contains("CashdeskPrice: 10", shown);
			Assert.Equal(990, PlayData.Gold);
			Assert.Contains(PartyInventory.InvenM.InventoryItems, i => i != null && i.itemkey == GDEItemKeys.Item_Misc_Item_Key);
			play.Run("click Public 4", "click BuyButton", "wait 0.5");
			Assert.Equal(890, PlayData.Gold);
			Assert.Contains(PartyInventory.InvenM.InventoryItems, i => i is Item_Skill book && book.GetName == "Public 4");
		}

		// A shop as the stage's large event, with the gold given.
		static Play Store(int gold)
		{
			Play play = Run(gold, GDEItemKeys.FieldObject_O_L_F_FieldStore);
			play.Use(GDEItemKeys.FieldObject_O_L_F_FieldStore);
			return play;
		}

		[Fact]
		public void ShopRefusesAPurchaseBeyondTheGold()
		{
			Play play = Store(5);
			play.Run("click UI/Store/Buy", "wait 0.5", "click Item Key", "click BuyButton", "wait 0.5");
			Assert.Equal(5, PlayData.Gold);
			Assert.Equal(1, PartyInventory.InvenM.FindItem(GDEItemKeys.Item_Misc_Item_Key));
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
			// Leaving the window gives back what is left in its slot.
			PartyInventory.InvenM.AddNewItem(ItemBase.GetItem(GDEItemKeys.Item_Equip_RabbitMask));
			string left = play.Run("drag RabbitMask[1] => IdentifyUI(Clone)/Align/InventorySlot(Clone)", "key Escape", "wait 0.2", "show");
			Assert.DoesNotContain("IdentifyUI", left);
			Assert.Equal(2, PartyInventory.InvenM.InventoryItems.Count(i => i != null && i.itemkey == GDEItemKeys.Item_Equip_RabbitMask));
		}
	}
}
