using System.IO;
using System.Linq;
using Xunit;

namespace Game.Tests
{
	// Options, pause, game over with the loop restart, and the endings.
	public class MenuTests
	{
		static readonly string[] OpenSound = { "wait 1", "key Space", "wait 0.5", "click Menu/Option", "wait 0.5", "click MainOptions/Button0", "wait 0.1" };

		[Fact]
		public void OptionsAppliedFromTheTitleAreKeptForTheNextStart()
		{
			Play play = Play.Start();
			play.Run(OpenSound);
			play.Run("click SoundOptions/Option0/Prev", "click SoundOptions/Option1/Next", "wait 0.1", "click SoundOptions/Apply", "wait 0.1");
			play.Run("key Escape", "wait 0.1", "key Escape", "wait 0.5");
			Assert.Equal("", play.Run("show OptionSetting"));
			Assert.Contains("<SoundMainVolume>80<", File.ReadAllText(Path.Combine(play.SaveDir, "Save1.sav")));

			Play again = Play.Start("Main", play.SaveDir);
			string shown = again.Run(OpenSound);
			shown = again.Run("show SoundOptions/Option");
			Assert.Contains("Option0/Value: 80", shown);
			Assert.Contains("Option1/Value: 80", shown);
			Assert.Contains("Option2/Value: 100", shown);
		}

		[Fact]
		public void LanguageChangesAtOnceAndSaveDeleteAsksFirst()
		{
			Play play = Play.Start();
			play.Run("wait 1", "key Space", "wait 0.5", "click Menu/Language", "wait 0.5");
			string before = I2.Loc.LocalizationManager.CurrentLanguage;
			play.Run("click GamePlayOptions/Option0/Next", "wait 0.1");
			Assert.NotEqual(before, I2.Loc.LocalizationManager.CurrentLanguage);

			Assert.Contains("SaveDeleteCheck", play.Run("click GamePlayOptions/SaveDelete", "show PauseCautionWindow"));
			play.Run("click PauseCautionWindow(Clone)/Cancel", "wait 0.1");
			Assert.Equal("", play.Run("show PauseCautionWindow"));
			Assert.False(play.Quit);
			play.Run("click GamePlayOptions/SaveDelete", "click PauseCautionWindow(Clone)/Apply", "wait 0.1");
			Assert.True(play.Quit);
		}

		[Fact]
		public void EscapeLeavesAnOptionPanelWithoutApplying()
		{
			Play play = Play.Start();
			play.Run(OpenSound);
			play.Run("click SoundOptions/Option0/Prev", "click SoundOptions/Option0/Prev", "wait 0.1");
			Assert.Contains("Option0/Value: 70", play.Run("show SoundOptions/Option0/Value"));
			play.Run("key Escape", "wait 0.1");
			Assert.Equal("", play.Run("show SoundOptions"));
			Assert.Contains("OptionSetting/MainOptions", play.Run("show MainOptions"));
			play.Run("click MainOptions/Button0", "wait 0.1");
			Assert.Contains("Option0/Value: 90", play.Run("show SoundOptions/Option0/Value"));
		}

		// Apply is off while nothing is changed: a volume the toggle's steps of 10 show rounded down (75 as 70) is kept.
		[Fact]
		public void ApplyWithNothingChangedDoesNothing()
		{
			Play play = Play.Start();
			SaveManager.NowData.GameOptions.SoundMainVolume = 75;
			play.Run(OpenSound);
			play.Run("click SoundOptions/Apply", "wait 0.1");
			Assert.Equal(75, SaveManager.NowData.GameOptions.SoundMainVolume);
		}
	
		// A field start after some tries, with the tutorial done and the loop film seen.
		static Play FieldAfterTries(int tries)
		{
			Play title = Play.Start();
			string save = Path.Combine(title.SaveDir, "Save1.sav");
			string xml = File.ReadAllText(save).Replace("<TryNum>0</TryNum>", "<TryNum>" + tries + "</TryNum>")
				.Replace("<TutorialEnd>false</TutorialEnd>", "<TutorialEnd>true</TutorialEnd>").Replace("<ViewLoop>false</ViewLoop>", "<ViewLoop>true</ViewLoop>")
				.Replace("<ModeSelectView>false</ModeSelectView>", "<ModeSelectView>true</ModeSelectView>");
			File.WriteAllText(save, xml);
			Play play = Play.Start("Field", title.SaveDir);
			play.Run("wait 3");
			return play;
		}

