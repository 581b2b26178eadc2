/*
 * Holds schema names as public static strings, each set to text equal to its own field name, so
 * other code can name a schema through a field instead of a literal. The fields are static and not
 * readonly, so a reassignment anywhere changes the value every later reader sees.
 */
namespace GameDataEditor
{
	public class GDESchemaKeys
	{
		/// <summary>
		/// The constructor sets nothing; every member is static, so an instance carries no state of
		/// its own.
		/// </summary>
		public GDESchemaKeys()
		{}

		public static string Stage = "Stage";
		public static string Character = "Character";
		public static string Enemy = "Enemy";
		public static string s_targettype = "s_targettype";
		public static string EnemyQueue = "EnemyQueue";
		public static string Skill = "Skill";
		public static string Item_Consume = "Item_Consume";
		public static string Item_Misc = "Item_Misc";
		public static string Buff = "Buff";
		public static string FieldObject = "FieldObject";
		public static string Item_Passive = "Item_Passive";
		public static string Reward = "Reward";
		public static string Item_Active = "Item_Active";
		public static string StageList = "StageList";
		public static string BattleMaps = "BattleMaps";
		public static string FieldMaps = "FieldMaps";
		public static string Item_Equip = "Item_Equip";
		public static string StartingParty = "StartingParty";
		public static string SkillCategory = "SkillCategory";
		public static string SkillEffect = "SkillEffect";
		public static string SkillExtended = "SkillExtended";
		public static string ItemArray = "ItemArray";
		public static string EnchantList = "EnchantList";
		public static string ItemClass = "ItemClass";
		public static string RandomDrop = "RandomDrop";
		public static string SkillUser = "SkillUser";
		public static string BuffTag = "BuffTag";
		public static string Preset = "Preset";
		public static string ArkUpgrade = "ArkUpgrade";
		public static string CharRole = "CharRole";
		public static string UnlockWindow = "UnlockWindow";
		public static string Item_Potions = "Item_Potions";
		public static string ImageDatas = "ImageDatas";
		public static string Item_Scroll = "Item_Scroll";
		public static string CurseList = "CurseList";
		public static string GameobjectDatas = "GameobjectDatas";
		public static string EnemyCategory = "EnemyCategory";
		public static string SkillUpgrade = "SkillUpgrade";
		public static string SkillKeyword = "SkillKeyword";
		public static string SpecialKey = "SpecialKey";
		/// <summary>
		/// This value matches the "_gdeSchema" tag that GDESimpleCampDialogueData.SaveToDict
		/// writes, so the two strings must stay equal if either one changes.
		/// </summary>
		public static string SimpleCampDialogue = "SimpleCampDialogue";
	}
}
