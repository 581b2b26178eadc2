/*
 * Holds compile-time string constants and nothing else, so there is no state, no methods and no
 * call order to respect; each value is read through the type name, as in
 * GDEItemKeys.Skill_S_Azar_1. Entries are grouped under a comment naming their schema, and within
 * every group they are sorted by ordinal character code of the value. Because the C# compiler
 * copies a const value into each assembly that reads it, a changed value reaches other assemblies
 * only when they are rebuilt. The constant's name records the schema but its value does not, and
 * every constant is a plain string, so the compiler cannot catch a key from one group being passed
 * where another group's key is expected.
 */
namespace GameDataEditor
{
	/// <summary>
	/// Keys of the content items the scripts name directly, one constant per item, named
	/// Schema_Key and holding the bare item key as stored in the data file.
	/// </summary>
	public class GDEItemKeys
	{
		// Stage
		public const string Stage_Stage1_1 = "Stage1_1";
		/// <summary>
		/// Every name in this class is the schema from the group comment, an underscore, then the
		/// value copied verbatim, even when the value repeats the schema word: Stage_Stage_Camp is
		/// schema Stage plus key "Stage_Camp". To add an entry, copy the stored key exactly and
		/// prefix it this way. Renaming a constant leaves the data untouched, while editing a value
		/// changes which stored key the constant names.
		/// </summary>
		public const string Stage_Stage1_2 = "Stage1_2";
		/// <summary>
		/// Since these are const rather than static readonly fields, they are usable as case labels
		/// in a switch over a key string and as attribute arguments, both of which need
		/// compile-time constants.
		/// </summary>
		public const string Stage_Stage2_1 = "Stage2_1";
		public const string Stage_Stage2_2 = "Stage2_2";
		public const string Stage_Stage2_Camp = "Stage2_Camp";
		public const string Stage_Stage3 = "Stage3";
		public const string Stage_Stage3_Camp = "Stage3_Camp";
		public const string Stage_Stage4 = "Stage4";
		public const string Stage_Stage4_Camp = "Stage4_Camp";
		public const string Stage_StageDemo_Tutorial = "StageDemo_Tutorial";
		/// <summary>
		/// Sorted last because each group follows ordinal order of the value: at the first
		/// difference '4' (code 52) &lt; 'D' (68) &lt; '_' (95), so Stage4_Camp, StageDemo_Tutorial
		/// and Stage_Camp appear in that sequence. Insert new keys by the same rule so that every
		/// group stays searchable by eye.
		/// </summary>
		public const string Stage_Stage_Camp = "Stage_Camp";

		// Character
		public const string Character_Azar = "Azar";
		/// <summary>
		/// Character values carry no prefix of their own, so a bare value such as "Control" shows
		/// nothing about its schema; only the constant name Character_Control does. The same text
		/// also appears inside keys of other groups, such as "S_Control_0_0" and "B_Control_P", but
		/// those are distinct strings with their own constants.
		/// </summary>
		public const string Character_Control = "Control";
		public const string Character_Hein = "Hein";
		public const string Character_Joey = "Joey";
		public const string Character_Lian = "Lian";
		public const string Character_Mement = "Mement";
		public const string Character_MissChain = "MissChain";
		public const string Character_Phoenix = "Phoenix";
		public const string Character_Priest = "Priest";
		public const string Character_Prime = "Prime";
		public const string Character_Queen = "Queen";
		public const string Character_ShadowPriest = "ShadowPriest";
		public const string Character_SilverStein = "SilverStein";
		public const string Character_Sizz = "Sizz";
		/// <summary>
		/// "TW_Blue" and "TW_Red" precede "Trisha" because uppercase 'W' (87) is below lowercase
		/// 'r' (114) in ordinal order; a case-insensitive sort would put Trisha first, so keep the
		/// ordinal rule when inserting.
		/// </summary>
		public const string Character_TW_Blue = "TW_Blue";
		public const string Character_TW_Red = "TW_Red";
		public const string Character_Trisha = "Trisha";

		// Enemy
		public const string Enemy_MBoss2_1_0 = "MBoss2_1_0";
		/// <summary>
		/// Enemy values contain underscores of their own, such as "S2_MainBoss_0_Left", so the key
		/// is everything after the first "Enemy_" in the name, not just the last segment.
		/// </summary>
		public const string Enemy_S2_Ballon = "S2_Ballon";
		public const string Enemy_S2_BoomBalloon = "S2_BoomBalloon";
		public const string Enemy_S2_HealBallon = "S2_HealBallon";
		public const string Enemy_S2_Horse = "S2_Horse";
		public const string Enemy_S2_Joker = "S2_Joker";
		public const string Enemy_S2_MainBoss_0_Left = "S2_MainBoss_0_Left";
		public const string Enemy_S2_MainBoss_0_Right = "S2_MainBoss_0_Right";
		public const string Enemy_S2_MainBoss_1_0 = "S2_MainBoss_1_0";
		public const string Enemy_S2_MainBoss_1_1 = "S2_MainBoss_1_1";
		public const string Enemy_S2_Pharos_Mage = "S2_Pharos_Mage";
		public const string Enemy_S2_Pierrot_Ballon = "S2_Pierrot_Ballon";
		public const string Enemy_S2_Pierrot_Bat = "S2_Pierrot_Bat";
		public const string Enemy_S3_Boss_TheLight_Cross = "S3_Boss_TheLight_Cross";
		public const string Enemy_S3_Deathbringer = "S3_Deathbringer";
		public const string Enemy_S3_Fugitive = "S3_Fugitive";
		public const string Enemy_S3_Pharos_Assassin = "S3_Pharos_Assassin";
		public const string Enemy_S3_Pharos_HighPriest = "S3_Pharos_HighPriest";
		public const string Enemy_S3_Pharos_Tanker = "S3_Pharos_Tanker";
		/// <summary>
		/// Numbered and sided variants, such as "S3_SnowGiant_0" to "_2" or the Left and Right main
		/// boss keys, are independent constants; nothing in this class groups them, so code that
		/// needs every variant has to name each one.
		/// </summary>
		public const string Enemy_S3_SnowGiant_0 = "S3_SnowGiant_0";
		public const string Enemy_S3_SnowGiant_1 = "S3_SnowGiant_1";
		public const string Enemy_S3_SnowGiant_2 = "S3_SnowGiant_2";
		/// <summary>
		/// "S4_4thDochi" heads its group because the digit '4' (52) sorts below every letter.
		/// </summary>
		public const string Enemy_S4_4thDochi = "S4_4thDochi";
		public const string Enemy_S4_AngryDochi = "S4_AngryDochi";
		public const string Enemy_S4_Guard_0 = "S4_Guard_0";
		public const string Enemy_S4_Guard_1 = "S4_Guard_1";
		public const string Enemy_S4_King_0 = "S4_King_0";
		public const string Enemy_S4_King_minion_0 = "S4_King_minion_0";
		public const string Enemy_S4_King_minion_1 = "S4_King_minion_1";
		public const string Enemy_S4_MagicDochi = "S4_MagicDochi";
		public const string Enemy_S4_Summoner = "S4_Summoner";

		// s_targettype
		public const string s_targettype_Misc = "Misc";
		/// <summary>
		/// This schema name is lowercase and itself contains an underscore, so s_targettype_all is
		/// schema "s_targettype" plus key "all". The first entry, "Misc", sorts ahead of all the
		/// lowercase keys because uppercase letters have lower codes.
		/// </summary>
		public const string s_targettype_all = "all";
		public const string s_targettype_all_ally = "all_ally";
		public const string s_targettype_all_enemy = "all_enemy";
		public const string s_targettype_all_onetarget = "all_onetarget";
		public const string s_targettype_all_other = "all_other";
		/// <summary>
		/// "allskill" follows "all_other" because at the fourth character '_' (95) is below 's'
		/// (115), and "all" heads the run because a string that is a prefix of another sorts before
		/// it.
		/// </summary>
		public const string s_targettype_allskill = "allskill";
		public const string s_targettype_ally = "ally";
		public const string s_targettype_choiceskill = "choiceskill";
		public const string s_targettype_deathally = "deathally";
		public const string s_targettype_enemy = "enemy";
		public const string s_targettype_enemy_PlusRandom = "enemy_PlusRandom";
		public const string s_targettype_eve = "eve";
		public const string s_targettype_otherally = "otherally";
		public const string s_targettype_random_enemy = "random_enemy";
		public const string s_targettype_self = "self";
		public const string s_targettype_skill = "skill";
		public const string s_targettype_teleport = "teleport";

