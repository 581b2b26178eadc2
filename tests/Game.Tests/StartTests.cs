using Xunit;

namespace Game.Tests
{
	// The start: the title scene, its menu and the licence check it holds.
	public class StartTests
	{
		[Fact]
		public void TitleWaitsForAKeyAndShowsTheVersion()
		{
			Play play = Play.Start();
			string shown = play.Run("wait 1", "key Space", "wait 1", "show Version");
			Assert.Contains("MainCanvas/Version: 1.0", shown);
			play.Run("call MainSceneScript.QuitGame", "wait 0.1");
			Assert.True(play.Quit);
		}

		[Fact]
		public void GameStartEntersTheArk()
		{
			Play play = Play.Start();
			play.Run("wait 1", "key Space", "wait 1", "call MainSceneScript.GameStart");
			string shown = play.Run("wait 8", "show");
			Assert.Contains("FieldMap/Map_Ark_Map(Clone)/Story_Zero", shown);
			Assert.Contains("DialogueUI/MainText: ???: 루시, 일어나.", shown);
		}

		[Fact]
		public void LicenceCheckQuitsTheGame()
		{
			Play play = Play.Start();
			// No command stops it: call takes the game's own methods only, none of the licence's.
			Assert.Contains("not a game type", play.Run("wait 1", "call OwnershipSample.StopAllCoroutines"));
			string shown = play.Run("wait 8", "show QuitMSG");
			Assert.Contains("OwnershipSample/QuitMSG", shown);
			Assert.False(play.Quit);
			play.Run("wait 3");
			Assert.True(play.Quit);
		}
	}
}
