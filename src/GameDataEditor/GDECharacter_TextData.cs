/*
 * Holds six lists of character text lines for one data item named by a string key, and keeps them
 * in step with GDEDataManager. Loading parses a dictionary and then overlays what the manager
 * holds for the same key. Set_ methods push one list back to the manager. Reset_ methods restore a
 * field's default and reread it. SaveToDict turns all six lists into one schema-tagged dictionary.
 */
using GameDataEditor;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	public class GDECharacter_TextData : IGDEData
	{
		[SerializeField]
		public List<string> LowHP;
		[SerializeField]
		public List<string> Healing;
		[SerializeField]
		public List<string> Dead;
		[SerializeField]
		public List<string> Crit_Hit;
		[SerializeField]
		public List<string> Crit_Attack;
		[SerializeField]
		public List<string> LastHit;
		
		/// <summary>
		/// These strings name the fields both in SaveToDict output and in every manager lookup, so
		/// renaming one stops previously stored data from being found under it.
		/// </summary>
		private static string LowHPKey = "LowHP";
		private static string HealingKey = "Healing";
		private static string DeadKey = "Dead";
		private static string Crit_HitKey = "Crit_Hit";
		private static string Crit_AttackKey = "Crit_Attack";
		private static string LastHitKey = "LastHit";
		
		public GDECharacter_TextData( string key ) : base( key )
		{
			// Every construction registers its key under this class's schema name, including the
			// fresh GUID keys made by ShallowClone.
			GDEDataManager.RegisterItem( this.SchemaName(), key );
		}
		
		public void Set_LowHP()
		{
			// Each Set_ method stores only its own list under _key, so edits to a field must be
			// pushed field by field.
			GDEDataManager.SetStringList( _key, LowHPKey, LowHP );
		}
		
		public void Set_Healing()
		{
			GDEDataManager.SetStringList( _key, HealingKey, Healing );
		}
		
		public void Set_Dead()
		{
			GDEDataManager.SetStringList( _key, DeadKey, Dead );
		}
		
		public void Set_Crit_Hit()
		{
			GDEDataManager.SetStringList( _key, Crit_HitKey, Crit_Hit );
		}
		
		public void Set_Crit_Attack()
		{
			GDEDataManager.SetStringList( _key, Crit_AttackKey, Crit_Attack );
		}
		
		public void Set_LastHit()
		{
			GDEDataManager.SetStringList( _key, LastHitKey, LastHit );
		}
		
		public override Dictionary< string, object > SaveToDict()
		{
			Dictionary< string, object > dict = new Dictionary<string, object>();
			// The result holds this schema tag plus one entry per list, each built from the list
			// and its key string.
			dict.Add( "_gdeSchema", "Character_Text");
			dict.Merge( true, LowHP.ToGDEDict( LowHPKey ) );
			dict.Merge( true, Healing.ToGDEDict( HealingKey ) );
			dict.Merge( true, Dead.ToGDEDict( DeadKey ) );
			dict.Merge( true, Crit_Hit.ToGDEDict( Crit_HitKey ) );
			dict.Merge( true, Crit_Attack.ToGDEDict( Crit_AttackKey ) );
			dict.Merge( true, LastHit.ToGDEDict( LastHitKey ) );
			return dict;
		}
		
		public override void UpdateCustomItems(bool rebuildKeyList)
		{
		}
		
		public override void LoadFromDict( string dataKey, Dictionary< string, object > dict)
		{
			_key = dataKey;   
			// With no dictionary, field parsing is skipped and only the manager's stored values
			// are loaded.
			if( dict == null )
			{
				LoadFromSavedData( dataKey );
				return;
			}
			
			// Lists read here become the current fields that LoadFromSavedData then passes to
			// GetStringList, so the manager's stored values are applied on top of them.
			dict.TryGetStringList( LowHPKey, out LowHP);
			dict.TryGetStringList( HealingKey, out Healing);
			dict.TryGetStringList( DeadKey, out Dead);
			dict.TryGetStringList( Crit_HitKey, out Crit_Hit);
			dict.TryGetStringList( Crit_AttackKey, out Crit_Attack);
			dict.TryGetStringList( LastHitKey, out LastHit);
			LoadFromSavedData( dataKey );
		}
		
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			// The current list goes to GetStringList with the item key and field name, and the
			// returned list replaces the field.
			LowHP = GDEDataManager.GetStringList( _key, LowHPKey, LowHP );
			Healing = GDEDataManager.GetStringList( _key, HealingKey, Healing );
			Dead = GDEDataManager.GetStringList( _key, DeadKey, Dead );
			Crit_Hit = GDEDataManager.GetStringList( _key, Crit_HitKey, Crit_Hit );
			Crit_Attack = GDEDataManager.GetStringList( _key, Crit_AttackKey, Crit_Attack );
			LastHit = GDEDataManager.GetStringList( _key, LastHitKey, LastHit );
		}
		
		public GDECharacter_TextData ShallowClone()
		{
			// The clone gets a new GUID key, so it is registered as a separate item. Each list is
			// copied into a new List, so adding or removing entries on the clone leaves the source
			// lists alone. Set_ after each copy stores that copy under the new key.
			string newKey = Guid.NewGuid().ToString();
			GDECharacter_TextData clone = new GDECharacter_TextData( newKey );
			clone.LowHP = new List<string>( LowHP );
			clone.Set_LowHP();
			clone.Healing = new List<string>( Healing );
			clone.Set_Healing();
			clone.Dead = new List<string>( Dead );
			clone.Set_Dead();
			clone.Crit_Hit = new List<string>( Crit_Hit );
			clone.Set_Crit_Hit();
			clone.Crit_Attack = new List<string>( Crit_Attack );
			clone.Set_Crit_Attack();
			clone.LastHit = new List<string>( LastHit );
			clone.Set_LastHit();
			return clone;
		}
		
		public GDECharacter_TextData DeepClone()
		{
			// Strings are immutable, so the per-list copies made by ShallowClone already separate
			// the clone's data from this object's.
			GDECharacter_TextData clone = this.ShallowClone();
			return clone;
		}
		
		public void Reset_LowHP()
		{
			// After the reset, the whole item is fetched again and only this field is reread, so
			// the in-memory list matches the restored value.
			GDEDataManager.ResetToDefault( _key, LowHPKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetStringList( LowHPKey, out LowHP);
		}
		
		public void Reset_Healing()
		{
			GDEDataManager.ResetToDefault( _key, HealingKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetStringList( HealingKey, out Healing);
		}
		
		public void Reset_Dead()
		{
			GDEDataManager.ResetToDefault( _key, DeadKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetStringList( DeadKey, out Dead);
		}
		
		public void Reset_Crit_Hit()
		{
			GDEDataManager.ResetToDefault( _key, Crit_HitKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetStringList( Crit_HitKey, out Crit_Hit);
		}
		
		public void Reset_Crit_Attack()
		{
			GDEDataManager.ResetToDefault( _key, Crit_AttackKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetStringList( Crit_AttackKey, out Crit_Attack);
		}
		
		public void Reset_LastHit()
		{
			GDEDataManager.ResetToDefault( _key, LastHitKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetStringList( LastHitKey, out LastHit);
		}
		
		public void ResetAll()
		{
			// All six fields are reset before a single fetch. LoadFromDict then parses that
			// dictionary and overlays the manager's stored values as usual.
			GDEDataManager.ResetToDefault( _key, LowHPKey );
			GDEDataManager.ResetToDefault( _key, HealingKey );
			GDEDataManager.ResetToDefault( _key, DeadKey );
			GDEDataManager.ResetToDefault( _key, Crit_HitKey );
			GDEDataManager.ResetToDefault( _key, Crit_AttackKey );
			GDEDataManager.ResetToDefault( _key, LastHitKey );
			
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict);
			LoadFromDict( _key, dict);
		}
	}
}
