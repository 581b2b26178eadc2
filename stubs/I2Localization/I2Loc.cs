// Stand-in for I2 Localization (namespace I2.Loc): terms are looked up in a translation table the host or data may fill; a term with no source text shows its term name.
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        // language -> term -> translation
        private static readonly Dictionary<string, Dictionary<string, string>> sources = new Dictionary<string, Dictionary<string, string>>();
        private const string DefaultLanguage = "English";
        private static string currentLanguage = DefaultLanguage;

        static LocalizationManager()
        {
            UnityEngine.Host.EngineLoop.AfterReset += () => currentLanguage = DefaultLanguage;
        }

        public static string CurrentLanguage
        {
            get { return currentLanguage; }
            set { currentLanguage = value ?? ""; }
        }

        internal static void AddTranslation(string language, string term, string translation)
        {
            Dictionary<string, string> terms;
            if (!sources.TryGetValue(language, out terms))
            {
                terms = new Dictionary<string, string>();
                sources[language] = terms;
            }
            terms[term] = translation;
        }

        internal static void ClearTranslations()
        {
            sources.Clear();
        }

        /// <summary>
        /// The translation of Term in overrideLanguage (or the current language). A term with no
        /// source text comes back as the term itself. No text here is right-to-left, so the RTL
        /// options change nothing; maxLineLength 0 means no limit.
        /// </summary>
        public static string GetTranslation(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers = true, bool applyParameters = false, GameObject localParametersRoot = null, string overrideLanguage = null)
        {
            if (string.IsNullOrEmpty(Term))
                return "";
            string language = overrideLanguage ?? currentLanguage;
            Dictionary<string, string> terms;
            string translation;
            if (sources.TryGetValue(language, out terms) && terms.TryGetValue(Term, out translation) && !string.IsNullOrEmpty(translation))
                return translation;
            return Term;
        }
    }

    /// <summary>A serialized term; converting it to string gives its translation.</summary>
    [System.Serializable]
    public struct LocalizedString
    {
        public string mTerm;

        public static implicit operator string(LocalizedString s)
        {
            return LocalizationManager.GetTranslation(s.mTerm);
        }
    }

    public class SetLanguage : MonoBehaviour
    {
        public static void ApplyLanguage(string LangName)
        {
            LocalizationManager.CurrentLanguage = LangName;
        }
    }

    /// <summary>Values for the {[NAME]} parameters of the localized texts on this object.</summary>
    public class LocalizationParamsManager : MonoBehaviour
    {
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>();

        public void SetParameterValue(string ParamName, string ParamValue)
        {
            parameters[ParamName] = ParamValue;
        }

        internal string GetParameterValue(string ParamName)
        {
            string v;
            return parameters.TryGetValue(ParamName, out v) ? v : null;
        }
    }
}
