/*
 * Holds one data item whose only field is a list of Sprites, stored under the constructor's key.
 * Sprites is a public field with no property. Changing the list or its contents makes no
 * GDEDataManager call until Set_Sprites writes the whole list under the item key. Loading reads
 * the list from a dictionary, then assigns what GDEDataManager returns, passing the current list
 * as the third argument.
 */
using System;
using System.Collections.Generic;

namespace GameDataEditor
{
    public class GDEImageDatasData : IGDEData
    {
        private static string SpritesKey = "Sprites";


        /// <summary>
        /// Assigning this field or editing the list triggers no storage call on its own.
        /// </summary>
        public List<UnityEngine.Sprite> Sprites;

        public GDEImageDatasData(string key)
            : base(key)
        {
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }


        #region Methods
        #region Setters


        /// <summary>
        /// Writes the entire current list under the item key; call it after any change to Sprites.
        /// </summary>
        public void Set_Sprites()
        {
            GDEDataManager.SetUnityObjectList(_key, SpritesKey, Sprites);
        }


        #endregion

        public override Dictionary<string, object> SaveToDict()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("_gdeSchema", "ImageDatas");
            dict.Merge(
                Sprites.ToGDEDict(SpritesKey)
            );
            return dict;
        }

        public override void UpdateCustomItems(bool rebuildKeyList)
        {
        }

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;

            if (dict == null)
                LoadFromSavedData(dataKey);
            else
            {
                // The dictionary list is read first and then passed to GetUnityObjectList in
                // LoadFromSavedData, whose result is what Sprites finally holds.
                dict.TryGetSpriteList(SpritesKey, out Sprites);
                LoadFromSavedData(dataKey);
            }
        }

        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            Sprites = GDEDataManager.GetUnityObjectList<UnityEngine.Sprite>(_key, SpritesKey, Sprites);
        }

        #region Cloning

        public GDEImageDatasData ShallowClone()
        {
            string newKey = Guid.NewGuid().ToString();

            GDEImageDatasData newData = new GDEImageDatasData(newKey);
            Dictionary<string, object> curDict;
            GDEDataManager.Get(_key, out curDict);
            List<string> backing_Sprites;
            curDict.TryGetStringList("Sprites", out backing_Sprites);
            GDEDataManager.SetStringList(newData.Key, "Sprites", backing_Sprites);
            // The clone gets its own list object holding the same Sprite references, so adding to
            // or removing from one list leaves the other unchanged. Set_Sprites then writes that
            // list under the new key.
            newData.Sprites = new List<UnityEngine.Sprite>(Sprites);
            newData.Set_Sprites();
            return newData;
        }

        public GDEImageDatasData DeepClone()
        {
            var newData = ShallowClone();
            return newData;
        }
        #endregion

        #region Reset methods
        public void Reset_Sprites()
        {
            GDEDataManager.ResetToDefault(_key, SpritesKey);
            Dictionary<string, object> curDict;
            GDEDataManager.Get(_key, out curDict);
            // The out parameter replaces the Sprites reference with the list read back, rather
            // than clearing the old list in place.
            curDict.TryGetSpriteList(SpritesKey, out Sprites);
        }

        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, SpritesKey);
            Dictionary<string, object> curDict;
            GDEDataManager.Get(_key, out curDict);
            // The reload goes through LoadFromDict, so after the dictionary read it also runs
            // LoadFromSavedData.
            LoadFromDict(_key, curDict);
        }
        #endregion
        #endregion
    }
}
