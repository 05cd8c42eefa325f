// Stand-in for UnityEngine's PlayerPrefs: keys kept in memory for the process (DeleteAll clears them).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue)
        {
            object v;
            return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
        }

        public static float GetFloat(string key) { return Get(key, 0f); }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static int GetInt(string key) { return Get(key, 0); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) { return Get(key, ""); }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }
    }
}