		static int TryNum(Play play)
		{
			string xml = File.ReadAllText(Path.Combine(play.SaveDir, "Save1.sav"));
			int at = xml.IndexOf("<TryNum>") + "<TryNum>".Length;
			return int.Parse(xml.Substring(at, xml.IndexOf("</TryNum>") - at));
		}

		[Fact]
		public void EscapeOpensThePauseMenuButNotInAFade()
		{
			Play play = FieldAfterTries(1);
			play.Run("call UIManager.ForceFadeOut", "key Escape", "wait 0.2");
			Assert.Equal("", play.Run("show PauseWindow"));
			play.Run("call UIManager.ForceFadeIn", "key Escape", "wait 0.2");
			Assert.Contains("PauseWindow(Clone)/Continue", play.Run("show PauseWindow"));
			play.Run("click PauseWindow(Clone)/Continue", "wait 0.1");
			Assert.Equal("", play.Run("show PauseWindow"));

			play.Run("key Escape", "wait 0.2", "click PauseWindow(Clone)/Option", "wait 0.5");
			Assert.Contains("OptionSetting/MainOptions", play.Run("show MainOptions"));
			play.Run("key Escape", "wait 0.2");
			play.Run("click PauseWindow(Clone)/Quit", "wait 0.1");
			Assert.True(play.Quit);
		}

		// A run with one living member: its first Escape types a one-time message, then opens the pause; later ones open the
		// pause at once.
		[Fact]
		public void TheFirstEscapeWithOneLivingMemberShowsAMessageBeforeThePause()
		{
			Play play = Play.Stage();
			// The run's opening backdrop (SimpleImageUI) closes with the first Escape.
			string message = play.Run("key Escape", "wait 0.5", "key Escape", "wait 2.5", "show ActiveSlot");
			Assert.Contains("UnknownText(Clone)/Content/Text: System/Unknown/Reti", message);
			Assert.DoesNotContain("PauseWindow", message);
			string pause = play.Run("wait 1.5", "show ActiveSlot");
			Assert.DoesNotContain("UnknownText", pause);
			Assert.Contains("PauseWindow(Clone)/Continue", pause);
			pause = play.Run("click PauseWindow(Clone)/Continue", "wait 0.1", "key Escape", "wait 0.2", "show ActiveSlot");
			Assert.DoesNotContain("UnknownText", pause);
			Assert.Contains("PauseWindow(Clone)/Continue", pause);
		}

		// Picks the first two companions in the Ark's party select, starts the stage and opens the pause menu
		// (the stage's first tutorials close with the first Escapes).
		static void RunWithPickedParty(Play play)
		{
			play.Run("call ArkCode.GoArk", "wait 1", "rclick CharacterButton(Clone)[0]", "rclick CharacterButton(Clone)[1]", "click StartPartySelect(Clone)/Apply", "wait 0.5",
				"call FieldSystem.StageStart", "wait 0.5");
			for (int i = 0; i < 5 && play.Run("show PauseWindow(Clone)/Restart") == ""; i++)
				play.Run("key Escape", "wait 0.3");
		}

		[Fact]
		public void QuickRestartRepicksTheLastPartyAndStartsTheNextLoop()
		{
			Play play = FieldAfterTries(2);
			RunWithPickedParty(play);
			play.Run("click PauseWindow(Clone)/Restart");
			Assert.Contains("QuickRestart_Msg", play.Run("show PauseCautionWindow"));
			play.Run("click PauseCautionWindow(Clone)/Apply", "wait 3");
			Assert.Equal(3, TryNum(play));
			string shown = play.Run("show GameOverUI");
			Assert.Contains("LoopNum: 501", shown);
			Assert.Contains("LoopNumPlus: 502", shown);
			Assert.Equal(new[] { "Azar", "Control" }, PlayData.TSavedata.Party.ConvertAll(c => c.KeyData));
			Assert.Contains("FieldAllyAlign/AllyWindow(Clone)/Face/Control_FaceOriginChar", play.Run("show FieldAllyAlign"));
		}

