/*
 * Each test starts the game through Play and feeds it command strings ("wait", "key", "text",
 * "click", "call", "show"), then checks the text that "show" prints, the files under SaveDir or
 * static game state. Most tests begin with RunStarted. It edits the first save of a plain start,
 * restarts on the Field scene with or without debug mode, adds Lian to the party and starts a
 * stage. Tests that want no console or debug keys pass false or start the Field directly.
 */
using System.Linq;
using System.IO;
using Xunit;

namespace Game.Tests
{
	// The developers' tools: the cheat console gated by DebugMode, the debug save loader, DebugScript's keys and lists.
	public class DebugTests
	{
		// A field start after a try with the tutorial done, and a run begun (the console lives in the stage).
		static Play RunStarted(bool debug)
		{
			// A plain start is run first only to get a save directory holding Save1.sav, whose
			// text is then rewritten before the real start reads it.
			Play title = Play.Start();
			string save = Path.Combine(title.SaveDir, "Save1.sav");
			// Replace does nothing if the save's text differs from these exact elements, and the
			// later start would then see the untouched values.
			File.WriteAllText(save, File.ReadAllText(save).Replace("<TryNum>0</TryNum>", "<TryNum>1</TryNum>")
				.Replace("<TutorialEnd>false</TutorialEnd>", "<TutorialEnd>true</TutorialEnd>"));
			Play play = Play.Start("Field", title.SaveDir, debug);
			play.Run("wait 3", "call FieldSystem.PartyAdd Lian", "call FieldSystem.StageStart", "wait 0.2");
			return play;
		}

		[Fact]
		public void CheatConsoleAddsMoneyAndWritesADebugSave()
		{
			Play play = RunStarted(true);
			Assert.Contains("GoldText: 99999", play.Run("show GoldText"));
			// The money cheat adds 1000 to the gold: 99999 becomes 100999.
			Assert.Contains("GoldText: 100999", play.Run("text money", "wait 0.1", "show GoldText"));
			play.Run("key Return", "text save", "wait 0.1");
			// The debug save is written as exactly one .sav file in a Debug folder under SaveDir.
			Assert.Single(Directory.GetFiles(Path.Combine(play.SaveDir, "Debug"), "*.sav"));
		}

		// reward2 gives three equips, the second cursed; restart builds the run's second stage anew (Lucy stays stopped there:
		// the stage's start turns the fade's PlayerStop on, and only the fade-in of a stage started by the field turns it off).
		[Fact]
		public void CheatConsoleGivesThreeEquipsAndRestartsOnTheSecondStage()
		{
			Play play = RunStarted(true);
			play.Run("text reward2", "wait 0.5");
			// Gathers the items of every InventoryManager whose name starts with "RewardUI" and
			// drops the empty (null) slots, so only the three rewards remain.
			ItemBase[] rewarded = UnityEngine.Object.FindObjectsOfType<InventoryManager>().Where(m => m.name.StartsWith("RewardUI"))
				.SelectMany(m => m.InventoryItems).Where(i => i != null).ToArray();
			Assert.Equal(3, rewarded.Length);
			Assert.All(rewarded, i => Assert.IsType<Item_Equip>(i));
			Assert.Equal("Curse loss of will", ((Item_Equip)rewarded[1]).Curse.Name);
			play.Run("key E", "wait 0.5", "key Return", "text restart", "wait 5");
			// After the restart the map's stage data is Stage1_2, and its title reads "1 2".
			Assert.Equal(GameDataEditor.GDEItemKeys.Stage_Stage1_2, StageSystem.instance.Map.StageData.Key);
			Assert.Contains("StageTitle: UI/Field/StageName/1 2", play.Run("show StageTitle"));
		}

		[Fact]
		public void CheatConsoleDoesNothingWithoutDebugMode()
		{
			Play play = RunStarted(false);
			// Without debug mode the typed command is ignored: the gold stays at 99999 and no
			// Debug folder is ever made.
			Assert.Contains("GoldText: 99999", play.Run("text money", "wait 0.1", "show GoldText"));
			play.Run("key Return", "text save", "wait 0.1");
			Assert.False(Directory.Exists(Path.Combine(play.SaveDir, "Debug")));
		}

