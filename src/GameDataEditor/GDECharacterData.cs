/*
 * Holds one Character record from GDEDataManager's store in typed fields and keeps those fields in
 * step with the manager's saved values under the item key _key. Loading runs in two passes.
 * LoadFromDict first copies values from a data dictionary into the fields, then LoadFromSavedData
 * replaces each field with any saved value, keeping the dictionary value where nothing is saved.
 * Scalar and asset properties write to the manager as soon as they change, but the public lists
 * reach it only when their matching Set_ method is called. Role, Skills and FirstSkills hold
 * nested records, which UpdateCustomItems, the two clone methods and the reset methods visit in
 * turn.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    /// <summary>
    /// Each instance is bound to one item key: the inherited _key selects the manager entry that
    /// every write, read and reset below addresses, and LoadFromDict and LoadFromSavedData can
    /// rebind it to another key.
    /// </summary>
    public class GDECharacterData : IGDEData
    {
        /// <summary>
        /// Create a new GDECharacterData
        /// </summary>
        /// <param name="key">The key for this GDECharacterData</param>
        public GDECharacterData(string key) : base(key)
        { 
			// The base constructor runs before this line, so the key handed to base is in place
			// when the item is registered with GDEDataManager under this schema name and key.
			// ShallowClone builds its copy through this constructor.
			GDEDataManager.RegisterItem(this.SchemaName(), key);		
		}
		#region Common Keys
		/// <summary>
		/// Field names shared by the manager calls and the dictionaries. Every setter, Set_ method,
		/// SaveToDict, LoadFromDict, LoadFromSavedData and Reset_ method finds its field by one of
		/// these strings, so changing a string changes where that field is stored and read. They
		/// are static but not readonly, so reassigning one would move that field for every instance
		/// at once.
		/// </summary>
		private static string LockKey = "Lock";
		private static string OffKey = "Off";
		private static string nameKey = "name";
		private static string PassiveClassNameKey = "PassiveClassName";
		private static string PassiveNameKey = "PassiveName";
		private static string PassiveDesKey = "PassiveDes";
		private static string SelectInfoKey = "SelectInfo";
		private static string NameAfter1Key = "NameAfter1";
		private static string NameAfter2Key = "NameAfter2";
		private static string UnlockStringKey = "UnlockString";
		private static string MAXHPKey = "MAXHP";
		private static string ATKKey = "ATK";
		private static string DEFKey = "DEF";
		private static string CRIKey = "CRI";
		private static string DODGEKey = "DODGE";
		private static string HITKey = "HIT";
		private static string HIT_DOTKey = "HIT_DOT";
		private static string REGKey = "REG";
		private static string RES_CCKey = "RES_CC";
		private static string RES_DEBUFFKey = "RES_DEBUFF";
		private static string HIT_CCKey = "HIT_CC";
		private static string HIT_DEBUFFKey = "HIT_DEBUFF";
		private static string RES_DOTKey = "RES_DOT";
		private static string BattleCharKey = "BattleChar";
		private static string FaceOriginCharKey = "FaceOriginChar";
		private static string faceKey = "face";
		private static string PassiveIconKey = "PassiveIcon";
		private static string Illust_NoGlassKey = "Illust_NoGlass";
		private static string FullIllustKey = "FullIllust";
		private static string Face_NoGlassKey = "Face_NoGlass";
		private static string FullIllust_NoGlassKey = "FullIllust_NoGlass";
		private static string RoleKey = "Role";
		private static string Text_Battle_IdleKey = "Text_Battle_Idle";
		private static string Text_Battle_NDKey = "Text_Battle_ND";
		private static string Text_Battle_AllyNDKey = "Text_Battle_AllyND";
		private static string Text_Battle_KillKey = "Text_Battle_Kill";
		private static string Text_Battle_StartKey = "Text_Battle_Start";
		private static string Text_Battle_CriKey = "Text_Battle_Cri";
		private static string Text_Battle_HealedKey = "Text_Battle_Healed";
		private static string Text_Field_IdleKey = "Text_Field_Idle";
		private static string Text_Field_GetItemKey = "Text_Field_GetItem";
		private static string Text_Field_Potion_NKey = "Text_Field_Potion_N";
		private static string Text_Field_Potion_PKey = "Text_Field_Potion_P";
		private static string Text_CharacterKey = "Text_Character";
		private static string Text_PharosLeaderKey = "Text_PharosLeader";
		private static string CampSDKey = "CampSD";
		private static string SkillsKey = "Skills";
		private static string FirstSkillsKey = "FirstSkills";
		#endregion

		#region Variables
		/// <summary>
		/// Backing fields for the properties. Their starting values (false, a zero Vector2, null)
		/// stay in place until LoadFromDict or LoadFromSavedData runs. They are also the fallback
		/// LoadFromSavedData receives when it runs without a dictionary pass first.
		/// </summary>
		private bool _Lock = false;
		private bool _Off = false;
		private string _name;
		private string _PassiveClassName;
		private string _PassiveName;
		private string _PassiveDes;
		private string _SelectInfo;
		private string _NameAfter1;
		private string _NameAfter2;
		private string _UnlockString;
		/// <summary>
		/// Each stat is held as a Vector2 pair starting at (0,0). Nothing in this class reads the x
		/// or y component alone; the pair is always compared, saved, loaded and copied as a whole.
		/// </summary>
		private Vector2 _MAXHP = new Vector2(0,0);
		private Vector2 _ATK = new Vector2(0,0);
		private Vector2 _DEF = new Vector2(0,0);
		private Vector2 _CRI = new Vector2(0,0);
		private Vector2 _DODGE = new Vector2(0,0);
		private Vector2 _HIT = new Vector2(0,0);
		private Vector2 _HIT_DOT = new Vector2(0,0);
		private Vector2 _REG = new Vector2(0,0);
		private Vector2 _RES_CC = new Vector2(0,0);
		private Vector2 _RES_DEBUFF = new Vector2(0,0);
		private Vector2 _HIT_CC = new Vector2(0,0);
		private Vector2 _HIT_DEBUFF = new Vector2(0,0);
		private Vector2 _RES_DOT = new Vector2(0,0);
		/// <summary>
		/// Unity asset references start null. They are filled by the typed TryGet helpers in
		/// LoadFromDict and by GetUnityObject in LoadFromSavedData.
		/// </summary>
		private GameObject _BattleChar = null;
		private GameObject _FaceOriginChar = null;
		private Texture2D _face = null;
		private Texture2D _PassiveIcon = null;
		private Sprite _Illust_NoGlass = null;
		private Sprite _FullIllust = null;
		private Sprite _Face_NoGlass = null;
		private Sprite _FullIllust_NoGlass = null;
		/// <summary>
		/// Nested role record. LoadFromDict always replaces it with a new GDECharRoleData built
		/// from the key string stored under RoleKey. UpdateCustomItems uses it without a null
		/// check, so it must be set before that call.
		/// </summary>
		private GDECharRoleData _Role = null;
		/// <summary>
		/// These public lists have no guarding setters. Changing or replacing one affects only this
		/// object, and the manager learns of it only when the matching Set_ method below is called.
		/// They stay null until a load or reset assigns them.
		/// </summary>
		public List<string> Text_Battle_Idle;
		public List<string> Text_Battle_ND;
		public List<string> Text_Battle_AllyND;
		public List<string> Text_Battle_Kill;
		public List<string> Text_Battle_Start;
		public List<string> Text_Battle_Cri;
		public List<string> Text_Battle_Healed;
		public List<string> Text_Field_Idle;
		public List<string> Text_Field_GetItem;
		public List<string> Text_Field_Potion_N;
		public List<string> Text_Field_Potion_P;
		public List<string> Text_Character;
		public List<string> Text_PharosLeader;
		public List<Sprite> CampSD;
		/// <summary>
		/// Lists of nested skill records. The lists hold references, so ShallowClone shares these
		/// records with its copy, while DeepClone gives the copy clones of its own.
		/// </summary>
		public List<GDESkillData> Skills = null;
		public List<GDESkillData> FirstSkills = null;
		#endregion

		#region Accessors
		/// <summary>
		/// Every property below follows the same setter pattern: the backing field and the manager
		/// are written only when the new value differs, so assigning the current value makes no
		/// manager call. The getter returns the backing field and never asks the manager.
		/// </summary>
		public bool Lock
		{
			set
			{
				if(_Lock != value)
				{
					_Lock = value;
					// The value is saved under this item's key. A later LoadFromSavedData prefers
					// this saved value over whatever the dictionary pass supplied.
					GDEDataManager.SetBool(_key, LockKey, _Lock);
				}
			}
			get
			{
				return _Lock;
			}
		}

		/// <summary>
		/// Off is stored separately from Lock under OffKey; setting one never touches the other's
		/// field or saved value.
		/// </summary>
		public bool Off
		{
			set
			{
				if(_Off != value)
				{
					_Off = value;
					GDEDataManager.SetBool(_key, OffKey, _Off);
				}
			}
			get
			{
				return _Off;
			}
		}

		/// <summary>
		/// String != compares contents, so assigning an equal string from another source does not
		/// trigger a write. Assigning null over a non-null name does trigger one.
		/// </summary>
		public string name
		{
			set
			{
				if(_name != value)
				{
					_name = value;
					GDEDataManager.SetString(_key, nameKey, _name);
				}
			}
			get
			{
				return _name;
			}
		}

		public string PassiveClassName
		{
			set
			{
				if(_PassiveClassName != value)
				{
					_PassiveClassName = value;
					GDEDataManager.SetString(_key, PassiveClassNameKey, _PassiveClassName);
				}
			}
			get
			{
				return _PassiveClassName;
			}
		}

		public string PassiveName
		{
			set
			{
				if(_PassiveName != value)
				{
					_PassiveName = value;
					GDEDataManager.SetString(_key, PassiveNameKey, _PassiveName);
				}
			}
			get
			{
				return _PassiveName;
			}
		}

		public string PassiveDes
		{
			set
			{
				if(_PassiveDes != value)
				{
					_PassiveDes = value;
					GDEDataManager.SetString(_key, PassiveDesKey, _PassiveDes);
				}
			}
			get
			{
				return _PassiveDes;
			}
		}

		public string SelectInfo
		{
			set
			{
				if(_SelectInfo != value)
				{
					_SelectInfo = value;
					GDEDataManager.SetString(_key, SelectInfoKey, _SelectInfo);
				}
			}
			get
			{
				return _SelectInfo;
			}
		}

		public string NameAfter1
		{
			set
			{
				if(_NameAfter1 != value)
				{
					_NameAfter1 = value;
					GDEDataManager.SetString(_key, NameAfter1Key, _NameAfter1);
				}
			}
			get
			{
				return _NameAfter1;
			}
		}

		public string NameAfter2
		{
			set
			{
				if(_NameAfter2 != value)
				{
					_NameAfter2 = value;
					GDEDataManager.SetString(_key, NameAfter2Key, _NameAfter2);
				}
			}
			get
			{
				return _NameAfter2;
			}
		}

		public string UnlockString
		{
			set
			{
				if(_UnlockString != value)
				{
					_UnlockString = value;
					GDEDataManager.SetString(_key, UnlockStringKey, _UnlockString);
				}
			}
			get
			{
				return _UnlockString;
			}
		}

		/// <summary>
		/// Unity's Vector2 == and != compare within a small tolerance rather than exactly. A change
		/// too small to pass that test therefore leaves both the field and the saved value
		/// unchanged.
		/// </summary>
		public Vector2 MAXHP
		{
			set
			{
				if(_MAXHP != value)
				{
					_MAXHP = value;
					GDEDataManager.SetVector2(_key, MAXHPKey, _MAXHP);
				}
			}
			get
			{
				return _MAXHP;
			}
		}

		public Vector2 ATK
		{
			set
			{
				if(_ATK != value)
				{
					_ATK = value;
					GDEDataManager.SetVector2(_key, ATKKey, _ATK);
				}
			}
			get
			{
				return _ATK;
			}
		}

		public Vector2 DEF
		{
			set
			{
				if(_DEF != value)
				{
					_DEF = value;
					GDEDataManager.SetVector2(_key, DEFKey, _DEF);
				}
			}
			get
			{
				return _DEF;
			}
		}

		public Vector2 CRI
		{
			set
			{
				if(_CRI != value)
				{
					_CRI = value;
					GDEDataManager.SetVector2(_key, CRIKey, _CRI);
				}
			}
			get
			{
				return _CRI;
			}
		}

		/// <summary>
		/// DODGE and the other stat pairs each save under their own key, so changing one stat never
		/// rewrites another.
		/// </summary>
		public Vector2 DODGE
		{
			set
			{
				if(_DODGE != value)
				{
					_DODGE = value;
					GDEDataManager.SetVector2(_key, DODGEKey, _DODGE);
				}
			}
			get
			{
				return _DODGE;
			}
		}

		public Vector2 HIT
		{
			set
			{
				if(_HIT != value)
				{
					_HIT = value;
					GDEDataManager.SetVector2(_key, HITKey, _HIT);
				}
			}
			get
			{
				return _HIT;
			}
		}

		public Vector2 HIT_DOT
		{
			set
			{
				if(_HIT_DOT != value)
				{
					_HIT_DOT = value;
					GDEDataManager.SetVector2(_key, HIT_DOTKey, _HIT_DOT);
				}
			}
			get
			{
				return _HIT_DOT;
			}
		}

		public Vector2 REG
		{
			set
			{
				if(_REG != value)
				{
					_REG = value;
					GDEDataManager.SetVector2(_key, REGKey, _REG);
				}
			}
			get
			{
				return _REG;
			}
		}

		public Vector2 RES_CC
		{
			set
			{
				if(_RES_CC != value)
				{
					_RES_CC = value;
					GDEDataManager.SetVector2(_key, RES_CCKey, _RES_CC);
				}
			}
			get
			{
				return _RES_CC;
			}
		}

		public Vector2 RES_DEBUFF
		{
			set
			{
				if(_RES_DEBUFF != value)
				{
					_RES_DEBUFF = value;
					GDEDataManager.SetVector2(_key, RES_DEBUFFKey, _RES_DEBUFF);
				}
			}
			get
			{
				return _RES_DEBUFF;
			}
		}

		public Vector2 HIT_CC
		{
			set
			{
				if(_HIT_CC != value)
				{
					_HIT_CC = value;
					GDEDataManager.SetVector2(_key, HIT_CCKey, _HIT_CC);
				}
			}
			get
			{
				return _HIT_CC;
			}
		}

		public Vector2 HIT_DEBUFF
		{
			set
			{
				if(_HIT_DEBUFF != value)
				{
					_HIT_DEBUFF = value;
					GDEDataManager.SetVector2(_key, HIT_DEBUFFKey, _HIT_DEBUFF);
				}
			}
			get
			{
				return _HIT_DEBUFF;
			}
		}

		public Vector2 RES_DOT
		{
			set
			{
				if(_RES_DOT != value)
				{
					_RES_DOT = value;
					GDEDataManager.SetVector2(_key, RES_DOTKey, _RES_DOT);
				}
			}
			get
			{
				return _RES_DOT;
			}
		}

		/// <summary>
		/// UnityEngine.Object overloads != so that a destroyed object compares equal to null.
		/// Assigning null over a destroyed object therefore makes no manager call.
		/// </summary>
		public GameObject BattleChar
		{
			set
			{
				if(_BattleChar != value)
				{
					_BattleChar = value;
					// The object itself goes to SetUnityObject. ShallowClone separately copies the
					// string stored under this same key before it assigns the object to the copy.
					GDEDataManager.SetUnityObject<GameObject>(_key, BattleCharKey, _BattleChar);
				}
			}
			get
			{
				return _BattleChar;
			}
		}

		public GameObject FaceOriginChar
		{
			set
			{
				if(_FaceOriginChar != value)
				{
					_FaceOriginChar = value;
					GDEDataManager.SetUnityObject<GameObject>(_key, FaceOriginCharKey, _FaceOriginChar);
				}
			}
			get
			{
				return _FaceOriginChar;
			}
		}

		/// <summary>
		/// Texture2D assets follow the GameObject pattern above, saved through SetUnityObject with
		/// the Texture2D type argument.
		/// </summary>
		public Texture2D face
		{
			set
			{
				if(_face != value)
				{
					_face = value;
					GDEDataManager.SetUnityObject<Texture2D>(_key, faceKey, _face);
				}
			}
			get
			{
				return _face;
			}
		}

		/// <summary>
		/// PassiveIcon is saved only when the texture reference changes, and under PassiveIconKey
		/// rather than the key used for face.
		/// </summary>
		public Texture2D PassiveIcon
		{
			set
			{
				if(_PassiveIcon != value)
				{
					_PassiveIcon = value;
					GDEDataManager.SetUnityObject<Texture2D>(_key, PassiveIconKey, _PassiveIcon);
				}
			}
			get
			{
				return _PassiveIcon;
			}
		}

		public Sprite Illust_NoGlass
		{
			set
			{
				if(_Illust_NoGlass != value)
				{
					_Illust_NoGlass = value;
					GDEDataManager.SetUnityObject<Sprite>(_key, Illust_NoGlassKey, _Illust_NoGlass);
				}
			}
			get
			{
				return _Illust_NoGlass;
			}
		}

		/// <summary>
		/// All four Sprite properties share one pattern. Each saves through
		/// SetUnityObject&lt;Sprite&gt; under its own key, and ShallowClone copies each one
		/// together with the string stored under that key.
		/// </summary>
		public Sprite FullIllust
		{
			set
			{
				if(_FullIllust != value)
				{
					_FullIllust = value;
					GDEDataManager.SetUnityObject<Sprite>(_key, FullIllustKey, _FullIllust);
				}
			}
			get
			{
				return _FullIllust;
			}
		}

		public Sprite Face_NoGlass
		{
			set
			{
				if(_Face_NoGlass != value)
				{
					_Face_NoGlass = value;
					GDEDataManager.SetUnityObject<Sprite>(_key, Face_NoGlassKey, _Face_NoGlass);
				}
			}
			get
			{
				return _Face_NoGlass;
			}
		}

		public Sprite FullIllust_NoGlass
		{
			set
			{
				if(_FullIllust_NoGlass != value)
				{
					_FullIllust_NoGlass = value;
					GDEDataManager.SetUnityObject<Sprite>(_key, FullIllust_NoGlassKey, _FullIllust_NoGlass);
				}
			}
			get
			{
				return _FullIllust_NoGlass;
			}
		}

		/// <summary>
		/// This comparison uses whatever equality GDECharRoleData defines. On a change the record
		/// is saved through SetCustom under RoleKey.
		/// </summary>
		public GDECharRoleData Role
		{
			set
			{
				if(_Role != value)
				{
					_Role = value;
					GDEDataManager.SetCustom<GDECharRoleData>(_key, RoleKey, _Role);
				}
			}
			get
			{
				return _Role;
			}
		}
		/// <summary>
		/// Pushes the current Text_Battle_Idle list to the manager under its key. Call it after
		/// changing or replacing the list, because nothing else saves it; the same holds for every
		/// Set_ method below.
		/// </summary>
		public void Set_Text_Battle_Idle()
		{
			GDEDataManager.SetStringList(_key, Text_Battle_IdleKey, Text_Battle_Idle);		
		}
		public void Set_Text_Battle_ND()
		{
			GDEDataManager.SetStringList(_key, Text_Battle_NDKey, Text_Battle_ND);		
		}
		public void Set_Text_Battle_AllyND()
		{
			GDEDataManager.SetStringList(_key, Text_Battle_AllyNDKey, Text_Battle_AllyND);		
		}
		/// <summary>
		/// A Set_ method saves only its own list, so calling Set_Text_Battle_Kill leaves every
		/// other text list's saved value as it was.
		/// </summary>
		public void Set_Text_Battle_Kill()
		{
			GDEDataManager.SetStringList(_key, Text_Battle_KillKey, Text_Battle_Kill);		
		}
		public void Set_Text_Battle_Start()
		{
			GDEDataManager.SetStringList(_key, Text_Battle_StartKey, Text_Battle_Start);		
		}
		public void Set_Text_Battle_Cri()
		{
			GDEDataManager.SetStringList(_key, Text_Battle_CriKey, Text_Battle_Cri);		
		}
		public void Set_Text_Battle_Healed()
		{
			GDEDataManager.SetStringList(_key, Text_Battle_HealedKey, Text_Battle_Healed);		
		}
		public void Set_Text_Field_Idle()
		{
			GDEDataManager.SetStringList(_key, Text_Field_IdleKey, Text_Field_Idle);		
		}
		public void Set_Text_Field_GetItem()
		{
			GDEDataManager.SetStringList(_key, Text_Field_GetItemKey, Text_Field_GetItem);		
		}
		public void Set_Text_Field_Potion_N()
		{
			GDEDataManager.SetStringList(_key, Text_Field_Potion_NKey, Text_Field_Potion_N);		
		}
		public void Set_Text_Field_Potion_P()
		{
			GDEDataManager.SetStringList(_key, Text_Field_Potion_PKey, Text_Field_Potion_P);		
		}
		public void Set_Text_Character()
		{
			GDEDataManager.SetStringList(_key, Text_CharacterKey, Text_Character);		
		}
		public void Set_Text_PharosLeader()
		{
			GDEDataManager.SetStringList(_key, Text_PharosLeaderKey, Text_PharosLeader);		
		}
		/// <summary>
		/// The sprites are saved as a list of Unity objects. ShallowClone copies the string list
		/// stored under CampSDKey to the copy before calling this on it.
		/// </summary>
		public void Set_CampSD()
		{
			GDEDataManager.SetUnityObjectList<Sprite>(_key, CampSDKey, CampSD);		
		}
		/// <summary>
		/// Saves the nested skill records through SetCustomList. DeepClone calls it again after
		/// swapping in cloned records, so the saved list then refers to the clones.
		/// </summary>
		public void Set_Skills()
		{
			GDEDataManager.SetCustomList<GDESkillData>(_key, SkillsKey, Skills);		
		}
		public void Set_FirstSkills()
		{
			GDEDataManager.SetCustomList<GDESkillData>(_key, FirstSkillsKey, FirstSkills);		
		}
		#endregion

		#region Save/Load
		/// <summary>
		/// Builds a flat dictionary of the whole record. It begins with the schema tag "Character"
		/// under _gdeSchema, then merges in each value's ToGDEDict result for its field name.
		/// Scalars and assets are read through the getters, so the output reflects the in-memory
		/// fields rather than what the manager has saved.
		/// </summary>
		public override Dictionary<string, object> SaveToDict()
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			// The schema tag is the only entry added with Add; every other entry goes through
			// Merge.
			dict.Add("_gdeSchema", "Character");
			dict.Merge(true, Lock.ToGDEDict(LockKey));
			dict.Merge(true, Off.ToGDEDict(OffKey));
			dict.Merge(true, name.ToGDEDict(nameKey));
			dict.Merge(true, PassiveClassName.ToGDEDict(PassiveClassNameKey));
			dict.Merge(true, PassiveName.ToGDEDict(PassiveNameKey));
			dict.Merge(true, PassiveDes.ToGDEDict(PassiveDesKey));
			dict.Merge(true, SelectInfo.ToGDEDict(SelectInfoKey));
			dict.Merge(true, NameAfter1.ToGDEDict(NameAfter1Key));
			dict.Merge(true, NameAfter2.ToGDEDict(NameAfter2Key));
			dict.Merge(true, UnlockString.ToGDEDict(UnlockStringKey));
			dict.Merge(true, MAXHP.ToGDEDict(MAXHPKey));
			dict.Merge(true, ATK.ToGDEDict(ATKKey));
			dict.Merge(true, DEF.ToGDEDict(DEFKey));
			dict.Merge(true, CRI.ToGDEDict(CRIKey));
			dict.Merge(true, DODGE.ToGDEDict(DODGEKey));
			dict.Merge(true, HIT.ToGDEDict(HITKey));
			dict.Merge(true, HIT_DOT.ToGDEDict(HIT_DOTKey));
			dict.Merge(true, REG.ToGDEDict(REGKey));
			dict.Merge(true, RES_CC.ToGDEDict(RES_CCKey));
			dict.Merge(true, RES_DEBUFF.ToGDEDict(RES_DEBUFFKey));
			dict.Merge(true, HIT_CC.ToGDEDict(HIT_CCKey));
			dict.Merge(true, HIT_DEBUFF.ToGDEDict(HIT_DEBUFFKey));
			dict.Merge(true, RES_DOT.ToGDEDict(RES_DOTKey));
			dict.Merge(true, BattleChar.ToGDEDict(BattleCharKey));
			dict.Merge(true, FaceOriginChar.ToGDEDict(FaceOriginCharKey));
			dict.Merge(true, face.ToGDEDict(faceKey));
			dict.Merge(true, PassiveIcon.ToGDEDict(PassiveIconKey));
			dict.Merge(true, Illust_NoGlass.ToGDEDict(Illust_NoGlassKey));
			dict.Merge(true, FullIllust.ToGDEDict(FullIllustKey));
			dict.Merge(true, Face_NoGlass.ToGDEDict(Face_NoGlassKey));
			dict.Merge(true, FullIllust_NoGlass.ToGDEDict(FullIllust_NoGlassKey));
			// The text lists are passed as they stand, including null if they were never loaded;
			// the ToGDEDict extension receives that value directly.
			dict.Merge(true, Text_Battle_Idle.ToGDEDict(Text_Battle_IdleKey));
			dict.Merge(true, Text_Battle_ND.ToGDEDict(Text_Battle_NDKey));
			dict.Merge(true, Text_Battle_AllyND.ToGDEDict(Text_Battle_AllyNDKey));
			dict.Merge(true, Text_Battle_Kill.ToGDEDict(Text_Battle_KillKey));
			dict.Merge(true, Text_Battle_Start.ToGDEDict(Text_Battle_StartKey));
			dict.Merge(true, Text_Battle_Cri.ToGDEDict(Text_Battle_CriKey));
			dict.Merge(true, Text_Battle_Healed.ToGDEDict(Text_Battle_HealedKey));
			dict.Merge(true, Text_Field_Idle.ToGDEDict(Text_Field_IdleKey));
			dict.Merge(true, Text_Field_GetItem.ToGDEDict(Text_Field_GetItemKey));
			dict.Merge(true, Text_Field_Potion_N.ToGDEDict(Text_Field_Potion_NKey));
			dict.Merge(true, Text_Field_Potion_P.ToGDEDict(Text_Field_Potion_PKey));
			dict.Merge(true, Text_Character.ToGDEDict(Text_CharacterKey));
			dict.Merge(true, Text_PharosLeader.ToGDEDict(Text_PharosLeaderKey));
			dict.Merge(true, CampSD.ToGDEDict(CampSDKey));
			// Role and the two skill lists are passed to ToGDEDict as nested records, and those
			// extensions decide what each one contributes.
			dict.Merge(true, Role.ToGDEDict(RoleKey));
			dict.Merge(true, Skills.ToGDEDict(SkillsKey));
			dict.Merge(true, FirstSkills.ToGDEDict(FirstSkillsKey));
			return dict;
		}

		/// <summary>
		/// Update the keys on referenced objects
		/// </summary>
		/// <param name="rebuildKeyList">Rebuild the referenced key list</param>
		public override void UpdateCustomItems(bool rebuildKeyList = false)
		{

			// Walks the nested records depth-first. Each record goes to UpdateItem with the same
			// rebuildKeyList flag and is then asked to update its own nested items. _Role is
			// dereferenced without a null check, so it must already be set, as LoadFromDict always
			// ensures.
			GDEDataManager.UpdateItem(_Role, rebuildKeyList);			
            _Role.UpdateCustomItems(rebuildKeyList);
			// Null skill lists are skipped. With three skills, UpdateItem and UpdateCustomItems
			// each run three times, in list order.
			if(Skills != null)
			{
				for(int i=0; i<Skills.Count; i++)
				{	
					GDEDataManager.UpdateItem(Skills[i], rebuildKeyList);
					Skills[i].UpdateCustomItems(rebuildKeyList);
				}
			}
			if(FirstSkills != null)
			{
				for(int i=0; i<FirstSkills.Count; i++)
				{	
					GDEDataManager.UpdateItem(FirstSkills[i], rebuildKeyList);
					FirstSkills[i].UpdateCustomItems(rebuildKeyList);
				}
			}
		}

		/// <summary>
		/// Load this item from a dictionary. 
		/// 
		/// If no dictionary given, loads from save data.
		/// 
		/// If no save data, defaults to data from the data file
		/// </summary>
		/// <param name="dataKey">The key for this data. Overrides the _key on this object.</param> 
		/// <param name="dict">The data dictionary</param> 
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			// The key is taken from the argument first, so both passes below address the manager
			// under dataKey even if this object was built with a different key.
			_key = dataKey;
			// With no dictionary, only saved data is read, and every field keeps its current value
			// wherever nothing is saved.
			if(dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
			
			// First pass: copy each field from the dictionary. These out arguments write the
			// backing fields directly and bypass the setters, so nothing is sent to the manager
			// while loading.
			dict.TryGetBool(LockKey, out _Lock);
			dict.TryGetBool(OffKey, out _Off);
			dict.TryGetString(nameKey, out _name);
			dict.TryGetString(PassiveClassNameKey, out _PassiveClassName);
			dict.TryGetString(PassiveNameKey, out _PassiveName);
			dict.TryGetString(PassiveDesKey, out _PassiveDes);
			dict.TryGetString(SelectInfoKey, out _SelectInfo);
			dict.TryGetString(NameAfter1Key, out _NameAfter1);
			dict.TryGetString(NameAfter2Key, out _NameAfter2);
			dict.TryGetString(UnlockStringKey, out _UnlockString);
			dict.TryGetVector2(MAXHPKey, out _MAXHP);
			dict.TryGetVector2(ATKKey, out _ATK);
			dict.TryGetVector2(DEFKey, out _DEF);
			dict.TryGetVector2(CRIKey, out _CRI);
			dict.TryGetVector2(DODGEKey, out _DODGE);
			dict.TryGetVector2(HITKey, out _HIT);
			dict.TryGetVector2(HIT_DOTKey, out _HIT_DOT);
			dict.TryGetVector2(REGKey, out _REG);
			dict.TryGetVector2(RES_CCKey, out _RES_CC);
			dict.TryGetVector2(RES_DEBUFFKey, out _RES_DEBUFF);
			dict.TryGetVector2(HIT_CCKey, out _HIT_CC);
			dict.TryGetVector2(HIT_DEBUFFKey, out _HIT_DEBUFF);
			dict.TryGetVector2(RES_DOTKey, out _RES_DOT);
			dict.TryGetGameObject(BattleCharKey, out _BattleChar);
			dict.TryGetGameObject(FaceOriginCharKey, out _FaceOriginChar);
			dict.TryGetTexture2D(faceKey, out _face);
			dict.TryGetTexture2D(PassiveIconKey, out _PassiveIcon);
			dict.TryGetSprite(Illust_NoGlassKey, out _Illust_NoGlass);
			dict.TryGetSprite(FullIllustKey, out _FullIllust);
			dict.TryGetSprite(Face_NoGlassKey, out _Face_NoGlass);
			dict.TryGetSprite(FullIllust_NoGlassKey, out _FullIllust_NoGlass);
			// Role is stored as a key string. A new GDECharRoleData is built from that key,
			// replacing any earlier Role object rather than updating it.
			string _RoleKey = "";
			dict.TryGetString(RoleKey, out _RoleKey);
			_Role = new GDECharRoleData(_RoleKey);
			// Each list field is replaced by the list read from the dictionary, so a reference
			// taken from an earlier load no longer points at this object's list.
			dict.TryGetStringList(Text_Battle_IdleKey, out Text_Battle_Idle);
			dict.TryGetStringList(Text_Battle_NDKey, out Text_Battle_ND);
			dict.TryGetStringList(Text_Battle_AllyNDKey, out Text_Battle_AllyND);
			dict.TryGetStringList(Text_Battle_KillKey, out Text_Battle_Kill);
			dict.TryGetStringList(Text_Battle_StartKey, out Text_Battle_Start);
			dict.TryGetStringList(Text_Battle_CriKey, out Text_Battle_Cri);
			dict.TryGetStringList(Text_Battle_HealedKey, out Text_Battle_Healed);
			dict.TryGetStringList(Text_Field_IdleKey, out Text_Field_Idle);
			dict.TryGetStringList(Text_Field_GetItemKey, out Text_Field_GetItem);
			dict.TryGetStringList(Text_Field_Potion_NKey, out Text_Field_Potion_N);
			dict.TryGetStringList(Text_Field_Potion_PKey, out Text_Field_Potion_P);
			dict.TryGetStringList(Text_CharacterKey, out Text_Character);
			dict.TryGetStringList(Text_PharosLeaderKey, out Text_PharosLeader);
			dict.TryGetSpriteList(CampSDKey, out CampSD);
			// Skill records are rebuilt from the dictionary by the generic custom-list reader for
			// GDESkillData.
			dict.TryGetCustomList<GDESkillData>(SkillsKey, out Skills);
			dict.TryGetCustomList<GDESkillData>(FirstSkillsKey, out FirstSkills);
			// Second pass: saved values override the dictionary. For example, if the dictionary
			// gives ATK (10,12) and (15,12) is saved for dataKey, ATK ends as (15,12); with
			// nothing saved it stays (10,12).
			LoadFromSavedData(dataKey);
		}

		/// <summary>
		/// Reads every field from the manager's saved data for dataKey, passing the field's current
		/// value as the fallback. Called directly, without LoadFromDict first, it leaves unsaved
		/// fields at whatever they held before, not at dictionary defaults.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
			// _key is replaced here too, so a direct call also rebinds this object to dataKey.
			_key = dataKey;
			
			// Because each line passes the field's own current value as the default, a field keeps
			// the value from the dictionary pass when nothing is saved for it.
			_Lock = GDEDataManager.GetBool(_key, LockKey, _Lock);
			_Off = GDEDataManager.GetBool(_key, OffKey, _Off);
			_name = GDEDataManager.GetString(_key, nameKey, _name);
			_PassiveClassName = GDEDataManager.GetString(_key, PassiveClassNameKey, _PassiveClassName);
			_PassiveName = GDEDataManager.GetString(_key, PassiveNameKey, _PassiveName);
			_PassiveDes = GDEDataManager.GetString(_key, PassiveDesKey, _PassiveDes);
			_SelectInfo = GDEDataManager.GetString(_key, SelectInfoKey, _SelectInfo);
			_NameAfter1 = GDEDataManager.GetString(_key, NameAfter1Key, _NameAfter1);
			_NameAfter2 = GDEDataManager.GetString(_key, NameAfter2Key, _NameAfter2);
			_UnlockString = GDEDataManager.GetString(_key, UnlockStringKey, _UnlockString);
			_MAXHP = GDEDataManager.GetVector2(_key, MAXHPKey, _MAXHP);
			_ATK = GDEDataManager.GetVector2(_key, ATKKey, _ATK);
			_DEF = GDEDataManager.GetVector2(_key, DEFKey, _DEF);
			_CRI = GDEDataManager.GetVector2(_key, CRIKey, _CRI);
			_DODGE = GDEDataManager.GetVector2(_key, DODGEKey, _DODGE);
			_HIT = GDEDataManager.GetVector2(_key, HITKey, _HIT);
			_HIT_DOT = GDEDataManager.GetVector2(_key, HIT_DOTKey, _HIT_DOT);
			_REG = GDEDataManager.GetVector2(_key, REGKey, _REG);
			_RES_CC = GDEDataManager.GetVector2(_key, RES_CCKey, _RES_CC);
			_RES_DEBUFF = GDEDataManager.GetVector2(_key, RES_DEBUFFKey, _RES_DEBUFF);
			_HIT_CC = GDEDataManager.GetVector2(_key, HIT_CCKey, _HIT_CC);
			_HIT_DEBUFF = GDEDataManager.GetVector2(_key, HIT_DEBUFFKey, _HIT_DEBUFF);
			_RES_DOT = GDEDataManager.GetVector2(_key, RES_DOTKey, _RES_DOT);
			// Asset fields use GetUnityObject with the same type arguments the setters use when
			// saving: GameObject, then Texture2D, then Sprite.
			_BattleChar = GDEDataManager.GetUnityObject<GameObject>(_key, BattleCharKey, _BattleChar);
			_FaceOriginChar = GDEDataManager.GetUnityObject<GameObject>(_key, FaceOriginCharKey, _FaceOriginChar);
			_face = GDEDataManager.GetUnityObject<Texture2D>(_key, faceKey, _face);
			_PassiveIcon = GDEDataManager.GetUnityObject<Texture2D>(_key, PassiveIconKey, _PassiveIcon);
			_Illust_NoGlass = GDEDataManager.GetUnityObject<Sprite>(_key, Illust_NoGlassKey, _Illust_NoGlass);
			_FullIllust = GDEDataManager.GetUnityObject<Sprite>(_key, FullIllustKey, _FullIllust);
			_Face_NoGlass = GDEDataManager.GetUnityObject<Sprite>(_key, Face_NoGlassKey, _Face_NoGlass);
			_FullIllust_NoGlass = GDEDataManager.GetUnityObject<Sprite>(_key, FullIllust_NoGlassKey, _FullIllust_NoGlass);
			// Role is read with the current Role as fallback. Unlike LoadFromDict, this pass does
			// not build a new Role from a key string itself.
			_Role = GDEDataManager.GetCustom<GDECharRoleData>(_key, RoleKey, _Role);
			Text_Battle_Idle = GDEDataManager.GetStringList(_key, Text_Battle_IdleKey, Text_Battle_Idle);			
			Text_Battle_ND = GDEDataManager.GetStringList(_key, Text_Battle_NDKey, Text_Battle_ND);			
			Text_Battle_AllyND = GDEDataManager.GetStringList(_key, Text_Battle_AllyNDKey, Text_Battle_AllyND);			
			Text_Battle_Kill = GDEDataManager.GetStringList(_key, Text_Battle_KillKey, Text_Battle_Kill);			
			Text_Battle_Start = GDEDataManager.GetStringList(_key, Text_Battle_StartKey, Text_Battle_Start);			
			Text_Battle_Cri = GDEDataManager.GetStringList(_key, Text_Battle_CriKey, Text_Battle_Cri);			
			Text_Battle_Healed = GDEDataManager.GetStringList(_key, Text_Battle_HealedKey, Text_Battle_Healed);			
			Text_Field_Idle = GDEDataManager.GetStringList(_key, Text_Field_IdleKey, Text_Field_Idle);			
			Text_Field_GetItem = GDEDataManager.GetStringList(_key, Text_Field_GetItemKey, Text_Field_GetItem);			
			Text_Field_Potion_N = GDEDataManager.GetStringList(_key, Text_Field_Potion_NKey, Text_Field_Potion_N);			
			Text_Field_Potion_P = GDEDataManager.GetStringList(_key, Text_Field_Potion_PKey, Text_Field_Potion_P);			
			Text_Character = GDEDataManager.GetStringList(_key, Text_CharacterKey, Text_Character);			
			Text_PharosLeader = GDEDataManager.GetStringList(_key, Text_PharosLeaderKey, Text_PharosLeader);			
			// CampSD is read as a Sprite list, matching SetUnityObjectList<Sprite> in Set_CampSD.
			CampSD = GDEDataManager.GetUnityObjectList<Sprite>(_key, CampSDKey, CampSD);			
			Skills = GDEDataManager.GetCustomList<GDESkillData>(_key, SkillsKey, Skills);
			FirstSkills = GDEDataManager.GetCustomList<GDESkillData>(_key, FirstSkillsKey, FirstSkills);
		}
		/// <summary>
		/// Shallow-clone this data item. Returns a GDECharacterData
		/// with exactly the same key and values as this item.
		/// 
		/// This is a Shallow clone, so any referenced keys (like
		/// CustomData references) will be copied over but WILL NOT
		/// be cloned and those references will instead point the the
		/// original data's cloned values.
		/// 
		/// This data item is not added to the data list, so the clone
		/// will need to be added manually. 
		/// 
		/// The clone's key will be an auto-generated GUID.
		/// </summary>
		public	GDECharacterData ShallowClone()
		{
			// The copy gets a fresh GUID string as its key, so it never reads this item's saved
			// values; the constructor registers that key.
			string key = System.Guid.NewGuid().ToString();
			GDECharacterData data = new GDECharacterData(key);
			// Scalars go through the copy's setters, which save only values that differ from the
			// copy's starting state. Copying Lock true saves it for the copy, but Lock false or an
			// ATK of (0,0) matches the start value and is never written.
			data.Lock = Lock;
			data.Off = Off;
			data.name = name;
			data.PassiveClassName = PassiveClassName;
			data.PassiveName = PassiveName;
			data.PassiveDes = PassiveDes;
			data.SelectInfo = SelectInfo;
			data.NameAfter1 = NameAfter1;
			data.NameAfter2 = NameAfter2;
			data.UnlockString = UnlockString;
			data.MAXHP = MAXHP;
			data.ATK = ATK;
			data.DEF = DEF;
			data.CRI = CRI;
			data.DODGE = DODGE;
			data.HIT = HIT;
			data.HIT_DOT = HIT_DOT;
			data.REG = REG;
			data.RES_CC = RES_CC;
			data.RES_DEBUFF = RES_DEBUFF;
			data.HIT_CC = HIT_CC;
			data.HIT_DEBUFF = HIT_DEBUFF;
			data.RES_DOT = RES_DOT;
			// Asset fields need both the string stored for them in this item's manager dictionary
			// and the object. Each string is read from d and written under the copy's key before
			// the object is assigned, and the setter then saves the object through SetUnityObject.
			Dictionary<string, object> d;
            // d is fetched for this item's key (_key), not for the copy's key, because the strings
            // must come from the source.
            GDEDataManager.Get(_key, out d);
			string str;
			// str is reused for every asset key; each TryGetString call overwrites it before it is
			// written to the copy.
			d.TryGetString(BattleCharKey, out str);
			GDEDataManager.SetString(data.Key, BattleCharKey, str);
			data.BattleChar = BattleChar;
			d.TryGetString(FaceOriginCharKey, out str);
			GDEDataManager.SetString(data.Key, FaceOriginCharKey, str);
			data.FaceOriginChar = FaceOriginChar;
			d.TryGetString(faceKey, out str);
			GDEDataManager.SetString(data.Key, faceKey, str);
			data.face = face;
			d.TryGetString(PassiveIconKey, out str);
			GDEDataManager.SetString(data.Key, PassiveIconKey, str);
			data.PassiveIcon = PassiveIcon;
			d.TryGetString(Illust_NoGlassKey, out str);
			GDEDataManager.SetString(data.Key, Illust_NoGlassKey, str);
			data.Illust_NoGlass = Illust_NoGlass;
			d.TryGetString(FullIllustKey, out str);
			GDEDataManager.SetString(data.Key, FullIllustKey, str);
			data.FullIllust = FullIllust;
			d.TryGetString(Face_NoGlassKey, out str);
			GDEDataManager.SetString(data.Key, Face_NoGlassKey, str);
			data.Face_NoGlass = Face_NoGlass;
			d.TryGetString(FullIllust_NoGlassKey, out str);
			GDEDataManager.SetString(data.Key, FullIllust_NoGlassKey, str);
			data.FullIllust_NoGlass = FullIllust_NoGlass;
			// Role is copied by reference, so both items point at the same role object; this
			// shared reference is what makes the clone shallow.
			data.Role = Role;
			// Each text list is copied into a new List, so later edits to one item's list leave
			// the other's alone, though the strings are shared. new List<T>(source) throws
			// ArgumentNullException for a null source, so every list must be loaded before
			// cloning. Each copy is then saved with its Set_ method.
			data.Text_Battle_Idle = new List<string>(Text_Battle_Idle);			
			data.Set_Text_Battle_Idle();
			data.Text_Battle_ND = new List<string>(Text_Battle_ND);			
			data.Set_Text_Battle_ND();
			data.Text_Battle_AllyND = new List<string>(Text_Battle_AllyND);			
			data.Set_Text_Battle_AllyND();
			data.Text_Battle_Kill = new List<string>(Text_Battle_Kill);			
			data.Set_Text_Battle_Kill();
			data.Text_Battle_Start = new List<string>(Text_Battle_Start);			
			data.Set_Text_Battle_Start();
			data.Text_Battle_Cri = new List<string>(Text_Battle_Cri);			
			data.Set_Text_Battle_Cri();
			data.Text_Battle_Healed = new List<string>(Text_Battle_Healed);			
			data.Set_Text_Battle_Healed();
			data.Text_Field_Idle = new List<string>(Text_Field_Idle);			
			data.Set_Text_Field_Idle();
			data.Text_Field_GetItem = new List<string>(Text_Field_GetItem);			
			data.Set_Text_Field_GetItem();
			data.Text_Field_Potion_N = new List<string>(Text_Field_Potion_N);			
			data.Set_Text_Field_Potion_N();
			data.Text_Field_Potion_P = new List<string>(Text_Field_Potion_P);			
			data.Set_Text_Field_Potion_P();
			data.Text_Character = new List<string>(Text_Character);			
			data.Set_Text_Character();
			data.Text_PharosLeader = new List<string>(Text_PharosLeader);			
			data.Set_Text_PharosLeader();
			// CampSD is handled like the single assets. The string list stored under CampSDKey in
			// this item's dictionary is copied to the copy's key first, and then the sprite list
			// is copied and saved.
			List<string> imageKeys;
            d.TryGetStringList(CampSDKey, out imageKeys);
			GDEDataManager.SetStringList(data.Key, CampSDKey, imageKeys);
			data.CampSD = new List<Sprite>(CampSD);			
			data.Set_CampSD();
			// These are new lists that hold the same GDESkillData objects as this item; DeepClone
			// later replaces them with lists of clones.
			data.Skills = new List<GDESkillData>(Skills);			
			data.Set_Skills();
			data.FirstSkills = new List<GDESkillData>(FirstSkills);			
			data.Set_FirstSkills();
			// The copy has its own key and its own list instances, but it shares the Role object
			// and the skill records with this item.
			return data;
		}
		/// <summary>
		/// Deep-clones this data item. This is very similar to a normal Clone (Shallow Clone),
		/// however this will always generate new data for any GDEData reference types (CustomData, 
		/// References, etc.) to ensure clean separation across data items.
		/// 
		/// This is useful when you need to take a flat data item but need an exact clone that can
		/// be modified without worry of overwriting the base data item's values.
		/// </summary>
		public	GDECharacterData DeepClone()
		{
			// Starts from a shallow copy and replaces only the shared nested records. The scalars,
			// assets and text lists from ShallowClone are kept as they are.
			GDECharacterData data = ShallowClone();

			// The copy gets its own deep copy of Role, saved through the Role setter if it differs
			// from the shared Role that ShallowClone assigned.
			data.Role = Role.DeepClone();
			// A fresh list is always created, so a null Skills gives the copy an empty list. With
			// two skills, the copy ends with two new records, each produced by DeepClone and cast
			// back to GDESkillData.
			data.Skills = new List<GDESkillData>(); 
			if(Skills != null)
			{
				foreach(var item in Skills)
				{
					data.Skills.Add((GDESkillData)item.DeepClone());
				}
			}
			// Saving here replaces the list ShallowClone saved, which still referred to this
			// item's own records.
			data.Set_Skills();
			data.FirstSkills = new List<GDESkillData>(); 
			if(FirstSkills != null)
			{
				foreach(var item in FirstSkills)
				{
					data.FirstSkills.Add((GDESkillData)item.DeepClone());
				}
			}
			// FirstSkills is cloned and saved the same way as Skills, into its own fresh list.
			data.Set_FirstSkills();
			return data;
		}

		#endregion
		#region Resetters
		/// <summary>
		/// Every Reset_ method uses the same two steps: ResetToDefault clears the saved value for
		/// one field, then the field is read back from the dictionary the manager returns for this
		/// key. The field is written directly, not through the setter, so the reset makes no Set
		/// call of its own.
		/// </summary>
		public void Reset_Lock()
		{            
            GDEDataManager.ResetToDefault(_key, LockKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            // Whatever d holds under LockKey after the reset becomes the value of _Lock.
            d.TryGetBool(LockKey, out _Lock);
		}
		public void Reset_Off()
		{            
            GDEDataManager.ResetToDefault(_key, OffKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetBool(OffKey, out _Off);
		}
		public void Reset_name()
		{            
            GDEDataManager.ResetToDefault(_key, nameKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetString(nameKey, out _name);
		}
		public void Reset_PassiveClassName()
		{            
            GDEDataManager.ResetToDefault(_key, PassiveClassNameKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetString(PassiveClassNameKey, out _PassiveClassName);
		}
		public void Reset_PassiveName()
		{            
            GDEDataManager.ResetToDefault(_key, PassiveNameKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetString(PassiveNameKey, out _PassiveName);
		}
		public void Reset_PassiveDes()
		{            
            GDEDataManager.ResetToDefault(_key, PassiveDesKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetString(PassiveDesKey, out _PassiveDes);
		}
		public void Reset_SelectInfo()
		{            
            GDEDataManager.ResetToDefault(_key, SelectInfoKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetString(SelectInfoKey, out _SelectInfo);
		}
		public void Reset_NameAfter1()
		{            
            GDEDataManager.ResetToDefault(_key, NameAfter1Key);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetString(NameAfter1Key, out _NameAfter1);
		}
		public void Reset_NameAfter2()
		{            
            GDEDataManager.ResetToDefault(_key, NameAfter2Key);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetString(NameAfter2Key, out _NameAfter2);
		}
		public void Reset_UnlockString()
		{            
            GDEDataManager.ResetToDefault(_key, UnlockStringKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetString(UnlockStringKey, out _UnlockString);
		}
		/// <summary>
		/// Only MAXHP is affected; the other stat pairs keep their current and saved values until
		/// their own resetters run.
		/// </summary>
		public void Reset_MAXHP()
		{            
            GDEDataManager.ResetToDefault(_key, MAXHPKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetVector2(MAXHPKey, out _MAXHP);
		}
		public void Reset_ATK()
		{            
            GDEDataManager.ResetToDefault(_key, ATKKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetVector2(ATKKey, out _ATK);
		}
		public void Reset_DEF()
		{            
            GDEDataManager.ResetToDefault(_key, DEFKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetVector2(DEFKey, out _DEF);
		}
		public void Reset_CRI()
		{            
            GDEDataManager.ResetToDefault(_key, CRIKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetVector2(CRIKey, out _CRI);
		}
		public void Reset_DODGE()
		{            
            GDEDataManager.ResetToDefault(_key, DODGEKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetVector2(DODGEKey, out _DODGE);
		}
		public void Reset_HIT()
		{            
            GDEDataManager.ResetToDefault(_key, HITKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetVector2(HITKey, out _HIT);
		}
		public void Reset_HIT_DOT()
		{            
            GDEDataManager.ResetToDefault(_key, HIT_DOTKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetVector2(HIT_DOTKey, out _HIT_DOT);
		}
		public void Reset_REG()
		{            
            GDEDataManager.ResetToDefault(_key, REGKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetVector2(REGKey, out _REG);
		}
		public void Reset_RES_CC()
		{            
            GDEDataManager.ResetToDefault(_key, RES_CCKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetVector2(RES_CCKey, out _RES_CC);
		}
		public void Reset_RES_DEBUFF()
		{            
            GDEDataManager.ResetToDefault(_key, RES_DEBUFFKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetVector2(RES_DEBUFFKey, out _RES_DEBUFF);
		}
		public void Reset_HIT_CC()
		{            
            GDEDataManager.ResetToDefault(_key, HIT_CCKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetVector2(HIT_CCKey, out _HIT_CC);
		}
		public void Reset_HIT_DEBUFF()
		{            
            GDEDataManager.ResetToDefault(_key, HIT_DEBUFFKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetVector2(HIT_DEBUFFKey, out _HIT_DEBUFF);
		}
		public void Reset_RES_DOT()
		{            
            GDEDataManager.ResetToDefault(_key, RES_DOTKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetVector2(RES_DOTKey, out _RES_DOT);
		}
		/// <summary>
		/// Asset fields are read back with the typed TryGet helpers: a GameObject here, and a
		/// Texture2D or Sprite in the resetters that follow.
		/// </summary>
		public void Reset_BattleChar()
		{            
            GDEDataManager.ResetToDefault(_key, BattleCharKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetGameObject(BattleCharKey, out _BattleChar);
		}
		public void Reset_FaceOriginChar()
		{            
            GDEDataManager.ResetToDefault(_key, FaceOriginCharKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetGameObject(FaceOriginCharKey, out _FaceOriginChar);
		}
		public void Reset_face()
		{            
            GDEDataManager.ResetToDefault(_key, faceKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetTexture2D(faceKey, out _face);
		}
		public void Reset_PassiveIcon()
		{            
            GDEDataManager.ResetToDefault(_key, PassiveIconKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetTexture2D(PassiveIconKey, out _PassiveIcon);
		}
		public void Reset_Illust_NoGlass()
		{            
            GDEDataManager.ResetToDefault(_key, Illust_NoGlassKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetSprite(Illust_NoGlassKey, out _Illust_NoGlass);
		}
		public void Reset_FullIllust()
		{            
            GDEDataManager.ResetToDefault(_key, FullIllustKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetSprite(FullIllustKey, out _FullIllust);
		}
		public void Reset_Face_NoGlass()
		{            
            GDEDataManager.ResetToDefault(_key, Face_NoGlassKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetSprite(Face_NoGlassKey, out _Face_NoGlass);
		}
		public void Reset_FullIllust_NoGlass()
		{            
            GDEDataManager.ResetToDefault(_key, FullIllust_NoGlassKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetSprite(FullIllust_NoGlassKey, out _FullIllust_NoGlass);
		}
		/// <summary>
		/// The list field is replaced with the value read from d, so a list obtained from
		/// Text_Battle_Idle before the reset is no longer the one this object uses.
		/// </summary>
		public void Reset_Text_Battle_Idle()
		{            
            GDEDataManager.ResetToDefault(_key, Text_Battle_IdleKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetStringList(Text_Battle_IdleKey, out Text_Battle_Idle);
		}
		public void Reset_Text_Battle_ND()
		{            
            GDEDataManager.ResetToDefault(_key, Text_Battle_NDKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetStringList(Text_Battle_NDKey, out Text_Battle_ND);
		}
		public void Reset_Text_Battle_AllyND()
		{            
            GDEDataManager.ResetToDefault(_key, Text_Battle_AllyNDKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetStringList(Text_Battle_AllyNDKey, out Text_Battle_AllyND);
		}
		public void Reset_Text_Battle_Kill()
		{            
            GDEDataManager.ResetToDefault(_key, Text_Battle_KillKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetStringList(Text_Battle_KillKey, out Text_Battle_Kill);
		}
		public void Reset_Text_Battle_Start()
		{            
            GDEDataManager.ResetToDefault(_key, Text_Battle_StartKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetStringList(Text_Battle_StartKey, out Text_Battle_Start);
		}
		public void Reset_Text_Battle_Cri()
		{            
            GDEDataManager.ResetToDefault(_key, Text_Battle_CriKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetStringList(Text_Battle_CriKey, out Text_Battle_Cri);
		}
		public void Reset_Text_Battle_Healed()
		{            
            GDEDataManager.ResetToDefault(_key, Text_Battle_HealedKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetStringList(Text_Battle_HealedKey, out Text_Battle_Healed);
		}
		public void Reset_Text_Field_Idle()
		{            
            GDEDataManager.ResetToDefault(_key, Text_Field_IdleKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetStringList(Text_Field_IdleKey, out Text_Field_Idle);
		}
		public void Reset_Text_Field_GetItem()
		{            
            GDEDataManager.ResetToDefault(_key, Text_Field_GetItemKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetStringList(Text_Field_GetItemKey, out Text_Field_GetItem);
		}
		public void Reset_Text_Field_Potion_N()
		{            
            GDEDataManager.ResetToDefault(_key, Text_Field_Potion_NKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetStringList(Text_Field_Potion_NKey, out Text_Field_Potion_N);
		}
		public void Reset_Text_Field_Potion_P()
		{            
            GDEDataManager.ResetToDefault(_key, Text_Field_Potion_PKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetStringList(Text_Field_Potion_PKey, out Text_Field_Potion_P);
		}
		public void Reset_Text_Character()
		{            
            GDEDataManager.ResetToDefault(_key, Text_CharacterKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetStringList(Text_CharacterKey, out Text_Character);
		}
		public void Reset_Text_PharosLeader()
		{            
            GDEDataManager.ResetToDefault(_key, Text_PharosLeaderKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetStringList(Text_PharosLeaderKey, out Text_PharosLeader);
		}
		/// <summary>
		/// The sprite list is read back with TryGetSpriteList, the same reader LoadFromDict uses.
		/// </summary>
		public void Reset_CampSD()
		{            
            GDEDataManager.ResetToDefault(_key, CampSDKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
            d.TryGetSpriteList(CampSDKey, out CampSD);
		}
		/// <summary>
		/// Rebuilds Role from the key string stored under RoleKey after the reset, replacing the
		/// old Role object. Because the key is read after ResetToDefault, Role follows the reset
		/// value rather than the previous reference.
		/// </summary>
		public void Reset_Role()
		{
			GDEDataManager.ResetToDefault(_key, RoleKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
			string _RoleKey;
			d.TryGetString(RoleKey, out _RoleKey);
			_Role = new GDECharRoleData(_RoleKey);
			// The new role record then resets all of its own fields, so the reset reaches into the
			// nested record as well.
			Role.ResetAll();
		}
		/// <summary>
		/// Resets individual items in Skills. This doesn't necessarily reset
		/// the actual data in the list, just the data of the things inside it.
		/// </summary>
		public void Reset_Skills()
		{
			// Runs in three steps: clear the saved list, reread it from the dictionary, then
			// overlay any remaining saved list with GetCustomList, passing the reread list as the
			// fallback.
			GDEDataManager.ResetToDefault(_key, SkillsKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
			d.TryGetCustomList<GDESkillData>(SkillsKey, out Skills);
            Skills = GDEDataManager.GetCustomList<GDESkillData>(_key, SkillsKey, Skills);
			// Each skill record then resets its own fields. Skills must not be null here, because
			// calling ForEach on a null list throws NullReferenceException.
			Skills.ForEach(x => {
				x.ResetAll();
			});
		}
		/// <summary>
		/// Resets individual items in FirstSkills. This doesn't necessarily reset
		/// the actual data in the list, just the data of the things inside it.
		/// </summary>
		public void Reset_FirstSkills()
		{
			// Uses the same steps as Reset_Skills, for FirstSkills. With two records, ResetAll
			// runs twice, once on each, in list order.
			GDEDataManager.ResetToDefault(_key, FirstSkillsKey);
            Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
			d.TryGetCustomList<GDESkillData>(FirstSkillsKey, out FirstSkills);
            FirstSkills = GDEDataManager.GetCustomList<GDESkillData>(_key, FirstSkillsKey, FirstSkills);
			FirstSkills.ForEach(x => {
				x.ResetAll();
			});
		}
		/// <summary>
		/// Reset all properties to default value.
		/// 
		/// This is typically used to revert a data item to defaults
		/// as they are stored in GDE
		/// </summary>
		public 	void ResetAll()
		{
			// Clears the saved value of every field key declared in the class. The order differs
			// from the declaration order, which does not matter because no field is read until the
			// reloads below.
			GDEDataManager.ResetToDefault(_key, nameKey);
			GDEDataManager.ResetToDefault(_key, SkillsKey);
			GDEDataManager.ResetToDefault(_key, Illust_NoGlassKey);
			GDEDataManager.ResetToDefault(_key, faceKey);
			GDEDataManager.ResetToDefault(_key, PassiveClassNameKey);
			GDEDataManager.ResetToDefault(_key, PassiveNameKey);
			GDEDataManager.ResetToDefault(_key, PassiveDesKey);
			GDEDataManager.ResetToDefault(_key, BattleCharKey);
			GDEDataManager.ResetToDefault(_key, FaceOriginCharKey);
			GDEDataManager.ResetToDefault(_key, MAXHPKey);
			GDEDataManager.ResetToDefault(_key, ATKKey);
			GDEDataManager.ResetToDefault(_key, DEFKey);
			GDEDataManager.ResetToDefault(_key, CRIKey);
			GDEDataManager.ResetToDefault(_key, DODGEKey);
			GDEDataManager.ResetToDefault(_key, HITKey);
			GDEDataManager.ResetToDefault(_key, HIT_DOTKey);
			GDEDataManager.ResetToDefault(_key, REGKey);
			GDEDataManager.ResetToDefault(_key, RES_CCKey);
			GDEDataManager.ResetToDefault(_key, RES_DEBUFFKey);
			GDEDataManager.ResetToDefault(_key, HIT_CCKey);
			GDEDataManager.ResetToDefault(_key, HIT_DEBUFFKey);
			GDEDataManager.ResetToDefault(_key, RES_DOTKey);
			GDEDataManager.ResetToDefault(_key, PassiveIconKey);
			GDEDataManager.ResetToDefault(_key, LockKey);
			GDEDataManager.ResetToDefault(_key, SelectInfoKey);
			GDEDataManager.ResetToDefault(_key, RoleKey);
			GDEDataManager.ResetToDefault(_key, NameAfter1Key);
			GDEDataManager.ResetToDefault(_key, NameAfter2Key);
			GDEDataManager.ResetToDefault(_key, UnlockStringKey);
			GDEDataManager.ResetToDefault(_key, FullIllustKey);
			GDEDataManager.ResetToDefault(_key, FirstSkillsKey);
			GDEDataManager.ResetToDefault(_key, CampSDKey);
			GDEDataManager.ResetToDefault(_key, Face_NoGlassKey);
			GDEDataManager.ResetToDefault(_key, FullIllust_NoGlassKey);
			GDEDataManager.ResetToDefault(_key, Text_Battle_IdleKey);
			GDEDataManager.ResetToDefault(_key, Text_Battle_NDKey);
			GDEDataManager.ResetToDefault(_key, Text_Battle_AllyNDKey);
			GDEDataManager.ResetToDefault(_key, Text_Battle_KillKey);
			GDEDataManager.ResetToDefault(_key, Text_Battle_StartKey);
			GDEDataManager.ResetToDefault(_key, Text_Battle_CriKey);
			GDEDataManager.ResetToDefault(_key, Text_Battle_HealedKey);
			GDEDataManager.ResetToDefault(_key, Text_Field_IdleKey);
			GDEDataManager.ResetToDefault(_key, Text_Field_GetItemKey);
			GDEDataManager.ResetToDefault(_key, Text_Field_Potion_NKey);
			GDEDataManager.ResetToDefault(_key, Text_Field_Potion_PKey);
			GDEDataManager.ResetToDefault(_key, Text_CharacterKey);
			GDEDataManager.ResetToDefault(_key, OffKey);
			GDEDataManager.ResetToDefault(_key, Text_PharosLeaderKey);
			// These three clear their keys a second time and also reset each nested record, which
			// the plain ResetToDefault calls above do not do.
			Reset_Role();
			Reset_Skills();
			Reset_FirstSkills();
			// Finally the whole object is reloaded from the manager's dictionary for this key.
			// LoadFromDict copies every field from d, builds Role again from its key string, and
			// overlays any saved data left after the resets. If d is null, LoadFromDict goes
			// straight to LoadFromSavedData.
			Dictionary<string, object> d;
	        GDEDataManager.Get(_key, out d);
			LoadFromDict(_key, d);
		}
		#endregion
	}
}
