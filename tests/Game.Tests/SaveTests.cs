using System.IO;
using System.Linq;
using GameDataEditor;
using Xunit;

namespace Game.Tests
{
	// The run save (Save0.sav, kept by the camp's save point) and the meta save (Save1.sav) across starts.
	public class SaveTests
	{
		// At a camp past the tutorial (the save point shows from the third try on), E at the save point asks, and saving quits
		// to the title; the next start's title offers Continue, and the game start brings the run back in the field.
		[Fact]
		public void TheCampSavePointSavesAndQuitsAndContinueBringsTheRunBack()
		{
			Play play = Play.Stage(() =>
			{
				SaveManager.NowData.TryNum = 3;
				SaveManager.NowData.TutorialEnd = true;
			}, "Lian", "Priest");
			play.Run("call FieldSystem.ReturnArk", "wait 2");
			Character lian = PlayData.TSavedata.Party[0];
			lian.LV = 3;
			lian.Equip[0] = ItemBase.GetItem("AgentSunglass") as Item_Equip;
			PlayData.TSavedata._Gold = 321;
			PlayData.TSavedata.Passive_Itembase[0] = ItemBase.GetItem("AncientShield");

			play.Steer(UnityEngine.Object.FindObjectOfType<SaveObject>().transform.position);
			Assert.Contains("Save the run and quit to the title?", play.Run("key E", "wait 1.5", "show MainText"));
			play.Run("key Space", "wait 3");
			Assert.Equal("Main", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
			Assert.True(File.Exists(Path.Combine(play.SaveDir, "Save0.sav")));
			Assert.DoesNotContain("<TempSaveData", File.ReadAllText(Path.Combine(play.SaveDir, "Save0.sav")));

			// The title of a new start: Continue, then the game start goes through Load to the Field, before the licence check quits.
			Play title = Play.Start("Main", play.SaveDir);
			string shown = title.Run("wait 1", "key Space", "wait 1", "show StartGameText", "click Start", "wait 8");
			Assert.Contains("StartGameText: UI/Main/Continue", shown);
			Assert.False(title.Quit);
			Assert.Equal("Field", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
			Assert.Equal(new[] { "Lian", "Priest" }, PlayData.TSavedata.Party.Select(c => c.KeyData));
			Character back = PlayData.TSavedata.Party[0];
			Assert.Equal(3, back.LV);
			Assert.Equal("AgentSunglass", back.Equip[0]?.itemkey);
			Assert.Equal(2, PlayData.TSavedata.Inventory.Where(i => i != null && i.itemkey == GDEItemKeys.Item_Consume_Bread).Sum(i => i.StackCount));
			Assert.Equal(321, PlayData.TSavedata._Gold);
			Assert.Equal("AncientShield", PlayData.TSavedata.Passive_Itembase[0]?.itemkey);
			Assert.Equal(1, PlayData.TSavedata.StageNum);
			Assert.Equal("Stage1_2", StageSystem.instance.Map.StageData.Key);
			Assert.Contains("FieldMap/StageField(Clone)", title.Run("show FieldMap/"));
		}

		[Fact]
		public void MetaProgressSurvivesAndADamagedSaveFallsBackToItsBackup()
		{
			Play play = Play.Start("Main");
			play.Run("wait 0.5");
			SaveManager.NowData.TryNum = 5;
			SaveManager.savemanager.Save();
			SaveManager.NowData.TryNum = 6;
			SaveManager.savemanager.Save();

			Play.Start("Main", play.SaveDir).Run("wait 0.5");
			Assert.Equal(6, SaveManager.NowData.TryNum);

			// Save1.sav cut short: the backup (the save before the last) is read instead.
			File.WriteAllText(Path.Combine(play.SaveDir, "Save1.sav"), "<?xml version=\"1.0\"?><NewSaveData><TryNum>");
			Play.Start("Main", play.SaveDir).Run("wait 0.5");
			Assert.Equal(5, SaveManager.NowData.TryNum);

			// Both unreadable: a fresh meta save.
			File.WriteAllText(Path.Combine(play.SaveDir, "Save1BackUp.sav"), "garbage");
			File.WriteAllText(Path.Combine(play.SaveDir, "Save1.sav"), "garbage");
			Play.Start("Main", play.SaveDir).Run("wait 0.5");
			Assert.Equal(0, SaveManager.NowData.TryNum);
		}
	}
}
