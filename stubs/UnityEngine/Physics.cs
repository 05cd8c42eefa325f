// Stand-in for UnityEngine's Collider and BoxCollider: axis-aligned trigger boxes checked each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        internal bool enabledF = true;
        public bool enabled { get => enabledF; set => enabledF = value; }
        public bool isTrigger { get; set; }
        // A box in local space, scaled by lossyScale, at the transform's position (rotation ignored).
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public class BoxCollider : Collider { }

    public static partial class Driver
    {
        internal static readonly List<Collider> colliders = new List<Collider>();
        static Dictionary<(int, int), Collider[]> touching = new Dictionary<(int, int), Collider[]>();

        // Pairs of enabled colliders on active scene objects, one of them a trigger: Enter when they start to overlap, Exit when they stop.
        static void StepTriggers()
        {
            List<Collider> live = new List<Collider>();
            List<Vector3> mid = new List<Vector3>(), half = new List<Vector3>();
            foreach (Collider c in colliders)
            {
                if (c.destroyed || !c.enabledF || !c.go.activeInHierarchy || c.go.IsAsset) continue;
                Transform t = c.go.transform;
                Vector3 s = t.lossyScale;
                live.Add(c);
                mid.Add(t.position + Vector3.Scale(c.center, s));
                Vector3 h = Vector3.Scale(c.size, s) * 0.5f;
                half.Add(new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z)));
            }
            // Sweep along x: boxes sorted by their left edge, each compared with those that start before its right edge.
            int n = live.Count;
            int[] order = new int[n];
            float[] minX = new float[n];
            for (int i = 0; i < n; i++) { order[i] = i; minX[i] = mid[i].x - half[i].x; }
            Array.Sort(order, (p, q) => minX[p] != minX[q] ? minX[p].CompareTo(minX[q]) : p.CompareTo(q));
            Dictionary<(int, int), Collider[]> now = new Dictionary<(int, int), Collider[]>();
            for (int ii = 0; ii < n; ii++)
            {
                int i = order[ii];
                float maxX = mid[i].x + half[i].x;
                for (int jj = ii + 1; jj < n; jj++)
                {
                    int j = order[jj];
                    if (minX[j] > maxX) break;
                    Collider a = live[Math.Min(i, j)], b = live[Math.Max(i, j)];
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (!Near(mid[i].x - mid[j].x, half[i].x + half[j].x) || !Near(mid[i].y - mid[j].y, half[i].y + half[j].y) ||
                        !Near(mid[i].z - mid[j].z, half[i].z + half[j].z)) continue;
                    now[PairKey(a, b)] = new[] { a, b };
                }
            }
            Dictionary<(int, int), Collider[]> before = touching;
            touching = now;
            foreach (KeyValuePair<(int, int), Collider[]> p in before)
                if (!now.ContainsKey(p.Key)) { SendTrigger(p.Value[0], "OnTriggerExit", p.Value[1]); SendTrigger(p.Value[1], "OnTriggerExit", p.Value[0]); }
            foreach (KeyValuePair<(int, int), Collider[]> p in now)
                if (!before.ContainsKey(p.Key)) { SendTrigger(p.Value[0], "OnTriggerEnter", p.Value[1]); SendTrigger(p.Value[1], "OnTriggerEnter", p.Value[0]); }
        }

        static bool Near(float d, float reach) { d = Math.Abs(d); return d < reach || d == 0f; }
        static (int, int) PairKey(Collider a, Collider b) => a.id < b.id ? (a.id, b.id) : (b.id, a.id);

        // To every behaviour on the collider's object, enabled or not (as Unity does), while the object is alive and active.
        static void SendTrigger(Collider self, string message, Collider other)
        {
            if (self.destroyed || !self.go.activeInHierarchy) return;
            foreach (Component c in self.go.components.ToArray())
                if (c is Behaviour b && !b.destroyed && self.go.activeInHierarchy) Send(b, message, other);
        }
    }
}
