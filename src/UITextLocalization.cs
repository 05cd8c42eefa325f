/*
 * Sets this object's Text to the localized value of key at Start and on every language change. On
 * destroy it unsubscribes only if a language manager exists.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;


	public class UITextLocalization : MonoBehaviour 
	{
		public string key;

		// Use this for initialization
		void Start () 
		{
			LanguageManager.Instance.OnChangeLanguage += OnChangeLanguage;
			UpdateText();
		}

		void OnDestroy ()
		{
			if (LanguageManager.HasInstance)
				LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
		}
		
		void UpdateText () {
			// Fetched on every update; a Text must sit on the same object.
			Text text  = GetComponent<Text>();
			text.text  = LanguageManager.Instance.GetTextValue(key);				
		}

		void OnChangeLanguage(LanguageManager languageManager)
		{
			UpdateText();
		}
	}
