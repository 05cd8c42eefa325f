/*
 * Keeps a Text component showing the value for localizedKey. Start caches the Text, subscribes to
 * the language manager's change event and applies the current language at once, and each later
 * change rewrites the text. OnDestroy unsubscribes only when a manager instance exists.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SmartLocalization.Editor
{
    [RequireComponent(typeof(Text))]
    public class LocalizedText : MonoBehaviour
    {
        private Text textObject;

        public string localizedKey = "INSERT_KEY_HERE";

        //--------------------
        // MonoBehaviour
        //--------------------
        void Start()
        {
            textObject = GetComponent<Text>();
            LanguageManager manager = LanguageManager.Instance;
            manager.OnChangeLanguage += OnChangeLanguage;
            OnChangeLanguage(manager);
        }

        void OnDestroy()
        {
            if (LanguageManager.HasInstance)
                LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
        }

        //--------------------
        // Callbacks
        //--------------------
        void OnChangeLanguage(LanguageManager languageManager)
        {
            // Reads from LanguageManager.Instance rather than from the manager passed in.
            textObject.text = LanguageManager.Instance.GetTextValue(localizedKey);
        }
    }
}
