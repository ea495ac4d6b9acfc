// Stand-in for the localization plug-in: the English string table, read from Resources/Language/English.
using System.Collections.Generic;
using UnityEngine;

namespace Language
{
    public class LanguageSettings
    {
        public static bool initialized;
        public static SystemLanguage currenLanguage = SystemLanguage.English;

        private static readonly Dictionary<string, string> _strings = new Dictionary<string, string>();

        static LanguageSettings()
        {
            foreach (string line in Resources.Load<TextAsset>("Language/English").text.Split('\n'))
            {
                int equals = line.IndexOf('=');
                if (equals > 0)
                    _strings[line.Substring(0, equals)] = line.Substring(equals + 1).TrimEnd('\r');
            }
            initialized = true;
        }

        /// <summary>The text of the id; an unknown id gives the id itself.</summary>
        public static string GetString(string id)
        {
            return _strings.TryGetValue(id, out string text) ? text : id;
        }
    }
}