		// EnemyQueue
		public const string EnemyQueue_Prologue_Boss = "Prologue_Boss";
		/// <summary>
		/// Most values here already begin with "Queue_", so names such as EnemyQueue_Queue_S2_Joker
		/// repeat the word. The stored key is "Queue_S2_Joker"; the shorter "S2_Joker" is a
		/// different string, held by Enemy_S2_Joker.
		/// </summary>
		public const string EnemyQueue_Queue_MBoss2_0_Summons = "Queue_MBoss2_0_Summons";
		public const string EnemyQueue_Queue_MBoss2_1_Summons = "Queue_MBoss2_1_Summons";
		public const string EnemyQueue_Queue_S2_BombClown = "Queue_S2_BombClown";
		public const string EnemyQueue_Queue_S2_Joker = "Queue_S2_Joker";
		public const string EnemyQueue_Queue_S4_King_Minion1 = "Queue_S4_King_Minion1";
		public const string EnemyQueue_Queue_Witch = "Queue_Witch";
		public const string EnemyQueue_Queue_Witch_S1 = "Queue_Witch_S1";
		public const string EnemyQueue_Queue_Witch_S2 = "Queue_Witch_S2";
		public const string EnemyQueue_Queue_Witch_S3 = "Queue_Witch_S3";
		public const string EnemyQueue_TestQueue = "TestQueue";
		/// <summary>
		/// "TutorialEnemy1" to "TutorialEnemy3" are three separate keys with one constant each; the
		/// digit is part of the stored text.
		/// </summary>
		public const string EnemyQueue_TutorialEnemy1 = "TutorialEnemy1";
		public const string EnemyQueue_TutorialEnemy2 = "TutorialEnemy2";
		public const string EnemyQueue_TutorialEnemy3 = "TutorialEnemy3";

