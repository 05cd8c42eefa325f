// Stand-in for UnityEngine.Analytics: CustomEvent records each event with its contents (readable by tests) and logs it; nothing is sent.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public sealed class SentEvent
        {
            public string name;
            public Dictionary<string, object> data;
        }

        /// Every event sent, in order (the stand-in's own).
        public static readonly List<SentEvent> Sent = new List<SentEvent>();

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Dictionary<string, object> copy = eventData == null ? new Dictionary<string, object>() : new Dictionary<string, object>(eventData);
            Sent.Add(new SentEvent { name = customEventName, data = copy });
            Debug.Log("Analytics.CustomEvent " + customEventName + " {" + string.Join(", ", copy.Select(kv => kv.Key + "=" + kv.Value)) + "}");
        }
    }
}
