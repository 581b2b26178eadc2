using Xunit;

namespace Game.Tests
{
	// The start: the title scene, its menu and the licence check it holds.
	public class StartTests
	{
		// A key opens the title's menu; its buttons are clicked: the credits and back, then Quit.
		[Fact]
		public void AKeyOpensTheTitleMenuAndItsButtonsAreClicked()
		{
			Play play = Play.Start();
			Assert.Equal("", play.Run("wait 1", "show Menu"));
			string menu = play.Run("key Space", "wait 0.5", "show Menu");
			Assert.Contains("MainCanvas/Menu/Start/StartGameText: UI/Main/Start", menu);
			Assert.Contains("MainCanvas/Menu/Quit", menu);
			string credits = play.Run("click Menu/Credit", "wait 0.1", "show MainCanvas");
			Assert.Contains("MainCanvas/Credits", credits);
			Assert.DoesNotContain("Menu/Quit", credits);
			Assert.Equal("", play.Run("click Credits/Back", "wait 0.1", "show Credits"));
			play.Run("click Menu/Quit", "wait 0.1");
			Assert.True(play.Quit);
		}

		[Fact]
		public void StartEntersTheArk()
		{
			Play play = Play.Start();
			play.Run("wait 1", "key Space", "wait 1", "click Menu/Start");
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
