using System.Linq;
using GameDataEditor;
using Xunit;

namespace Game.Tests
{
	// The camp stage between stage pairs: the campfire, its window (rest, camp items, identify, recruit), the camp talk and the way on.
	public class CampTests
	{
		// A party of two back from stage 1 at the camp stage (the stage clear's part), gone up to the campfire and E pressed by it.
		static Play AtTheFire()
		{
			Play play = Play.Stage(null, "Lian", "Priest");
			play.Run("call FieldSystem.ReturnArk", "wait 2");
			play.Steer(UnityEngine.Object.FindObjectOfType<Camp>().transform.position);
			return play;
		}

		[Fact]
		public void CampfireHealsTalksTakesCampItemsAndIdentifies()
		{
			Play play = AtTheFire();
			Character lian = PlayData.TSavedata.Party[0];
			lian.Hp = 1;
			Item_Equip ring = ItemBase.GetItem("AgentSunglass") as Item_Equip;
			ring._Isidentify = false;
			PartyInventory.InvenM.AddNewItem(ring);

			// The fire: the party sits down, is healed (35% of max HP on Normal) and two of them talk.
			string shown = play.Run("key E", "wait 6.5", "show CampUI", "show TextPos");
			Assert.Contains("Buttons/End: Rest", shown);
			Assert.Contains("TextPos/BattleTalkText(Clone)/Text: A long day.", shown);
			Assert.Equal(1 + 14, lian.Hp);
			Assert.Contains("Camp_Talk_0", PlayData.TSavedata.CampDialogueKeys);
			Camp camp = UnityEngine.Object.FindObjectOfType<CampUI>().MainCampScript;

			// Bread at the fire heals each of two members 50/2 = 25% of max HP and is used up.
			shown = play.Run("click Buttons/Camp", "wait 0.2", "rclick UI_Camp(Clone)/Inven/Align/InventorySlot(Clone)/Bread", "wait 0.2", "show UI_Camp");
			Assert.Equal(15 + 10, lian.Hp);
			Assert.Contains("Bread/StackText: 1", shown);

			// Identify: no scroll needed; the chosen equipment is identified and the window closes.
			Assert.False(ring._Isidentify);
			shown = play.Run("key Escape", "wait 0.2", "click Buttons/Identify", "wait 0.2", "rclick UI_IdentifyCamp(Clone)/Inven/Align/InventorySlot(Clone)/AgentSunglass", "wait 0.2", "show ActiveSlot");
			Assert.True(ring._Isidentify);
			Assert.True(camp.Identify);
			Assert.DoesNotContain("UI_IdentifyCamp", shown);

			// Rest ends the camp.
			play.Run("click Buttons/End", "wait 2");
			Assert.True(camp.CampEnd);
		}

		[Fact]
		public void RecruitAtTheCampJoinsWhenTheCampEnds()
		{
			Play play = AtTheFire();
			play.Run("key E", "wait 6.5", "click Buttons/AddParty", "wait 0.5");
			CharacterButton pick = UnityEngine.Object.FindObjectsOfType<CharacterButton>().First(b => b.Face != null);
			string key = pick.Face.name.Split('_')[0];
			Assert.DoesNotContain(key, new[] { "Lian", "Priest", "TW" });
			play.Run("rclick CharacterButton(Clone)/Face/" + pick.Face.name, "click StartPartySelect(Clone)/Apply", "wait 0.5");
			Camp camp = UnityEngine.Object.FindObjectOfType<CampUI>().MainCampScript;
			Assert.Equal(key, camp.NewParty.Key);
			Assert.Equal(2, PlayData.TSavedata.Party.Count);

			// The new member sits down once the camp ends.
			play.Run("click Buttons/End", "wait 2");
			Assert.Equal(new[] { "Lian", "Priest", key }, PlayData.TSavedata.Party.Select(c => c.KeyData));
		}

		// Hope picked at the start door, a party of two taken to the first stage, and a battle there lost.
		[Fact]
		public void HopeModeDefeatHealsAndGoesOnAHopeLevelUp()
		{
			Play play = ArkTests.Later();
			play.Run(ArkTests.ToStartDoor.Concat(new[] { "click UI_ModeSelect(Clone)/Hope", "wait 1", "click Lian_FaceOriginChar(Clone)", "click InputButton",
				"click Control_FaceOriginChar(Clone)", "click InputButton", "click StartPartySelect(Clone)/Apply", "wait 0.5",
				"click TutorialObject(Clone)/Window/Next", "wait 0.5" }).Concat(ArkTests.ToStageDoor).ToArray());
			Assert.True(SaveManager.NowData.GameOptions.CasualMode);
			play.Run("call FieldSystem.BattleStart TestQueue_Boss TestMap", "wait 5");
			for (int i = 0; i < 8 && play.Run("show GameOverUI") == ""; i++)
				play.Run("key Q", "wait 8");
			Assert.Contains("GameOverUI(Clone)/LoopNum", play.Run("show GameOverUI"));

			// The run is kept, its party healed and up, the hope level one higher: the start door resumes it.
			Assert.Contains("HopemodeinfoUI(Clone)", play.Run(new[] { "wait 10" }.Concat(ArkTests.ToStartDoor).Append("show ActiveSlot").ToArray()));
			play.Run(ArkTests.ToStageDoor);
			Assert.Equal(1, PlayData.TSavedata.HopeModeLevel);
			Character lian = PlayData.TSavedata.Party[0];
			Assert.False(lian.Incapacitated);
			Assert.Equal(lian.get_stat.maxhp, lian.Hp);

			// A cleared hope stage lowers the level again: its window (nothing opens it) and the window's button.
			play.Run("call UIManager.HopemodeLevelDownUI", "click HopeModeLevelDown(Clone)/LevelDown");
			Assert.Equal(0, PlayData.TSavedata.HopeModeLevel);
		}
	}
}
