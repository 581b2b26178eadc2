/*
 * Wraps one camp dialogue record, two character references and a list of dialogue lines, all
 * stored in GDEDataManager under this item's key. The CharA and CharB setters write through to the
 * manager only when the value changes, while Dialogues reaches the manager only through
 * Set_Dialogues. LoadFromDict rebuilds the characters from stored key strings and reads the list,
 * then LoadFromSavedData lets values held in the manager for this key replace them. Clones get a
 * new GUID key; the reset methods restore manager defaults and reload the fields.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	public class GDESimpleCampDialogueData : IGDEData
	{
		private static string CharAKey = "CharA";
		private GDECharacterData _CharA;
		private static string CharBKey = "CharB";
		private GDECharacterData _CharB;
		private static string DialoguesKey = "Dialogues";
		/// <summary>
		/// A plain public field: changing or replacing it is not persisted until Set_Dialogues is
		/// called.
		/// </summary>
		public List<string> Dialogues;

		public GDESimpleCampDialogueData (string key) : base (key)
		{
			GDEDataManager.RegisterItem(this.SchemaName(), key);
		}

		public GDECharacterData CharA
		{
			get { return _CharA; }
			set {
				// When the new value equals the current one, the SetCustom write is skipped.
				if (_CharA != value)
				{
					_CharA = value;
					GDEDataManager.SetCustom(_key, CharAKey, _CharA);
				}
			}
		}
		public GDECharacterData CharB
		{
			get { return _CharB; }
			set 
			{
				if (_CharB != value)
				{
					_CharB = value;
					GDEDataManager.SetCustom(_key, CharBKey, _CharB);
				}
			}
		}
		/// <summary>
		/// Call this after editing Dialogues; otherwise the manager keeps the old list.
		/// </summary>
		public void Set_Dialogues()
		{
			GDEDataManager.SetStringList(_key, DialoguesKey, Dialogues);
		}
		
		/**
		 * Returns the user data dictionary combined with some metadata.
		 */
		public override Dictionary<string, object> SaveToDict()
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			
			dict.Add("_gdeSchema", "SimpleCampDialogue");
			dict.Merge(true, 
				Dialogues.ToGDEDict(DialoguesKey));
			dict.Merge(true, 
				CharA.ToGDEDict(CharAKey));
			dict.Merge(true, 
				CharB.ToGDEDict(CharBKey));

			return dict;
		}

		public override void UpdateCustomItems(bool rebuildKeyList)
		{
			// Each character is updated in the manager and then asked to update its own custom
			// items, so nested references are refreshed too.
			GDEDataManager.UpdateItem(CharA, rebuildKeyList);
			CharA.UpdateCustomItems(rebuildKeyList);
			GDEDataManager.UpdateItem(CharB, rebuildKeyList);
			CharB.UpdateCustomItems(rebuildKeyList);
		}

		/**
		 * Puts data from the dict into this object's variables.
		 */
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;
			if(dict != null)
			{
				string key;
				// Characters are stored as key strings and rebuilt here as new GDECharacterData
				// objects around those keys; the same local is reused for CharB.
				dict.TryGetString(CharAKey, out key);
				_CharA = new GDECharacterData(key);
				dict.TryGetString(CharBKey, out key);
				_CharB = new GDECharacterData(key);
				dict.TryGetStringList(DialoguesKey, out Dialogues);

				// Runs after the dict reads so that data saved in the manager for this key takes
				// precedence over what the dict supplied.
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
			// The current field is passed as the last argument to each Get call, so the values
			// just read from the dict are handed along with the lookup.
			_CharA = GDEDataManager.GetCustom(_key, CharAKey, _CharA);
			_CharB = GDEDataManager.GetCustom(_key, CharBKey, _CharB);
			Dialogues = GDEDataManager.GetStringList(_key, DialoguesKey, Dialogues);
		}

		/**
		 * Returns a shallow copy of this item under a new key.
		 */
		public GDESimpleCampDialogueData ShallowClone()
		{
			string new_key = System.Guid.NewGuid().ToString();
			GDESimpleCampDialogueData newCopy = new GDESimpleCampDialogueData(new_key);

			// The setters store the same character references under the new key, while the list is
			// copied so later edits to one item's list do not touch the other.
			newCopy.CharA = CharA;
			newCopy.CharB = CharB;
			newCopy.Dialogues = new List<string>(Dialogues);

			// Needed because assigning the Dialogues field alone writes nothing to the manager.
			newCopy.Set_Dialogues();

			return newCopy;

		}

		/**
		 * Returns a deep copy of this item under a new key.
		 */
		public GDESimpleCampDialogueData DeepClone()
		{
			// Starts from the shallow copy, then replaces both characters with their own deep
			// clones; the setters store those under the copy's key.
			GDESimpleCampDialogueData dupe = ShallowClone();
			
			// Create deep copies of each custom item.
			dupe.CharA = CharA.DeepClone(); 
			dupe.CharB = CharB.DeepClone(); 
			return dupe;
		}

		public void Reset_Dialogues()
		{
			GDEDataManager.ResetToDefault(_key, DialoguesKey);
			Dictionary<string, object> currentDict;
			GDEDataManager.Get(_key, out currentDict);
			// Re-reads the list from the item's current dict so the field matches the reset value.
			currentDict.TryGetStringList (DialoguesKey, out Dialogues);
		}
		public void Reset_CharA()
		{
			GDEDataManager.ResetToDefault(_key, CharAKey);
			Dictionary<string, object> currentDict;
			GDEDataManager.Get(_key, out currentDict);
			string val;
			currentDict.TryGetString(CharAKey, out val);
			// A fresh wrapper is built from the default key string, and its ResetAll then restores
			// that character's own fields.
			_CharA = new GDECharacterData(val);
			CharA.ResetAll();
		}
		public void Reset_CharB()
		{
			GDEDataManager.ResetToDefault(_key, CharBKey);
			Dictionary<string, object> currentDict;
			GDEDataManager.Get(_key, out currentDict);
			
			string val;
			currentDict.TryGetString(CharBKey, out val);
			_CharB = new GDECharacterData(val);
			CharB.ResetAll();
		}
		
		public void ResetAll()
		{
			// All three keys are reset first; Reset_CharA and Reset_CharB then rebuild and reset
			// the characters, and LoadFromDict reloads every field from the manager.
			GDEDataManager.ResetToDefault(_key, CharAKey);
			GDEDataManager.ResetToDefault(_key, CharBKey);
			GDEDataManager.ResetToDefault(_key, DialoguesKey);
			Reset_CharA(); 
			Reset_CharB(); 
			Dictionary<string, object> currentDict;
			GDEDataManager.Get(_key, out currentDict);
			LoadFromDict(_key, currentDict);
		}
	}
}
