// Stand-in for the localization plug-in's component that puts a localized string on the Text beside it.
using UnityEngine;

namespace Language.Components
{
    public class StringLanguageSettings : MonoBehaviour
    {
        public void SetText(string text)
        {
        }

        public void SetIdString(string id)
        {
        }
    }
}
