// Stand-in for UnityEngine's Animator: no state machine; it keeps the parameters and triggers it is given and a current state per layer (set by Play).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly HashSet<string> setTriggers = new HashSet<string>();
        readonly Dictionary<int, string> states = new Dictionary<int, string>();

        /// Every trigger set, in order (the stand-in's own, for tests).
        public readonly List<string> triggerHistory = new List<string>();

        public void SetTrigger(string name) { setTriggers.Add(name); triggerHistory.Add(name); }
        /// Whether the trigger was ever set (the stand-in's own).
        public bool WasTriggered(string name) { return triggerHistory.Contains(name); }

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool v; bools.TryGetValue(name, out v); return v; }
        public void SetInteger(string name, int value) { ints[name] = value; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { float v; floats.TryGetValue(name, out v); return v; }

        public void Play(string stateName, int layer) { states[layer] = stateName; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            string s;
            states.TryGetValue(layerIndex, out s);
            return new AnimatorStateInfo(s);
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) { return state != null && state == name; }
    }
}