		// Skill
		public const string Skill_ES_DefultAttack = "ES_DefultAttack";
		/// <summary>
		/// Not every key in this group starts with "S_": the first, "ES_DefultAttack", begins with
		/// "ES_", so the schema can't be inferred from a value's prefix. 'E' (69) sorts below 'S'
		/// (83), which places it first.
		/// </summary>
		public const string Skill_S_Armor_1 = "S_Armor_1";
		public const string Skill_S_Azar_1 = "S_Azar_1";
		public const string Skill_S_Azar_13 = "S_Azar_13";
		public const string Skill_S_Azar_2_Plus = "S_Azar_2_Plus";
		public const string Skill_S_Azar_3_Plus = "S_Azar_3_Plus";
		public const string Skill_S_Azar_7 = "S_Azar_7";
		public const string Skill_S_Azar_P_0 = "S_Azar_P_0";
		public const string Skill_S_Ballon_1 = "S_Ballon_1";
		public const string Skill_S_Bodyguard = "S_Bodyguard";
		public const string Skill_S_Bodyguard_1 = "S_Bodyguard_1";
		public const string Skill_S_BombClown_B_0 = "S_BombClown_B_0";
		public const string Skill_S_BombClown_B_1 = "S_BombClown_B_1";
		public const string Skill_S_BombClown_DropSkill = "S_BombClown_DropSkill";
		public const string Skill_S_BombClown_P_PlusHit = "S_BombClown_P_PlusHit";
		public const string Skill_S_BoomBalloon_0 = "S_BoomBalloon_0";
		public const string Skill_S_BoomBalloon_1 = "S_BoomBalloon_1";
		public const string Skill_S_Boss_Reaper_0 = "S_Boss_Reaper_0";
		public const string Skill_S_Boss_Reaper_0_PlusHit = "S_Boss_Reaper_0_PlusHit";
		public const string Skill_S_Control_0_0 = "S_Control_0_0";
		public const string Skill_S_Control_12_0 = "S_Control_12_0";
		public const string Skill_S_Control_12_1 = "S_Control_12_1";
		public const string Skill_S_Curse_morale_low = "S_Curse_morale_low";
		public const string Skill_S_DebugSkill = "S_DebugSkill";
		public const string Skill_S_DefultSkill_0 = "S_DefultSkill_0";
		public const string Skill_S_DefultSkill_1 = "S_DefultSkill_1";
		public const string Skill_S_DefultSkill_2 = "S_DefultSkill_2";
		public const string Skill_S_EnchantedRing = "S_EnchantedRing";
		public const string Skill_S_Execution = "S_Execution";
		public const string Skill_S_FlameDarkSword = "S_FlameDarkSword";
		public const string Skill_S_Golem_3 = "S_Golem_3";
		public const string Skill_S_HealBallon_1 = "S_HealBallon_1";
		public const string Skill_S_Joey_0 = "S_Joey_0";
		public const string Skill_S_Joey_1 = "S_Joey_1";
		/// <summary>
		/// "S_Joey_11_0" sorts before "S_Joey_7_0" because ordinal comparison reads characters, and
		/// '1' (49) is below '7' (55); numeric parts are never compared as numbers, so 11 lands
		/// before 7.
		/// </summary>
		public const string Skill_S_Joey_11_0 = "S_Joey_11_0";
		public const string Skill_S_Joey_7_0 = "S_Joey_7_0";
		public const string Skill_S_Joey_7_1 = "S_Joey_7_1";
		public const string Skill_S_Joey_7_2 = "S_Joey_7_2";
		public const string Skill_S_Joey_7_3 = "S_Joey_7_3";
		public const string Skill_S_Joey_7_4 = "S_Joey_7_4";
		public const string Skill_S_Joey_7_5 = "S_Joey_7_5";
		public const string Skill_S_Joey_7_6 = "S_Joey_7_6";
		public const string Skill_S_Joey_7_7 = "S_Joey_7_7";
		public const string Skill_S_Joey_7_8 = "S_Joey_7_8";
		public const string Skill_S_Joey_7_9 = "S_Joey_7_9";
		/// <summary>
		/// "S_Joey_7_Final" follows "S_Joey_7_9" since 'F' (70) is above '9' (57). The S_Joey_7_
		/// run holds eleven separate constants, and a changed key in the data needs its own
		/// matching edit here.
		/// </summary>
		public const string Skill_S_Joey_7_Final = "S_Joey_7_Final";
		public const string Skill_S_JokerCard = "S_JokerCard";
		public const string Skill_S_JokerCard_Effect = "S_JokerCard_Effect";
		public const string Skill_S_JokerCard_EffectAlly = "S_JokerCard_EffectAlly";
		/// <summary>
		/// "S_JokerCard" and its two Effect keys sort before "S_Joker_0" because at the first
		/// difference 'C' (67) is below '_' (95).
		/// </summary>
		public const string Skill_S_Joker_0 = "S_Joker_0";
		public const string Skill_S_Joker_2 = "S_Joker_2";
		public const string Skill_S_KnownSkill = "S_KnownSkill";
		public const string Skill_S_LianUnlock = "S_LianUnlock";
		public const string Skill_S_Lian_1 = "S_Lian_1";
		public const string Skill_S_Lian_3_0 = "S_Lian_3_0";
		public const string Skill_S_Lian_9 = "S_Lian_9";
		/// <summary>
		/// "S_Lian_9" precedes "S_Lian_9_0" because a value that is a prefix of another sorts
		/// first; the same holds for "S_Lucy_17" and "S_Lucy_17_0".
		/// </summary>
		public const string Skill_S_Lian_9_0 = "S_Lian_9_0";
		public const string Skill_S_Lucy_0 = "S_Lucy_0";
		public const string Skill_S_Lucy_15 = "S_Lucy_15";
		public const string Skill_S_Lucy_17 = "S_Lucy_17";
		public const string Skill_S_Lucy_17_0 = "S_Lucy_17_0";
		public const string Skill_S_MBoss2_1_3 = "S_MBoss2_1_3";
		public const string Skill_S_MBoss2_1_5 = "S_MBoss2_1_5";
		public const string Skill_S_Mement_1_0 = "S_Mement_1_0";
		public const string Skill_S_Mement_1_1 = "S_Mement_1_1";
		public const string Skill_S_Mement_5 = "S_Mement_5";
		public const string Skill_S_Mement_6 = "S_Mement_6";
		public const string Skill_S_Mement_P = "S_Mement_P";
		public const string Skill_S_MessiahbladesPrototype = "S_MessiahbladesPrototype";
		public const string Skill_S_MissChain_10 = "S_MissChain_10";
		public const string Skill_S_MissChain_2 = "S_MissChain_2";
		public const string Skill_S_MissChain_7_0 = "S_MissChain_7_0";
		public const string Skill_S_PharosHighPriest_1_0 = "S_PharosHighPriest_1_0";
		public const string Skill_S_Phoenix_0 = "S_Phoenix_0";
		public const string Skill_S_Phoenix_0_1 = "S_Phoenix_0_1";
		public const string Skill_S_Phoenix_10 = "S_Phoenix_10";
		public const string Skill_S_Phoenix_10_0 = "S_Phoenix_10_0";
		public const string Skill_S_Phoenix_10_1 = "S_Phoenix_10_1";
		public const string Skill_S_Phoenix_3_0 = "S_Phoenix_3_0";
		public const string Skill_S_Phoenix_4 = "S_Phoenix_4";
		public const string Skill_S_Phoenix_5_0 = "S_Phoenix_5_0";
		public const string Skill_S_Phoenix_5_1 = "S_Phoenix_5_1";
		public const string Skill_S_Phoenix_6 = "S_Phoenix_6";
		public const string Skill_S_Phoenix_6_0 = "S_Phoenix_6_0";
		public const string Skill_S_Phoenix_6_1 = "S_Phoenix_6_1";
		public const string Skill_S_Phoenix_6_1_0 = "S_Phoenix_6_1_0";
		public const string Skill_S_Phoenix_8_0 = "S_Phoenix_8_0";
		public const string Skill_S_Phoenix_P = "S_Phoenix_P";
		public const string Skill_S_Phoenix_P_1 = "S_Phoenix_P_1";
		public const string Skill_S_Priest_4_0 = "S_Priest_4_0";
		public const string Skill_S_Priest_4_1 = "S_Priest_4_1";
		public const string Skill_S_Priest_8_0 = "S_Priest_8_0";
		public const string Skill_S_Public_0 = "S_Public_0";
		public const string Skill_S_Public_29 = "S_Public_29";
		public const string Skill_S_Public_36 = "S_Public_36";
		public const string Skill_S_Public_37 = "S_Public_37";
		public const string Skill_S_Public_37_0 = "S_Public_37_0";
		public const string Skill_S_Public_5_0 = "S_Public_5_0";
		public const string Skill_S_Queen_0_1 = "S_Queen_0_1";
		public const string Skill_S_Queen_1 = "S_Queen_1";
		public const string Skill_S_Queen_4_0 = "S_Queen_4_0";
		public const string Skill_S_Queen_5_0 = "S_Queen_5_0";
		public const string Skill_S_Queen_5_1 = "S_Queen_5_1";
		public const string Skill_S_Queen_5_2 = "S_Queen_5_2";
		public const string Skill_S_Queen_5_3 = "S_Queen_5_3";
		public const string Skill_S_Queen_5_4 = "S_Queen_5_4";
		public const string Skill_S_Queen_6_0 = "S_Queen_6_0";
		public const string Skill_S_Queen_P = "S_Queen_P";
		public const string Skill_S_Queen_P_0 = "S_Queen_P_0";
		public const string Skill_S_Revenge = "S_Revenge";
		/// <summary>
		/// "S_S2_MainBoss_1_Lucy_0" sorts before "S_S2_Mainboss_1_0" because at the first
		/// difference 'B' (66) is below 'b' (98). Each value keeps the capitalisation it has in the
		/// data, and the name copies it unchanged.
		/// </summary>
		public const string Skill_S_S2_MainBoss_1_Lucy_0 = "S_S2_MainBoss_1_Lucy_0";
		public const string Skill_S_S2_Mainboss_1_0 = "S_S2_Mainboss_1_0";
		public const string Skill_S_S2_Mainboss_1_Left_3 = "S_S2_Mainboss_1_Left_3";
		public const string Skill_S_S2_Mainboss_1_Right_3 = "S_S2_Mainboss_1_Right_3";
		public const string Skill_S_S4_Guard_0_1 = "S_S4_Guard_0_1";
		public const string Skill_S_S4_Guard_1_1 = "S_S4_Guard_1_1";
		public const string Skill_S_S4_Guard_2_1 = "S_S4_Guard_2_1";
		public const string Skill_S_S4_King_P1_0_0 = "S_S4_King_P1_0_0";
		public const string Skill_S_S4_King_P2Start = "S_S4_King_P2Start";
		public const string Skill_S_S4_King_P2Start_0 = "S_S4_King_P2Start_0";
		public const string Skill_S_S4_King_P2Start_1 = "S_S4_King_P2Start_1";
		public const string Skill_S_S4_King_P2_0 = "S_S4_King_P2_0";
		public const string Skill_S_S4_King_P2_1 = "S_S4_King_P2_1";
		public const string Skill_S_S4_MagicDochi_0 = "S_S4_MagicDochi_0";
		/// <summary>
		/// The name Skill_S_S_TheLight_P_1 keeps the value's leading "S_S_" as it is; the name rule
		/// adds the schema prefix and never trims the key.
		/// </summary>
		public const string Skill_S_S_TheLight_P_1 = "S_S_TheLight_P_1";
		public const string Skill_S_ShadowPriest_9_0 = "S_ShadowPriest_9_0";
		public const string Skill_S_SilverStein_0 = "S_SilverStein_0";
		public const string Skill_S_SilverStein_1 = "S_SilverStein_1";
		public const string Skill_S_SilverStein_10 = "S_SilverStein_10";
		public const string Skill_S_SilverStein_10_0 = "S_SilverStein_10_0";
		public const string Skill_S_SilverStein_2 = "S_SilverStein_2";
		public const string Skill_S_SilverStein_2_0 = "S_SilverStein_2_0";
		public const string Skill_S_SilverStein_3 = "S_SilverStein_3";
		public const string Skill_S_SilverStein_5_0 = "S_SilverStein_5_0";
		public const string Skill_S_SilverStein_5_1 = "S_SilverStein_5_1";
		public const string Skill_S_SilverStein_5_2 = "S_SilverStein_5_2";
		public const string Skill_S_SilverStein_8_0 = "S_SilverStein_8_0";
		public const string Skill_S_SilverStein_P_0 = "S_SilverStein_P_0";
		public const string Skill_S_Sizz_0 = "S_Sizz_0";
		public const string Skill_S_Sizz_1 = "S_Sizz_1";
		public const string Skill_S_Sizz_6_1 = "S_Sizz_6_1";
		public const string Skill_S_Sizz_P = "S_Sizz_P";
		public const string Skill_S_StraightFlush_0 = "S_StraightFlush_0";
		public const string Skill_S_TW_Blue_5_0 = "S_TW_Blue_5_0";
		public const string Skill_S_TW_Blue_7_0 = "S_TW_Blue_7_0";
		public const string Skill_S_TW_Blue_7_1 = "S_TW_Blue_7_1";
		public const string Skill_S_TW_Blue_R0 = "S_TW_Blue_R0";
		public const string Skill_S_TW_Red_0 = "S_TW_Red_0";
		public const string Skill_S_TW_Red_4_0 = "S_TW_Red_4_0";
		public const string Skill_S_TW_Red_4_1 = "S_TW_Red_4_1";
		public const string Skill_S_TW_Red_R0_0 = "S_TW_Red_R0_0";
		public const string Skill_S_TW_Red_R1 = "S_TW_Red_R1";
		/// <summary>
		/// "S_TankRelic" follows the "S_TW_" keys because uppercase 'W' (87) is below lowercase 'a'
		/// (97) at the third character.
		/// </summary>
		public const string Skill_S_TankRelic = "S_TankRelic";
		public const string Skill_S_TheLight_4 = "S_TheLight_4";
		public const string Skill_S_Trisha_0 = "S_Trisha_0";
		public const string Skill_S_Trisha_2 = "S_Trisha_2";
		public const string Skill_S_Trisha_8_0 = "S_Trisha_8_0";
		public const string Skill_S_TwinsRelic = "S_TwinsRelic";
		public const string Skill_S_UnCurse = "S_UnCurse";
		public const string Skill_S_WitchRelic = "S_WitchRelic";
		public const string Skill_S_Witch_2 = "S_Witch_2";
		public const string Skill_S_Witch_P_0 = "S_Witch_P_0";

		// Item_Consume
		public const string Item_Consume_Bread = "Bread";
		/// <summary>
		/// This schema name contains an underscore, so Item_Consume_Bread is schema "Item_Consume"
		/// plus key "Bread"; splitting the name at its first underscore would wrongly give "Item"
		/// and "Consume_Bread". Item_Misc, Item_Passive, Item_Active, Item_Equip, Item_Potions and
		/// Item_Scroll below have the same shape, so the group comment is the only reliable record
		/// of where the schema ends.
		/// </summary>
		public const string Item_Consume_GoldenApple = "GoldenApple";
		public const string Item_Consume_Herb = "Herb";
		public const string Item_Consume_SkillBookCharacter = "SkillBookCharacter";
		/// <summary>
		/// "SkillBookCharacter_Rare" sits directly after "SkillBookCharacter" because the shorter
		/// value is its prefix.
		/// </summary>
		public const string Item_Consume_SkillBookCharacter_Rare = "SkillBookCharacter_Rare";
		public const string Item_Consume_SodaWater = "SodaWater";

