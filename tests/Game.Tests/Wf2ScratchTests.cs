using System;
using System.Linq;
using UnityEngine;
using Xunit;
namespace Game.Tests
{
	public class Wf2ScratchTests
	{
		[Fact]
		public void Scratch()
		{
			Play play = Play.Start("Field", debug: true);
			var sb = new System.Text.StringBuilder();
			play.Run("wait 1", "call FieldSystem.PartyAdd Lian");
			PlayData.TSavedata.StageNum = 5;
			sb.AppendLine(play.Run("call FieldSystem.StageStart Stage4", "wait 3"));
			foreach (var t in StageSystem.instance.Map.EventTileList)
				sb.AppendLine(t.Info.Type + " " + t.Pos + " " + (t.TileEventObject == null ? "-" : t.TileEventObject.name + " M=" + t.TileEventObject.Monster + " L=" + t.TileEventObject.Lock + " chain=" + (t.TileEventObject.MainChain != null)));
			System.IO.File.WriteAllText("/tmp/wf2/out.txt", sb.ToString());
		}
	}
}
