using System;
using System.Collections.Generic;

/// <summary>
/// A party member's skills as keys, written by Character.SavePassing_Save and read back by
/// SavePassing_Load.
/// </summary>
[Serializable]
public class SaveCharData
{
	public string BasicSkillKey;

	public List<string> SkillKeys = new List<string>();
}
