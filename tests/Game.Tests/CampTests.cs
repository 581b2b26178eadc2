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

		[Fact]
		public void HopeModeDefeatHealsAndGoesOnAHopeLevelUp()
		{
			Play play = Play.Start("Field");
			play.Run("call FieldSystem.PartyAdd Lian", "call FieldSystem.PartyAdd Priest", "wait 1");
			UIManager.InstantiateActive(UIManager.inst.ModeSelectUI);
			play.Run("click UI_ModeSelect(Clone)/Hope", "wait 0.1");
			Assert.True(SaveManager.NowData.GameOptions.CasualMode);

			// A defeat: the run goes on, the party healed and up, the hope level one higher (at most 3), and it is saved.
			Character lian = PlayData.TSavedata.Party[0];
			lian.Incapacitated = true;
			lian.Hp = 0;
			for (int i = 0; i < 4; i++)
				UIManager.InstantiateActive(UIManager.inst.GameOverUI).GetComponent<LoopScript>().Init();
			Assert.Equal(3, PlayData.TSavedata.HopeModeLevel);
			Assert.False(lian.Incapacitated);
			Assert.Equal(lian.get_stat.maxhp, lian.Hp);
			Assert.True(System.IO.File.Exists(System.IO.Path.Combine(play.SaveDir, "Save0.sav")));

			// A cleared hope stage lowers the level again.
			new UnityEngine.GameObject("LevelDown").AddComponent<HopeModeLevelDown>();
			play.Run("call HopeModeLevelDown.LevelDown");
			Assert.Equal(2, PlayData.TSavedata.HopeModeLevel);
		}
	}
}
