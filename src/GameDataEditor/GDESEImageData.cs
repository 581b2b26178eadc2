using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	/// <summary>
	/// Picture entry holding one texture under the "Image" field, saved under the "SEImage" schema.
	/// </summary>
	public class GDESEImageData : IGDEData
	{
		private static string ImageKey = "Image";
		private Texture2D _Image;

		public GDESEImageData (string key) : base (key)
		{
			GDEDataManager.RegisterItem(this.SchemaName(), key);
		}
		public Texture2D Image
		{
			get { return _Image; }
			set 
			{
				// Writes through only when the reference changes, so assigning the same texture
				// records no player change.
				if (_Image != value)
				{
					_Image = value;
					GDEDataManager.SetUnityObject(_key, ImageKey, _Image);
				}
			}
		}

		/**
		 * Returns the user data dictionary combined with some metadata.
		 */
		public override Dictionary<string, object> SaveToDict()
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			
			dict.Add("_gdeSchema", "SEImage");
			dict.Merge(true, 
				Image.ToGDEDict(ImageKey));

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
			if(dict != null)
			{
				dict.TryGetTexture2D(ImageKey, out _Image);

				// Runs after the dict read: saved data wins, and the dict value stays only where
				// nothing was saved.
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
			_Image = GDEDataManager.GetUnityObject(_key, ImageKey, _Image);
		}

		/**
		 * Returns a shallow copy of this item under a new key.
		 */
		public GDESEImageData ShallowClone()
		{
			string new_key = System.Guid.NewGuid().ToString();
			GDESEImageData newCopy = new GDESEImageData(new_key);

			Dictionary<string, object> currentDict;
			GDEDataManager.Get(_key, out currentDict);
			
			string val;
			// The stored text under "Image" is copied before the texture is assigned to the new
			// key.
			currentDict.TryGetString(ImageKey, out val);
			GDEDataManager.SetString(newCopy.Key, ImageKey, val);
			newCopy.Image = Image;

			return newCopy;
		}

		/**
		 * Returns a deep copy of this item under a new key.
		 */
		public GDESEImageData DeepClone()
		{
			// With no custom item fields, this equals ShallowClone and both copies share one
			// texture.
			GDESEImageData dupe = ShallowClone();
			
			return dupe;
		}

		public void Reset_Image()
		{
			GDEDataManager.ResetToDefault(_key, ImageKey);
			Dictionary<string, object> currentDict;
			GDEDataManager.Get(_key, out currentDict);
			currentDict.TryGetTexture2D (ImageKey, out _Image);
		}
		
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, ImageKey);
			Dictionary<string, object> currentDict;
			GDEDataManager.Get(_key, out currentDict);
			// LoadFromDict also applies saved data on top of the reset values.
			LoadFromDict(_key, currentDict);
		}
	}
}
