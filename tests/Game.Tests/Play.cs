using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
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
