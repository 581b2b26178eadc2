using System.Linq;
using Xunit;

namespace Game.Tests
{
	// The party inventory on the field: items coming in and stacking, using them on the member picked, scrolls
	// through their windows, throwing one away, and the targets an item cannot take.
	public class InventoryTests
	{
		const string Slot = "PartyInventory/Align/InventorySlot(Clone)/";

		[Fact]
		public void ItemsFillTheirStackThenTakeANewSlot()
		{
			Play play = Play.Party();
			string shown = play.Run("show " + Slot);
			Assert.Contains(Slot + "Bread/StackText: 2", shown);
			Assert.Contains(Slot + "LucysNecklace", shown);

			// Bread stacks to 5: three more fill the stack, the fourth opens a slot of its own.
			shown = play.Run("call FieldSystem.ItemAdd Bread", "call FieldSystem.ItemAdd Bread", "call FieldSystem.ItemAdd Bread",
				"call FieldSystem.ItemAdd Bread", "show " + Slot + "Bread/StackText");
			Assert.Contains(Slot + "Bread/StackText: 5", shown);
			Assert.Contains(Slot + "Bread/StackText: 1", shown);

			// Gold goes to the counter, not to a slot.
			int gold = PlayData.Gold;
			shown = play.Run("call FieldSystem.ItemAdd Gold", "wait 0.1", "show " + Slot);
			Assert.DoesNotContain(Slot + "Gold", shown);
			Assert.Equal(gold + 1, PlayData.Gold);
		}

		[Fact]
		public void APotionAndABreadWorkOnTheMemberPicked()
		{
			Play play = Play.Party();
			Character lian = PlayData.TSavedata.Party[0];
			play.Run("call FieldSystem.ItemAdd Potion_poison");

			// The potion waits for a target; clicking Lian's window drinks it.
			string shown = play.Run("rclick " + Slot + "Potion_poison", "click Lian", "wait 0.2", "show EffectView");
			Assert.Equal(32, lian.Hp);
			Assert.Contains("Text2: Potion poison", shown);
			Assert.DoesNotContain(Slot + "Potion_poison", play.Run("show " + Slot));

			// The marker starts on the first member; Space picks it. One bread of two is eaten.
			shown = play.Run("rclick " + Slot + "Bread", "key Space", "wait 0.2", "show " + Slot + "Bread/StackText");
			Assert.Equal(40, lian.Hp);
			Assert.Contains(Slot + "Bread/StackText: 1", shown);
			Assert.False(FieldSystem.instance.TargetSelecting);
		}

		[Fact]
		public void ASkillBookOffersTwoSkillsToTheMemberPickedAndOneToTheOther()
		{
			Play play = Play.Party();
			string shown = play.Run("call FieldSystem.ItemAdd SkillBookCharacter", "rclick " + Slot + "SkillBookCharacter", "click Priest", "wait 0.5",
				"show SelectSkillList(Clone)/Align");
			Assert.Equal(2, shown.Split('\n').Count(l => l.Contains("Card/Name: Priest ")));
			Assert.Single(shown.Split('\n'), l => l.Contains("Card/Name: Lian "));
			play.Run("click Priest 2", "wait 0.5");
			Assert.Contains(PlayData.TSavedata.Party[1].Skills, s => s.Name == "Priest 2");
			Assert.DoesNotContain(Slot + "SkillBookCharacter", play.Run("show " + Slot));
		}

		[Fact]
		public void ABookOfOneSkillIsLearnedByTheMemberPicked()
		{
			Play play = Play.Party();
			PartyInventory.InvenM.AddNewItem(ItemBase.GetItem(new GameDataEditor.GDESkillData("S_Public_0")));
			string shown = play.Run("rclick " + Slot + "Item_Skill", "wait 0.1", "show SelectButtons");
			Assert.Contains("Text: System/Item/Learn : Lian", shown);
			shown = play.Run("click System/Item/Learn : Priest", "wait 0.6", "show");
			Assert.Contains(PlayData.TSavedata.Party[1].Skills, s => s.KeyID == "S_Public_0");
			Assert.DoesNotContain("SelectButtons", shown);
			Assert.DoesNotContain(Slot + "Item_Skill", shown);
		}