		// Item_Misc
		public const string Item_Misc_Gold = "Gold";
		/// <summary>
		/// Both parts contain underscores here: schema "Item_Misc", key "Item_Key", and the value
		/// holds the whole "Item_Key".
		/// </summary>
		public const string Item_Misc_Item_Key = "Item_Key";
		public const string Item_Misc_Item_Skill = "Item_Skill";
		/// <summary>
		/// "Record_1" to "Record_4" are four independent constants; the digit belongs to the stored
		/// key.
		/// </summary>
		public const string Item_Misc_Record_1 = "Record_1";
		public const string Item_Misc_Record_2 = "Record_2";
		public const string Item_Misc_Record_3 = "Record_3";
		public const string Item_Misc_Record_4 = "Record_4";
		public const string Item_Misc_Soul = "Soul";
		public const string Item_Misc_TimeMoney = "TimeMoney";
		public const string Item_Misc_VoiceRecording_0 = "VoiceRecording_0";

		// Buff
		public const string Buff_B_Armor_0_T = "B_Armor_0_T";
		/// <summary>
		/// The Buff group is one sorted list over differently prefixed values: "B_" keys first,
		/// then "P_" keys, then the two "TheLight_" keys, since 'B' (66) &lt; 'P' (80) &lt; 'T'
		/// (84). New buff keys go wherever their full text falls in that order.
		/// </summary>
		public const string Buff_B_Armor_P_1 = "B_Armor_P_1";
		public const string Buff_B_Azar_11_T = "B_Azar_11_T";
		public const string Buff_B_Ballon_P_0 = "B_Ballon_P_0";
		public const string Buff_B_BoomBalloon_P_0 = "B_BoomBalloon_P_0";
		public const string Buff_B_Boss_Reaper_P_1 = "B_Boss_Reaper_P_1";
		public const string Buff_B_BrightShield = "B_BrightShield";
		public const string Buff_B_CamouflageCloak = "B_CamouflageCloak";
		public const string Buff_B_Common_CCRsis = "B_Common_CCRsis";
		public const string Buff_B_Common_Protection = "B_Common_Protection";
		public const string Buff_B_Common_Protection_Enemy = "B_Common_Protection_Enemy";
		public const string Buff_B_Common_Rest = "B_Common_Rest";
		public const string Buff_B_Control_10_T = "B_Control_10_T";
		public const string Buff_B_Control_11_T = "B_Control_11_T";
		public const string Buff_B_Control_12_0_T = "B_Control_12_0_T";
		public const string Buff_B_Control_P = "B_Control_P";
		public const string Buff_B_Crossoflight = "B_Crossoflight";
		public const string Buff_B_CursedMob_0 = "B_CursedMob_0";
		public const string Buff_B_CursedMob_1 = "B_CursedMob_1";
		public const string Buff_B_CursedMob_2 = "B_CursedMob_2";
		public const string Buff_B_CursedMob_3 = "B_CursedMob_3";
		public const string Buff_B_CursedMob_4 = "B_CursedMob_4";
		public const string Buff_B_DarkCross = "B_DarkCross";
		public const string Buff_B_Deathbringer_0_T = "B_Deathbringer_0_T";
		public const string Buff_B_DochiHat = "B_DochiHat";
		public const string Buff_B_DolorousStroke = "B_DolorousStroke";
		public const string Buff_B_EnemyTaunt = "B_EnemyTaunt";
		public const string Buff_B_Enemy_Boss_Reaper_P = "B_Enemy_Boss_Reaper_P";
		public const string Buff_B_Featheroflife = "B_Featheroflife";
		public const string Buff_B_GoldenApple = "B_GoldenApple";
		public const string Buff_B_GolemRelic = "B_GolemRelic";
		public const string Buff_B_Golem_P = "B_Golem_P";
		public const string Buff_B_HealBallon_P_0 = "B_HealBallon_P_0";
		public const string Buff_B_Hein_8 = "B_Hein_8";
		public const string Buff_B_Hein_T_2 = "B_Hein_T_2";
		public const string Buff_B_HerbBuff = "B_HerbBuff";
		public const string Buff_B_HuntersNose = "B_HuntersNose";
		public const string Buff_B_Joey_4_T_1 = "B_Joey_4_T_1";
		public const string Buff_B_Joey_T_1 = "B_Joey_T_1";
		public const string Buff_B_Joey_T_2 = "B_Joey_T_2";
		public const string Buff_B_Joey_T_3 = "B_Joey_T_3";
		public const string Buff_B_Joker_1_T = "B_Joker_1_T";
		public const string Buff_B_Joker_P = "B_Joker_P";
		public const string Buff_B_Joker_P_0 = "B_Joker_P_0";
		public const string Buff_B_KingEquip_0 = "B_KingEquip_0";
		public const string Buff_B_LastStand = "B_LastStand";
		public const string Buff_B_Lian_P_0 = "B_Lian_P_0";
		public const string Buff_B_Lian_P_1 = "B_Lian_P_1";
		public const string Buff_B_Lian_P_2 = "B_Lian_P_2";
		/// <summary>
		/// "B_LucyD_1_T" and "B_LucyD_2_T" come before "B_Lucy_10" because at the first difference
		/// 'D' (68) is below '_' (95).
		/// </summary>
		public const string Buff_B_LucyD_1_T = "B_LucyD_1_T";
		public const string Buff_B_LucyD_2_T = "B_LucyD_2_T";
		public const string Buff_B_Lucy_10 = "B_Lucy_10";
		public const string Buff_B_Lucy_11 = "B_Lucy_11";
		public const string Buff_B_Lucy_17_T = "B_Lucy_17_T";
		/// <summary>
		/// "B_Lucy_9" follows "B_Lucy_17_T": ordinal order compares '9' (57) with '1' (49) and
		/// never reads 17 as a number, so numbered keys appear as 10, 11, 17, 9.
		/// </summary>
		public const string Buff_B_Lucy_9 = "B_Lucy_9";
		public const string Buff_B_MBoss2_1_0_P = "B_MBoss2_1_0_P";
		public const string Buff_B_MBoss2_1_0_T = "B_MBoss2_1_0_T";
		public const string Buff_B_MBoss2_1_2 = "B_MBoss2_1_2";
		public const string Buff_B_MBoss2_1_P = "B_MBoss2_1_P";
		/// <summary>
		/// "B_MPPotion" sits between "B_MBoss2_1_P" and "B_Mboss2_1_P2" because the character after
		/// "B_M" is 'B' (66), 'P' (80) and 'b' (98) in those three keys.
		/// </summary>
		public const string Buff_B_MPPotion = "B_MPPotion";
		public const string Buff_B_Mboss2_1_P2 = "B_Mboss2_1_P2";
		public const string Buff_B_Mboss2_1_P3 = "B_Mboss2_1_P3";
		public const string Buff_B_Mement_0_T = "B_Mement_0_T";
		public const string Buff_B_Mement_1_0_S = "B_Mement_1_0_S";
		public const string Buff_B_Mement_2_S = "B_Mement_2_S";
		public const string Buff_B_Mement_2_S_0 = "B_Mement_2_S_0";
		public const string Buff_B_Mement_5 = "B_Mement_5";
		public const string Buff_B_Mement_LucyDraw_T = "B_Mement_LucyDraw_T";
		public const string Buff_B_Mement_P_0 = "B_Mement_P_0";
		public const string Buff_B_Mement_P_S = "B_Mement_P_S";
		public const string Buff_B_Mement_R0_T1 = "B_Mement_R0_T1";
		public const string Buff_B_MissChain_P = "B_MissChain_P";
		public const string Buff_B_MissChain_S_7 = "B_MissChain_S_7";
		public const string Buff_B_MissChain_T_8 = "B_MissChain_T_8";
		public const string Buff_B_MissChian_1_0_T = "B_MissChian_1_0_T";
		public const string Buff_B_Neardeath = "B_Neardeath";
		public const string Buff_B_OrderofHonor = "B_OrderofHonor";
		public const string Buff_B_OrderofHonor_0 = "B_OrderofHonor_0";
		public const string Buff_B_Pharos_Tanker_P_1 = "B_Pharos_Tanker_P_1";
		public const string Buff_B_Phoenix_4_S = "B_Phoenix_4_S";
		public const string Buff_B_Phoenix_4_T = "B_Phoenix_4_T";
		public const string Buff_B_Phoenix_P = "B_Phoenix_P";
		public const string Buff_B_Phoenix_P_0 = "B_Phoenix_P_0";
		public const string Buff_B_Pierrot_Bat_0_T = "B_Pierrot_Bat_0_T";
		public const string Buff_B_Pierrot_Bat_2_S = "B_Pierrot_Bat_2_S";
		public const string Buff_B_Potion_Devil_T = "B_Potion_Devil_T";
		public const string Buff_B_Potion_Devil_T_2 = "B_Potion_Devil_T_2";
		public const string Buff_B_Potion_Enegy_T = "B_Potion_Enegy_T";
		public const string Buff_B_Potion_holywater = "B_Potion_holywater";
		public const string Buff_B_Potion_weak = "B_Potion_weak";
		public const string Buff_B_Priest_1_S = "B_Priest_1_S";
		public const string Buff_B_Priest_3_T_0 = "B_Priest_3_T_0";
		public const string Buff_B_Priest_8_S = "B_Priest_8_S";
		public const string Buff_B_Priest_9_T = "B_Priest_9_T";
		public const string Buff_B_Prime_13_T = "B_Prime_13_T";
		public const string Buff_B_Prime_5_T = "B_Prime_5_T";
		public const string Buff_B_Prime_P_0 = "B_Prime_P_0";
		public const string Buff_B_Queen_13_T = "B_Queen_13_T";
		public const string Buff_B_Queen_2_T = "B_Queen_2_T";
		public const string Buff_B_Queen_3_T = "B_Queen_3_T";
		public const string Buff_B_Reaper_3 = "B_Reaper_3";
		public const string Buff_B_RemialPaint = "B_RemialPaint";
		public const string Buff_B_Revenger = "B_Revenger";
		public const string Buff_B_S2_MainBoss_0_Left_P = "B_S2_MainBoss_0_Left_P";
		public const string Buff_B_S2_MainBoss_0_Right_P = "B_S2_MainBoss_0_Right_P";
		public const string Buff_B_S2_MainBoss_1_0 = "B_S2_MainBoss_1_0";
		public const string Buff_B_S2_MainBoss_1_Left_P = "B_S2_MainBoss_1_Left_P";
		public const string Buff_B_S2_MainBoss_1_Right_P = "B_S2_MainBoss_1_Right_P";
		public const string Buff_B_S2_Mainboss_1_LeftDebuff = "B_S2_Mainboss_1_LeftDebuff";
		public const string Buff_B_S2_Mainboss_1_RightDebuf = "B_S2_Mainboss_1_RightDebuf";
		public const string Buff_B_S3_Pope_P_2 = "B_S3_Pope_P_2";
		public const string Buff_B_S4_King_P1_Half = "B_S4_King_P1_Half";
		public const string Buff_B_S4_King_P2Start_1_T = "B_S4_King_P2Start_1_T";
		public const string Buff_B_S4_King_P2Start_S = "B_S4_King_P2Start_S";
		public const string Buff_B_S4_King_P2_P = "B_S4_King_P2_P";
		public const string Buff_B_S4_King_P_0 = "B_S4_King_P_0";
		public const string Buff_B_S4_King_minion_0_0_T = "B_S4_King_minion_0_0_T";
		public const string Buff_B_Scroll_Vitality = "B_Scroll_Vitality";
		public const string Buff_B_ShadowPriest_11_T = "B_ShadowPriest_11_T";
		public const string Buff_B_ShadowPriest_1_T = "B_ShadowPriest_1_T";
		public const string Buff_B_ShadowPriest_7_S = "B_ShadowPriest_7_S";
		public const string Buff_B_ShadowPriest_7_T = "B_ShadowPriest_7_T";
		public const string Buff_B_ShadowPriest_P = "B_ShadowPriest_P";
		public const string Buff_B_ShadowPriest_P_0 = "B_ShadowPriest_P_0";
		public const string Buff_B_ShieldPotion = "B_ShieldPotion";
		public const string Buff_B_SilverStein_11_T = "B_SilverStein_11_T";
		public const string Buff_B_SilverStein_6_T = "B_SilverStein_6_T";
		public const string Buff_B_SilverStein_P_0 = "B_SilverStein_P_0";
		public const string Buff_B_SilverStein_P_1 = "B_SilverStein_P_1";
		public const string Buff_B_SilverStein_P_2 = "B_SilverStein_P_2";
		public const string Buff_B_Sizz_0_T = "B_Sizz_0_T";
		public const string Buff_B_Sizz_10_T = "B_Sizz_10_T";
		public const string Buff_B_Sizz_11_T = "B_Sizz_11_T";
		public const string Buff_B_Sizz_1_S = "B_Sizz_1_S";
		public const string Buff_B_Sizz_2_S = "B_Sizz_2_S";
		public const string Buff_B_Sizz_4_S = "B_Sizz_4_S";
		public const string Buff_B_Sizz_6_1_T = "B_Sizz_6_1_T";
		public const string Buff_B_StellarHand = "B_StellarHand";
		public const string Buff_B_StraightFlush = "B_StraightFlush";
		public const string Buff_B_TW_Blue_2_T = "B_TW_Blue_2_T";
		public const string Buff_B_TW_Red_3_T = "B_TW_Red_3_T";
		public const string Buff_B_Table_S_0 = "B_Table_S_0";
		public const string Buff_B_Table_S_1 = "B_Table_S_1";
		public const string Buff_B_Taunt = "B_Taunt";
		public const string Buff_B_Trailofmadness_Ally = "B_Trailofmadness_Ally";
		public const string Buff_B_Trailofmadness_E = "B_Trailofmadness_E";
		public const string Buff_B_Trisha_P_0 = "B_Trisha_P_0";
		public const string Buff_B_Trisha_P_1 = "B_Trisha_P_1";
		public const string Buff_B_WitchRelic = "B_WitchRelic";
		public const string Buff_B_Witch_0_S_T = "B_Witch_0_S_T";
		public const string Buff_B_Witch_2_T = "B_Witch_2_T";
		public const string Buff_B_Witch_P_0_T = "B_Witch_P_0_T";
		/// <summary>
		/// The value's prefix is not the schema: Buff_P_BombClown_0 holds "P_BombClown_0" with no
		/// "B_", so code must not assume every buff key starts with "B_".
		/// </summary>
		public const string Buff_P_BombClown_0 = "P_BombClown_0";
		public const string Buff_P_Guard_LifeShare = "P_Guard_LifeShare";
		public const string Buff_P_S4_Guard = "P_S4_Guard";
		public const string Buff_P_Sizz_0 = "P_Sizz_0";
		/// <summary>
		/// "TheLight_P_0" carries neither a "B_" nor a "P_" prefix; its schema is known only from
		/// the constant name.
		/// </summary>
		public const string Buff_TheLight_P_0 = "TheLight_P_0";
		public const string Buff_TheLight_P_0_1 = "TheLight_P_0_1";

