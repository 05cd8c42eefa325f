// Stand-in for the SmartLocalization plugin: a LanguageManager made on first use that reads language.txt (one `key=text` a line, `\n` for a newline) from the program's folder.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SmartLocalization
{
    public delegate void ChangeLanguageEventHandler(LanguageManager thisLanguageManager);

    public class LanguageManager : MonoBehaviour
    {
        static LanguageManager instance;
        readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        // A plain delegate field, so that a test can raise a language change.
        public ChangeLanguageEventHandler OnChangeLanguage;

        public static bool HasInstance { get { return instance != null; } }

        public static LanguageManager Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = new GameObject("LanguageManager");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<LanguageManager>();
                    instance.Load();
                }
                return instance;
            }
        }

        void Load()
        {
            string path = Path.Combine(System.AppContext.BaseDirectory, "language.txt");
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (eq <= 0) continue;
                texts[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Replace("\\n", "\n");
            }
        }

        /// The text for the key, or null when the file has no such key.
        public string GetTextValue(string key)
        {
            string t;
            return key != null && texts.TryGetValue(key, out t) ? t : null;
        }
    }
}
