/*
 * Stores dialogue languages as two parallel lists, where index i of languagesKeys and
 * languagesValues describe the same language. Ids come from a counter that only grows, so an id is
 * never handed out twice.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dialogical
{ 
    [Serializable]
    public class Languages : ScriptableObject
    {
        [SerializeField] private int uniqueLanguageID = 0;
        [SerializeField] private List<string> languagesValues = new List<string>();
        [SerializeField] private List<int> languagesKeys = new List<int>();

        public int CreateLanguage(string name)
        {
            // Pre-increment: the first language gets id 1, and removed ids are not reused.
            int newID = ++uniqueLanguageID;
            languagesKeys.Add(newID);
            languagesValues.Add(name); // Each "name" then used to show in tool which language is in use
            return newID;
        }

        /// <summary>
        /// Returns the live list, so changes made by callers alter this asset's data.
        /// </summary>
        public List<string> GetLanguages()
        {
            return languagesValues;
        }

        public List<int> GetKeys()
        {
            return languagesKeys;
        }

        /// <summary>
        /// Takes a list index, not a language id, and removes from both lists to keep them aligned.
        /// </summary>
        public void RemoveLanguage(int index)
        {
            languagesValues.RemoveAt(index);
            languagesKeys.RemoveAt(index);
        }

        public int GetLanguagesCount()
        {
            return languagesKeys.Count;
        }

        public string GetLang(int index)
        {
            return languagesValues[index];
        }

        public void SetLangName(int index, string newName)
        {
            languagesValues[index] = newName;
        }

        /// <summary>
        /// Returns -1 when no language has that name, and the first index when names repeat.
        /// </summary>
        public int GetLangIndex(string languageName)
        {
            return languagesValues.FindIndex(x => x.Equals(languageName));
        }
    }
}