		[Fact]
		public void QuickRestartIsOffBeforeTheSecondTry()
		{
			Play play = FieldAfterTries(1);
			RunWithPickedParty(play);
			Assert.Contains("PauseWindow(Clone)/Restart", play.Run("show PauseWindow"));
			play.Run("click PauseWindow(Clone)/Restart");
			Assert.Equal("", play.Run("show PauseCautionWindow"));
			Assert.Equal(1, TryNum(play));
		}

		[Fact]
		public void CharacterSelectEndsTheLoopAndWakesInLucysRoom()
		{
			Play play = FieldAfterTries(1);
			// A run has started: one member, so the first Escape shows the one-time message.
			play.Run("call FieldSystem.PartyAdd Lian", "call FieldSystem.StageStart", "wait 0.5");
			play.Run("key Escape", "wait 0.3", "key Escape", "wait 0.3", "key Escape", "wait 0.3");
			play.Run("click PauseWindow(Clone)/CharSelect");
			Assert.Contains("QuickRestart_Msg", play.Run("show PauseCautionWindow"));
			play.Run("click PauseCautionWindow(Clone)/Apply", "wait 1");
			Assert.Equal(2, TryNum(play));
			string shown = play.Run("show GameOverUI");
			Assert.Contains("LoopNum: 500", shown);
			Assert.Contains("LoopNumPlus: 501", shown);
			Assert.Contains("NumText: End Time", shown);
			play.Run("wait 8");
			Assert.Contains("NowUseText: UI/Gameover/GameoverText_", play.Run("show NowUseText"));
			Assert.Contains("LoopMap(Clone)", play.Run("wait 1", "show LoopMap"));
			play.Run("wait 8");
			Assert.Equal("", play.Run("show GameOverUI"));
			Assert.Contains("FieldMap/LucyRoom/LucyRoomStartAni", play.Run("show LucyRoom"));
		}

		// The fourth game over with the first dream unseen: the loop screen gives way to the dream, whose end wakes Lucy in the Ark.
		[Fact]
		public void TheFourthGameOverDreamsAndWakesInTheArk()
		{
			Play play = FieldAfterTries(3);
			play.Run("call FieldSystem.PartyAdd Lian", "call FieldSystem.StageStart", "wait 0.5");
			play.Run("key Escape", "wait 0.3", "key Escape", "wait 0.3", "key Escape", "wait 0.3");
			play.Run("click PauseWindow(Clone)/CharSelect", "click PauseCautionWindow(Clone)/Apply", "wait 13");
			Assert.Equal(4, TryNum(play));
			Assert.Contains("Map_Dream1_Map(Clone)/StartPos", play.Run("show Map_Dream1"));
			string woke = play.Run("wait 6", "show FieldMap");
			Assert.DoesNotContain("Map_Dream1", woke);
			Assert.Contains("FieldMap/LucyRoom/LucyRoomStartAni", woke);
			Assert.True(SaveManager.NowData.ViewDream1);
		}

		static string Saved(Play play, string field)
		{
			string xml = File.ReadAllText(Path.Combine(play.SaveDir, "Save1.sav"));
			int at = xml.IndexOf("<" + field + ">") + field.Length + 2;
			return xml.Substring(at, xml.IndexOf("</" + field + ">") - at);
		}

		// The clock tower placed as its own start (it starts turning itself); E held up to the top speed.
		static readonly string[] ClockTowerToTop = { "call Misc.UIInst Menus/ClockTower", "wait 4.2", "hold E", "wait 2.2" };

