using System;
using System.IO;
using GameDataEditor;
using PlayerHost;
using UnityEngine.Host;

namespace Game.Tests
{
	// Drives the game as player/ does: a scene, a save folder of its own, and the player's commands.
	public sealed class Play
	{
		public readonly string SaveDir;

		Play(string saveDir) { SaveDir = saveDir; }

		public static Play Start(string scene = "Main", string saveDir = null, bool debug = false)
		{
			EngineLoop.Reset();
			GDEDataManager.ClearSaved();
			Play play = new Play(saveDir ?? Directory.CreateTempSubdirectory("game-test-").FullName);
			play.Capture(() => Program.Start(scene, play.SaveDir, debug));
			return play;
		}

		// Runs the commands, one a line, and gives back what the game and the player printed.
		public string Run(params string[] lines)
		{
			return Capture(() =>
			{
				foreach (string line in lines)
					if (!Program.Run(line))
						break;
			});
		}

		public bool Quit => EngineLoop.QuitRequested;

		string Capture(Action action)
		{
			TextWriter old = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				action();
			}
			finally
			{
				Console.SetOut(old);
			}
			return output.ToString();
		}
	}
}