		// FieldObject
		public const string FieldObject_AncientChest = "AncientChest";
		/// <summary>
		/// "O_L_ChainObject" precedes "O_L_F_FieldStore" because 'C' (67) is below 'F' (70), and
		/// "O_S_F_Wagon" precedes "Objective" because '_' (95) is below 'b' (98).
		/// </summary>
		public const string FieldObject_Campfire = "Campfire";
		public const string FieldObject_Demo_Door = "Demo_Door";
		public const string FieldObject_F1_Mansion = "F1_Mansion";
		public const string FieldObject_HorrorCare = "HorrorCare";
		public const string FieldObject_MiniBossObject = "MiniBossObject";
		public const string FieldObject_MonsterGuard = "MonsterGuard";
		public const string FieldObject_O_L_ChainObject = "O_L_ChainObject";
		public const string FieldObject_O_L_F_FieldStore = "O_L_F_FieldStore";
		public const string FieldObject_O_S_F_Jar = "O_S_F_Jar";
		public const string FieldObject_O_S_F_Wagon = "O_S_F_Wagon";
		public const string FieldObject_Objective = "Objective";
		public const string FieldObject_StartDoor = "StartDoor";
		public const string FieldObject_Tutorial_Camp = "Tutorial_Camp";
		public const string FieldObject_Tutorial_EndWarp = "Tutorial_EndWarp";
		public const string FieldObject_Tutorial_PartyAdd = "Tutorial_PartyAdd";
		public const string FieldObject_WarpPortal = "WarpPortal";

		// Item_Passive
		public const string Item_Passive_Bookofmoon = "Bookofmoon";
		/// <summary>
		/// "blackRabbit" is last because lowercase 'b' (98) is above every uppercase letter; a
		/// case-insensitive sort would put it second, after "Bookofmoon".
		/// </summary>
		public const string Item_Passive_Bookofsun = "Bookofsun";
		public const string Item_Passive_CursedMask = "CursedMask";
		public const string Item_Passive_EndlessSoul = "EndlessSoul";
		public const string Item_Passive_MagicLamp = "MagicLamp";
		public const string Item_Passive_MindsEye = "MindsEye";
		public const string Item_Passive_OldHourglass = "OldHourglass";
		public const string Item_Passive_OldRule = "OldRule";
		public const string Item_Passive_SecretWreath = "SecretWreath";
		public const string Item_Passive_ShadowOrb = "ShadowOrb";
		public const string Item_Passive_SurgeStone = "SurgeStone";
		public const string Item_Passive_Trailofmadness = "Trailofmadness";
		public const string Item_Passive_Twistedlight = "Twistedlight";
		public const string Item_Passive_blackRabbit = "blackRabbit";