		// The first return to the Ark (the tutorial stage's return button, up once Lucy has taken its clock): the teleport
		// light, a memory, then a talk that shows the clock tower; Lucy stays (the first choice), holds E to turn its clock and
		// presses Q at the top speed.
		[Fact]
		public void ClockTowerFromTheFirstReturnToTheArkLeadsToTheFirstEndingAndTheEndlessScene()
		{
			// A save after the first try, with the loop film seen.
			Play first = Play.Start("Field");
			SaveManager.NowData.TryNum = 1;
			SaveManager.NowData.ViewLoop = true;
			SaveManager.savemanager.Save();
			Play play = Play.Start("Field", first.SaveDir);
			// Up after the tutorial's help (Escape), soul page (Tab) and party sheet (Escape); east to the clock, taken with E.
			play.Run("wait 17", "key Escape", "wait 0.5", "key Tab", "wait 1", "key Escape", "wait 0.5", "key Escape", "wait 0.5",
				"hold D", "wait 0.67", "release D", "wait 0.3", "key E", "wait 2", "key E", "wait 2", "key Space", "wait 1");
			Assert.DoesNotContain("Exception", play.Run("click ReturnArk/Button", "wait 9"));
			play.Run("key Space", "wait 2", "key Space", "wait 5");
			Assert.Contains("ClockTower(Clone)", play.Run("show ClockTower"));
			Assert.Contains("Text: 시계를 멈춘다", play.Run("show ChoiceList"));
			play.Run("key E", "wait 0.5", "hold E", "wait 2.5", "key Q", "release E", "wait 2.5");
			Assert.Equal("", play.Run("show ClockTower(Clone)"));
			Assert.Contains("MainText: The clock stops.\\nTime runs on.", play.Run("wait 4", "show FirstEnding(Clone)/MainText"));
			string loop = play.Run("wait 2", "show GameOverUI");
			Assert.Contains("LoopNumPlus: 501", loop);
			Assert.Equal("1", Saved(play, "MainStoryProgress"));
			Assert.Equal(2, TryNum(play));

			// The loop screen gives way to the endless scene, which takes a key to quit only after its 13.5 s.
			for (int i = 0; i < 40 && play.Run("show EndlessScene") == ""; i++)
				play.Run("wait 0.5");
			Assert.Contains("EndlessScene(Clone)", play.Run("show EndlessScene"));
			Assert.Equal("2", Saved(play, "MainStoryProgress"));
			play.Run("wait 5", "key Space");
			Assert.False(play.Quit);
			play.Run("wait 9", "key Space");
			Assert.True(play.Quit);
		}

		[Fact]
		public void ClockTowerTakesQOnlyAtTopSpeed()
		{
			Play play = FieldAfterTries(1);
			// E is not read while the tower's start plays, and Q not before the top speed.
			play.Run("call Misc.UIInst Menus/ClockTower", "hold E", "wait 3", "release E", "wait 1.2", "hold E", "wait 1");
			play.Run("key Q", "release E", "wait 3");
			Assert.Contains("FieldMap/ClockTower(Clone)", play.Run("show ClockTower(Clone)"));
			Assert.Equal("", play.Run("show FirstEnding"));
		}

