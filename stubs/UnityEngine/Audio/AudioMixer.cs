// Stand-in for UnityEngine.Audio's AudioMixer: keeps named float parameters.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public static AudioMixer Create(string name)
        {
            AudioMixer m = new AudioMixer();
            m.name = name;
            return m;
        }

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return values.TryGetValue(name, out value);
        }
    }
}
