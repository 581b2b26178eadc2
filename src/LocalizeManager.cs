using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Translations of dialogue lines. Dialogue nodes hold their Korean text themselves; for another
/// language the line is looked up in DialogueFile under DialogueKey(tree, node), and the node's
/// own text stays when no translation is found.
/// </summary>
public class LocalizeManager : MonoBehaviour
{
	/// <summary>
	/// Option.Language values (0 to 4: Korean, English, Japanese, Chinese, Chinese-TW).
	/// </summary>
	public static class Languages
	{
		public const int KOREAN = 0;
	}

	/// <summary>
	/// The dialogue translation table: the text asset "DialogueLocalize", one line per key, the
	/// key then one column per language in Languages order, separated by tabs; "\n" in a column is a
	/// line break.
	/// </summary>
	public class DialogueSource
	{
		private Dictionary<string, string[]> Lines;

		public string GetTranslation(string Key)
		{
			if (Lines == null)
			{
				Lines = new Dictionary<string, string[]>();
				TextAsset asset = Resources.Load<TextAsset>("DialogueLocalize");
				if (asset != null && !string.IsNullOrEmpty(asset.text))
				{
					foreach (string line in asset.text.Split('\n'))
					{
						string[] columns = line.TrimEnd('\r').Split('\t');
						if (columns.Length >= 2)
						{
							Lines[columns[0]] = columns;
						}
					}
				}
			}
			int column = SaveManager.NowData.GameOptions.Language + 1;
			if (Lines.TryGetValue(Key, out string[] found) && column < found.Length)
			{
				return found[column].Replace("\\n", "\n");
			}
			return string.Empty;
		}
	}

	public static DialogueSource DialogueFile = new DialogueSource();

	public static string DialogueKey(string TreeName, string NodeTitle)
	{
		return TreeName + "/" + NodeTitle;
	}
}