		// Reward
		public const string Reward_Ancient_Chest0 = "Ancient_Chest0";
		/// <summary>
		/// Reward values mix unprefixed keys such as "Battle" and "NoReward" with "R_" keys; the
		/// "R_" run follows "Object_S" because 'R' (82) is above 'O' (79).
		/// </summary>
		public const string Reward_Ancient_Chest1 = "Ancient_Chest1";
		public const string Reward_Ancient_Chest2 = "Ancient_Chest2";
		public const string Reward_Ancient_Chest3 = "Ancient_Chest3";
		public const string Reward_Ancient_Chest4 = "Ancient_Chest4";
		public const string Reward_Battle = "Battle";
		public const string Reward_GetArkPart = "GetArkPart";
		public const string Reward_NoReward = "NoReward";
		public const string Reward_Object_L = "Object_L";
		public const string Reward_Object_S = "Object_S";
		public const string Reward_R_Boss = "R_Boss";
		public const string Reward_R_BrokenCart = "R_BrokenCart";
		/// <summary>
		/// "R_CombineEquip" here and "RD_CombineEquip" under RandomDrop differ by one letter; using
		/// the wrong group's constant compiles without complaint but names a different stored key.
		/// </summary>
		public const string Reward_R_CombineEquip = "R_CombineEquip";
		public const string Reward_R_Corpse = "R_Corpse";
		public const string Reward_R_GetPotion = "R_GetPotion";
		public const string Reward_R_GetScroll = "R_GetScroll";
		public const string Reward_R_GetSkill = "R_GetSkill";
		public const string Reward_R_Golds = "R_Golds";
		public const string Reward_R_Jar = "R_Jar";
		public const string Reward_R_SmallReward = "R_SmallReward";

		// Item_Active
		public const string Item_Active_LucysNecklace = "LucysNecklace";
		/// <summary>
		/// The first key of this series has no digit ("LucysNecklace"), and only the later ones end
		/// in 2, 3 and 4, so the run cannot be rebuilt by appending 1 to 4 to a common stem.
		/// </summary>
		public const string Item_Active_LucysNecklace2 = "LucysNecklace2";
		public const string Item_Active_LucysNecklace3 = "LucysNecklace3";
		public const string Item_Active_LucysNecklace4 = "LucysNecklace4";
		public const string Item_Active_ShadowPriest_Thurible = "ShadowPriest_Thurible";

		// StageList
		public const string StageList_NomalStage = "NomalStage";

		// BattleMaps
		public const string BattleMaps_TestMap = "TestMap";

		// FieldMaps
		public const string FieldMaps_Map_Ark = "Map_Ark";
		/// <summary>
		/// Small groups follow the same name rule as the large ones: FieldMaps_Map_Ark is schema
		/// "FieldMaps" plus key "Map_Ark", and StageList and BattleMaps above work the same way.
		/// </summary>
		public const string FieldMaps_Map_Dream1 = "Map_Dream1";

		// Item_Equip
		public const string Item_Equip_AgentSunglass = "AgentSunglass";
		/// <summary>
		/// Several keys here share text with keys in other groups, such as "DarkCross" here,
		/// "B_DarkCross" under Buff and "DarkCross_Ex" under SkillExtended. They are three distinct
		/// strings, so each schema needs its own constant and none can stand in for another.
		/// </summary>
		public const string Item_Equip_Alicesgift = "Alicesgift";
		public const string Item_Equip_Analyticalscope = "Analyticalscope";
		public const string Item_Equip_ArmletofGambler = "ArmletofGambler";
		public const string Item_Equip_CrescentCape = "CrescentCape";
		public const string Item_Equip_DarkCross = "DarkCross";
		public const string Item_Equip_DarkPrestClothes = "DarkPrestClothes";
		public const string Item_Equip_EndlessScroll = "EndlessScroll";
		public const string Item_Equip_Featheroflife = "Featheroflife";
		public const string Item_Equip_FlameShieldGenerator = "FlameShieldGenerator";
		public const string Item_Equip_FoxOrb = "FoxOrb";
		/// <summary>
		/// "FoxOrb_0" follows "FoxOrb", and later "SweetPotato_0" and "SweetPotato_1" follow
		/// "SweetPotato", because a value that is a prefix of another sorts first.
		/// </summary>
		public const string Item_Equip_FoxOrb_0 = "FoxOrb_0";
		public const string Item_Equip_GasMask = "GasMask";
		public const string Item_Equip_GuardsCertificate = "GuardsCertificate";
		public const string Item_Equip_HalfMask = "HalfMask";
		public const string Item_Equip_HeartofIceSpirit = "HeartofIceSpirit";
		public const string Item_Equip_King_Armor = "King_Armor";
		public const string Item_Equip_King_Cape = "King_Cape";
		public const string Item_Equip_King_Sword = "King_Sword";
		public const string Item_Equip_MagicThread = "MagicThread";
		public const string Item_Equip_MessiahbladesPrototype = "MessiahbladesPrototype";
		public const string Item_Equip_RabbitMask = "RabbitMask";
		public const string Item_Equip_RemialPaint = "RemialPaint";
		public const string Item_Equip_Revenger = "Revenger";
		public const string Item_Equip_StickofFaith = "StickofFaith";
		public const string Item_Equip_StraightFlush = "StraightFlush";
		public const string Item_Equip_SunCape = "SunCape";
		public const string Item_Equip_SweetPotato = "SweetPotato";
		public const string Item_Equip_SweetPotato_0 = "SweetPotato_0";
		public const string Item_Equip_SweetPotato_1 = "SweetPotato_1";
		public const string Item_Equip_ThePressure = "ThePressure";

		// StartingParty
		public const string StartingParty_Party_Adventurer = "Party_Adventurer";
		/// <summary>
		/// Names here repeat the value's leading word, as in StartingParty_Party_Defult, which
		/// holds "Party_Defult".
		/// </summary>
		public const string StartingParty_Party_Defult = "Party_Defult";

		// SkillCategory
		public const string SkillCategory_DefultSkill = "DefultSkill";
		public const string SkillCategory_LucySkill = "LucySkill";
		public const string SkillCategory_PublicSkill = "PublicSkill";

		// SkillEffect
		public const string SkillEffect_SE_TheLight_P_1_TBT = "SE_TheLight_P_1_TBT";

