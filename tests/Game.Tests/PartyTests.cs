using System.Linq;
using Xunit;

namespace Game.Tests
{
	// The party sheet (Tab): each member's stats, equipping from the inventory, levelling up, and the soul
	// upgrades with their price.
	public class PartyTests
	{
		const string Lian = "Member0/CharacterWindow(Clone)/";

		[Fact]
		public void TabShowsEachMembersStatsAndSkills()
		{
			Play play = Play.Party();
			string shown = play.Run("key Tab", "wait 0.2", "show CharStatV3");
			Assert.Contains(Lian + "Name: Lian", shown);
			Assert.Contains(Lian + "HP: 40/40", shown);
			Assert.Contains(Lian + "Stat: 6\\n1\\n0%\\n90%\\n0%\\n5%\\n0%", shown);
			Assert.Contains(Lian + "Skills/SkillView(Clone)/SkillButton/Name: ", shown);
			Assert.Contains("Member1/CharacterWindow(Clone)/Name: Priest", shown);
		}

		[Fact]
		public void EquipmentChangesTheStatsWhileWorn()
		{
			Play play = Play.Party();
			play.Run("call FieldSystem.ItemAdd LongSword", "key Tab", "wait 0.2");

			// The sword offers each member; worn by Lian it adds 10% damage, 2 hit and 3 crit.
			string shown = play.Run("rclick PartyInventory/Align/InventorySlot(Clone)/LongSword", "wait 0.1", "show SelectButtons");
			Assert.Contains("Text: System/Item/Equip_On : Priest", shown);
			shown = play.Run("click System/Item/Equip_On : Lian", "wait 0.2", "show CharStatV3");
			Assert.Contains(Lian + "Equip/InventorySlot(Clone)/LongSword", shown);
			Assert.Contains(Lian + "Stat: 6.6\\n1\\n0%\\n92%\\n0%\\n8%\\n0%", shown);
			Assert.DoesNotContain("PartyInventory/Align/InventorySlot(Clone)/LongSword", play.Run("show PartyInventory"));

			// Taken off, it goes back to the inventory and the stats with it.
			shown = play.Run("rclick " + Lian + "Equip/InventorySlot(Clone)/LongSword", "wait 0.2", "show");
			Assert.Contains(Lian + "Stat: 6\\n1\\n0%\\n90%\\n0%\\n5%\\n0%", shown);
			Assert.Contains("PartyInventory/Align/InventorySlot(Clone)/LongSword", shown);

			// An item whose tick reads the battle's hand, worn while the sheet stands out of battle, raises no error.
			play.Run("call FieldSystem.ItemAdd Dooooooom", "wait 0.1", "rclick PartyInventory/Align/InventorySlot(Clone)/Dooooooom", "wait 0.1");
			Assert.DoesNotContain("Exception", play.Run("click System/Item/Equip_On : Lian", "wait 1"));
		}

		[Fact]
		public void TheFirstLevelUpShowsThePassiveAndOffersSkills()
		{
			Play play = Play.Party();
			int soul = PlayData.Soul;
			int cost = PlayData.TSavedata.Party[0].UpgradeStoneNum;
			string shown = play.Run("key Tab", "wait 0.2", "click " + Lian + "LevelUp", "wait 0.5", "show");
			Assert.Contains(Lian + "LV: Lv 2", shown);
			Assert.Contains(Lian + "HP: 50/50", shown);
			Assert.Equal(soul - cost, PlayData.Soul);
			Assert.Contains("PassiveUnlockUI(Clone)/Desc: <b>Lian's gift</b>", shown);
			Assert.Contains("SelectSkillList(Clone)/Align/SkillButton(Clone)", shown);
			Assert.Contains("Name: Lian 0", shown);
		}

		[Fact]
		public void ASkillClickedOnTheSheetBecomesTheBasicSkill()
		{
			Play play = Play.Party();
			Character lian = PlayData.TSavedata.Party[0];
			string before = lian.BasicSkill.Key;
			string shown = play.Run("key Tab", "wait 0.2", "click DefultSkill 2", "wait 0.1", "show SelectButton");
			Assert.Contains("Text: UI/CharInfo/ToBasic", shown);

			// The old basic skill goes back among the others, so none is lost; the menu closes and the card leaves the sheet.
			int count = lian.Skills.Count;
			shown = play.Run("click UI/CharInfo/ToBasic", "wait 0.6", "show");
			Assert.DoesNotContain("SelectButton", shown);
			Assert.Equal(count, shown.Split('\n').Count(l => l.EndsWith(Lian + "Skills/SkillView(Clone)")));
			Assert.Equal("DefultSkill 2", lian.BasicSkill.Name);
			Assert.Contains(lian.Skills, s => s.Key == before);
			Assert.DoesNotContain(lian.Skills, s => s.Name == "DefultSkill 2");
			Assert.Equal(count, lian.Skills.Count);
		}

		[Fact]
		public void TheSheetClosesWithEscTabAndClose()
		{
			Play play = Play.Party();
			// The first start's tutorial and backdrop are closed first, and the sheet's own tutorial is taken as seen.
			SaveManager.NowData.TutorialFlags[11] = true;
			play.Run("key Escape", "wait 0.1", "key Escape", "wait 0.1");
			foreach (string close in new[] { "key Escape", "key Tab", "click CharStatV3/Close" })
			{
				Assert.Contains(Lian + "Name: Lian", play.Run("click FieldAllyAlign/AllyWindow(Clone)", "wait 0.2", "show CharStatV3"));
				Assert.Equal("", play.Run(close, "wait 0.6", "show CharStatV3"));
			}
		}

		[Fact]
		public void SoulUpgradesArePaidInSoulAndRefusedWithoutIt()
		{
			Play play = Play.Party();
			int soul = PlayData.Soul;
			string shown = play.Run("key Tab", "wait 0.2", "click CharStatV3/SoulUpgrade", "click PartyUpgradeItem(Clone)/UpgradeButton",
				"wait 0.1", "show PartyUpgradeItem(Clone)/Upgrade");
			Assert.Equal(1, PlayData.TSavedata.SoulUpgrade.SPD);
			Assert.Equal(soul - 3, PlayData.Soul);
			Assert.Contains("UpgradeText: : 1", shown);
			Assert.Contains("UpgradeCost: 6", shown);

			// With less soul than the price nothing is bought: neither the upgrade nor a level.
			play.Run("call PlayData.set_Soul 5", "click PartyUpgradeItem(Clone)/UpgradeButton", "wait 0.1");
			Assert.Equal(1, PlayData.TSavedata.SoulUpgrade.SPD);
			Assert.Equal(5, PlayData.Soul);
			play.Run("call PlayData.set_Soul 1", "wait 0.1", "click " + Lian + "LevelUp", "wait 0.2");
			Assert.Equal(1, PlayData.TSavedata.Party[0].LV);
			Assert.Equal(1, PlayData.Soul);
		}
	}
}
