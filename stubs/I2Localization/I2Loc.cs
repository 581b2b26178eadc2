// Stand-in for I2 Localization (namespace I2.Loc): there is no language source, so a term shows its term name.
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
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

        /// <summary>
        /// The translation of Term: with no source text it comes back as the term itself, in any
        /// language. No text here is right-to-left, so the RTL options change nothing.
        /// </summary>
        public static string GetTranslation(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers = true, bool applyParameters = false, GameObject localParametersRoot = null, string overrideLanguage = null)
        {
            return Term ?? "";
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
    }
}
