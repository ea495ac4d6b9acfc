// Stand-in for the localization plug-in: the string table of the current language.
using UnityEngine;

namespace Language
{
    public class LanguageSettings
    {
        public static bool initialized;
        public static SystemLanguage currenLanguage;

        public static string GetString(string id)
        {
            throw new System.NotImplementedException();
        }
    }
}