		// SkillExtended
		public const string SkillExtended_Azar_11_Ex = "Azar_11_Ex";
		/// <summary>
		/// No single suffix marks these keys: most end in "_Ex", others in "_Ex_0", "_Ex0", "_Ex_P"
		/// or "_Ex_allally", so read each value as it stands rather than assuming a pattern.
		/// </summary>
		public const string SkillExtended_Azar_Ex_0 = "Azar_Ex_0";
		public const string SkillExtended_BombClown_DropSkill_Ex1 = "BombClown_DropSkill_Ex1";
		public const string SkillExtended_BombClown_DropSkill_Ex2 = "BombClown_DropSkill_Ex2";
		public const string SkillExtended_BombClown_DropSkill_Ex3 = "BombClown_DropSkill_Ex3";
		public const string SkillExtended_BombClown_P_Ex = "BombClown_P_Ex";
		public const string SkillExtended_Bookofmoon_Ex = "Bookofmoon_Ex";
		public const string SkillExtended_Bookofsun_Ex = "Bookofsun_Ex";
		public const string SkillExtended_Bookofsunmoon_Ex = "Bookofsunmoon_Ex";
		public const string SkillExtended_CrownofThorns_Ex = "CrownofThorns_Ex";
		public const string SkillExtended_DarkCross_Ex = "DarkCross_Ex";
		public const string SkillExtended_DarkPrestClothes_Ex = "DarkPrestClothes_Ex";
		public const string SkillExtended_DemonHunter_Ex = "DemonHunter_Ex";
		public const string SkillExtended_ForbiddenLibram_Ex = "ForbiddenLibram_Ex";
		/// <summary>
		/// "GasMast_Ex_allally" precedes "GasMast_Ex_allyt" because after "GasMast_Ex_all" the next
		/// characters are 'a' (97) and 'y' (121).
		/// </summary>
		public const string SkillExtended_GasMast_Ex_allally = "GasMast_Ex_allally";
		public const string SkillExtended_GasMast_Ex_allyt = "GasMast_Ex_allyt";
		public const string SkillExtended_GasMast_Ex_enemyt = "GasMast_Ex_enemyt";
		public const string SkillExtended_Golem_Ex_0 = "Golem_Ex_0";
		public const string SkillExtended_Golem_Ex_1 = "Golem_Ex_1";
		public const string SkillExtended_HolySwordKarsaga_Ex = "HolySwordKarsaga_Ex";
		public const string SkillExtended_HypnosisClown_Ex = "HypnosisClown_Ex";
		public const string SkillExtended_Joey_Ex_0 = "Joey_Ex_0";
		public const string SkillExtended_Joey_Ex_1 = "Joey_Ex_1";
		public const string SkillExtended_Joey_Ex_2 = "Joey_Ex_2";
		public const string SkillExtended_Lian_3_Ex = "Lian_3_Ex";
		public const string SkillExtended_Mement_4_Ex = "Mement_4_Ex";
		public const string SkillExtended_Mement_Ex_0 = "Mement_Ex_0";
		public const string SkillExtended_MissChain_Ex_P = "MissChain_Ex_P";
		public const string SkillExtended_PharosHealer_Ex_0 = "PharosHealer_Ex_0";
		public const string SkillExtended_Pope_Ex_0 = "Pope_Ex_0";
		public const string SkillExtended_Priest_1_Ex = "Priest_1_Ex";
		public const string SkillExtended_Priest_Ex_P = "Priest_Ex_P";
		public const string SkillExtended_Public_10_Ex = "Public_10_Ex";
		public const string SkillExtended_Public_1_Ex = "Public_1_Ex";
		public const string SkillExtended_Reaper_Ex_0 = "Reaper_Ex_0";
		/// <summary>
		/// "S4_Golem2_Ex_0" precedes "S4_Golem_Ex_0" because '2' (50) is below '_' (95), and the
		/// whole "S4_" run precedes "SacredNecklace_Ex" because '4' (52) is below 'a' (97).
		/// </summary>
		public const string SkillExtended_S4_Golem2_Ex_0 = "S4_Golem2_Ex_0";
		public const string SkillExtended_S4_Golem_Ex_0 = "S4_Golem_Ex_0";
		public const string SkillExtended_S4_King_Ex_0 = "S4_King_Ex_0";
		public const string SkillExtended_SacredNecklace_Ex = "SacredNecklace_Ex";
		public const string SkillExtended_ShadowPriest_Ex_5 = "ShadowPriest_Ex_5";
		public const string SkillExtended_SilverStein_5_Ex0 = "SilverStein_5_Ex0";
		public const string SkillExtended_SilverStein_5_Ex1 = "SilverStein_5_Ex1";
		public const string SkillExtended_SilverStein_5_Ex2 = "SilverStein_5_Ex2";
		public const string SkillExtended_SilverStein_Ex_0 = "SilverStein_Ex_0";
		public const string SkillExtended_TW_Blue_3_Ex = "TW_Blue_3_Ex";
		public const string SkillExtended_TW_Red_2_Ex = "TW_Red_2_Ex";
		public const string SkillExtended_TheLight_Ex_P = "TheLight_Ex_P";
		public const string SkillExtended_Trailofmadness_Ex = "Trailofmadness_Ex";
		public const string SkillExtended_Trisha_8_Ex = "Trisha_8_Ex";
		public const string SkillExtended_Vadzerald_Ex = "Vadzerald_Ex";
		public const string SkillExtended_WitchBoss_Ex_0 = "WitchBoss_Ex_0";

		// ItemArray
		public const string ItemArray_ArkShop = "ArkShop";

		// ItemClass
		public const string ItemClass_Common = "Common";
		/// <summary>
		/// Keys are sorted ordinally, so "Legendary" sits between "Common" and "Rare" and
		/// "UnCommon" precedes "Unique" ('C' 67 &lt; 'i' 105). The constants hold only the strings,
		/// so no ordering among the classes can be read from this list.
		/// </summary>
		public const string ItemClass_Legendary = "Legendary";
		public const string ItemClass_Rare = "Rare";
		public const string ItemClass_UnCommon = "UnCommon";
		public const string ItemClass_Unique = "Unique";

		// RandomDrop
		public const string RandomDrop_ArkStoreRandomDrop = "ArkStoreRandomDrop";
		/// <summary>
		/// "ArkStoreRandomDrop" and "FieldStoreRandomDrop" precede "RD_CombineEquip" by first
		/// letter; the last value contains an underscore the other two lack.
		/// </summary>
		public const string RandomDrop_FieldStoreRandomDrop = "FieldStoreRandomDrop";
		public const string RandomDrop_RD_CombineEquip = "RD_CombineEquip";

		// BuffTag
		public const string BuffTag_CrowdControl = "CrowdControl";
		/// <summary>
		/// "DOT" precedes "Debuff" because uppercase 'O' (79) is below lowercase 'e' (101).
		/// </summary>
		public const string BuffTag_DOT = "DOT";
		public const string BuffTag_Debuff = "Debuff";

		// ArkUpgrade
		public const string ArkUpgrade_Neckless1 = "Neckless1";
		/// <summary>
		/// "Neckless1" to "Neckless3" are three independent keys; the digit is part of each stored
		/// string.
		/// </summary>
		public const string ArkUpgrade_Neckless2 = "Neckless2";
		public const string ArkUpgrade_Neckless3 = "Neckless3";
		public const string ArkUpgrade_RecruitSlot = "RecruitSlot";
		public const string ArkUpgrade_StartPublicSkill = "StartPublicSkill";
		public const string ArkUpgrade_Vending2 = "Vending2";

		// CharRole
		public const string CharRole_Role_DPS = "Role_DPS";
		/// <summary>
		/// Each value keeps its "Role_" prefix, so names read CharRole_Role_DPS and so on.
		/// </summary>
		public const string CharRole_Role_Support = "Role_Support";
		public const string CharRole_Role_Tank = "Role_Tank";

		// UnlockWindow
		public const string UnlockWindow_Unlock_Huz = "Unlock_Huz";
		/// <summary>
		/// These values are unrelated strings to the Character keys: "Unlock_Twins_Blue" shares no
		/// text with "TW_Blue", so changing one key in the data leaves the other constant
		/// untouched.
		/// </summary>
		public const string UnlockWindow_Unlock_IronHeart = "Unlock_IronHeart";
		public const string UnlockWindow_Unlock_Phoenix = "Unlock_Phoenix";
		public const string UnlockWindow_Unlock_SilverStein = "Unlock_SilverStein";
		public const string UnlockWindow_Unlock_Twins_Blue = "Unlock_Twins_Blue";
		public const string UnlockWindow_Unlock_Twins_Red = "Unlock_Twins_Red";

		// Item_Potions
		public const string Item_Potions_Potion_CC_up = "Potion_CC_up";
		/// <summary>
		/// "Potion_CC_up" to "Potion_Shield" come before "Potion_atk_up" and the other
		/// lowercase-led keys by the same ordinal rule; the name Item_Potions_Potion_heal holds
		/// "Potion_heal".
		/// </summary>
		public const string Item_Potions_Potion_DOT_up = "Potion_DOT_up";
		public const string Item_Potions_Potion_Devil = "Potion_Devil";
		public const string Item_Potions_Potion_Enegy = "Potion_Enegy";
		public const string Item_Potions_Potion_Oblivion = "Potion_Oblivion";
		public const string Item_Potions_Potion_Shield = "Potion_Shield";
		public const string Item_Potions_Potion_atk_up = "Potion_atk_up";
		public const string Item_Potions_Potion_debuff_up = "Potion_debuff_up";
		public const string Item_Potions_Potion_heal = "Potion_heal";
		/// <summary>
		/// "Potion_holywater" here and "B_Potion_holywater" under Buff are distinct keys with
		/// separate constants.
		/// </summary>
		public const string Item_Potions_Potion_holywater = "Potion_holywater";
		public const string Item_Potions_Potion_luck_up = "Potion_luck_up";
		public const string Item_Potions_Potion_maxhp_up = "Potion_maxhp_up";
		public const string Item_Potions_Potion_reg_up = "Potion_reg_up";
		public const string Item_Potions_Potion_transformatin = "Potion_transformatin";
		public const string Item_Potions_Potion_weak = "Potion_weak";

		// ImageDatas
		public const string ImageDatas_Image_LucyCamp = "Image_LucyCamp";
		/// <summary>
		/// "Image_LucyCamp_Cat" follows "Image_LucyCamp", and "Image_MPQuick" follows "Image_MP",
		/// because a value that is a prefix of another sorts first.
		/// </summary>
		public const string ImageDatas_Image_LucyCamp_Cat = "Image_LucyCamp_Cat";
		public const string ImageDatas_Image_MP = "Image_MP";
		public const string ImageDatas_Image_MPQuick = "Image_MPQuick";
		public const string ImageDatas_Image_Potions = "Image_Potions";
		public const string ImageDatas_Image_Scrolls = "Image_Scrolls";

		// Item_Scroll
		public const string Item_Scroll_Scroll_Enchant = "Scroll_Enchant";
		/// <summary>
		/// "Scroll_Uncurse" here and "S_UnCurse" under Skill are separate strings in separate
		/// schemas, each with its own capitalisation, and neither constant can replace the other.
		/// </summary>
		public const string Item_Scroll_Scroll_Identify = "Scroll_Identify";
		public const string Item_Scroll_Scroll_Mapping = "Scroll_Mapping";
		public const string Item_Scroll_Scroll_Midas = "Scroll_Midas";
		public const string Item_Scroll_Scroll_Purification = "Scroll_Purification";
		public const string Item_Scroll_Scroll_Uncurse = "Scroll_Uncurse";

