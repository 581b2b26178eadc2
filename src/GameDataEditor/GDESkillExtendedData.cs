/*
 * Holds one stored skill-extension record: two flags, three strings and three Unity asset
 * references (a GameObject, a Texture2D and a Sprite), each mirrored between a field and
 * GDEDataManager under this item's key. Setters write a changed value to the manager immediately.
 * LoadFromDict and LoadFromSavedData fill the fields with saved data taking precedence, and
 * SaveToDict produces a dictionary tagged "SkillExtended". ShallowClone registers a copy under a
 * new GUID key, carrying over each asset's stored string as well as the object, and the Reset
 * methods restore defaults and read them back.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameDataEditor;


namespace GameDataEditor 
{
	public class GDESkillExtendedData : IGDEData 
	{
		/// <summary>
		/// Registering here means every instance, clones included, is known to the manager under
		/// this type's schema name.
		/// </summary>
		public GDESkillExtendedData(string key) : base(key)
		{
			GDEDataManager.RegisterItem(this.SchemaName(), key);
		}
		
		public bool AlwaysParticle 
		{
			get 
			{
				return _AlwaysParticle;
			}
			set 
			{
				if (_AlwaysParticle != value)
				{
					_AlwaysParticle = value;
					GDEDataManager.SetBool(_key, AlwaysParticleKey, _AlwaysParticle);
				}
			}
		}
		
		public bool Debuff 
		{
			get 
			{
				return _Debuff;
			}
			set 
			{
				if (_Debuff != value)
				{
					_Debuff = value;
					GDEDataManager.SetBool(_key, DebuffKey, _Debuff);
				}
			}
		}
		
		public string Des 
		{
			get 
			{
				return _Des;
			}
			set 
			{
				// C# compares strings here by value, so assigning an equal string held in a
				// different instance makes no SetString call.
				if (_Des != value)
				{
					_Des = value;
					GDEDataManager.SetString(_key, DesKey, _Des);
				}
			}
		}
		
		public string ClassName 
		{
			get 
			{
				return _ClassName;
			}
			set 
			{
				if (_ClassName != value)
				{
					_ClassName = value;
					GDEDataManager.SetString(_key, ClassNameKey, _ClassName);
				}
			}
		}
		
		public string Name 
		{
			get 
			{
				return _Name;
			}
			set 
			{
				if (_Name != value)
				{
					_Name = value;
					GDEDataManager.SetString(_key, NameKey, _Name);
				}
			}
		}
		
		public GameObject Particle 
		{
			get 
			{
				return _Particle;
			}
			set 
			{
				// For these UnityEngine.Object properties, != uses Unity's overloaded equality,
				// under which a destroyed object compares equal to null. Assigning one while the
				// field is null therefore makes no SetUnityObject call.
				if (_Particle != value)
				{
					_Particle = value;
					GDEDataManager.SetUnityObject(_key, ParticleKey, _Particle);
				}
			}
		}
		
		public Texture2D Image 
		{
			get 
			{
				return _Image;
			}
			set 
			{
				if (_Image != value)
				{
					_Image = value;
					GDEDataManager.SetUnityObject(_key, ImageKey, _Image);
				}
			}
		}
		
		public Sprite IsIcon 
		{
			get 
			{
				return _IsIcon;
			}
			set 
			{
				if (_IsIcon != value)
				{
					_IsIcon = value;
					GDEDataManager.SetUnityObject(_key, IsIconKey, _IsIcon);
				}
			}
		}
		
        public override Dictionary<string, object> SaveToDict()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("_gdeSchema", "SkillExtended");
            dict.Merge(AlwaysParticle.ToGDEDict(AlwaysParticleKey));
            dict.Merge(Debuff.ToGDEDict(DebuffKey));
            dict.Merge(Des.ToGDEDict(DesKey));
            dict.Merge(ClassName.ToGDEDict(ClassNameKey));
            dict.Merge(Name.ToGDEDict(NameKey));
            dict.Merge(Particle.ToGDEDict(ParticleKey));
            dict.Merge(Image.ToGDEDict(ImageKey));
            dict.Merge(IsIcon.ToGDEDict(IsIconKey));
            return dict;
        }

        /// <summary>
        /// This record has no nested custom records, so there is nothing to update.
        /// </summary>
        public override void UpdateCustomItems(bool rebuildKeyList)
        {
        }

        /// <summary>
        /// Uses the same two-stage load as the skill-effect record. Dictionary values are read
        /// first, and LoadFromSavedData then uses them as fallbacks, so saved values win. A null
        /// dictionary skips straight to the saved values. The three asset fields use the TryGet
        /// call matching their declared Unity type.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict=null)
        {
            _key = dataKey;
            if (dict == null) {
                LoadFromSavedData(dataKey);
                return;
            }
            dict.TryGetBool(AlwaysParticleKey, out _AlwaysParticle);
            dict.TryGetBool(DebuffKey, out _Debuff);
            dict.TryGetString(DesKey, out _Des);
            dict.TryGetString(ClassNameKey, out _ClassName);
            dict.TryGetString(NameKey, out _Name);
            dict.TryGetGameObject(ParticleKey, out _Particle);
            dict.TryGetTexture2D(ImageKey, out _Image);
            dict.TryGetSprite(IsIconKey, out _IsIcon);
            LoadFromSavedData(dataKey);
        }

        /// <summary>
        /// Each Get passes the current field as its fallback, so on a fresh object the fallbacks
        /// are false and null.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _AlwaysParticle = GDEDataManager.GetBool(_key, AlwaysParticleKey, _AlwaysParticle);
            _Debuff = GDEDataManager.GetBool(_key, DebuffKey, _Debuff);
            _Des = GDEDataManager.GetString(_key, DesKey, _Des);
            _ClassName = GDEDataManager.GetString(_key, ClassNameKey, _ClassName);
            _Name = GDEDataManager.GetString(_key, NameKey, _Name);
            _Particle = GDEDataManager.GetUnityObject(_key, ParticleKey, _Particle);
            _Image = GDEDataManager.GetUnityObject(_key, ImageKey, _Image);
            _IsIcon = GDEDataManager.GetUnityObject(_key, IsIconKey, _IsIcon);
        }

        /// <summary>
        /// Scalars are copied through the setters, so only values that differ from the new object's
        /// defaults are written under the new key. For each asset, the string stored under its key
        /// in this item's dictionary is first written to the new key with SetString. Only then is
        /// the object assigned through the setter. When the object is null, the setter does nothing
        /// because the new field is already null, so the copied string is all the clone stores for
        /// that asset.
        /// </summary>
        public GDESkillExtendedData ShallowClone()
        {
            string newKey = System.Guid.NewGuid().ToString();
            GDESkillExtendedData newData = new GDESkillExtendedData(newKey);
            newData.AlwaysParticle = AlwaysParticle;
            newData.Debuff = Debuff;
            newData.Des = Des;
            newData.ClassName = ClassName;
            newData.Name = Name;
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            string urlPath;
            // urlPath is reused for all three asset keys; each TryGetString overwrites it before
            // its SetString call.
            dict.TryGetString(ParticleKey, out urlPath);
            GDEDataManager.SetString(newData.Key, ParticleKey, urlPath);
            newData.Particle = Particle;
            dict.TryGetString(ImageKey, out urlPath);
            GDEDataManager.SetString(newData.Key, ImageKey, urlPath);
            newData.Image = Image;
            dict.TryGetString(IsIconKey, out urlPath);
            GDEDataManager.SetString(newData.Key, IsIconKey, urlPath);
            newData.IsIcon = IsIcon;
            return newData;
        }

        /// <summary>
        /// With no nested records to copy, a deep copy is the same as ShallowClone.
        /// </summary>
        public GDESkillExtendedData DeepClone()
        {
            GDESkillExtendedData newData = ShallowClone();
            return newData;
        }
		
        /// <summary>
        /// Each Reset_ method restores one key's default in the manager, then reads it back from
        /// the item's stored dictionary straight into the private field. The setter is skipped, so
        /// no write follows.
        /// </summary>
        public void Reset_AlwaysParticle()
        {
            GDEDataManager.ResetToDefault(_key, AlwaysParticleKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(AlwaysParticleKey, out _AlwaysParticle);
        }
		
        public void Reset_Debuff()
        {
            GDEDataManager.ResetToDefault(_key, DebuffKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(DebuffKey, out _Debuff);
        }
		
        public void Reset_Des()
        {
            GDEDataManager.ResetToDefault(_key, DesKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(DesKey, out _Des);
        }
		
        public void Reset_ClassName()
        {
            GDEDataManager.ResetToDefault(_key, ClassNameKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(ClassNameKey, out _ClassName);
        }
		
        public void Reset_Name()
        {
            GDEDataManager.ResetToDefault(_key, NameKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(NameKey, out _Name);
        }
		
        /// <summary>
        /// The asset resets read the value back with the TryGet call for the field's Unity type,
        /// not as a string.
        /// </summary>
        public void Reset_Particle()
        {
            GDEDataManager.ResetToDefault(_key, ParticleKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetGameObject(ParticleKey, out _Particle);
        }
		
        public void Reset_Image()
        {
            GDEDataManager.ResetToDefault(_key, ImageKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetTexture2D(ImageKey, out _Image);
        }
		
        public void Reset_IsIcon()
        {
            GDEDataManager.ResetToDefault(_key, IsIconKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetSprite(IsIconKey, out _IsIcon);
        }
		
        /// <summary>
        /// Restores all eight keys, then reloads through LoadFromDict with the manager's stored
        /// dictionary, which also runs LoadFromSavedData. Unlike the skill-effect record, there is
        /// no nested list to reset.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, ImageKey);
            GDEDataManager.ResetToDefault(_key, DesKey);
            GDEDataManager.ResetToDefault(_key, ClassNameKey);
            GDEDataManager.ResetToDefault(_key, ParticleKey);
            GDEDataManager.ResetToDefault(_key, AlwaysParticleKey);
            GDEDataManager.ResetToDefault(_key, IsIconKey);
            GDEDataManager.ResetToDefault(_key, NameKey);
            GDEDataManager.ResetToDefault(_key, DebuffKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            LoadFromDict(_key, dict);
        }
		 
        /// <summary>
        /// These strings name the stored fields in the manager and in the saved dictionaries.
        /// Renaming one makes this class read and write a different entry.
        /// </summary>
        static string AlwaysParticleKey = "AlwaysParticle";
        static string DebuffKey = "Debuff";
        static string DesKey = "Des";
        static string ClassNameKey = "ClassName";
        static string NameKey = "Name";
        static string ParticleKey = "Particle";
        static string ImageKey = "Image";
        static string IsIconKey = "IsIcon";
        private bool _AlwaysParticle;
        private bool _Debuff;
        private string _Des;
        private string _ClassName;
        private string _Name;
        private GameObject _Particle;
        private Texture2D _Image;
        private Sprite _IsIcon;
	}
}