		[Fact]
		public void AMemberQuipsOnAPotion()
		{
			Play play = Play.Party();
			// The quip comes two times in three: in the seeded run, on the second potion.
			string shown = play.Run("call FieldSystem.ItemAdd Potion_heal", "call FieldSystem.ItemAdd Potion_heal", "rclick " + Slot + "Potion_heal", "click Lian",
				"rclick " + Slot + "Potion_heal", "click Lian", "wait 0.5", "show");
			Assert.Contains("TextPos/BattleTalkText(Clone)/Text: Better.", shown);
			Assert.DoesNotContain("Exception", shown);
		}

		[Fact]
		public void TheIdentifyScrollIdentifiesTheItemPickedInItsWindow()
		{
			Play play = Play.Party();
			play.Run("call FieldSystem.ItemAdd Scroll_Identify", "call FieldSystem.ItemAdd Potion_heal");
			ItemBase potion = PartyInventory.InvenM.ReturnItem("Potion_heal");
			Assert.False(potion.IsIdentify);

			string shown = play.Run("rclick " + Slot + "Scroll_Identify", "wait 0.2", "show GUI_ItemIdentify");
			Assert.Contains("GUI_ItemIdentify_Gameobject(Clone)/Text: ?????", shown);
			Assert.Contains("GUI_ItemIdentify_Gameobject(Clone)/Inven/Align/InventorySlot(Clone)/Potion_heal", shown);

			shown = play.Run("rclick GUI_ItemIdentify_Gameobject(Clone)/Inven/Align/InventorySlot(Clone)/Potion_heal", "wait 0.2", "show");
			Assert.True(potion.IsIdentify);
			Assert.DoesNotContain("GUI_ItemIdentify_Gameobject(Clone)", shown);
			Assert.DoesNotContain(Slot + "Scroll_Identify", shown);
			Assert.Contains(Slot + "Potion_heal", shown);
			Assert.Contains("Text2: Scroll Identify", shown);
		}

		[Fact]
		public void EnchantAndMidasScrollsWorkOnTheItemPicked()
		{
			Play play = Play.Party();
			play.Run("call FieldSystem.ItemAdd Scroll_Enchant", "call FieldSystem.ItemAdd Scroll_Midas", "call FieldSystem.ItemAdd LongSword",
				"call FieldSystem.ItemAdd Herb");
			Item_Equip sword = (Item_Equip)PartyInventory.InvenM.ReturnItem("LongSword");
			Assert.True(string.IsNullOrEmpty(sword.Enchant.Key));

			play.Run("rclick " + Slot + "Scroll_Enchant", "wait 0.2", "rclick GUI_ItemEnchant_Gameobject(Clone)/Inven/Align/InventorySlot(Clone)/LongSword", "wait 0.2");
			Assert.False(string.IsNullOrEmpty(sword.Enchant.Key));

			// Midas turns the herb into its price in gold, handed out in a reward window.
			int gold = PlayData.Gold;
			string shown = play.Run("rclick " + Slot + "Scroll_Midas", "wait 0.2", "rclick GUI_ItemMidas_Gameobject(Clone)/Inven/Align/InventorySlot(Clone)/Herb",
				"wait 0.2", "show");
			Assert.DoesNotContain("GUI_Item", shown);
			Assert.DoesNotContain(Slot + "Herb", shown);
			Assert.DoesNotContain(Slot + "Scroll_", shown);
			Assert.Contains("RewardUI(Clone)/Align/InventorySlot(Clone)/Gold/StackText: 200", shown);
			play.Run("click RewardUI(Clone)/GetAll", "wait 0.1");
			Assert.Equal(gold + 200, PlayData.Gold);
		}

		[Fact]
		public void TheTeleportScrollMovesThePartyOnceToAnEventTile()
		{
			Play play = Play.Party();
			play.Run("call FieldSystem.ItemAdd Scroll_Teleport", "rclick " + Slot + "Scroll_Teleport", "wait 0.5");
			// It lands on the event tile, or on the tile under it when that tile is not stood on; no road tile after.
			UnityEngine.Vector2 at = StageSystem.instance.PlayerPos;
			Assert.Contains(StageSystem.instance.Map.EventTileList, t => t.Pos == at || t.Pos == at + UnityEngine.Vector2.up);
		}

