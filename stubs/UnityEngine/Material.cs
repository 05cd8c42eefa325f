// Stand-in for UnityEngine's Material: a name, colors by property name and the main texture offset; no shader.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        /// <summary>
        /// The string becomes the name; Unity's obsolete string constructor took shader source.
        /// </summary>
        public Material(string name) { this.name = name; colors["_Color"] = Color.white; }

        public Material(Material source)
        {
            name = source.name;
            foreach (KeyValuePair<string, Color> kv in source.colors) colors[kv.Key] = kv.Value;
            mainTextureOffset = source.mainTextureOffset;
        }

        public Vector2 mainTextureOffset { get; set; }

        public void SetColor(string name, Color color) { colors[name] = color; }

        public Color GetColor(string name)
        {
            Color c;
            return colors.TryGetValue(name, out c) ? c : new Color(0f, 0f, 0f, 0f);
        }
    }
}
