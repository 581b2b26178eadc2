/*
 * Gives game code compile-checked names for localization terms. Each static property sits in a
 * nested static class that mirrors a slash-separated term path. The property passes its literal
 * term string to the I2 Localization LocalizationManager.GetTranslation call and returns whatever
 * text that call yields. The file holds no field or cache, so every read is a fresh lookup, and
 * the returned text depends on the library's state at the moment of the read. The classes share no
 * state and need no call order among themselves. Every getter passes the same trailing arguments,
 * so any change to how text is fetched must be made on each line alike.
 */
using UnityEngine;

namespace I2.Loc
{
	/// <summary>
	/// ScriptLocalization has no members of its own besides nested classes, and as a static class
	/// it can never be instantiated, so callers always reach a term as
	/// ScriptLocalization.Group.Term. Within its scope, the nested classes named System and Font
	/// hide the System namespace and UnityEngine.Font. Any code added inside this class that needs
	/// either must write global::System or UnityEngine.Font in full.
	/// </summary>
	public static class ScriptLocalization
	{
		/// <summary>
		/// Holds the terms under Battle/Keyword. Most names come in pairs of a short term and a
		/// matching _Desc term: Casting reads Battle/Keyword/Casting and Casting_Desc reads
		/// Battle/Keyword/Casting_Desc. Autodelete, TrackEffect and PlusSkillView have no _Desc
		/// partner here, and Quick has a second variant, Quick_Desc_Casual.
		/// </summary>
		public static class Battle_Keyword
		{
			/// <summary>
			/// The arguments after the term follow the I2 GetTranslation parameter order. They turn
			/// right-to-left fixing on, pass 0 as its maximum line length, ignore numbers during
			/// that fixing, turn parameter application off and give no local parameters root. Every
			/// getter in this file repeats exactly this set.
			/// </summary>
			public static string Autodelete { get{ return LocalizationManager.GetTranslation ("Battle/Keyword/Autodelete", true, 0, true, false, null) ; } } 
			/// <summary>
			/// Basic and Basic_Desc are read independently, so a caller that shows both makes two
			/// separate GetTranslation calls, and each result depends only on its own key.
			/// </summary>
			public static string Basic { get{ return LocalizationManager.GetTranslation ("Battle/Keyword/Basic", true, 0, true, false, null) ; } } 
			public static string Basic_Desc { get{ return LocalizationManager.GetTranslation ("Battle/Keyword/Basic_Desc", true, 0, true, false, null) ; } } 
			public static string Casting { get{ return LocalizationManager.GetTranslation ("Battle/Keyword/Casting", true, 0, true, false, null) ; } } 
			public static string Casting_Desc { get{ return LocalizationManager.GetTranslation ("Battle/Keyword/Casting_Desc", true, 0, true, false, null) ; } } 
			public static string Except { get{ return LocalizationManager.GetTranslation ("Battle/Keyword/Except", true, 0, true, false, null) ; } } 
			public static string Except_Desc { get{ return LocalizationManager.GetTranslation ("Battle/Keyword/Except_Desc", true, 0, true, false, null) ; } } 
			public static string Fixed { get{ return LocalizationManager.GetTranslation ("Battle/Keyword/Fixed", true, 0, true, false, null) ; } } 
			public static string Fixed_Desc { get{ return LocalizationManager.GetTranslation ("Battle/Keyword/Fixed_Desc", true, 0, true, false, null) ; } } 
			public static string IgnoreTaunt { get{ return LocalizationManager.GetTranslation ("Battle/Keyword/IgnoreTaunt", true, 0, true, false, null) ; } } 
			public static string IgnoreTaunt_Desc { get{ return LocalizationManager.GetTranslation ("Battle/Keyword/IgnoreTaunt_Desc", true, 0, true, false, null) ; } } 
			public static string NoBasicSkill { get{ return LocalizationManager.GetTranslation ("Battle/Keyword/NoBasicSkill", true, 0, true, false, null) ; } } 
			public static string NoBasicSkill_Desc { get{ return LocalizationManager.GetTranslation ("Battle/Keyword/NoBasicSkill_Desc", true, 0, true, false, null) ; } } 
			public static string OneTime { get{ return LocalizationManager.GetTranslation ("Battle/Keyword/OneTime", true, 0, true, false, null) ; } } 
			public static string OneTime_Desc { get{ return LocalizationManager.GetTranslation ("Battle/Keyword/OneTime_Desc", true, 0, true, false, null) ; } } 
			public static string Quick { get{ return LocalizationManager.GetTranslation ("Battle/Keyword/Quick", true, 0, true, false, null) ; } } 
			public static string Quick_Desc { get{ return LocalizationManager.GetTranslation ("Battle/Keyword/Quick_Desc", true, 0, true, false, null) ; } } 
			/// <summary>
			/// Only Quick has a _Casual variant. The underscores in this property name belong to
			/// the term name, giving the key Battle/Keyword/Quick_Desc_Casual, not a further path
			/// level.
			/// </summary>
			public static string Quick_Desc_Casual { get{ return LocalizationManager.GetTranslation ("Battle/Keyword/Quick_Desc_Casual", true, 0, true, false, null) ; } } 
			public static string Waste { get{ return LocalizationManager.GetTranslation ("Battle/Keyword/Waste", true, 0, true, false, null) ; } } 
			public static string Waste_Desc { get{ return LocalizationManager.GetTranslation ("Battle/Keyword/Waste_Desc", true, 0, true, false, null) ; } }
            /// <summary>
            /// Track_Desc, TrackEffect and Track are three separate terms. TrackEffect has no
            /// underscore, so it is not a suffixed variant of Track in the way Track_Desc is, and
            /// it reads its own key.
            /// </summary>
            public static string Track_Desc { get { return LocalizationManager.GetTranslation("Battle/Keyword/Track_Desc", true, 0, true, false, null); } }
            public static string TrackEffect { get { return LocalizationManager.GetTranslation("Battle/Keyword/TrackEffect", true, 0, true, false, null); } }
            public static string Track { get { return LocalizationManager.GetTranslation("Battle/Keyword/Track", true, 0, true, false, null); } }
            public static string Count_Desc { get { return LocalizationManager.GetTranslation("Battle/Keyword/Count_Desc", true, 0, true, false, null); } }
            public static string Count { get { return LocalizationManager.GetTranslation("Battle/Keyword/Count", true, 0, true, false, null); } }
            /// <summary>
            /// PlusSkillView uses the same Battle/Keyword prefix as its neighbours, even though it
            /// does not follow their keyword and _Desc pattern.
            /// </summary>
            public static string PlusSkillView { get { return LocalizationManager.GetTranslation("Battle/Keyword/PlusSkillView", true, 0, true, false, null); } }
        }
		/// <summary>
		/// Holds six terms under Battle/SkillTooltip. Cri, Damage, Heal and Hit share names with
		/// members of System_StatDesc, but the two groups read different keys, for example
		/// Battle/SkillTooltip/Cri versus System/StatDesc/Cri. Swapping the class prefix at a call
		/// site therefore still compiles but requests a different term.
		/// </summary>
		public static class Battle_SkillTooltip
		{
			public static string Cri { get{ return LocalizationManager.GetTranslation ("Battle/SkillTooltip/Cri", true, 0, true, false, null) ; } } 
			public static string Damage { get{ return LocalizationManager.GetTranslation ("Battle/SkillTooltip/Damage", true, 0, true, false, null) ; } } 
			public static string ForceHeal { get{ return LocalizationManager.GetTranslation ("Battle/SkillTooltip/ForceHeal", true, 0, true, false, null) ; } } 
			public static string Heal { get{ return LocalizationManager.GetTranslation ("Battle/SkillTooltip/Heal", true, 0, true, false, null) ; } } 
			public static string HealMaxHP { get{ return LocalizationManager.GetTranslation ("Battle/SkillTooltip/HealMaxHP", true, 0, true, false, null) ; } } 
			public static string Hit { get{ return LocalizationManager.GetTranslation ("Battle/SkillTooltip/Hit", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds eleven terms under Battle/Target. ALL, AllSkill, All_Ally and All_Enemy are four
		/// separate keys, and each property name matches its key's spelling and case exactly.
		/// </summary>
		public static class Battle_Target
		{
			public static string ALL { get{ return LocalizationManager.GetTranslation ("Battle/Target/ALL", true, 0, true, false, null) ; } } 
			public static string AllSkill { get{ return LocalizationManager.GetTranslation ("Battle/Target/AllSkill", true, 0, true, false, null) ; } } 
			public static string All_Ally { get{ return LocalizationManager.GetTranslation ("Battle/Target/All_Ally", true, 0, true, false, null) ; } } 
			public static string All_Enemy { get{ return LocalizationManager.GetTranslation ("Battle/Target/All_Enemy", true, 0, true, false, null) ; } } 
			public static string Ally { get{ return LocalizationManager.GetTranslation ("Battle/Target/Ally", true, 0, true, false, null) ; } } 
			public static string Enemy { get{ return LocalizationManager.GetTranslation ("Battle/Target/Enemy", true, 0, true, false, null) ; } } 
			public static string OneTarget { get{ return LocalizationManager.GetTranslation ("Battle/Target/OneTarget", true, 0, true, false, null) ; } } 
			public static string OtherAlly { get{ return LocalizationManager.GetTranslation ("Battle/Target/OtherAlly", true, 0, true, false, null) ; } } 
			public static string Random_Enemy { get{ return LocalizationManager.GetTranslation ("Battle/Target/Random_Enemy", true, 0, true, false, null) ; } } 
			public static string Self { get{ return LocalizationManager.GetTranslation ("Battle/Target/Self", true, 0, true, false, null) ; } } 
			/// <summary>
			/// Skill reads Battle/Target/Skill. The same-named System.Skill reads System/Skill, a
			/// different key.
			/// </summary>
			public static string Skill { get{ return LocalizationManager.GetTranslation ("Battle/Target/Skill", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// A single-term group: Guard reads CharText/ArmorBoss/Guard. Each distinct path under
		/// CharText gets its own nested class, even when that path holds only one term.
		/// </summary>
		public static class CharText_ArmorBoss
		{
			public static string Guard { get{ return LocalizationManager.GetTranslation ("CharText/ArmorBoss/Guard", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds one term, Tutorial_NotDead, at CharText/Azar/Tutorial_NotDead. The underscore
		/// belongs to the term name, not to the path.
		/// </summary>
		public static class CharText_Azar
		{
			public static string Tutorial_NotDead { get{ return LocalizationManager.GetTranslation ("CharText/Azar/Tutorial_NotDead", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds three terms under CharText/BombClown. Bomb3 is declared before Bomb2, but
		/// declaration order has no effect, because callers name each getter directly and each
		/// getter reads only its own key.
		/// </summary>
		public static class CharText_BombClown
		{
			public static string Bomb3 { get{ return LocalizationManager.GetTranslation ("CharText/BombClown/Bomb3", true, 0, true, false, null) ; } } 
			public static string Bomb2 { get{ return LocalizationManager.GetTranslation ("CharText/BombClown/Bomb2", true, 0, true, false, null) ; } } 
			public static string Start { get{ return LocalizationManager.GetTranslation ("CharText/BombClown/Start", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds four terms directly under CharText/Enemy. Deeper paths such as
		/// CharText/Enemy/Joker get their own classes in the lines that follow instead of nesting
		/// inside this one. As a result, the C# nesting never goes more than one level below
		/// ScriptLocalization.
		/// </summary>
		public static class CharText_Enemy
		{
			/// <summary>
			/// Golem_0, Golem_1 and Golem_Start share a prefix, but each is a flat term name; Golem
			/// is not a path level in these keys.
			/// </summary>
			public static string Golem_0 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Golem_0", true, 0, true, false, null) ; } } 
			public static string Golem_1 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Golem_1", true, 0, true, false, null) ; } } 
			public static string Golem_Start { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Golem_Start", true, 0, true, false, null) ; } } 
			public static string Tank { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Tank", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds seven terms under CharText/Enemy/Joker: CC, DrawJoker and the numbered Talk_0 to
		/// Talk_4. The numbered terms are separate properties, not an indexed list. Code that picks
		/// one by number must map the number to a property itself, since nothing here accepts an
		/// index.
		/// </summary>
		public static class CharText_Enemy_Joker
		{
			/// <summary>
			/// CC reads CharText/Enemy/Joker/CC. Like every getter in this file it takes no input,
			/// so its result can vary only with the library's state, never with anything the caller
			/// passes.
			/// </summary>
			public static string CC { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Joker/CC", true, 0, true, false, null) ; } } 
			public static string DrawJoker { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Joker/DrawJoker", true, 0, true, false, null) ; } } 
			public static string Talk_0 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Joker/Talk_0", true, 0, true, false, null) ; } } 
			public static string Talk_1 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Joker/Talk_1", true, 0, true, false, null) ; } } 
			public static string Talk_2 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Joker/Talk_2", true, 0, true, false, null) ; } } 
			public static string Talk_3 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Joker/Talk_3", true, 0, true, false, null) ; } } 
			public static string Talk_4 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Joker/Talk_4", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds nine terms under CharText/Enemy/LubySp. Battlestart_0 and Battlestart_1, and
		/// Trisha_0 and Trisha_1, are numbered pairs. Counter_L and Counter_Sp differ only by
		/// suffix, and Lucy and Lucy2 are two separate keys.
		/// </summary>
		public static class CharText_Enemy_LubySp
		{
			public static string Battlestart_0 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/LubySp/Battlestart_0", true, 0, true, false, null) ; } } 
			public static string Battlestart_1 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/LubySp/Battlestart_1", true, 0, true, false, null) ; } } 
			public static string Counter_L { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/LubySp/Counter_L", true, 0, true, false, null) ; } } 
			public static string Counter_Sp { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/LubySp/Counter_Sp", true, 0, true, false, null) ; } } 
			public static string Lucy { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/LubySp/Lucy", true, 0, true, false, null) ; } } 
			public static string Lucy2 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/LubySp/Lucy2", true, 0, true, false, null) ; } } 
			public static string Phase2 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/LubySp/Phase2", true, 0, true, false, null) ; } } 
			public static string Trisha_0 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/LubySp/Trisha_0", true, 0, true, false, null) ; } } 
			public static string Trisha_1 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/LubySp/Trisha_1", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds four terms under CharText/Enemy/Reaper. FirstHit has only a _0 entry, while
		/// HitTwice has _0 and _1. A caller choosing among numbered entries must know these counts,
		/// because a name such as FirstHit_1 is not declared and would not compile.
		/// </summary>
		public static class CharText_Enemy_Reaper
		{
			public static string Battlestart { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Reaper/Battlestart", true, 0, true, false, null) ; } } 
			public static string FirstHit_0 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Reaper/FirstHit_0", true, 0, true, false, null) ; } } 
			public static string HitTwice_0 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Reaper/HitTwice_0", true, 0, true, false, null) ; } } 
			public static string HitTwice_1 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Reaper/HitTwice_1", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds nine terms under CharText/Enemy/Witch: EveSp, First_0 and First_1, and Talk_0
		/// through Talk_5. This Talk series has one more entry than the Joker group's Talk_0 to
		/// Talk_4, and the two series read separate keys even where their numbers coincide.
		/// </summary>
		public static class CharText_Enemy_Witch
		{
			public static string EveSp { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/EveSp", true, 0, true, false, null) ; } } 
			public static string First_0 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/First_0", true, 0, true, false, null) ; } } 
			public static string First_1 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/First_1", true, 0, true, false, null) ; } } 
			public static string Talk_0 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Talk_0", true, 0, true, false, null) ; } } 
			public static string Talk_1 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Talk_1", true, 0, true, false, null) ; } } 
			public static string Talk_2 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Talk_2", true, 0, true, false, null) ; } } 
			public static string Talk_3 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Talk_3", true, 0, true, false, null) ; } } 
			public static string Talk_4 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Talk_4", true, 0, true, false, null) ; } } 
			public static string Talk_5 { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Talk_5", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds thirty-two terms under CharText/Enemy/Witch/Ally, forming sixteen pairs of a plain
		/// term and a _Low term. For example, Hein reads CharText/Enemy/Witch/Ally/Hein and
		/// Hein_Low reads CharText/Enemy/Witch/Ally/Hein_Low. In TW_Red, TW_Red_Low, TW_Blue and
		/// TW_Blue_Low the first underscore is part of the name, so only a trailing _Low marks the
		/// variant.
		/// </summary>
		public static class CharText_Enemy_Witch_Ally
		{
            /// <summary>
            /// Every entry in this group is declared as a plain getter followed by its _Low getter.
            /// A new name added here matches the rest of the group only if both getters are added
            /// together, each with its own key.
            /// </summary>
            public static string Huz { get { return LocalizationManager.GetTranslation("CharText/Enemy/Witch/Ally/Huz", true, 0, true, false, null); } }
            public static string Huz_Low { get { return LocalizationManager.GetTranslation("CharText/Enemy/Witch/Ally/Huz_Low", true, 0, true, false, null); } }
            public static string Control { get { return LocalizationManager.GetTranslation("CharText/Enemy/Witch/Ally/Control", true, 0, true, false, null); } }
            public static string Control_Low { get { return LocalizationManager.GetTranslation("CharText/Enemy/Witch/Ally/Control_Low", true, 0, true, false, null); } }
            public static string Mement { get { return LocalizationManager.GetTranslation("CharText/Enemy/Witch/Ally/Mement", true, 0, true, false, null); } }
            public static string Mement_Low { get { return LocalizationManager.GetTranslation("CharText/Enemy/Witch/Ally/Mement_Low", true, 0, true, false, null); } }
            public static string TW_Red { get { return LocalizationManager.GetTranslation("CharText/Enemy/Witch/Ally/TW_Red", true, 0, true, false, null); } }
            public static string TW_Red_Low { get { return LocalizationManager.GetTranslation("CharText/Enemy/Witch/Ally/TW_Red_Low", true, 0, true, false, null); } }
            public static string TW_Blue { get { return LocalizationManager.GetTranslation("CharText/Enemy/Witch/Ally/TW_Blue", true, 0, true, false, null); } }
            public static string TW_Blue_Low { get { return LocalizationManager.GetTranslation("CharText/Enemy/Witch/Ally/TW_Blue_Low", true, 0, true, false, null); } }
            public static string Azar { get { return LocalizationManager.GetTranslation("CharText/Enemy/Witch/Ally/Azar", true, 0, true, false, null); } } 
			public static string Azar_Low { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Ally/Azar_Low", true, 0, true, false, null) ; } } 
			public static string Hein { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Ally/Hein", true, 0, true, false, null) ; } } 
			public static string Hein_Low { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Ally/Hein_Low", true, 0, true, false, null) ; } } 
			public static string Joey { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Ally/Joey", true, 0, true, false, null) ; } } 
			public static string Joey_Low { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Ally/Joey_Low", true, 0, true, false, null) ; } } 
			public static string Lian { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Ally/Lian", true, 0, true, false, null) ; } } 
			public static string Lian_Low { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Ally/Lian_Low", true, 0, true, false, null) ; } } 
			public static string MissChain { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Ally/MissChain", true, 0, true, false, null) ; } } 
			public static string MissChain_Low { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Ally/MissChain_Low", true, 0, true, false, null) ; } } 
			public static string Priest { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Ally/Priest", true, 0, true, false, null) ; } } 
			public static string Priest_Low { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Ally/Priest_Low", true, 0, true, false, null) ; } } 
			public static string Prime { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Ally/Prime", true, 0, true, false, null) ; } } 
			public static string Prime_Low { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Ally/Prime_Low", true, 0, true, false, null) ; } } 
			public static string ShadowPriest { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Ally/ShadowPriest", true, 0, true, false, null) ; } } 
			public static string ShadowPriest_Low { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Ally/ShadowPriest_Low", true, 0, true, false, null) ; } } 
			public static string SilverStein { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Ally/SilverStein", true, 0, true, false, null) ; } } 
			public static string SilverStein_Low { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Ally/SilverStein_Low", true, 0, true, false, null) ; } } 
			public static string Sizz { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Ally/Sizz", true, 0, true, false, null) ; } } 
			public static string Sizz_Low { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Ally/Sizz_Low", true, 0, true, false, null) ; } } 
			public static string Trisha { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Ally/Trisha", true, 0, true, false, null) ; } } 
			public static string Trisha_Low { get{ return LocalizationManager.GetTranslation ("CharText/Enemy/Witch/Ally/Trisha_Low", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds the single term Hein_6 at CharText/Hein/Skill/Hein_6. Hein has two groups because
		/// its terms sit under two different path segments, Skill and Text.
		/// </summary>
		public static class CharText_Hein_Skill
		{
			public static string Hein_6 { get{ return LocalizationManager.GetTranslation ("CharText/Hein/Skill/Hein_6", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Passive_0 here reads CharText/Hein/Text/Passive_0. This is a different key from the
		/// Passive_0 members of CharText_MissChain and CharText_Trisha, which sit directly under
		/// their own segment with no Text level.
		/// </summary>
		public static class CharText_Hein_Text
		{
			public static string Passive_0 { get{ return LocalizationManager.GetTranslation ("CharText/Hein/Text/Passive_0", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds one term, Parrying, at CharText/Lian/Parrying.
		/// </summary>
		public static class CharText_Lian
		{
			public static string Parrying { get{ return LocalizationManager.GetTranslation ("CharText/Lian/Parrying", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds three numbered terms, Passive_0 to Passive_2, under CharText/MissChain. As with
		/// the other numbered series, the number is only part of each key's text, and a caller must
		/// pick the property by name.
		/// </summary>
		public static class CharText_MissChain
		{
			public static string Passive_0 { get{ return LocalizationManager.GetTranslation ("CharText/MissChain/Passive_0", true, 0, true, false, null) ; } } 
			public static string Passive_1 { get{ return LocalizationManager.GetTranslation ("CharText/MissChain/Passive_1", true, 0, true, false, null) ; } } 
			public static string Passive_2 { get{ return LocalizationManager.GetTranslation ("CharText/MissChain/Passive_2", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds four terms under CharText/Pressel: Oracle, OracleDraw, Skill_2_0 and Skill_2_1. In
		/// Skill_2_0 both underscores belong to the term name, so the key is
		/// CharText/Pressel/Skill_2_0 and not a deeper path.
		/// </summary>
		public static class CharText_Pressel
		{
			public static string Oracle { get{ return LocalizationManager.GetTranslation ("CharText/Pressel/Oracle", true, 0, true, false, null) ; } } 
			public static string OracleDraw { get{ return LocalizationManager.GetTranslation ("CharText/Pressel/OracleDraw", true, 0, true, false, null) ; } } 
			public static string Skill_2_0 { get{ return LocalizationManager.GetTranslation ("CharText/Pressel/Skill_2_0", true, 0, true, false, null) ; } } 
			public static string Skill_2_1 { get{ return LocalizationManager.GetTranslation ("CharText/Pressel/Skill_2_1", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds one term, Charge, at CharText/ShadowPriest/Charge. It is a different key from
		/// System_Item.Charge, which reads System/Item/Charge.
		/// </summary>
		public static class CharText_ShadowPriest
		{
			public static string Charge { get{ return LocalizationManager.GetTranslation ("CharText/ShadowPriest/Charge", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds two terms under CharText/SilverStein. Null is an ordinary property name for the
		/// key CharText/SilverStein/Null, not a null value. Reading it calls GetTranslation like
		/// every other getter and returns whatever that call yields for the key.
		/// </summary>
		public static class CharText_SilverStein
		{
			public static string Null { get{ return LocalizationManager.GetTranslation ("CharText/SilverStein/Null", true, 0, true, false, null) ; } } 
			public static string Reload { get{ return LocalizationManager.GetTranslation ("CharText/SilverStein/Reload", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds three terms under CharText/Sizz: EveAttack and the numbered EveKill_0 and
		/// EveKill_1.
		/// </summary>
		public static class CharText_Sizz
		{
			public static string EveAttack { get{ return LocalizationManager.GetTranslation ("CharText/Sizz/EveAttack", true, 0, true, false, null) ; } } 
			public static string EveKill_0 { get{ return LocalizationManager.GetTranslation ("CharText/Sizz/EveKill_0", true, 0, true, false, null) ; } } 
			public static string EveKill_1 { get{ return LocalizationManager.GetTranslation ("CharText/Sizz/EveKill_1", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds five terms under CharText/Trisha: Passive_0 to Passive_2, plus Skill_2_PlusDesc
		/// and Skill_3_PlusDesc. In those last two, every underscore belongs to the term name.
		/// </summary>
		public static class CharText_Trisha
		{
			public static string Passive_0 { get{ return LocalizationManager.GetTranslation ("CharText/Trisha/Passive_0", true, 0, true, false, null) ; } } 
			public static string Passive_1 { get{ return LocalizationManager.GetTranslation ("CharText/Trisha/Passive_1", true, 0, true, false, null) ; } } 
			public static string Passive_2 { get{ return LocalizationManager.GetTranslation ("CharText/Trisha/Passive_2", true, 0, true, false, null) ; } } 
			public static string Skill_2_PlusDesc { get{ return LocalizationManager.GetTranslation ("CharText/Trisha/Skill_2_PlusDesc", true, 0, true, false, null) ; } } 
			public static string Skill_3_PlusDesc { get{ return LocalizationManager.GetTranslation ("CharText/Trisha/Skill_3_PlusDesc", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds one term, Draw_Null, at CharText/TW_Blue/Draw_Null. The class name shows that an
		/// underscore in a group name is not always a path separator: CharText_TW_Blue maps to
		/// CharText/TW_Blue. The literal key, not the class name, is the only reliable guide to the
		/// path.
		/// </summary>
		public static class CharText_TW_Blue
		{
			public static string Draw_Null { get{ return LocalizationManager.GetTranslation ("CharText/TW_Blue/Draw_Null", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds two terms under Font. The getters return the translated string stored for
		/// Font/Font_0 and Font/Font_0_Bold, not a UnityEngine.Font object. Because this nested
		/// class is named Font, the bare name Font inside ScriptLocalization refers to it rather
		/// than to the engine type.
		/// </summary>
		public static class Font
		{
			public static string Font_0 { get{ return LocalizationManager.GetTranslation ("Font/Font_0", true, 0, true, false, null) ; } } 
			public static string Font_0_Bold { get{ return LocalizationManager.GetTranslation ("Font/Font_0_Bold", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds one term, Lucy, at Name/Character/Lucy. The short name Lucy also appears in
		/// CharText_Enemy_LubySp, and as part of UI_CharStat.Lucy_Name, each with its own key.
		/// </summary>
		public static class Name_Character
		{
			public static string Lucy { get{ return LocalizationManager.GetTranslation ("Name/Character/Lucy", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds one term, LucyTell_1, at Story/LucyTell_1. The group sits one level below the
		/// root, so its class name has no underscore.
		/// </summary>
		public static class Story
		{
			public static string LucyTell_1 { get{ return LocalizationManager.GetTranslation ("Story/LucyTell_1", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds seven terms directly under System. Because this nested class is named System, it
		/// hides the System namespace for code written inside ScriptLocalization. Such code must
		/// write global::System to reach framework types by full name, while code outside
		/// ScriptLocalization is unaffected.
		/// </summary>
		public static class System
		{
			public static string Credit { get{ return LocalizationManager.GetTranslation ("System/Credit", true, 0, true, false, null) ; } } 
			public static string Gold { get{ return LocalizationManager.GetTranslation ("System/Gold", true, 0, true, false, null) ; } } 
			public static string Item { get{ return LocalizationManager.GetTranslation ("System/Item", true, 0, true, false, null) ; } } 
			/// <summary>
			/// The Item_ prefix here is part of the term name, so the key is
			/// System/Item_UnknownItemNotice, one level under System. It is not under System/Item,
			/// where System_Item keeps its UnknownEquipNotice and UnknownPotionNotice terms.
			/// </summary>
			public static string Item_UnknownItemNotice { get{ return LocalizationManager.GetTranslation ("System/Item_UnknownItemNotice", true, 0, true, false, null) ; } } 
			public static string Skill { get{ return LocalizationManager.GetTranslation ("System/Skill", true, 0, true, false, null) ; } } 
			public static string Soul { get{ return LocalizationManager.GetTranslation ("System/Soul", true, 0, true, false, null) ; } } 
			public static string Use { get{ return LocalizationManager.GetTranslation ("System/Use", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds one term, Confu_Text, at System/Curse/Confu_Text.
		/// </summary>
		public static class System_Curse
		{
			public static string Confu_Text { get{ return LocalizationManager.GetTranslation ("System/Curse/Confu_Text", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds twenty terms under System/Item. Several share a stem and differ only by a suffix:
		/// Equip_Cant and Equip_Cantall, Equip_On and Equip_Off, UnknownPotion and
		/// UnknownPotionNotice, and UseBattle, UseField and UseItem. Each is its own key, so
		/// picking the wrong suffix at a call site still compiles and simply shows another term's
		/// text.
		/// </summary>
		public static class System_Item
		{
			public static string Charge { get{ return LocalizationManager.GetTranslation ("System/Item/Charge", true, 0, true, false, null) ; } } 
			public static string Equip_Cant { get{ return LocalizationManager.GetTranslation ("System/Item/Equip_Cant", true, 0, true, false, null) ; } } 
			public static string Equip_Cantall { get{ return LocalizationManager.GetTranslation ("System/Item/Equip_Cantall", true, 0, true, false, null) ; } } 
			public static string Equip_Off { get{ return LocalizationManager.GetTranslation ("System/Item/Equip_Off", true, 0, true, false, null) ; } } 
			public static string Equip_On { get{ return LocalizationManager.GetTranslation ("System/Item/Equip_On", true, 0, true, false, null) ; } } 
			public static string Learn { get{ return LocalizationManager.GetTranslation ("System/Item/Learn", true, 0, true, false, null) ; } } 
			public static string LucyDraw { get{ return LocalizationManager.GetTranslation ("System/Item/LucyDraw", true, 0, true, false, null) ; } } 
			public static string LucySkill { get{ return LocalizationManager.GetTranslation ("System/Item/LucySkill", true, 0, true, false, null) ; } } 
			public static string Preview { get{ return LocalizationManager.GetTranslation ("System/Item/Preview", true, 0, true, false, null) ; } } 
			public static string PublicSkill { get{ return LocalizationManager.GetTranslation ("System/Item/PublicSkill", true, 0, true, false, null) ; } } 
			public static string SkillAdd { get{ return LocalizationManager.GetTranslation ("System/Item/SkillAdd", true, 0, true, false, null) ; } } 
			public static string UnknownEquipNotice { get{ return LocalizationManager.GetTranslation ("System/Item/UnknownEquipNotice", true, 0, true, false, null) ; } } 
			public static string UnknownPotion { get{ return LocalizationManager.GetTranslation ("System/Item/UnknownPotion", true, 0, true, false, null) ; } } 
			public static string UnknownPotionNotice { get{ return LocalizationManager.GetTranslation ("System/Item/UnknownPotionNotice", true, 0, true, false, null) ; } } 
			public static string UnknownScroll { get{ return LocalizationManager.GetTranslation ("System/Item/UnknownScroll", true, 0, true, false, null) ; } } 
			public static string UseBattle { get{ return LocalizationManager.GetTranslation ("System/Item/UseBattle", true, 0, true, false, null) ; } } 
			public static string UseField { get{ return LocalizationManager.GetTranslation ("System/Item/UseField", true, 0, true, false, null) ; } } 
			public static string UseItem { get{ return LocalizationManager.GetTranslation ("System/Item/UseItem", true, 0, true, false, null) ; } } 
			/// <summary>
			/// Waste reads System/Item/Waste, distinct from Battle_Keyword.Waste, which reads
			/// Battle/Keyword/Waste. Both classes expose a property with this name, so only the
			/// class prefix at the call site tells them apart.
			/// </summary>
			public static string Waste { get{ return LocalizationManager.GetTranslation ("System/Item/Waste", true, 0, true, false, null) ; } } 
			public static string HopeStatueSkill { get{ return LocalizationManager.GetTranslation ("System/Item/HopeStatueSkill", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds seven category terms under System/ItemCategory: Active, Consume, Equip, Passive,
		/// Potion, Scroll and SkillBook. Equip here reads System/ItemCategory/Equip, a separate key
		/// from UI_CharInfo.Equip.
		/// </summary>
		public static class System_ItemCategory
		{
			public static string Active { get{ return LocalizationManager.GetTranslation ("System/ItemCategory/Active", true, 0, true, false, null) ; } } 
			public static string Consume { get{ return LocalizationManager.GetTranslation ("System/ItemCategory/Consume", true, 0, true, false, null) ; } } 
			public static string Equip { get{ return LocalizationManager.GetTranslation ("System/ItemCategory/Equip", true, 0, true, false, null) ; } } 
			public static string Passive { get{ return LocalizationManager.GetTranslation ("System/ItemCategory/Passive", true, 0, true, false, null) ; } } 
			public static string Potion { get{ return LocalizationManager.GetTranslation ("System/ItemCategory/Potion", true, 0, true, false, null) ; } } 
			public static string Scroll { get{ return LocalizationManager.GetTranslation ("System/ItemCategory/Scroll", true, 0, true, false, null) ; } } 
			public static string SkillBook { get{ return LocalizationManager.GetTranslation ("System/ItemCategory/SkillBook", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds seventeen terms under System/SkillSelect. Besides general terms such as
		/// CreateSkill and DrawSkill, it includes name-and-number terms: King_0, King_1, Priest_7,
		/// Joey_7, MissChain_9, TW_Red_0, TW_Red_4, TW_Blue_0 and TW_Blue_R1. Their numbers are
		/// only part of each key's text, and nothing here links them to any other list.
		/// </summary>
		public static class System_SkillSelect
		{
			public static string CreateSkill { get{ return LocalizationManager.GetTranslation ("System/SkillSelect/CreateSkill", true, 0, true, false, null) ; } } 
			public static string DrawSkill { get{ return LocalizationManager.GetTranslation ("System/SkillSelect/DrawSkill", true, 0, true, false, null) ; } } 
			public static string EffectSelect { get{ return LocalizationManager.GetTranslation ("System/SkillSelect/EffectSelect", true, 0, true, false, null) ; } } 
			public static string SkillPreView { get{ return LocalizationManager.GetTranslation ("System/SkillSelect/SkillPreView", true, 0, true, false, null) ; } } 
			public static string TargetEffectSelect { get{ return LocalizationManager.GetTranslation ("System/SkillSelect/TargetEffectSelect", true, 0, true, false, null) ; } } 
			public static string King_1 { get{ return LocalizationManager.GetTranslation ("System/SkillSelect/King_1", true, 0, true, false, null) ; } } 
			public static string King_0 { get{ return LocalizationManager.GetTranslation ("System/SkillSelect/King_0", true, 0, true, false, null) ; } } 
			public static string Priest_7 { get{ return LocalizationManager.GetTranslation ("System/SkillSelect/Priest_7", true, 0, true, false, null) ; } } 
			public static string Joey_7 { get{ return LocalizationManager.GetTranslation ("System/SkillSelect/Joey_7", true, 0, true, false, null) ; } } 
			public static string MissChain_9 { get{ return LocalizationManager.GetTranslation ("System/SkillSelect/MissChain_9", true, 0, true, false, null) ; } } 
			public static string UseSkillSelect { get{ return LocalizationManager.GetTranslation ("System/SkillSelect/UseSkillSelect", true, 0, true, false, null) ; } } 
		    public static string TW_Red_0 { get { return LocalizationManager.GetTranslation("System/SkillSelect/TW_Red_0", true, 0, true, false, null); } }
            public static string TW_Red_4 { get { return LocalizationManager.GetTranslation("System/SkillSelect/TW_Red_4", true, 0, true, false, null); } }
            public static string TW_Blue_R1 { get { return LocalizationManager.GetTranslation("System/SkillSelect/TW_Blue_R1", true, 0, true, false, null); } }
            public static string TW_Blue_0 { get { return LocalizationManager.GetTranslation("System/SkillSelect/TW_Blue_0", true, 0, true, false, null); } }
	        public static string Next3Skillview { get { return LocalizationManager.GetTranslation("System/SkillSelect/Next3Skillview", true, 0, true, false, null); } }
	        /// <summary>
	        /// Next1SKillView (capital K) and Next3Skillview (lower-case v) each mirror their own
	        /// key's spelling exactly. Editing the case inside either key string changes the term
	        /// passed to GetTranslation, while renaming only the property changes just what callers
	        /// type.
	        /// </summary>
	        public static string Next1SKillView { get { return LocalizationManager.GetTranslation("System/SkillSelect/Next1SKillView", true, 0, true, false, null); } }
        }
		/// <summary>
		/// Holds thirty-nine terms under System/StatDesc. There are six aggro terms: AggroPlus and
		/// AggroMinus, each in High, Low and Mid forms. Hit has the variants Hit_CC, Hit_DEBUFF,
		/// Hit_DOT and HitMaximum, matched by Res_CC, Res_DEBUFF and Res_DOT. Property names keep
		/// each key's case, which is why atk, def, dod, invincible, maxhp and reg are lower case.
		/// </summary>
		public static class System_StatDesc
		{
			public static string AggroMinus_High { get{ return LocalizationManager.GetTranslation ("System/StatDesc/AggroMinus_High", true, 0, true, false, null) ; } } 
			public static string AggroMinus_Low { get{ return LocalizationManager.GetTranslation ("System/StatDesc/AggroMinus_Low", true, 0, true, false, null) ; } } 
			public static string AggroMinus_Mid { get{ return LocalizationManager.GetTranslation ("System/StatDesc/AggroMinus_Mid", true, 0, true, false, null) ; } } 
			public static string AggroPlus_High { get{ return LocalizationManager.GetTranslation ("System/StatDesc/AggroPlus_High", true, 0, true, false, null) ; } } 
			public static string AggroPlus_Low { get{ return LocalizationManager.GetTranslation ("System/StatDesc/AggroPlus_Low", true, 0, true, false, null) ; } } 
			public static string AggroPlus_Mid { get{ return LocalizationManager.GetTranslation ("System/StatDesc/AggroPlus_Mid", true, 0, true, false, null) ; } } 
			public static string Cri { get{ return LocalizationManager.GetTranslation ("System/StatDesc/Cri", true, 0, true, false, null) ; } } 
			public static string CriDMG { get{ return LocalizationManager.GetTranslation ("System/StatDesc/CriDMG", true, 0, true, false, null) ; } } 
			public static string CriHeal { get{ return LocalizationManager.GetTranslation ("System/StatDesc/CriHeal", true, 0, true, false, null) ; } } 
			public static string CriHit { get{ return LocalizationManager.GetTranslation ("System/StatDesc/CriHit", true, 0, true, false, null) ; } } 
			public static string DMGTaken { get{ return LocalizationManager.GetTranslation ("System/StatDesc/DMGTaken", true, 0, true, false, null) ; } } 
			public static string Damage { get{ return LocalizationManager.GetTranslation ("System/StatDesc/Damage", true, 0, true, false, null) ; } } 
			public static string DeadImmune { get{ return LocalizationManager.GetTranslation ("System/StatDesc/DeadImmune", true, 0, true, false, null) ; } } 
			public static string HEALTaken { get{ return LocalizationManager.GetTranslation ("System/StatDesc/HEALTaken", true, 0, true, false, null) ; } } 
			public static string Heal { get{ return LocalizationManager.GetTranslation ("System/StatDesc/Heal", true, 0, true, false, null) ; } } 
			public static string Hit { get{ return LocalizationManager.GetTranslation ("System/StatDesc/Hit", true, 0, true, false, null) ; } } 
			public static string HitMaximum { get{ return LocalizationManager.GetTranslation ("System/StatDesc/HitMaximum", true, 0, true, false, null) ; } } 
			public static string Hit_CC { get{ return LocalizationManager.GetTranslation ("System/StatDesc/Hit_CC", true, 0, true, false, null) ; } } 
			public static string Hit_DEBUFF { get{ return LocalizationManager.GetTranslation ("System/StatDesc/Hit_DEBUFF", true, 0, true, false, null) ; } } 
			public static string Hit_DOT { get{ return LocalizationManager.GetTranslation ("System/StatDesc/Hit_DOT", true, 0, true, false, null) ; } } 
			public static string MaxHPPer { get{ return LocalizationManager.GetTranslation ("System/StatDesc/MaxHPPer", true, 0, true, false, null) ; } } 
			public static string Penetration { get{ return LocalizationManager.GetTranslation ("System/StatDesc/Penetration", true, 0, true, false, null) ; } } 
			public static string PerfectShield { get{ return LocalizationManager.GetTranslation ("System/StatDesc/PerfectShield", true, 0, true, false, null) ; } } 
			public static string PlusMP { get{ return LocalizationManager.GetTranslation ("System/StatDesc/PlusMP", true, 0, true, false, null) ; } } 
			public static string Res_CC { get{ return LocalizationManager.GetTranslation ("System/StatDesc/Res_CC", true, 0, true, false, null) ; } } 
			public static string Res_DEBUFF { get{ return LocalizationManager.GetTranslation ("System/StatDesc/Res_DEBUFF", true, 0, true, false, null) ; } } 
			public static string Res_DOT { get{ return LocalizationManager.GetTranslation ("System/StatDesc/Res_DOT", true, 0, true, false, null) ; } } 
			public static string Spd { get{ return LocalizationManager.GetTranslation ("System/StatDesc/Spd", true, 0, true, false, null) ; } } 
			public static string Strength { get{ return LocalizationManager.GetTranslation ("System/StatDesc/Strength", true, 0, true, false, null) ; } } 
			public static string Weak { get{ return LocalizationManager.GetTranslation ("System/StatDesc/Weak", true, 0, true, false, null) ; } } 
			public static string atk { get{ return LocalizationManager.GetTranslation ("System/StatDesc/atk", true, 0, true, false, null) ; } } 
			public static string def { get{ return LocalizationManager.GetTranslation ("System/StatDesc/def", true, 0, true, false, null) ; } } 
			public static string dod { get{ return LocalizationManager.GetTranslation ("System/StatDesc/dod", true, 0, true, false, null) ; } } 
			public static string invincible { get{ return LocalizationManager.GetTranslation ("System/StatDesc/invincible", true, 0, true, false, null) ; } } 
			public static string maxhp { get{ return LocalizationManager.GetTranslation ("System/StatDesc/maxhp", true, 0, true, false, null) ; } } 
			public static string reg { get{ return LocalizationManager.GetTranslation ("System/StatDesc/reg", true, 0, true, false, null) ; } }
            /// <summary>
            /// Allres, Allhit and PlusGetCri are declared after the lower-case names. Declaration
            /// order does not affect any lookup, since each getter reads only its own literal key.
            /// </summary>
            public static string Allres { get { return LocalizationManager.GetTranslation("System/StatDesc/Allres", true, 0, true, false, null); } }
            public static string Allhit { get { return LocalizationManager.GetTranslation("System/StatDesc/Allhit", true, 0, true, false, null); } }
            public static string PlusGetCri { get { return LocalizationManager.GetTranslation("System/StatDesc/PlusGetCri", true, 0, true, false, null); } }
        }
		/// <summary>
		/// Holds forty-five terms under System/Tutorial, most of them in numbered series such as
		/// Battle1_0 to Battle1_3, BattleHealingSystem_0 to BattleHealingSystem_4, Camp_0 to
		/// Camp_3, Overload_0 to Overload_2 and Spd_0 to Spd_3. Not every series follows one
		/// pattern: StatUI_0, StatUI2_0, StatUI3 and StatUI4_0 to StatUI4_2 mix forms, as do
		/// TurnEnd and TurnEnd1. A caller cannot build these names by rule and must use the members
		/// as declared.
		/// </summary>
		public static class System_Tutorial
		{
			public static string ArkPart_0 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/ArkPart_0", true, 0, true, false, null) ; } } 
			public static string ArkPart_1 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/ArkPart_1", true, 0, true, false, null) ; } } 
			public static string Battle1_0 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/Battle1_0", true, 0, true, false, null) ; } } 
			public static string Battle1_1 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/Battle1_1", true, 0, true, false, null) ; } } 
			public static string Battle1_2 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/Battle1_2", true, 0, true, false, null) ; } } 
			public static string Battle1_3 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/Battle1_3", true, 0, true, false, null) ; } } 
			public static string BattleHealingSystem_0 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/BattleHealingSystem_0", true, 0, true, false, null) ; } } 
			public static string BattleHealingSystem_1 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/BattleHealingSystem_1", true, 0, true, false, null) ; } } 
			public static string BattleHealingSystem_2 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/BattleHealingSystem_2", true, 0, true, false, null) ; } } 
			public static string BattleHealingSystem_3 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/BattleHealingSystem_3", true, 0, true, false, null) ; } } 
			public static string BattleHealingSystem_4 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/BattleHealingSystem_4", true, 0, true, false, null) ; } } 
			public static string Boss { get{ return LocalizationManager.GetTranslation ("System/Tutorial/Boss", true, 0, true, false, null) ; } } 
			public static string Boss2 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/Boss2", true, 0, true, false, null) ; } } 
			public static string Camp_0 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/Camp_0", true, 0, true, false, null) ; } } 
			public static string Camp_1 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/Camp_1", true, 0, true, false, null) ; } } 
			public static string Camp_2 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/Camp_2", true, 0, true, false, null) ; } } 
			public static string Camp_3 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/Camp_3", true, 0, true, false, null) ; } } 
			public static string Casual_0 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/Casual_0", true, 0, true, false, null) ; } } 
			public static string Casual_1 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/Casual_1", true, 0, true, false, null) ; } } 
			public static string Casual_2 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/Casual_2", true, 0, true, false, null) ; } } 
			public static string EnemyBuff_0 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/EnemyBuff_0", true, 0, true, false, null) ; } } 
			public static string InteractTutorial_0 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/InteractTutorial_0", true, 0, true, false, null) ; } } 
			public static string ItemUse_0 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/ItemUse_0", true, 0, true, false, null) ; } } 
			public static string LightSystem_0 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/LightSystem_0", true, 0, true, false, null) ; } } 
			public static string LightSystem_1 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/LightSystem_1", true, 0, true, false, null) ; } } 
			public static string MapEvent_0 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/MapEvent_0", true, 0, true, false, null) ; } } 
			public static string MapEvent_1 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/MapEvent_1", true, 0, true, false, null) ; } } 
			public static string MoveTutorial_0 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/MoveTutorial_0", true, 0, true, false, null) ; } } 
			public static string NearDeath_0 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/NearDeath_0", true, 0, true, false, null) ; } } 
			public static string Overload_0 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/Overload_0", true, 0, true, false, null) ; } } 
			public static string Overload_1 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/Overload_1", true, 0, true, false, null) ; } } 
			public static string Overload_2 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/Overload_2", true, 0, true, false, null) ; } } 
			public static string Spd_0 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/Spd_0", true, 0, true, false, null) ; } } 
			public static string Spd_1 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/Spd_1", true, 0, true, false, null) ; } } 
			public static string Spd_2 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/Spd_2", true, 0, true, false, null) ; } } 
			public static string Spd_3 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/Spd_3", true, 0, true, false, null) ; } } 
			public static string StatUI2_0 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/StatUI2_0", true, 0, true, false, null) ; } } 
			public static string StatUI3 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/StatUI3", true, 0, true, false, null) ; } } 
			public static string StatUI4_0 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/StatUI4_0", true, 0, true, false, null) ; } } 
			public static string StatUI4_1 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/StatUI4_1", true, 0, true, false, null) ; } } 
			public static string StatUI4_2 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/StatUI4_2", true, 0, true, false, null) ; } } 
			public static string StatUI_0 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/StatUI_0", true, 0, true, false, null) ; } } 
			/// <summary>
			/// TempSave and TurnEnd have no numeric suffix. TurnEnd here reads
			/// System/Tutorial/TurnEnd, separate from the TurnEnd members of UI_Battle and
			/// UI_Battle_Tooltip.
			/// </summary>
			public static string TempSave { get{ return LocalizationManager.GetTranslation ("System/Tutorial/TempSave", true, 0, true, false, null) ; } } 
			public static string TurnEnd { get{ return LocalizationManager.GetTranslation ("System/Tutorial/TurnEnd", true, 0, true, false, null) ; } } 
			public static string TurnEnd1 { get{ return LocalizationManager.GetTranslation ("System/Tutorial/TurnEnd1", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds two terms, Reti and Tuto, under System/Unknown.
		/// </summary>
		public static class System_Unknown
		{
			public static string Reti { get{ return LocalizationManager.GetTranslation ("System/Unknown/Reti", true, 0, true, false, null) ; } } 
			public static string Tuto { get{ return LocalizationManager.GetTranslation ("System/Unknown/Tuto", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds thirty terms directly under UI with no further path segment. Their names use
		/// underscores inside the term, so RewardInven_RewardCancel_Main reads
		/// UI/RewardInven_RewardCancel_Main as one flat key. Deeper UI paths have their own classes
		/// from UI_ArkUpgrade onward.
		/// </summary>
		public static class UI
		{
			/// <summary>
			/// Every member of this class reads a key of the form UI/Name with exactly one slash,
			/// so a new flat UI term belongs here and a term with a deeper path belongs in a UI_
			/// class.
			/// </summary>
			public static string Apply { get{ return LocalizationManager.GetTranslation ("UI/Apply", true, 0, true, false, null) ; } } 
			public static string ArkParts_Button { get{ return LocalizationManager.GetTranslation ("UI/ArkParts_Button", true, 0, true, false, null) ; } } 
			public static string ArkParts_Main { get{ return LocalizationManager.GetTranslation ("UI/ArkParts_Main", true, 0, true, false, null) ; } } 
			public static string Cancel { get{ return LocalizationManager.GetTranslation ("UI/Cancel", true, 0, true, false, null) ; } } 
			public static string Lab_ArkUpgrade_Back { get{ return LocalizationManager.GetTranslation ("UI/Lab_ArkUpgrade_Back", true, 0, true, false, null) ; } } 
			public static string Lab_ArkUpgrade_Main { get{ return LocalizationManager.GetTranslation ("UI/Lab_ArkUpgrade_Main", true, 0, true, false, null) ; } } 
			public static string PassiveUnlock { get{ return LocalizationManager.GetTranslation ("UI/PassiveUnlock", true, 0, true, false, null) ; } } 
			public static string RewardInven_Close { get{ return LocalizationManager.GetTranslation ("UI/RewardInven_Close", true, 0, true, false, null) ; } } 
			public static string RewardInven_GetAll { get{ return LocalizationManager.GetTranslation ("UI/RewardInven_GetAll", true, 0, true, false, null) ; } } 
			public static string RewardInven_Main { get{ return LocalizationManager.GetTranslation ("UI/RewardInven_Main", true, 0, true, false, null) ; } } 
			public static string RewardInven_RewardCancel_Cancel { get{ return LocalizationManager.GetTranslation ("UI/RewardInven_RewardCancel_Cancel", true, 0, true, false, null) ; } } 
			public static string RewardInven_RewardCancel_Destruction { get{ return LocalizationManager.GetTranslation ("UI/RewardInven_RewardCancel_Destruction", true, 0, true, false, null) ; } } 
			public static string RewardInven_RewardCancel_Main { get{ return LocalizationManager.GetTranslation ("UI/RewardInven_RewardCancel_Main", true, 0, true, false, null) ; } } 
			/// <summary>
			/// The key here is UI/SelectParty_ Determine, with a space after the underscore. An
			/// identifier cannot hold a space, so the property name carries a second underscore in
			/// its place. Retyping the key from the property name would drop the space and request
			/// a different term.
			/// </summary>
			public static string SelectParty__Determine { get{ return LocalizationManager.GetTranslation ("UI/SelectParty_ Determine", true, 0, true, false, null) ; } } 
			public static string SelectParty_Difficulty_Casual { get{ return LocalizationManager.GetTranslation ("UI/SelectParty_Difficulty_Casual", true, 0, true, false, null) ; } } 
			public static string SelectParty_Difficulty_Main { get{ return LocalizationManager.GetTranslation ("UI/SelectParty_Difficulty_Main", true, 0, true, false, null) ; } } 
			public static string SelectParty_Difficulty_Nomal { get{ return LocalizationManager.GetTranslation ("UI/SelectParty_Difficulty_Nomal", true, 0, true, false, null) ; } } 
			public static string SelectParty_Difficulty_Origin { get{ return LocalizationManager.GetTranslation ("UI/SelectParty_Difficulty_Origin", true, 0, true, false, null) ; } } 
			public static string SelectParty_Help { get{ return LocalizationManager.GetTranslation ("UI/SelectParty_Help", true, 0, true, false, null) ; } } 
			public static string SelectParty_LookIllustration { get{ return LocalizationManager.GetTranslation ("UI/SelectParty_LookIllustration", true, 0, true, false, null) ; } } 
			public static string SelectParty_LookPassive { get{ return LocalizationManager.GetTranslation ("UI/SelectParty_LookPassive", true, 0, true, false, null) ; } } 
			public static string SelectParty_LookSkills { get{ return LocalizationManager.GetTranslation ("UI/SelectParty_LookSkills", true, 0, true, false, null) ; } } 
			public static string SelectParty_Select { get{ return LocalizationManager.GetTranslation ("UI/SelectParty_Select", true, 0, true, false, null) ; } } 
			public static string SelectParty_Title { get{ return LocalizationManager.GetTranslation ("UI/SelectParty_Title", true, 0, true, false, null) ; } } 
			public static string UnlockWindow_Button { get{ return LocalizationManager.GetTranslation ("UI/UnlockWindow_Button", true, 0, true, false, null) ; } } 
			public static string UnlockWindow_Item { get{ return LocalizationManager.GetTranslation ("UI/UnlockWindow_Item", true, 0, true, false, null) ; } } 
			public static string UnlockWindow_PartyMember { get{ return LocalizationManager.GetTranslation ("UI/UnlockWindow_PartyMember", true, 0, true, false, null) ; } } 
			public static string UpgradeButton_UnlockComplete { get{ return LocalizationManager.GetTranslation ("UI/UpgradeButton_UnlockComplete", true, 0, true, false, null) ; } }
            /// <summary>
            /// MPUpLv_2 is declared before MPUpLv_1. Each reads its own key, and the order has no
            /// effect on either lookup.
            /// </summary>
            public static string MPUpLv_2 { get { return LocalizationManager.GetTranslation("UI/MPUpLv_2", true, 0, true, false, null); } }
            public static string MPUpLv_1 { get { return LocalizationManager.GetTranslation("UI/MPUpLv_1", true, 0, true, false, null); } } 
        }
		/// <summary>
		/// Holds one term, RightClickPreview, at UI/ArkUpgrade/RightClickPreview. Flat terms such
		/// as Lab_ArkUpgrade_Main live in the UI class instead, because their keys have no
		/// ArkUpgrade path segment.
		/// </summary>
		public static class UI_ArkUpgrade
		{
			public static string RightClickPreview { get{ return LocalizationManager.GetTranslation ("UI/ArkUpgrade/RightClickPreview", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds nine terms under UI/Battle. SelectTarget and TurnEnd here are separate keys from
		/// UI_Field.SelectTarget and UI_Battle_Tooltip.TurnEnd. The property instantdeath keeps the
		/// lower-case spelling of its key.
		/// </summary>
		public static class UI_Battle
		{
			public static string ActCount { get{ return LocalizationManager.GetTranslation ("UI/Battle/ActCount", true, 0, true, false, null) ; } } 
			public static string DebuffGuard { get{ return LocalizationManager.GetTranslation ("UI/Battle/DebuffGuard", true, 0, true, false, null) ; } } 
			public static string DebuffResist { get{ return LocalizationManager.GetTranslation ("UI/Battle/DebuffResist", true, 0, true, false, null) ; } } 
			public static string Dodged { get{ return LocalizationManager.GetTranslation ("UI/Battle/Dodged", true, 0, true, false, null) ; } } 
			public static string Endure { get{ return LocalizationManager.GetTranslation ("UI/Battle/Endure", true, 0, true, false, null) ; } } 
			public static string SelectTarget { get{ return LocalizationManager.GetTranslation ("UI/Battle/SelectTarget", true, 0, true, false, null) ; } } 
			public static string TurnEnd { get{ return LocalizationManager.GetTranslation ("UI/Battle/TurnEnd", true, 0, true, false, null) ; } }
            public static string TargetChanged { get { return LocalizationManager.GetTranslation("UI/Battle/TargetChanged", true, 0, true, false, null); } }
            public static string instantdeath { get { return LocalizationManager.GetTranslation("UI/Battle/instantdeath", true, 0, true, false, null); } }
        }
		/// <summary>
		/// Holds ten terms under UI/Battle/Buff. DebuffSR here reads UI/Battle/Buff/DebuffSR, a
		/// different key from UI_Battle_TargetTooltip.DebuffSR. Target_Self and Target_Target are
		/// single terms whose underscore is part of the name.
		/// </summary>
		public static class UI_Battle_Buff
		{
			public static string Barrier { get{ return LocalizationManager.GetTranslation ("UI/Battle/Buff/Barrier", true, 0, true, false, null) ; } } 
			public static string CantDisable { get{ return LocalizationManager.GetTranslation ("UI/Battle/Buff/CantDisable", true, 0, true, false, null) ; } } 
			public static string DebuffSR { get{ return LocalizationManager.GetTranslation ("UI/Battle/Buff/DebuffSR", true, 0, true, false, null) ; } } 
			public static string FieldBuff { get{ return LocalizationManager.GetTranslation ("UI/Battle/Buff/FieldBuff", true, 0, true, false, null) ; } } 
			public static string RestBuffDesc { get{ return LocalizationManager.GetTranslation ("UI/Battle/Buff/RestBuffDesc", true, 0, true, false, null) ; } } 
			public static string Target_Self { get{ return LocalizationManager.GetTranslation ("UI/Battle/Buff/Target_Self", true, 0, true, false, null) ; } } 
			public static string Target_Target { get{ return LocalizationManager.GetTranslation ("UI/Battle/Buff/Target_Target", true, 0, true, false, null) ; } } 
			/// <summary>
			/// Worked example: for TickDamage, the class name UI_Battle_Buff corresponds to the
			/// path UI/Battle/Buff, and appending the property name gives the key
			/// UI/Battle/Buff/TickDamage. TickHeal and TickPerHeal follow the same pattern, but
			/// only the literal string on each line decides the key.
			/// </summary>
			public static string TickDamage { get{ return LocalizationManager.GetTranslation ("UI/Battle/Buff/TickDamage", true, 0, true, false, null) ; } } 
			public static string TickHeal { get{ return LocalizationManager.GetTranslation ("UI/Battle/Buff/TickHeal", true, 0, true, false, null) ; } } 
			public static string TickPerHeal { get{ return LocalizationManager.GetTranslation ("UI/Battle/Buff/TickPerHeal", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds three terms under UI/Battle/Item: BodyGuardNeck_0, FoxOrb_0 and FoxOrb_1.
		/// </summary>
		public static class UI_Battle_Item
		{
			public static string BodyGuardNeck_0 { get{ return LocalizationManager.GetTranslation ("UI/Battle/Item/BodyGuardNeck_0", true, 0, true, false, null) ; } } 
			public static string FoxOrb_0 { get{ return LocalizationManager.GetTranslation ("UI/Battle/Item/FoxOrb_0", true, 0, true, false, null) ; } } 
			public static string FoxOrb_1 { get{ return LocalizationManager.GetTranslation ("UI/Battle/Item/FoxOrb_1", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds four terms under UI/Battle/TargetTooltip: Crihit, DebuffSR, Dmg and Hit. Hit here
		/// reads UI/Battle/TargetTooltip/Hit, one of several Hit keys in this file alongside
		/// Battle_SkillTooltip.Hit and System_StatDesc.Hit.
		/// </summary>
		public static class UI_Battle_TargetTooltip
		{
			public static string Crihit { get{ return LocalizationManager.GetTranslation ("UI/Battle/TargetTooltip/Crihit", true, 0, true, false, null) ; } } 
			public static string DebuffSR { get{ return LocalizationManager.GetTranslation ("UI/Battle/TargetTooltip/DebuffSR", true, 0, true, false, null) ; } } 
			public static string Dmg { get{ return LocalizationManager.GetTranslation ("UI/Battle/TargetTooltip/Dmg", true, 0, true, false, null) ; } } 
			public static string Hit { get{ return LocalizationManager.GetTranslation ("UI/Battle/TargetTooltip/Hit", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds ten terms under UI/Battle/Tooltip, among them Deck, DeckNum, TrashButton and
		/// TrashDeck as distinct keys. These getters take no arguments and pass false for parameter
		/// application, so no caller-supplied values are inserted into the returned text here.
		/// </summary>
		public static class UI_Battle_Tooltip
		{
			public static string Casting { get{ return LocalizationManager.GetTranslation ("UI/Battle/Tooltip/Casting", true, 0, true, false, null) ; } } 
			public static string Deck { get{ return LocalizationManager.GetTranslation ("UI/Battle/Tooltip/Deck", true, 0, true, false, null) ; } } 
			public static string DeckNum { get{ return LocalizationManager.GetTranslation ("UI/Battle/Tooltip/DeckNum", true, 0, true, false, null) ; } } 
			public static string EnemyActCount { get{ return LocalizationManager.GetTranslation ("UI/Battle/Tooltip/EnemyActCount", true, 0, true, false, null) ; } } 
			public static string HPBar { get{ return LocalizationManager.GetTranslation ("UI/Battle/Tooltip/HPBar", true, 0, true, false, null) ; } } 
			public static string MP { get{ return LocalizationManager.GetTranslation ("UI/Battle/Tooltip/MP", true, 0, true, false, null) ; } } 
			public static string Mist { get{ return LocalizationManager.GetTranslation ("UI/Battle/Tooltip/Mist", true, 0, true, false, null) ; } } 
			public static string TrashButton { get{ return LocalizationManager.GetTranslation ("UI/Battle/Tooltip/TrashButton", true, 0, true, false, null) ; } } 
			public static string TrashDeck { get{ return LocalizationManager.GetTranslation ("UI/Battle/Tooltip/TrashDeck", true, 0, true, false, null) ; } } 
			public static string TurnEnd { get{ return LocalizationManager.GetTranslation ("UI/Battle/Tooltip/TurnEnd", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds one term, FixedSkill, at UI/Charinfo/FixedSkill with a lower-case i. This class
		/// and UI_CharInfo below differ only in that letter. C# treats them as two types, and each
		/// passes its own key spelling, so the class a caller picks decides which key string is
		/// requested.
		/// </summary>
		public static class UI_Charinfo
		{
			public static string FixedSkill { get{ return LocalizationManager.GetTranslation ("UI/Charinfo/FixedSkill", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds fourteen terms under UI/CharInfo with a capital I. Resist_CC, Resist_DOT and
		/// Resist_Debuff sit beside Resistances and Resist_Texts, and Stat sits beside Stat_Texts.
		/// FixedSkill is not in this class; it appears in UI_Charinfo and UI_CharInfo_Tooltip.
		/// </summary>
		public static class UI_CharInfo
		{
			public static string Assign { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/Assign", true, 0, true, false, null) ; } } 
			public static string CantSkillChange { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/CantSkillChange", true, 0, true, false, null) ; } } 
			public static string Equip { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/Equip", true, 0, true, false, null) ; } } 
			public static string ForgetSkill { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/ForgetSkill", true, 0, true, false, null) ; } } 
			public static string PassiveLevel { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/PassiveLevel", true, 0, true, false, null) ; } } 
			public static string Resist_CC { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/Resist_CC", true, 0, true, false, null) ; } } 
			public static string Resist_DOT { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/Resist_DOT", true, 0, true, false, null) ; } } 
			public static string Resist_Debuff { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/Resist_Debuff", true, 0, true, false, null) ; } } 
			public static string Resist_Texts { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/Resist_Texts", true, 0, true, false, null) ; } } 
			public static string Resistances { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/Resistances", true, 0, true, false, null) ; } } 
			public static string Skills { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/Skills", true, 0, true, false, null) ; } } 
			public static string Stat { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/Stat", true, 0, true, false, null) ; } } 
			public static string Stat_Texts { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/Stat_Texts", true, 0, true, false, null) ; } } 
			public static string ToBasic { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/ToBasic", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds ten terms under UI/CharInfo/Tooltip, named in upper case to match their keys: ATK,
		/// CRI, DEF, DOD, HIT, REG and three RES_ terms, plus FixedSkill. FixedSkill here reads
		/// UI/CharInfo/Tooltip/FixedSkill, the third FixedSkill key in this file.
		/// </summary>
		public static class UI_CharInfo_Tooltip
		{
			public static string ATK { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/Tooltip/ATK", true, 0, true, false, null) ; } } 
			public static string CRI { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/Tooltip/CRI", true, 0, true, false, null) ; } } 
			public static string DEF { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/Tooltip/DEF", true, 0, true, false, null) ; } } 
			public static string DOD { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/Tooltip/DOD", true, 0, true, false, null) ; } } 
			public static string FixedSkill { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/Tooltip/FixedSkill", true, 0, true, false, null) ; } } 
			public static string HIT { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/Tooltip/HIT", true, 0, true, false, null) ; } } 
			public static string REG { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/Tooltip/REG", true, 0, true, false, null) ; } } 
			public static string RES_CC { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/Tooltip/RES_CC", true, 0, true, false, null) ; } } 
			public static string RES_DEBUFF { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/Tooltip/RES_DEBUFF", true, 0, true, false, null) ; } } 
			public static string RES_DOT { get{ return LocalizationManager.GetTranslation ("UI/CharInfo/Tooltip/RES_DOT", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds seventeen terms under UI/CharStat. The PartyStat_, PartyUpgrade_ and Tooltip_
		/// families live inside one flat key level; for example, PartyStat_MPSpeedDraw reads
		/// UI/CharStat/PartyStat_MPSpeedDraw. PartyState and PartyUpgrade have no suffix, and
		/// PartyState is a separate key from every PartyStat_ term.
		/// </summary>
		public static class UI_CharStat
		{
			public static string ArkPart { get{ return LocalizationManager.GetTranslation ("UI/CharStat/ArkPart", true, 0, true, false, null) ; } } 
			public static string LucySkill_Main { get{ return LocalizationManager.GetTranslation ("UI/CharStat/LucySkill_Main", true, 0, true, false, null) ; } } 
			public static string Lucy_Name { get{ return LocalizationManager.GetTranslation ("UI/CharStat/Lucy_Name", true, 0, true, false, null) ; } } 
			public static string PartyStat_Draw { get{ return LocalizationManager.GetTranslation ("UI/CharStat/PartyStat_Draw", true, 0, true, false, null) ; } } 
			public static string PartyStat_MP { get{ return LocalizationManager.GetTranslation ("UI/CharStat/PartyStat_MP", true, 0, true, false, null) ; } } 
			public static string PartyStat_MPSpeedDraw { get{ return LocalizationManager.GetTranslation ("UI/CharStat/PartyStat_MPSpeedDraw", true, 0, true, false, null) ; } } 
			public static string PartyStat_Main { get{ return LocalizationManager.GetTranslation ("UI/CharStat/PartyStat_Main", true, 0, true, false, null) ; } } 
			public static string PartyStat_Speed { get{ return LocalizationManager.GetTranslation ("UI/CharStat/PartyStat_Speed", true, 0, true, false, null) ; } } 
			public static string PartyState { get{ return LocalizationManager.GetTranslation ("UI/CharStat/PartyState", true, 0, true, false, null) ; } } 
			public static string PartyUpgrade { get{ return LocalizationManager.GetTranslation ("UI/CharStat/PartyUpgrade", true, 0, true, false, null) ; } } 
			public static string PartyUpgrade_Draw { get{ return LocalizationManager.GetTranslation ("UI/CharStat/PartyUpgrade_Draw", true, 0, true, false, null) ; } } 
			public static string PartyUpgrade_MP { get{ return LocalizationManager.GetTranslation ("UI/CharStat/PartyUpgrade_MP", true, 0, true, false, null) ; } } 
			public static string PartyUpgrade_Main { get{ return LocalizationManager.GetTranslation ("UI/CharStat/PartyUpgrade_Main", true, 0, true, false, null) ; } } 
			public static string Tooltip_Draw { get{ return LocalizationManager.GetTranslation ("UI/CharStat/Tooltip_Draw", true, 0, true, false, null) ; } } 
			public static string Tooltip_Esc { get{ return LocalizationManager.GetTranslation ("UI/CharStat/Tooltip_Esc", true, 0, true, false, null) ; } } 
			public static string Tooltip_MP { get{ return LocalizationManager.GetTranslation ("UI/CharStat/Tooltip_MP", true, 0, true, false, null) ; } } 
			public static string Tooltip_Speed { get{ return LocalizationManager.GetTranslation ("UI/CharStat/Tooltip_Speed", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds six terms under UI/Field. SelectTarget here reads UI/Field/SelectTarget, not the
		/// UI/Battle/SelectTarget key read by UI_Battle.SelectTarget.
		/// </summary>
		public static class UI_Field
		{
			public static string GotTimeShade { get{ return LocalizationManager.GetTranslation ("UI/Field/GotTimeShade", true, 0, true, false, null) ; } } 
			public static string MoveNextStage { get{ return LocalizationManager.GetTranslation ("UI/Field/MoveNextStage", true, 0, true, false, null) ; } } 
			public static string PotionResist { get{ return LocalizationManager.GetTranslation ("UI/Field/PotionResist", true, 0, true, false, null) ; } } 
			public static string ReturnArk { get{ return LocalizationManager.GetTranslation ("UI/Field/ReturnArk", true, 0, true, false, null) ; } } 
			public static string SelectTarget { get{ return LocalizationManager.GetTranslation ("UI/Field/SelectTarget", true, 0, true, false, null) ; } } 
			public static string Teleport { get{ return LocalizationManager.GetTranslation ("UI/Field/Teleport", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds one term, Leave, at UI/Field/Object/Leave. The classes that follow,
		/// UI_Field_Object_Anvil through UI_Field_Object_Vending, each cover one further segment
		/// under UI/Field/Object.
		/// </summary>
		public static class UI_Field_Object
		{
			public static string Leave { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/Leave", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds ten terms under UI/Field/Object/Anvil: Comb and Convert with their _Desc terms,
		/// Sale, and Per4 down to Per0. The Per terms are five separate keys declared in descending
		/// order. A caller holding a number from 0 to 4 must map it to the matching property
		/// itself, since nothing here takes an index.
		/// </summary>
		public static class UI_Field_Object_Anvil
		{
			public static string Comb { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/Anvil/Comb", true, 0, true, false, null) ; } } 
			public static string Comb_Desc { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/Anvil/Comb_Desc", true, 0, true, false, null) ; } } 
			public static string Convert { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/Anvil/Convert", true, 0, true, false, null) ; } } 
			public static string Convert_Desc { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/Anvil/Convert_Desc", true, 0, true, false, null) ; } } 
			public static string Sale { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/Anvil/Sale", true, 0, true, false, null) ; } } 
			public static string Per4 { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/Anvil/Per4", true, 0, true, false, null) ; } } 
			public static string Per3 { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/Anvil/Per3", true, 0, true, false, null) ; } } 
			public static string Per2 { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/Anvil/Per2", true, 0, true, false, null) ; } } 
			public static string Per1 { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/Anvil/Per1", true, 0, true, false, null) ; } } 
			public static string Per0 { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/Anvil/Per0", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds one term, Use, at UI/Field/Object/ArchAngle/Use. Several object groups expose a
		/// Use member (ArchAngle, Book, Healing and RelicChest), and each reads a key under its own
		/// segment.
		/// </summary>
		public static class UI_Field_Object_ArchAngle
		{
			public static string Use { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/ArchAngle/Use", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Use here reads UI/Field/Object/Book/Use.
		/// </summary>
		public static class UI_Field_Object_Book
		{
			public static string Use { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/Book/Use", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds one term, PutItem, at UI/Field/Object/Combine/PutItem.
		/// UI_Field_Object_Greed.PutItem reads a separate Greed key.
		/// </summary>
		public static class UI_Field_Object_Combine
		{
			public static string PutItem { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/Combine/PutItem", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds two terms under UI/Field/Object/Enchant. Enchant repeats the segment in its name,
		/// giving the key UI/Field/Object/Enchant/Enchant. Sale is separate from the Anvil group's
		/// Sale key.
		/// </summary>
		public static class UI_Field_Object_Enchant
		{
			public static string Enchant { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/Enchant/Enchant", true, 0, true, false, null) ; } } 
			public static string Sale { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/Enchant/Sale", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds two terms under UI/Field/Object/Greed: Destroyed and PutItem.
		/// </summary>
		public static class UI_Field_Object_Greed
		{
			public static string Destroyed { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/Greed/Destroyed", true, 0, true, false, null) ; } } 
			public static string PutItem { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/Greed/PutItem", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds one term, Use, at UI/Field/Object/Healing/Use.
		/// </summary>
		public static class UI_Field_Object_Healing
		{
			public static string Use { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/Healing/Use", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds one term, LucySkillSelect, at UI/Field/Object/Oblivi/LucySkillSelect.
		/// </summary>
		public static class UI_Field_Object_Oblivi
		{
			public static string LucySkillSelect { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/Oblivi/LucySkillSelect", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds two terms under UI/Field/Object/RelicChest: Use and RelicCase.
		/// </summary>
		public static class UI_Field_Object_RelicChest
		{
			public static string Use { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/RelicChest/Use", true, 0, true, false, null) ; } }
            public static string RelicCase { get { return LocalizationManager.GetTranslation("UI/Field/Object/RelicChest/RelicCase", true, 0, true, false, null); } }
		}
		/// <summary>
		/// Holds two terms under UI/Field/Object/TimeVault: Enchant and Used. Enchant here is a
		/// different key from UI_Field_Object_Enchant.Enchant.
		/// </summary>
		public static class UI_Field_Object_TimeVault
		{
			public static string Enchant { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/TimeVault/Enchant", true, 0, true, false, null) ; } } 
			public static string Used { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/TimeVault/Used", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds three terms under UI/Field/Object/Vending: ChangeImpos, SelectFogetSkill and Gold.
		/// Gold here reads UI/Field/Object/Vending/Gold, separate from System.Gold.
		/// </summary>
		public static class UI_Field_Object_Vending
		{
			public static string ChangeImpos { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/Vending/ChangeImpos", true, 0, true, false, null) ; } } 
			public static string SelectFogetSkill { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/Vending/SelectFogetSkill", true, 0, true, false, null) ; } } 
			public static string Gold { get{ return LocalizationManager.GetTranslation ("UI/Field/Object/Vending/Gold", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds three terms whose keys end in digits, UI/Field/StageName/1 to
		/// UI/Field/StageName/3. A C# identifier cannot begin with a digit, so each property adds a
		/// leading underscore: _1 reads UI/Field/StageName/1, and the key itself has no underscore.
		/// </summary>
		public static class UI_Field_StageName
		{
			public static string _1 { get{ return LocalizationManager.GetTranslation ("UI/Field/StageName/1", true, 0, true, false, null) ; } } 
			public static string _2 { get{ return LocalizationManager.GetTranslation ("UI/Field/StageName/2", true, 0, true, false, null) ; } } 
			public static string _3 { get{ return LocalizationManager.GetTranslation ("UI/Field/StageName/3", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds eight terms under UI/Gameover: ClearText, Gameover and GameoverText_0 to
		/// GameoverText_5. The six numbered texts are separate properties, so choosing one by
		/// number needs a mapping in the caller.
		/// </summary>
		public static class UI_Gameover
		{
			public static string ClearText { get{ return LocalizationManager.GetTranslation ("UI/Gameover/ClearText", true, 0, true, false, null) ; } } 
			public static string Gameover { get{ return LocalizationManager.GetTranslation ("UI/Gameover/Gameover", true, 0, true, false, null) ; } } 
			public static string GameoverText_0 { get{ return LocalizationManager.GetTranslation ("UI/Gameover/GameoverText_0", true, 0, true, false, null) ; } } 
			public static string GameoverText_1 { get{ return LocalizationManager.GetTranslation ("UI/Gameover/GameoverText_1", true, 0, true, false, null) ; } } 
			public static string GameoverText_2 { get{ return LocalizationManager.GetTranslation ("UI/Gameover/GameoverText_2", true, 0, true, false, null) ; } } 
			public static string GameoverText_3 { get{ return LocalizationManager.GetTranslation ("UI/Gameover/GameoverText_3", true, 0, true, false, null) ; } } 
			public static string GameoverText_4 { get{ return LocalizationManager.GetTranslation ("UI/Gameover/GameoverText_4", true, 0, true, false, null) ; } } 
			public static string GameoverText_5 { get{ return LocalizationManager.GetTranslation ("UI/Gameover/GameoverText_5", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds fifteen terms under UI/Intro: thirteen numbered keys, 0 to 12, plus Continue and
		/// Early. Each numbered key is exposed as an underscore-prefixed property because
		/// identifiers cannot start with a digit. The numbered members follow the string order of
		/// their keys, so _10, _11 and _12 sit between _1 and _2; this order changes nothing at
		/// runtime.
		/// </summary>
		public static class UI_Intro
		{
			/// <summary>
			/// _0 reads UI/Intro/0; the underscore exists only in the C# name.
			/// </summary>
			public static string _0 { get{ return LocalizationManager.GetTranslation ("UI/Intro/0", true, 0, true, false, null) ; } } 
			public static string _1 { get{ return LocalizationManager.GetTranslation ("UI/Intro/1", true, 0, true, false, null) ; } } 
			public static string _10 { get{ return LocalizationManager.GetTranslation ("UI/Intro/10", true, 0, true, false, null) ; } } 
			public static string _11 { get{ return LocalizationManager.GetTranslation ("UI/Intro/11", true, 0, true, false, null) ; } } 
			public static string _12 { get{ return LocalizationManager.GetTranslation ("UI/Intro/12", true, 0, true, false, null) ; } } 
			public static string _2 { get{ return LocalizationManager.GetTranslation ("UI/Intro/2", true, 0, true, false, null) ; } } 
			public static string _3 { get{ return LocalizationManager.GetTranslation ("UI/Intro/3", true, 0, true, false, null) ; } } 
			public static string _4 { get{ return LocalizationManager.GetTranslation ("UI/Intro/4", true, 0, true, false, null) ; } } 
			public static string _5 { get{ return LocalizationManager.GetTranslation ("UI/Intro/5", true, 0, true, false, null) ; } } 
			public static string _6 { get{ return LocalizationManager.GetTranslation ("UI/Intro/6", true, 0, true, false, null) ; } } 
			public static string _7 { get{ return LocalizationManager.GetTranslation ("UI/Intro/7", true, 0, true, false, null) ; } } 
			public static string _8 { get{ return LocalizationManager.GetTranslation ("UI/Intro/8", true, 0, true, false, null) ; } } 
			public static string _9 { get{ return LocalizationManager.GetTranslation ("UI/Intro/9", true, 0, true, false, null) ; } } 
			public static string Continue { get{ return LocalizationManager.GetTranslation ("UI/Intro/Continue", true, 0, true, false, null) ; } } 
			public static string Early { get{ return LocalizationManager.GetTranslation ("UI/Intro/Early", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds eight terms under UI/Main. Continue, Credit and Quit have same-named members
		/// elsewhere (UI_Intro.Continue, System.Credit and UI_Pause.Quit) that read different keys.
		/// </summary>
		public static class UI_Main
		{
			public static string Continue { get{ return LocalizationManager.GetTranslation ("UI/Main/Continue", true, 0, true, false, null) ; } } 
			public static string Credit { get{ return LocalizationManager.GetTranslation ("UI/Main/Credit", true, 0, true, false, null) ; } } 
			public static string Loading { get{ return LocalizationManager.GetTranslation ("UI/Main/Loading", true, 0, true, false, null) ; } } 
			public static string Option { get{ return LocalizationManager.GetTranslation ("UI/Main/Option", true, 0, true, false, null) ; } } 
			public static string PressAnyKey { get{ return LocalizationManager.GetTranslation ("UI/Main/PressAnyKey", true, 0, true, false, null) ; } } 
			public static string Quit { get{ return LocalizationManager.GetTranslation ("UI/Main/Quit", true, 0, true, false, null) ; } } 
			public static string Start { get{ return LocalizationManager.GetTranslation ("UI/Main/Start", true, 0, true, false, null) ; } } 
			public static string Test { get{ return LocalizationManager.GetTranslation ("UI/Main/Test", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds eight terms under UI/Option, including Bool_On, Bool_Off, Control, Gameplay,
		/// Graphic and Sound. Gameplay, Graphic and Sound also appear in the names of the classes
		/// UI_Option_Gameplay, UI_Option_Graphic and UI_Option_Sound. A term here and a class there
		/// are unrelated at the C# level, and each term reads only its own key.
		/// </summary>
		public static class UI_Option
		{
			public static string Bool_Off { get{ return LocalizationManager.GetTranslation ("UI/Option/Bool_Off", true, 0, true, false, null) ; } } 
			public static string Bool_On { get{ return LocalizationManager.GetTranslation ("UI/Option/Bool_On", true, 0, true, false, null) ; } } 
			public static string Control { get{ return LocalizationManager.GetTranslation ("UI/Option/Control", true, 0, true, false, null) ; } } 
			public static string ESC { get{ return LocalizationManager.GetTranslation ("UI/Option/ESC", true, 0, true, false, null) ; } } 
			public static string Gameplay { get{ return LocalizationManager.GetTranslation ("UI/Option/Gameplay", true, 0, true, false, null) ; } } 
			public static string Graphic { get{ return LocalizationManager.GetTranslation ("UI/Option/Graphic", true, 0, true, false, null) ; } } 
			public static string LangSwitch { get{ return LocalizationManager.GetTranslation ("UI/Option/LangSwitch", true, 0, true, false, null) ; } } 
			public static string Sound { get{ return LocalizationManager.GetTranslation ("UI/Option/Sound", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds seventeen terms under UI/Option/Gameplay. Most are pairs of a setting term and a
		/// Desc term with no underscore before Desc, such as SkillDetail and SkillDetailDesc.
		/// LangDesc has no plain Lang term here, and SaveDelete and SaveDeleteCheck use Check
		/// instead of Desc.
		/// </summary>
		public static class UI_Option_Gameplay
		{
			public static string BattleAllyTalk { get{ return LocalizationManager.GetTranslation ("UI/Option/Gameplay/BattleAllyTalk", true, 0, true, false, null) ; } } 
			public static string BattleAllyTalkDesc { get{ return LocalizationManager.GetTranslation ("UI/Option/Gameplay/BattleAllyTalkDesc", true, 0, true, false, null) ; } } 
			public static string DeleteGlasses { get{ return LocalizationManager.GetTranslation ("UI/Option/Gameplay/DeleteGlasses", true, 0, true, false, null) ; } } 
			public static string DeleteGlassesDesc { get{ return LocalizationManager.GetTranslation ("UI/Option/Gameplay/DeleteGlassesDesc", true, 0, true, false, null) ; } } 
			public static string LangDesc { get{ return LocalizationManager.GetTranslation ("UI/Option/Gameplay/LangDesc", true, 0, true, false, null) ; } } 
			public static string SaveDelete { get{ return LocalizationManager.GetTranslation ("UI/Option/Gameplay/SaveDelete", true, 0, true, false, null) ; } } 
			public static string SaveDeleteCheck { get{ return LocalizationManager.GetTranslation ("UI/Option/Gameplay/SaveDeleteCheck", true, 0, true, false, null) ; } } 
			public static string SkillAutoRemove { get{ return LocalizationManager.GetTranslation ("UI/Option/Gameplay/SkillAutoRemove", true, 0, true, false, null) ; } } 
			public static string SkillAutoRemoveDesc { get{ return LocalizationManager.GetTranslation ("UI/Option/Gameplay/SkillAutoRemoveDesc", true, 0, true, false, null) ; } } 
			public static string SkillDetail { get{ return LocalizationManager.GetTranslation ("UI/Option/Gameplay/SkillDetail", true, 0, true, false, null) ; } } 
			public static string SkillDetailDesc { get{ return LocalizationManager.GetTranslation ("UI/Option/Gameplay/SkillDetailDesc", true, 0, true, false, null) ; } } 
			public static string ViewSkillNum { get{ return LocalizationManager.GetTranslation ("UI/Option/Gameplay/ViewSkillNum", true, 0, true, false, null) ; } } 
			public static string ViewSkillNumDesc { get{ return LocalizationManager.GetTranslation ("UI/Option/Gameplay/ViewSkillNumDesc", true, 0, true, false, null) ; } } 
			public static string FastMode { get{ return LocalizationManager.GetTranslation ("UI/Option/Gameplay/FastMode", true, 0, true, false, null) ; } }
            /// <summary>
            /// Analytics and AnalyticsDesc are declared between FastMode and FastModeDesc.
            /// Declaration order has no effect, since each pair member reads its own key.
            /// </summary>
            public static string Analytics { get { return LocalizationManager.GetTranslation("UI/Option/Gameplay/Analytics", true, 0, true, false, null); } }
            public static string AnalyticsDesc { get { return LocalizationManager.GetTranslation("UI/Option/Gameplay/AnalyticsDesc", true, 0, true, false, null); } }
            public static string FastModeDesc { get { return LocalizationManager.GetTranslation("UI/Option/Gameplay/FastModeDesc", true, 0, true, false, null); } } 
        }
		/// <summary>
		/// Holds twenty-one terms under UI/Option/Graphic. Most are setting and Desc pairs as in
		/// the gameplay group, for example Vsync and VsyncDesc, or LowSpecMode and LowSpecModeDesc.
		/// High, Medium and the three numbered ScreenMode_0 to ScreenMode_2 have no Desc partner.
		/// </summary>
		public static class UI_Option_Graphic
		{
			public static string Antialiasing { get{ return LocalizationManager.GetTranslation ("UI/Option/Graphic/Antialiasing", true, 0, true, false, null) ; } } 
			public static string AntialiasingDesc { get{ return LocalizationManager.GetTranslation ("UI/Option/Graphic/AntialiasingDesc", true, 0, true, false, null) ; } } 
			public static string DepthofField { get{ return LocalizationManager.GetTranslation ("UI/Option/Graphic/DepthofField", true, 0, true, false, null) ; } } 
			public static string DepthofFieldDesc { get{ return LocalizationManager.GetTranslation ("UI/Option/Graphic/DepthofFieldDesc", true, 0, true, false, null) ; } } 
			public static string High { get{ return LocalizationManager.GetTranslation ("UI/Option/Graphic/High", true, 0, true, false, null) ; } } 
			public static string Medium { get{ return LocalizationManager.GetTranslation ("UI/Option/Graphic/Medium", true, 0, true, false, null) ; } } 
			public static string Resoultion { get{ return LocalizationManager.GetTranslation ("UI/Option/Graphic/Resoultion", true, 0, true, false, null) ; } } 
			public static string ResoultionDesc { get{ return LocalizationManager.GetTranslation ("UI/Option/Graphic/ResoultionDesc", true, 0, true, false, null) ; } } 
			public static string Screen { get{ return LocalizationManager.GetTranslation ("UI/Option/Graphic/Screen", true, 0, true, false, null) ; } } 
			public static string ScreenDesc { get{ return LocalizationManager.GetTranslation ("UI/Option/Graphic/ScreenDesc", true, 0, true, false, null) ; } } 
			public static string ScreenMode_0 { get{ return LocalizationManager.GetTranslation ("UI/Option/Graphic/ScreenMode_0", true, 0, true, false, null) ; } } 
			public static string ScreenMode_1 { get{ return LocalizationManager.GetTranslation ("UI/Option/Graphic/ScreenMode_1", true, 0, true, false, null) ; } } 
			public static string ScreenMode_2 { get{ return LocalizationManager.GetTranslation ("UI/Option/Graphic/ScreenMode_2", true, 0, true, false, null) ; } } 
			public static string Shadow { get{ return LocalizationManager.GetTranslation ("UI/Option/Graphic/Shadow", true, 0, true, false, null) ; } } 
			public static string ShadowDesc { get{ return LocalizationManager.GetTranslation ("UI/Option/Graphic/ShadowDesc", true, 0, true, false, null) ; } } 
			public static string TextureQuality { get{ return LocalizationManager.GetTranslation ("UI/Option/Graphic/TextureQuality", true, 0, true, false, null) ; } } 
			public static string TextureQualityDesc { get{ return LocalizationManager.GetTranslation ("UI/Option/Graphic/TextureQualityDesc", true, 0, true, false, null) ; } } 
			public static string Vsync { get{ return LocalizationManager.GetTranslation ("UI/Option/Graphic/Vsync", true, 0, true, false, null) ; } } 
			public static string VsyncDesc { get{ return LocalizationManager.GetTranslation ("UI/Option/Graphic/VsyncDesc", true, 0, true, false, null) ; } }
            /// <summary>
            /// LowSpecModeDesc is declared before LowSpecMode, and the order of a pair has no
            /// effect on lookup.
            /// </summary>
            public static string LowSpecModeDesc { get { return LocalizationManager.GetTranslation ("UI/Option/Graphic/LowSpecModeDesc", true, 0, true, false, null); } }
            public static string LowSpecMode { get { return LocalizationManager.GetTranslation("UI/Option/Graphic/LowSpecMode", true, 0, true, false, null); } }
        }
		/// <summary>
		/// Holds six terms under UI/Option/Sound: Music, SoundEffect and Volume, each with a Desc
		/// term.
		/// </summary>
		public static class UI_Option_Sound
		{
			public static string Music { get{ return LocalizationManager.GetTranslation ("UI/Option/Sound/Music", true, 0, true, false, null) ; } } 
			public static string MusicDesc { get{ return LocalizationManager.GetTranslation ("UI/Option/Sound/MusicDesc", true, 0, true, false, null) ; } } 
			public static string SoundEffect { get{ return LocalizationManager.GetTranslation ("UI/Option/Sound/SoundEffect", true, 0, true, false, null) ; } } 
			public static string SoundEffectDesc { get{ return LocalizationManager.GetTranslation ("UI/Option/Sound/SoundEffectDesc", true, 0, true, false, null) ; } } 
			public static string Volume { get{ return LocalizationManager.GetTranslation ("UI/Option/Sound/Volume", true, 0, true, false, null) ; } } 
			public static string VolumeDesc { get{ return LocalizationManager.GetTranslation ("UI/Option/Sound/VolumeDesc", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds ten terms under UI/Pause. QuickRestart, Quit and Restart each have a _Msg term,
		/// written with an underscore unlike the Desc terms of the option groups. Continue, GUIDE,
		/// Option and SkipStory stand alone.
		/// </summary>
		public static class UI_Pause
		{
			public static string Continue { get{ return LocalizationManager.GetTranslation ("UI/Pause/Continue", true, 0, true, false, null) ; } } 
			public static string GUIDE { get{ return LocalizationManager.GetTranslation ("UI/Pause/GUIDE", true, 0, true, false, null) ; } } 
			public static string Option { get{ return LocalizationManager.GetTranslation ("UI/Pause/Option", true, 0, true, false, null) ; } } 
			public static string QuickRestart { get{ return LocalizationManager.GetTranslation ("UI/Pause/QuickRestart", true, 0, true, false, null) ; } } 
			public static string QuickRestart_Msg { get{ return LocalizationManager.GetTranslation ("UI/Pause/QuickRestart_Msg", true, 0, true, false, null) ; } } 
			public static string Quit { get{ return LocalizationManager.GetTranslation ("UI/Pause/Quit", true, 0, true, false, null) ; } } 
			public static string Quit_Msg { get{ return LocalizationManager.GetTranslation ("UI/Pause/Quit_Msg", true, 0, true, false, null) ; } } 
			public static string Restart { get{ return LocalizationManager.GetTranslation ("UI/Pause/Restart", true, 0, true, false, null) ; } } 
			public static string Restart_Msg { get{ return LocalizationManager.GetTranslation ("UI/Pause/Restart_Msg", true, 0, true, false, null) ; } } 
			public static string SkipStory { get{ return LocalizationManager.GetTranslation ("UI/Pause/SkipStory", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds eight terms under UI/SelectParty. The ClearText_ terms come in Casual, Expert and
		/// Nomal forms, alongside CasualDesc, NomalDesc and OriginDesc. This group is separate from
		/// the UI class's SelectParty_ terms, whose keys, such as UI/SelectParty_Title, have an
		/// underscore where this group has a slash.
		/// </summary>
		public static class UI_SelectParty
		{
			public static string CantUnlock { get{ return LocalizationManager.GetTranslation ("UI/SelectParty/CantUnlock", true, 0, true, false, null) ; } } 
			public static string CasualDesc { get{ return LocalizationManager.GetTranslation ("UI/SelectParty/CasualDesc", true, 0, true, false, null) ; } } 
			public static string ClearText_Casual { get{ return LocalizationManager.GetTranslation ("UI/SelectParty/ClearText_Casual", true, 0, true, false, null) ; } } 
			public static string ClearText_Expert { get{ return LocalizationManager.GetTranslation ("UI/SelectParty/ClearText_Expert", true, 0, true, false, null) ; } } 
			public static string ClearText_Nomal { get{ return LocalizationManager.GetTranslation ("UI/SelectParty/ClearText_Nomal", true, 0, true, false, null) ; } } 
			public static string NomalDesc { get{ return LocalizationManager.GetTranslation ("UI/SelectParty/NomalDesc", true, 0, true, false, null) ; } } 
			public static string OriginDesc { get{ return LocalizationManager.GetTranslation ("UI/SelectParty/OriginDesc", true, 0, true, false, null) ; } } 
			public static string Soon { get{ return LocalizationManager.GetTranslation ("UI/SelectParty/Soon", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds twelve terms under UI/SmallUI. The Code terms (CodeIsUnlocked, CodeItemUnlock,
		/// CodeNull and CodeTitle) and the Event terms (AnvilEvent, CombineEvent, EnchantEvent and
		/// GreedEvent) share stems by name only. IdentifyText here is a separate key from
		/// UI_Store.IdentifyText.
		/// </summary>
		public static class UI_SmallUI
		{
			public static string AnvilEvent { get{ return LocalizationManager.GetTranslation ("UI/SmallUI/AnvilEvent", true, 0, true, false, null) ; } } 
			public static string CodeIsUnlocked { get{ return LocalizationManager.GetTranslation ("UI/SmallUI/CodeIsUnlocked", true, 0, true, false, null) ; } } 
			public static string CodeItemUnlock { get{ return LocalizationManager.GetTranslation ("UI/SmallUI/CodeItemUnlock", true, 0, true, false, null) ; } } 
			public static string CodeNull { get{ return LocalizationManager.GetTranslation ("UI/SmallUI/CodeNull", true, 0, true, false, null) ; } } 
			public static string CodeTitle { get{ return LocalizationManager.GetTranslation ("UI/SmallUI/CodeTitle", true, 0, true, false, null) ; } } 
			public static string CombineEvent { get{ return LocalizationManager.GetTranslation ("UI/SmallUI/CombineEvent", true, 0, true, false, null) ; } } 
			public static string EnchantEvent { get{ return LocalizationManager.GetTranslation ("UI/SmallUI/EnchantEvent", true, 0, true, false, null) ; } } 
			public static string EnchantText { get{ return LocalizationManager.GetTranslation ("UI/SmallUI/EnchantText", true, 0, true, false, null) ; } } 
			public static string GreedEvent { get{ return LocalizationManager.GetTranslation ("UI/SmallUI/GreedEvent", true, 0, true, false, null) ; } } 
			public static string IdentifyText { get{ return LocalizationManager.GetTranslation ("UI/SmallUI/IdentifyText", true, 0, true, false, null) ; } } 
			public static string JournalText { get{ return LocalizationManager.GetTranslation ("UI/SmallUI/JournalText", true, 0, true, false, null) ; } } 
			public static string StoryPart { get{ return LocalizationManager.GetTranslation ("UI/SmallUI/StoryPart", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds four terms under UI/SmallUI/Camp: AddParty, End, UseItem and UseitemTitle. UseItem
		/// and UseitemTitle differ in the case of the i, each matching its own key, and UseItem is
		/// also a member name in System_Item with a different key.
		/// </summary>
		public static class UI_SmallUI_Camp
		{
			public static string AddParty { get{ return LocalizationManager.GetTranslation ("UI/SmallUI/Camp/AddParty", true, 0, true, false, null) ; } } 
			public static string End { get{ return LocalizationManager.GetTranslation ("UI/SmallUI/Camp/End", true, 0, true, false, null) ; } } 
			public static string UseItem { get{ return LocalizationManager.GetTranslation ("UI/SmallUI/Camp/UseItem", true, 0, true, false, null) ; } } 
			public static string UseitemTitle { get{ return LocalizationManager.GetTranslation ("UI/SmallUI/Camp/UseitemTitle", true, 0, true, false, null) ; } } 
		}
		/// <summary>
		/// Holds nine terms under UI/Store: Buy, BuyWindow, CashDeskBuy, Cashdesk, Lab, Title and
		/// the three Identify terms. CashDeskBuy and Cashdesk differ in the case of the d, each
		/// matching its own key exactly.
		/// </summary>
		public static class UI_Store
		{
			public static string Buy { get{ return LocalizationManager.GetTranslation ("UI/Store/Buy", true, 0, true, false, null) ; } } 
			public static string BuyWindow { get{ return LocalizationManager.GetTranslation ("UI/Store/BuyWindow", true, 0, true, false, null) ; } } 
			public static string CashDeskBuy { get{ return LocalizationManager.GetTranslation ("UI/Store/CashDeskBuy", true, 0, true, false, null) ; } } 
			public static string Cashdesk { get{ return LocalizationManager.GetTranslation ("UI/Store/Cashdesk", true, 0, true, false, null) ; } } 
			public static string Lab { get{ return LocalizationManager.GetTranslation ("UI/Store/Lab", true, 0, true, false, null) ; } } 
			public static string Title { get{ return LocalizationManager.GetTranslation ("UI/Store/Title", true, 0, true, false, null) ; } }
            public static string Identify { get { return LocalizationManager.GetTranslation("UI/Store/Identify", true, 0, true, false, null); } }
            public static string IdentifyTab { get { return LocalizationManager.GetTranslation("UI/Store/IdentifyTab", true, 0, true, false, null); } }
            public static string IdentifyText { get { return LocalizationManager.GetTranslation("UI/Store/IdentifyText", true, 0, true, false, null); } } 
        }
		/// <summary>
		/// Holds eleven terms under UI/Tooltip with a lower-case t. UI_ToolTip below, with a
		/// capital T, is a separate class that reads UI/ToolTip keys. The class a caller picks
		/// decides which key spelling goes to GetTranslation.
		/// </summary>
		public static class UI_Tooltip
		{
			public static string CasualIcon { get{ return LocalizationManager.GetTranslation ("UI/Tooltip/CasualIcon", true, 0, true, false, null) ; } } 
			public static string ExpertIcon { get{ return LocalizationManager.GetTranslation ("UI/Tooltip/ExpertIcon", true, 0, true, false, null) ; } } 
			public static string InventoryFull { get{ return LocalizationManager.GetTranslation ("UI/Tooltip/InventoryFull", true, 0, true, false, null) ; } } 
			public static string LeaveESC { get{ return LocalizationManager.GetTranslation ("UI/Tooltip/LeaveESC", true, 0, true, false, null) ; } } 
			public static string LootAll { get{ return LocalizationManager.GetTranslation ("UI/Tooltip/LootAll", true, 0, true, false, null) ; } } 
			public static string NotEnoughGold { get{ return LocalizationManager.GetTranslation ("UI/Tooltip/NotEnoughGold", true, 0, true, false, null) ; } }
            public static string KillReward { get { return LocalizationManager.GetTranslation("UI/Tooltip/KillReward", true, 0, true, false, null); } }
            public static string PassiveItem_Unchangeable { get { return LocalizationManager.GetTranslation("UI/Tooltip/PassiveItem_Unchangeable", true, 0, true, false, null); } } 
            /// <summary>
            /// Hopemode2, Hopemode3 and Hopemode1 are declared out of numeric order. Each reads its
            /// own key, so the order is irrelevant, and nothing here maps a mode number to a
            /// member.
            /// </summary>
            public static string Hopemode2 { get { return LocalizationManager.GetTranslation("UI/Tooltip/Hopemode2", true, 0, true, false, null); } }
            public static string Hopemode3 { get { return LocalizationManager.GetTranslation("UI/Tooltip/Hopemode3", true, 0, true, false, null); } }
            public static string Hopemode1 { get { return LocalizationManager.GetTranslation("UI/Tooltip/Hopemode1", true, 0, true, false, null); } }
        }
		/// <summary>
		/// Holds three terms under UI/ToolTip with a capital T: CharInfoOpen, LucyNeck and
		/// MapTooltip. A new tooltip term must go in whichever of the two near-identical classes
		/// has the key spelling that matches the term's path, since the two send different strings.
		/// </summary>
		public static class UI_ToolTip
		{
			public static string CharInfoOpen { get{ return LocalizationManager.GetTranslation ("UI/ToolTip/CharInfoOpen", true, 0, true, false, null) ; } } 
			public static string LucyNeck { get{ return LocalizationManager.GetTranslation ("UI/ToolTip/LucyNeck", true, 0, true, false, null) ; } } 
			public static string MapTooltip { get{ return LocalizationManager.GetTranslation ("UI/ToolTip/MapTooltip", true, 0, true, false, null) ; } } 
		}
	}
}