		// CurseList
		public const string CurseList_Curse_loss_of_will = "Curse_loss_of_will";

		// GameobjectDatas
		public const string GameobjectDatas_GUI_BuffIcon = "GUI_BuffIcon";
		/// <summary>
		/// "GUI_" keys come first, then "Object_", "SecretW_", "SilverStein_" and "TW_Red_", in
		/// ordinal order of the first letters ('G' &lt; 'O' &lt; 'S' &lt; 'T');
		/// "SecretW_FieldEffect" precedes "SilverStein_BulletEffect" because 'e' (101) is below 'i'
		/// (105).
		/// </summary>
		public const string GameobjectDatas_GUI_EffectView = "GUI_EffectView";
		public const string GameobjectDatas_GUI_ItemEnchant = "GUI_ItemEnchant";
		public const string GameobjectDatas_GUI_ItemIdentify = "GUI_ItemIdentify";
		public const string GameobjectDatas_GUI_ItemMidas = "GUI_ItemMidas";
		public const string GameobjectDatas_GUI_ReaperBattleUI = "GUI_ReaperBattleUI";
		public const string GameobjectDatas_Object_CampSDObject = "Object_CampSDObject";
		public const string GameobjectDatas_Object_HiddenChest = "Object_HiddenChest";
		public const string GameobjectDatas_SecretW_FieldEffect = "SecretW_FieldEffect";
		public const string GameobjectDatas_SilverStein_BulletEffect = "SilverStein_BulletEffect";
		public const string GameobjectDatas_SilverStein_ClipEffect = "SilverStein_ClipEffect";
		public const string GameobjectDatas_TW_Red_SunfireEffect = "TW_Red_SunfireEffect";

		// EnemyCategory
		public const string EnemyCategory_ECategory_Paros = "ECategory_Paros";

		// SkillKeyword
		public const string SkillKeyword_KeyWord_ChainHeal = "KeyWord_ChainHeal";

		// SpecialKey
		public const string SpecialKey_SPK_CursedMob_0 = "SPK_CursedMob_0";
		/// <summary>
		/// Every value in this group starts with "SPK_", so every name reads SpecialKey_SPK_...;
		/// each entry is its own constant, and numbered runs such as "SPK_King_0" to "SPK_King_6"
		/// are listed one by one.
		/// </summary>
		public const string SpecialKey_SPK_CursedMob_1 = "SPK_CursedMob_1";
		public const string SpecialKey_SPK_CursedMob_2 = "SPK_CursedMob_2";
		public const string SpecialKey_SPK_CursedMob_3 = "SPK_CursedMob_3";
		public const string SpecialKey_SPK_CursedMob_4 = "SPK_CursedMob_4";
		public const string SpecialKey_SPK_CursedMob_Uncurse = "SPK_CursedMob_Uncurse";
		public const string SpecialKey_SPK_King_0 = "SPK_King_0";
		public const string SpecialKey_SPK_King_1 = "SPK_King_1";
		public const string SpecialKey_SPK_King_2 = "SPK_King_2";
		public const string SpecialKey_SPK_King_3 = "SPK_King_3";
		public const string SpecialKey_SPK_King_4 = "SPK_King_4";
		public const string SpecialKey_SPK_King_5 = "SPK_King_5";
		public const string SpecialKey_SPK_King_6 = "SPK_King_6";
		/// <summary>
		/// "SPK_NarhanBattle" heads its run, ahead of the keys ending in 1 and 2, because it is
		/// their prefix.
		/// </summary>
		public const string SpecialKey_SPK_NarhanBattle = "SPK_NarhanBattle";
		public const string SpecialKey_SPK_NarhanBattle1 = "SPK_NarhanBattle1";
		public const string SpecialKey_SPK_NarhanBattle2 = "SPK_NarhanBattle2";
		public const string SpecialKey_SPK_PharosLeader_0 = "SPK_PharosLeader_0";
		public const string SpecialKey_SPK_PharosLeader_1 = "SPK_PharosLeader_1";
		public const string SpecialKey_SPK_PharosLeader_Skill_0 = "SPK_PharosLeader_Skill_0";
		public const string SpecialKey_SPK_PharosLeader_Trisha_0 = "SPK_PharosLeader_Trisha_0";
		public const string SpecialKey_SPK_PharosLeader_Trisha_1 = "SPK_PharosLeader_Trisha_1";
		public const string SpecialKey_SPK_PharosLeader_Trisha_2 = "SPK_PharosLeader_Trisha_2";
		public const string SpecialKey_SPK_PharosLeader_Trisha_3 = "SPK_PharosLeader_Trisha_3";
		public const string SpecialKey_SPK_Queen_Phoenix_2 = "SPK_Queen_Phoenix_2";
		public const string SpecialKey_SPK_Queen_Phoenix_3 = "SPK_Queen_Phoenix_3";
		public const string SpecialKey_SPK_Queen_Phoenix_4 = "SPK_Queen_Phoenix_4";
		public const string SpecialKey_SPK_Queen_Phoenix_5 = "SPK_Queen_Phoenix_5";
		/// <summary>
		/// "SPK_TheLIght_Power_Control" sorts before "SPK_TheLight_0" because at the first
		/// difference 'I' (73) is below 'i' (105); the value keeps exactly the capitalisation
		/// stored in the data.
		/// </summary>
		public const string SpecialKey_SPK_TheLIght_Power_Control = "SPK_TheLIght_Power_Control";
		public const string SpecialKey_SPK_TheLight_0 = "SPK_TheLight_0";
		public const string SpecialKey_SPK_TheLight_1 = "SPK_TheLight_1";
		public const string SpecialKey_SPK_TheLight_1_Phoenix = "SPK_TheLight_1_Phoenix";
		public const string SpecialKey_SPK_TheLight_2 = "SPK_TheLight_2";
		public const string SpecialKey_SPK_TheLight_3 = "SPK_TheLight_3";
		public const string SpecialKey_SPK_TheLight_3_Phoenix_0 = "SPK_TheLight_3_Phoenix_0";
		public const string SpecialKey_SPK_TheLight_3_Phoenix_1 = "SPK_TheLight_3_Phoenix_1";
		public const string SpecialKey_SPK_TheLight_3_Phoenix_2 = "SPK_TheLight_3_Phoenix_2";
		/// <summary>
		/// The "SPK_TheLight_Power_" run follows "SPK_TheLight_3_Phoenix_2" because 'P' (80) is
		/// above '3' (51), and inside the run the suffixes are in ordinal order, from Azar to
		/// Trisha.
		/// </summary>
		public const string SpecialKey_SPK_TheLight_Power_Azar = "SPK_TheLight_Power_Azar";
		public const string SpecialKey_SPK_TheLight_Power_Blue = "SPK_TheLight_Power_Blue";
		public const string SpecialKey_SPK_TheLight_Power_Charon = "SPK_TheLight_Power_Charon";
		public const string SpecialKey_SPK_TheLight_Power_Hein = "SPK_TheLight_Power_Hein";
		public const string SpecialKey_SPK_TheLight_Power_Huz = "SPK_TheLight_Power_Huz";
		public const string SpecialKey_SPK_TheLight_Power_Iron = "SPK_TheLight_Power_Iron";
		public const string SpecialKey_SPK_TheLight_Power_Joey = "SPK_TheLight_Power_Joey";
		public const string SpecialKey_SPK_TheLight_Power_Lian = "SPK_TheLight_Power_Lian";
		public const string SpecialKey_SPK_TheLight_Power_Mement = "SPK_TheLight_Power_Mement";
		public const string SpecialKey_SPK_TheLight_Power_Miss = "SPK_TheLight_Power_Miss";
		public const string SpecialKey_SPK_TheLight_Power_Phoenix = "SPK_TheLight_Power_Phoenix";
		public const string SpecialKey_SPK_TheLight_Power_Pressel = "SPK_TheLight_Power_Pressel";
		public const string SpecialKey_SPK_TheLight_Power_Red = "SPK_TheLight_Power_Red";
		public const string SpecialKey_SPK_TheLight_Power_Silver = "SPK_TheLight_Power_Silver";
		public const string SpecialKey_SPK_TheLight_Power_Sizz = "SPK_TheLight_Power_Sizz";
		public const string SpecialKey_SPK_TheLight_Power_Trisha = "SPK_TheLight_Power_Trisha";
		/// <summary>
		/// "SPK_TheLight_PresselEnd" comes after "SPK_TheLight_Power_Trisha" because after
		/// "SPK_TheLight_P" the next characters are 'r' (114) and 'o' (111).
		/// </summary>
		public const string SpecialKey_SPK_TheLight_PresselEnd = "SPK_TheLight_PresselEnd";
	}
}