		[Fact]
		public void RelicsWorkFromTheirThreeSlotsAndTakeNothingElse()
		{
			Play play = Play.Party();
			play.Run("call FieldSystem.ItemAdd WhiteMoon", "call FieldSystem.ItemAdd LostResearchJournal", "call FieldSystem.ItemAdd Scroll_Transfer");

			// The transfer scroll opens the relic slots.
			string shown = play.Run("rclick " + Slot + "Scroll_Transfer", "wait 0.2", "show ArkPartUI");
			Assert.Equal(3, shown.Split('\n').Count(l => l.EndsWith("ArkPartUI(Clone)/Align/InventorySlot(Clone)")));

			// A bread is not a relic: it stays in the inventory.
			shown = play.Run("drag " + Slot + "Bread => ArkPartUI(Clone)", "show");
			Assert.Contains(Slot + "Bread", shown);
			Assert.DoesNotContain("ArkPartUI(Clone)/Align/InventorySlot(Clone)/Bread", shown);

			// White Moon in a slot adds 3 hit to every member.
			shown = play.Run("drag " + Slot + "WhiteMoon => ArkPartUI(Clone)/Align/InventorySlot(Clone)", "wait 0.1", "show");
			Assert.Contains("ArkPartUI(Clone)/Align/InventorySlot(Clone)/WhiteMoon", shown);
			Assert.DoesNotContain(Slot + "WhiteMoon", shown);
			Assert.Equal(93f, PlayData.TSavedata.Party[0].get_stat.hit);
			Assert.Equal("WhiteMoon", PlayData.Passive.Single().itemkey);

			// The journal works once set: every potion known, and a healing potion in a reward window to take.
			shown = play.Run("drag " + Slot + "LostResearchJournal => ArkPartUI(Clone)", "wait 0.1", "show RewardUI");
			Assert.Contains("RewardUI(Clone)/Align/InventorySlot(Clone)/Potion_heal", shown);
			shown = play.Run("click RewardUI(Clone)/GetAll", "wait 0.1", "show");
			Assert.DoesNotContain("RewardUI(Clone)", shown);
			Assert.Contains(Slot + "Potion_heal", shown);
			Assert.True(PartyInventory.InvenM.ReturnItem("Potion_heal").IsIdentify);
		}

		[Fact]
		public void CtrlRightClickThrowsOneAwayButNotTheNecklace()
		{
			Play play = Play.Party();
			string shown = play.Run("hold LeftControl", "wait 0.1", "rclick " + Slot + "Bread", "rclick " + Slot + "LucysNecklace", "release LeftControl",
				"wait 0.1", "show " + Slot);
			Assert.Contains(Slot + "Bread/StackText: 1", shown);
			Assert.Contains(Slot + "LucysNecklace", shown);
			Assert.False(FieldSystem.instance.TargetSelecting);
		}

		[Fact]
		public void ADownedMemberTakesNoBreadButTheNecklaceRaisesIt()
		{
			Play play = Play.Party();
			Character priest = PlayData.TSavedata.Party[1];
			priest.Hp = 0;
			priest.Incapacitated = true;

			// Refused: the bread stays, and the pick goes on.
			string shown = play.Run("rclick " + Slot + "Bread", "click Priest", "wait 0.2", "show " + Slot + "Bread/StackText");
			Assert.True(priest.Incapacitated);
			Assert.Equal(0, priest.Hp);
			Assert.Contains(Slot + "Bread/StackText: 2", shown);
			Assert.True(FieldSystem.instance.TargetSelecting);
			play.Run("key Escape", "wait 0.1");

			// The necklace takes a downed member: up again with a fifth of its HP, one charge spent.
			Item_Active necklace = (Item_Active)PartyInventory.InvenM.ReturnItem("LucysNecklace");
			play.Run("rclick " + Slot + "LucysNecklace", "click Priest", "wait 0.2");
			Assert.False(priest.Incapacitated);
			Assert.Equal(6, priest.Hp);
			Assert.Equal(necklace.ChargeMax - 1, necklace.ChargeNow);
		}
	}
}
