// Stand-in for UnityEngine.EventSystems: EventSystem.RaycastAll hits each active Graphic with raycastTarget whose screen rectangle (RectTransform anchors over the screen) holds the point.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        static readonly List<EventSystem> enabledOnes = new List<EventSystem>();

        public static EventSystem current { get { return enabledOnes.Count > 0 ? enabledOnes[enabledOnes.Count - 1] : null; } }

        void OnEnable() { enabledOnes.Add(this); }
        void OnDisable() { enabledOnes.Remove(this); }

        /// <summary>
        /// Unlike Unity, which clears the list first and sorts hits front to back, this appends
        /// unsorted hits and checks anchors only, not offsets.
        /// </summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            Vector2 p = eventData.position;
            foreach (Graphic g in Driver.FindAll<Graphic>())
            {
                if (!g.isActiveAndEnabled || !g.raycastTarget) continue;
                RectTransform rt = g.rectTransform;
                if (rt == null) continue;
                float w = Screen.width, h = Screen.height;
                if (p.x >= rt.anchorMin.x * w && p.x <= rt.anchorMax.x * w && p.y >= rt.anchorMin.y * h && p.y <= rt.anchorMax.y * h)
                    raycastResults.Add(new RaycastResult { gameObject = g.gameObject });
            }
        }
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
        public Vector2 position { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }
}
