// Stand-in for the localization plug-in's component that puts a localized string on the Text beside it.
using UnityEngine;
using UnityEngine.UI;

namespace Language.Components
{
    public class StringLanguageSettings : MonoBehaviour
    {
        public void SetText(string text)
        {
            Text label = GetComponent<Text>();
            if (label == null)
                label = gameObject.AddComponent<Text>();
            label.text = text;
        }

        public void SetIdString(string id)
        {
            SetText(LanguageSettings.GetString(id));
        }
    }
}