		[Fact]
		public void DebugLoaderLoadsASaveIntoTheRunOrDeletesIt()
		{
			Play play = RunStarted(true);
			// The save is taken while the gold is 99999, and money is added after it, so the gold
			// returning to 99999 after the load shows that the loaded data replaced the run's
			// data.
			play.Run("text save", "key Return", "text money", "key Return");
			Assert.Contains("GoldText: 100999", play.Run("show GoldText"));
			string listed = play.Run("text load", "wait 0.1", "show UI_DebugLoadWindow");
			Assert.Contains("DebugLoadBox(Clone)/Party0: Lian", listed);
			Assert.Contains("DebugLoadBox(Clone)/Mapname: 0", listed);
			play.Run("click DebugLoadBox(Clone)/Load", "wait 1.5");
			Assert.Contains("GoldText: 99999", play.Run("show GoldText"));
			Assert.True(PlayData.TSavedata.IsLoaded);

			play.Run("click DebugLoadBox(Clone)/Delete", "wait 0.1");
			// An empty "show" result means no DebugLoadBox is left; the file is also gone from the
			// Debug folder.
			Assert.Equal("", play.Run("show DebugLoadBox"));
			Assert.Empty(Directory.GetFiles(Path.Combine(play.SaveDir, "Debug")));
		}

		[Fact]
		public void DebugScriptKeysAndItsListsOfEverything()
		{
			Play play = RunStarted(true);
			play.Run("key F8");
			// F8 sets the game speed from 1 to 2.
			Assert.Equal(2f, UnityEngine.Time.timeScale);
			// The flags are set first so that F10 can be seen to clear them.
			SaveManager.NowData.TutorialFlags[3] = true;
			SaveManager.NowData.TutorialFlags[12] = true;
			play.Run("key F10");
			Assert.False(SaveManager.NowData.TutorialFlags[3]);
			Assert.False(SaveManager.NowData.TutorialFlags[12]);
			Assert.Contains("DialogueUI/MainText: Debug.", play.Run("key F11", "wait 0.5", "show DialogueUI/MainText"));
			Assert.Equal(5, SaveManager.NowData.Journals);

			string items = play.Run("click DebugScript/ItemCheck", "wait 0.2", "show AllItemViewUI");
			Assert.Contains("InventorySlot(Clone)/Bread", items);
			Assert.Contains("InventorySlot(Clone)/LucysNecklace", items);
			string skills = play.Run("click DebugScript/DebugSkillCheck", "wait 0.2", "show SelectSkillList");
			Assert.Contains("Card/Name: Lucy 0", skills);
			Assert.Contains("Card/Name: Mement 0", skills);
		}

		[Fact]
		public void DebugScriptIsOnlyInADebugStart()
		{
			Play play = Play.Start("Field");
			play.Run("wait 3", "key F8");
			// Without a debug start there is no DebugScript object, and F8 leaves the speed at 1.
			Assert.Equal("", play.Run("show DebugScript"));
			Assert.Equal(1f, UnityEngine.Time.timeScale);
		}

		[Fact]
		public void BuffCheckInABattleShowsEveryBuff()
		{
			Play play = RunStarted(true);
			play.Run("text battle", "key Return", "wait 4", "click DebugScript/BuffCheck", "wait 0.5");
			// Each line of the shown tree that ends in the icon path is one buff icon, and there
			// must be one icon for every key of the Buff schema.
			int icons = play.Run("show AllBuffView").Split('\n').Count(l => l.EndsWith("Align/GUI_BuffIcon_Gameobject(Clone)"));
			GameDataEditor.GDEDataManager.GetAllDataKeysBySchema(GameDataEditor.GDESchemaKeys.Buff, out var keys);
			Assert.Equal(keys.Count, icons);
		}

		[Fact]
		public void DebugSkillOffersEverySkillAfterUse()
		{
			Play play = Play.Start("Field");
			play.Run("call FieldSystem.PartyAdd Lian", "wait 1", "call FieldSystem.BattleStart TestQueue TestMap", "wait 5");
			BattleTeam team = BattleSystem.instance.AllyTeam;
			// Adds the debug skill as a temporary card owned by the first living ally.
			team.Add(Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_DebugSkill, team.AliveChars[0], team), true);
			play.Run("wait 0.5");
			// The debug skill is the last card: play it on the marked enemy.
			string offered = play.Run("key " + team.Skills.Count, "wait 0.5", "key E", "wait 10", "show SelectSkillList");
			Assert.Contains("Card/Name: Mement 0", offered);
			play.Run("click Mement 0", "wait 1");
			// Choosing Mement 0 from the offered list puts S_Mement_0 into the team's hand.
			Assert.Contains(team.Skills, s => s.MySkill.KeyID == "S_Mement_0");
		}
	}
}
