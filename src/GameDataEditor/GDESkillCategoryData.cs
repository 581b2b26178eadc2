using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// Skill grouping with no fields of its own: only its key and schema name exist.
	/// </summary>
	public class GDESkillCategoryData : IGDEData
	{

		public GDESkillCategoryData (string key) : base (key)
		{
			GDEDataManager.RegisterItem(this.SchemaName(), key);
		}

		/**
		 * Returns the user data dictionary combined with some metadata.
		 */
		public override Dictionary<string, object> SaveToDict()
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			
			dict.Add("_gdeSchema", "SkillCategory");

			return dict;
		}

		public override void UpdateCustomItems(bool rebuildKeyList)
		{
		}

		/**
		 * Puts data from the dict into this object's variables.
		 */
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;
			// Both branches only record the key, and the dict contents are never read.
			if(dict != null)
			{
				LoadFromSavedData(dataKey);
			}
			else
			{
				LoadFromSavedData(dataKey);
			}
			
		}

		/**
		 * Gets saved data for this user, or uses schema defaults.
		 */
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
		}

		/**
		 * Returns a shallow copy of this item under a new key.
		 */
		public GDESkillCategoryData ShallowClone()
		{
			string new_key = System.Guid.NewGuid().ToString();
			// The new GUID key is registered by the constructor. There are no fields to copy.
			GDESkillCategoryData newCopy = new GDESkillCategoryData(new_key);


			return newCopy;

		}

		/**
		 * Returns a deep copy of this item under a new key.
		 */
		public GDESkillCategoryData DeepClone()
		{
			GDESkillCategoryData dupe = ShallowClone();
			
			return dupe;
		}

		/// <summary>
		/// With no fields, a reset only sets the key again.
		/// </summary>
		public void ResetAll()
		{
			Dictionary<string, object> currentDict;
			GDEDataManager.Get(_key, out currentDict);
			LoadFromDict(_key, currentDict);
		}
	}
}