		// Where the system writes decimals with a comma, the ending's delay tags are still read and its text typed out whole.
		[Fact]
		public void TheFirstEndingTypesItsTextUnderACommaDecimalCulture()
		{
			Play play = FieldAfterTries(1);
			System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
			System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");
			try
			{
				play.Run("wait 3");
				play.Run(ClockTowerToTop);
				play.Run("key Q", "release E", "wait 2.5");
				Assert.Contains("MainText: The clock stops.\\nTime runs on.", play.Run("wait 4", "show FirstEnding(Clone)/MainText"));
			}
			finally
			{
				System.Globalization.CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void ClockTowerAfterTheFirstEndingRestartsTheLoop()
		{
			Play title = Play.Start();
			string save = Path.Combine(title.SaveDir, "Save1.sav");
			File.WriteAllText(save, File.ReadAllText(save).Replace("<MainStoryProgress>0</MainStoryProgress>", "<MainStoryProgress>2</MainStoryProgress>")
				.Replace("<TryNum>0</TryNum>", "<TryNum>1</TryNum>").Replace("<TutorialEnd>false</TutorialEnd>", "<TutorialEnd>true</TutorialEnd>"));
			Play play = Play.Start("Field", title.SaveDir);
			play.Run("wait 3");
			play.Run(ClockTowerToTop);
			play.Run("key Q", "release E", "wait 3");
			Assert.Equal("", play.Run("show FirstEnding"));
			Assert.Contains("LoopNumPlus: 501", play.Run("show GameOverUI"));
			Assert.Equal(2, TryNum(play));
			Assert.Equal("2", Saved(play, "MainStoryProgress"));
		}

		// The run kept at the last stage (Stage4): through its monster to its boss, won; the next-stage button leads to the
		// final camp, whose end (E) clears the run: the clear screen, the run's save gone, a key loops back to the Ark.
		[Fact]
		public void TheFinalCampEndsTheRunAsAClearAndLoopsBackOnAKey()
		{
			Play play = Play.Stage(() =>
			{
				SaveManager.NowData.TryNum = 1;
				SaveManager.NowData.TutorialEnd = true;
				PlayData.TSavedata.StageNum = 5;
			});
			Assert.True(File.Exists(Path.Combine(play.SaveDir, "Save0.sav")));
			play.Walk(StageSystem.instance.Map.EventTileList.First(t => t.Info.Type is TileTypes.Monster).Pos);
			play.Win();
			play.Run("key E", "wait 1");
			play.Use(GameDataEditor.GDEItemKeys.FieldObject_F1_Mansion);
			// The Reaper's battle holds its mark's window.
			Assert.Contains("GUI_ReaperBattleUI_Gameobject(Clone)/MainObject", play.Run("wait 5", "show ReaperBattleUI"));
			// Its first action of a turn is its skill 0.
			play.Run("wait 10");
			Assert.Equal(GameDataEditor.GDEItemKeys.Skill_S_Boss_Reaper_0, BattleSystem.instance.EnemyCastSkills.Select(c => c.skill.MySkill.KeyID).First(k => k.StartsWith("S_Boss_Reaper")));
			play.Win();
			// The last stage's boss clears the run: a clear counts for each member of the party, by difficulty.
			Assert.True(PlayData.TSavedata.GameClear);
			Statistics_Character lian = SaveManager.NowData.statistics.GetCharData("Lian");
			Assert.Equal((1, 0, 0), (lian.NomalClear, lian.ExpertClear, lian.HopeExpertClear));
			Assert.Equal(0, SaveManager.NowData.statistics.GetCharData("Azar").NomalClear);
			play.Run("click GetAll", "wait 1", "click ReturnArk/Button", "wait 3");
			Assert.Equal(GameDataEditor.GDEItemKeys.Stage_Stage4_Camp, StageSystem.instance.StageData.Key);
			play.Steer(UnityEngine.Object.FindObjectOfType<EarlyEnd>().transform.position);
			System.TimeSpan run = PlayData.RunPlayTime.Elapsed;
			play.Run("key E", "wait 1");
			Assert.False(File.Exists(Path.Combine(play.SaveDir, "Save0.sav")));
			Assert.Equal(2, TryNum(play));
			// The run's time (the stopwatch's, not its ticks taken for 100 ns ones).
			string time = play.Run("show ClearTime").Split("End Time\\n")[1].Trim();
			Assert.InRange(System.TimeSpan.Parse(time), run - System.TimeSpan.FromSeconds(1), run + System.TimeSpan.FromSeconds(5));
			// Keys are not read in the first four seconds.
			play.Run("key Space", "wait 1");
			Assert.Contains("GameOverUI(Clone)/Clear", play.Run("show GameOverUI(Clone)/Clear"));
			play.Run("wait 3", "key Space", "wait 1");
			Assert.Equal("", play.Run("show GameOverUI(Clone)/Clear"));
			Assert.Contains("LoopMap(Clone)", play.Run("show LoopMap"));
			Assert.Contains("FieldMap/LucyRoom/LucyRoomStartAni", play.Run("wait 8", "show LucyRoom"));
		}
	}
}
