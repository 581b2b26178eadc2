using System.Linq;
using Xunit;
namespace Game.Tests
{
	public class Wev2TmpTests
	{
		[Fact]
		public void Dump()
		{
			PartyInventory.Ins = null;
			Play play = Play.Start("Field");
			play.Run("wait 0.2", "call FieldSystem.PartyAdd Lian", "call FieldSystem.StageStart", "wait 1");
			string s = PlayData.Battleallys.Count + ": " + string.Join(",", PlayData.Battleallys.SelectMany(b => b.Skills).Select(k => k.MySkill.KeyID + "/" + k.MySkill.Category.Key + "/" + k.MySkill.User));
			s += " | " + string.Join(",", PlayData.ALLSKILLLIST.Where(k => k.User == "Lian").Select(k => k.Key));
			Assert.Fail(s);
		}
	}
}
