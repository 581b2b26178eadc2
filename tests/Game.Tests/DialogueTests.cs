using System;
using System.Linq;
using Xunit;

namespace Game.Tests
{
	// Dialogues, journals and collections, the tutorial, unlocks.
	public class DialogueTests
	{
		// The Field scene on a save that has seen the first run: TryNum 1, and the tutorial done or not.
		static Play Field(bool tutorialDone)
		{
			Play first = Start(null);
			SaveManager.NowData.TryNum = 1;
			SaveManager.NowData.TutorialEnd = tutorialDone;
			SaveManager.savemanager.Save();
			return Start(first.SaveDir);
		}

		static Play Start(string saveDir, bool debug = false)
		{
			return Play.Start("Field", saveDir, debug);
		}

		// With the tutorial not done and TryNum >= 1, the Field starts the tutorial stage. Once Lucy is up (its help closed
		// with Escape, the soul page with Tab and its party sheet with Escape), she walks to the clock and talks with E: its
		// dialogue types its text and choices, and the one taken calls its method. Then to the signpost, whose E shows the
		// map's page.
		[Fact]
		public void TutorialStagePlaysItsClockTalkAndMapPage()
		{
			Play play = Field(false);
			play.Run("wait 1");
			Assert.True(PlayData.StoryPart);
			Assert.True(UIManager.inst.LetterBoxOn);
			Assert.Equal(GameDataEditor.GDEItemKeys.Stage_StageDemo_Tutorial, StageSystem.instance.StageData.Key);

			play.Run("wait 16", "key Escape", "wait 0.5", "key Tab", "wait 1", "key Escape", "wait 0.5", "key Escape", "wait 0.5");
			string shown = play.Run("hold D", "wait 0.67", "release D", "wait 0.3", "key E", "wait 2", "show DialogueUI");
			// English is served from DialogueLocalize; the failed condition skipped its branch and hid its option.
			Assert.Contains("DialogueUI/MainText: A clock lies in the grass.", shown);
			Assert.Contains("NameBack/Name: Lucy", shown);
			Assert.Contains("Button/Text: Take it", shown);
			Assert.Contains("Button/Text: Leave it", shown);
			Assert.DoesNotContain("자세히", shown);

			// "Leave it" goes through a reference node to "Leave", which has no translation: the tree's own line shows.
			Assert.Contains("MainText: 나중에 다시 오자.", play.Run("key S", "wait 0.2", "key E", "wait 2", "show MainText"));
			Assert.False(StageSystem.instance.ClearBoss);
			play.Run("key Space", "wait 1");

			// In Korean the tree's text shows; "Take it" (down, then up again) takes the clock.
			SaveManager.NowData.GameOptions.Language = LocalizeManager.Languages.KOREAN;
			shown = play.Run("key E", "wait 2", "show DialogueUI");
			Assert.Contains("MainText: 풀밭에 시계가 떨어져 있다.", shown);
			Assert.Contains("Button/Text: 줍는다", shown);
			play.Run("key S", "key W", "wait 0.2", "key E", "wait 2", "key Space", "wait 1");
			Assert.True(StageSystem.instance.ClearBoss);
			Assert.Equal(1, StageSystem.instance.GetObjective);
			Assert.False(UIManager.GetIsdialogue);
			play.Run("hold A", "wait 0.67", "release A", "hold W", "wait 0.67", "release W", "wait 0.3", "key E", "wait 1");
			Assert.Contains("Text: The map", play.Run("show TutorialObject"));
		}

