/*
 * Base for items that carry a battle skill; subclass InputInfo fills SkillData.
 */
using System;
using System.Xml.Serialization;
using GameDataEditor;

[Serializable]
public class Item_SkillBase : ItemBase
{
	[XmlIgnore]
	public GDESkillData SkillData;
}
