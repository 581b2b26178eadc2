using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GameDataEditor;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

namespace Game.Tests
{
	// gdata.json is read through the GameDataEditor stand-in into the first-commit GDE*Data classes.
	public class GameDataTests
	{
		static JObject Raw(string key)
		{
			JObject all = JObject.Parse(File.ReadAllText(Path.Combine(EngineLoop.ResourcesPath, "gdata.json")));
			return (JObject)all[key];
		}

		// Every plain field the class exposes holds the value stored under the same name in the file.
		static void SameAsFile(IGDEData data, JObject raw)
		{
			int compared = 0;
			foreach (PropertyInfo p in data.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (raw[p.Name] == null) continue;
				object value = p.GetValue(data);
				if (value is string || value is int || value is bool)
					Assert.Equal(raw[p.Name].ToObject(value.GetType()), value);
				else if (value is float f)
					Assert.Equal((float)raw[p.Name], f, 3);
				else if (value is Vector2 v)
					Assert.Equal(((float)raw[p.Name]["x"], (float)raw[p.Name]["y"]), (v.x, v.y));
				else continue;
				compared++;
			}
			Assert.True(compared > 10, "too few fields compared: " + compared);
		}

		[Fact]
		public void CharacterAndSkillReadEveryFieldUnderItsName()
		{
			Play.Start("Load");
			Assert.True(GDEDataManager.Init("gdata", false));

			GDECharacterData lian = new GDECharacterData(GDEItemKeys.Character_Lian);
			JObject rawLian = Raw("Lian");
			SameAsFile(lian, rawLian);
			Assert.Equal(rawLian["Skills"].Select(t => (string)t), lian.Skills.Select(s => s.Key));
			Assert.Equal((string)rawLian["Role"], lian.Role.Key);

			GDESkillData skill = lian.Skills[0];
			JObject rawSkill = Raw(skill.Key);
			SameAsFile(skill, rawSkill);
			Assert.Equal((string)rawSkill["Target"], skill.Target.Key);
			Assert.Equal(rawSkill["SkillExtended"].Select(t => (string)t), skill.SkillExtended);
		}
	}
}
