/*
 * Holds one SkillUpgrade record with Desc, Class and Character strings, stored in GDEDataManager
 * under _key. Setters push changed values to the store. SaveToDict builds a dictionary tagged with
 * the schema name plus one merged entry per field. LoadFromDict fills the fields from a dictionary
 * and then runs LoadFromSavedData, whose GetString results replace them. Each Reset_ method resets
 * one field in GDEDataManager and re-reads only that field, while ResetAll resets all three and
 * reloads the whole record.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
    /// <summary>
    /// Data for SkillUpgrade that inherits from IGDEData
    /// </summary>
    public class GDESkillUpgradeData : IGDEData
    {
        public GDESkillUpgradeData(string key) : base(key)
        {
            // Each instance registers its key under the schema name as soon as it is built, so a
            // clone is known to GDEDataManager before its fields are copied.
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }

        #region Member Access

        public string Desc
        {
            get { return _Desc; }
            set
            { 
                // The comparison skips the store write when the value is unchanged, including
                // assigning null to a field that is still null.
                if (_Desc != value)
                {
                    _Desc = value;
                    GDEDataManager.SetString(_key, DescKey, _Desc);
                }
            }
        }
        private string _Desc; // Desc
        /// <summary>
        /// Field key used by the setter, serialization and reset paths alike.
        /// </summary>
        private static string DescKey = "Desc";

        public string Class
        {
            get { return _Class; }
            set
            { 
                if (_Class != value)
                {
                    _Class = value;
                    GDEDataManager.SetString(_key, ClassKey, _Class);
                }
            }
        }
        private string _Class; // Class
        private static string ClassKey = "Class";

        public string Character
        {
            get { return _Character; }
            set
            { 
                if (_Character != value)
                {
                    _Character = value;
                    GDEDataManager.SetString(_key, CharacterKey, _Character);
                }
            }
        }
        private string _Character; // Character
        private static string CharacterKey = "Character";
        #endregion

        #region ShallowCloning
        public GDESkillUpgradeData ShallowClone()
        {
            var key = System.Guid.NewGuid().ToString();
            var gdeSkillUpgrade = new GDESkillUpgradeData(key);
            
            // Each assignment goes through a setter, so any non-null value differs from the new
            // clone's null field and is written under the clone's GUID key; null values are not
            // written.
            gdeSkillUpgrade.Desc = Desc;
            gdeSkillUpgrade.Class = Class;
            gdeSkillUpgrade.Character = this.Character;
            return gdeSkillUpgrade;
        }
        #endregion
        #region DeepCloning
        public GDESkillUpgradeData DeepClone()
        {
            // With only string fields there are no nested items to copy, so the deep clone equals
            // the shallow one.
            var rtn = ShallowClone();
            
       return rtn;
        }
        #endregion
        #region Serialization
        public override Dictionary<string, object> SaveToDict()
        {
            var toReturn = new Dictionary<string, object>();
            // The "_gdeSchema" entry tags the dictionary with this record's schema name alongside
            // the three field entries merged below.
            toReturn.Add("_gdeSchema", "SkillUpgrade");
            toReturn.Merge(Desc.ToGDEDict(DescKey));
            toReturn.Merge(Class.ToGDEDict(ClassKey));
            toReturn.Merge(Character.ToGDEDict(CharacterKey));
            
            return toReturn;
        }

        
        public override void UpdateCustomItems(bool rebuildKeyList)
        {
        }
        

        public override void LoadFromDict(string dataKey,
                                          Dictionary<string, object> dict)
        {
            // The key is set before either branch so that LoadFromSavedData and later setters
            // address the same record.
            _key = dataKey;
            if (dict != null)
            {
                dict.TryGetString(DescKey, out _Desc);
                dict.TryGetString(ClassKey, out _Class);
                dict.TryGetString(CharacterKey, out _Character);
                // Runs after the dictionary reads, so the values just loaded are the ones passed
                // to GetString.
                LoadFromSavedData(dataKey);
            }
            else
            {
                // With no dictionary, the fields keep whatever they held before and those values
                // go to GetString.
                LoadFromSavedData(dataKey);
            }
        }

        // For partial serialization, load from saved data only 
        // those parameters that are unique to this data
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            // Each field is replaced by GetString's return value, with the current value given as
            // the third argument.
            _Desc = GDEDataManager.GetString(_key, DescKey, _Desc);
            _Class = GDEDataManager.GetString(_key, ClassKey, _Class);
            _Character = GDEDataManager.GetString(_key, CharacterKey, _Character);
        }
        #endregion

        #region Reset To Default
        public void Reset_Desc()
        {
            GDEDataManager.ResetToDefault(_key, DescKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // Only Desc is read back; Class and Character keep their current values.
            dict.TryGetString(DescKey, out _Desc);
        }

        public void Reset_Class()
        {
            GDEDataManager.ResetToDefault(_key, ClassKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(ClassKey, out _Class);
        }

        public void Reset_Character()
        {
            GDEDataManager.ResetToDefault(_key, CharacterKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(CharacterKey, out _Character);
        }

        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, DescKey);
            GDEDataManager.ResetToDefault(_key, ClassKey);
            GDEDataManager.ResetToDefault(_key, CharacterKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // Unlike the single-field resets, this reloads all three fields and then runs them
            // through LoadFromSavedData.
            LoadFromDict(_key, dict);
        }
        #endregion
    }
}