		[Fact]
		public void TutorialPageShowsOnceAndItsFlagIsSaved()
		{
			Play play = Field(true);
			play.Run("wait 1", "call TutorialSystem.TutorialFlag 5", "wait 0.5");
			string shown = play.Run("show TutorialObject");
			Assert.Contains("Text: The map", shown);
			// Its clear: E (INTERECT) turns the one page off; the same page is not shown again.
			play.Run("key E", "wait 1");
			Assert.Empty(UnityEngine.Object.FindObjectsOfType<TutorialObject>());
			play.Run("call TutorialSystem.TutorialFlag 5", "wait 0.5");
			Assert.Empty(UnityEngine.Object.FindObjectsOfType<TutorialObject>());
			SaveManager.savemanager.Save();
			Start(play.SaveDir);
			Assert.True(SaveManager.NowData.TutorialFlags[5]);
		}

		static readonly string[] Records = { "VoiceRecording_0", "Record_1", "Record_2", "Record_3", "Record_4" };

		// The desk in Lucy's room opens the journals (S from where she wakes, E).
		static readonly string[] ToJournals = { "hold S", "wait 0.3", "release S", "wait 0.3", "key E", "wait 1" };

		// Records picked up count as journals (the fifth unlocks SilverStein); at the desk a right click on a record plays
		// its voice, on the last shows its image.
		[Fact]
		public void JournalsCountPlayAndShow()
		{
			Play play = Field(true);
			play.Run("wait 3");
			foreach (string key in Records)
				Assert.True(PartyInventory.InvenM.AddNewItem(ItemBase.GetItem(key)));
			Assert.Equal(5, SaveManager.NowData.Journals);
			Assert.Contains("Unlocked: Unlock SilverStein.", play.Run("wait 0.5", "show UnlockWindow"));

			// Its button closes the unlock popup.
			Assert.Equal("", play.Run("click UnlockWindow(Clone)/Button", "wait 0.5", "show UnlockWindow"));
			play.Run(ToJournals);
			string rec = play.Run("rclick Journals(Clone)/Inven/Align/InventorySlot(Clone)/VoiceRecording_0", "wait 4", "show MainText");
			Assert.True(rec.Contains("MainText: This is the first record."), rec);
			play.Run("key Escape", "wait 1");
			Assert.False(UIManager.GetIsdialogue);

			play.Run("key E", "wait 1", "rclick Journals(Clone)/Inven/Align/InventorySlot(Clone)/Record_4");
			Assert.Contains("JournalImage(Clone)", play.Run("wait 3", "show JournalImage"));
		}

		[Fact]
		public void FourRecordsUnlockNothingAndNoneOpensTheEmptyJournal()
		{
			Play play = Field(true);
			play.Run("wait 3");
			Assert.Contains("MainText: No journal found yet.", play.Run(ToJournals.Append("wait 1").Append("show MainText").ToArray()));
			for (int i = 0; i < 4; i++)
				PartyInventory.InvenM.AddNewItem(ItemBase.GetItem(Records[i]));
			Assert.DoesNotContain(GameDataEditor.GDEItemKeys.Character_SilverStein, SaveManager.NowData.unlockList.UnlockCharacter);
		}

		// The collection opens from its button and lists every character of the game data (17); its tab is chosen with a click.
		[Fact]
		public void CharacterCollectionListsCharacters()
		{
			Play play = Field(true);
			string shown = play.Run("wait 1", "click CollectionsButton", "wait 0.5", "click Collections/Category", "show CharacterCollection");
			Assert.Equal(17, shown.Split('\n').Count(l => l.Contains("CharacterCard(Clone)/Name: ")));
			Assert.Contains("CharacterCard(Clone)/Name: Azar", shown);
			Assert.Equal(TMPro.FontStyles.Bold, UnityEngine.Object.FindObjectOfType<Collections>().CategoryText[0].fontStyle);
			Assert.Equal("", play.Run("click Collections/Close", "show Collections/"));
		}

		[Fact]
		public void DebugModeShowsNoTutorialPage()
		{
			Play play = Start(null, true);
			play.Run("wait 1", "call TutorialSystem.TutorialFlag 5", "wait 0.5");
			Assert.Empty(UnityEngine.Object.FindObjectsOfType<TutorialObject>());
			Assert.False(SaveManager.NowData.TutorialFlags[5]);
		}
	}
}
