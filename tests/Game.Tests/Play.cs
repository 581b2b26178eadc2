using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using GameDataEditor;
using PlayerHost;
using UnityEngine.Host;
using Xunit;

// Each test plays the one game the engine stand-in runs: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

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
			Statics.Restore();
			Play play = new Play(saveDir ?? Directory.CreateTempSubdirectory("game-test-").FullName);
			play.Capture(() => Program.Start(scene, play.SaveDir, debug));
			return play;
		}

		// The field with Lian and Priest on the first stage; the start hands out the necklace, two breads and a key.
		public static Play Party()
		{
			Play play = Start("Field");
			play.Run("wait 1", "call FieldSystem.PartyAdd Lian", "call FieldSystem.PartyAdd Priest", "call FieldSystem.StageStart", "wait 1");
			return play;
		}

		// A run's first stage as the start door starts it (the starting necklace, 2 bread and a key), with the party, its
		// opening line read through; debug mode keeps the first-time tutorials from stopping Lucy. The scene's start resets
		// the game data and the run within its first second, so setUp (the test's data) runs after it, before the stage.
		public static Play Stage(Action setUp = null, params string[] party)
		{
			Play play = Start("Field", debug: true);
			play.Run("wait 1");
			foreach (string key in party.Length == 0 ? new[] { "Lian" } : party)
				play.Run("call FieldSystem.PartyAdd " + key);
			setUp?.Invoke();
			play.Run("call FieldSystem.StageStart", "wait 2");
			for (int i = 0; i < 10 && UIManager.GetIsdialogue; i++)
				play.Run("key Space", "wait 1");
			play.Run("wait 1.5");
			return play;
		}

		// Walks up to the stage's object of the FieldObject key and presses E by it; gives back what shows then.
		public string Use(string key)
		{
			Walk(StageSystem.instance.Map.EventTileList.First(t => t.TileEventObject != null && t.TileEventObject.ObjectData.Key == key).Pos);
			return Run("key E", "wait 1.5", "show");
		}

		// A set-up shortcut for the jobs after a battle, not a battle's play (BattleTests plays those): wins the battle under
		// way, its enemies brought to 1 HP so each card played kills.
		public void Win()
		{
			Run("wait 5");
			for (int i = 0; i < 6 && Run("show BattleMap").Contains("BattleMap/"); i++)
			{
				foreach (BattleEnemy enemy in BattleSystem.instance.EnemyList)
					enemy.Info.Hp = 1;
				Run("key 1", "wait 0.5", "key E", "wait 4");
			}
			Run("wait 3");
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

		// Walks Lucy by held keys from hex to hex along the map's shortest way round walls and monsters: onto the tile at
		// pos, or up against it when no one can stand on it (a large event's tile).
		public void Walk(UnityEngine.Vector2 pos)
		{
			HexMap map = StageSystem.instance.Map;
			AStar way = new AStar();
			way.Start(StageSystem.instance.PlayerPos, pos, map.MapObject);
			way.InGameSight = true;
			way.Update(map.MapObject);
			Assert.NotNull(way.NowNode);
			List<MapTile> tiles = new List<MapTile>();
			for (Node n = way.NowNode; n.Parent != null; n = n.Parent)
				tiles.Insert(0, map.MapObject[(int)n.Pos.x, (int)n.Pos.y]);
			foreach (MapTile tile in tiles)
				Steer(tile.HexTileComponent.transform.position);
		}

		// Holds the keys toward the point, a few frames at a time, until Lucy stands by it or something stops her.
		public void Steer(UnityEngine.Vector3 to)
		{
			for (UnityEngine.Vector3 was = UnityEngine.Vector3.one * -1000f; was != FieldSystem.instance.Player.transform.position; )
			{
				was = FieldSystem.instance.Player.transform.position;
				UnityEngine.Vector3 d = to - was;
				string keys = (Math.Abs(d.x) > 0.4f ? (d.x > 0 ? "D" : "A") : "") + (Math.Abs(d.y) > 0.4f ? (d.y > 0 ? "W" : "S") : "");
				if (keys.Length == 0)
					break;
				foreach (char k in keys)
					Run("hold " + k);
				Run("wait 0.04");
				foreach (char k in keys)
					Run("release " + k);
			}
			Run("wait 0.2");
		}

		// Each start is a new process for the game: its static fields go back to the values they had before it first ran.
		static class Statics
		{
			static List<(FieldInfo, object)> initial;

			public static void Restore()
			{
				if (initial == null)
				{
					initial = new List<(FieldInfo, object)>();
					foreach (Type t in typeof(SaveManager).Assembly.GetTypes())
					{
						if (t.ContainsGenericParameters)
							continue;
						foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (!f.IsLiteral && !f.IsInitOnly)
								initial.Add((f, Copy(f.GetValue(null), new Dictionary<object, object>(ReferenceEqualityComparer.Instance))));
					}
				}
				foreach ((FieldInfo f, object value) in initial)
					f.SetValue(null, Copy(value, new Dictionary<object, object>(ReferenceEqualityComparer.Instance)));
			}

			// A deep copy of plain data; engine objects and delegates are kept as they are.
			static object Copy(object value, Dictionary<object, object> done)
			{
				if (value == null || value is string || value is Delegate || value is UnityEngine.Object || value.GetType().IsPrimitive || value.GetType().IsEnum)
					return value;
				if (done.TryGetValue(value, out object copied))
					return copied;
				Type t = value.GetType();
				if (value is Array array)
				{
					Array a = (Array)array.Clone();
					done[value] = a;
					for (int i = 0; i < a.Length; i++)
						a.SetValue(Copy(array.GetValue(i), done), i);
					return a;
				}
				object copy = RuntimeHelpers.GetUninitializedObject(t);
				done[value] = copy;
				for (Type b = t; b != null; b = b.BaseType)
					foreach (FieldInfo f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(copy, Copy(f.GetValue(value), done));
				return copy;
			}
		}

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
