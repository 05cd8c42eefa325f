// Stand-in for UnityEngine's GameObject: components, tag, active state, component lookups.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeF = true, keep, asset;
        internal string tagF = "Untagged";

        public GameObject() : this("New Game Object", false) { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0)
        {
            foreach (Type t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }
        internal GameObject(string name, bool rect)
        {
            this.name = name;
            Transform t = rect ? new RectTransform() : new Transform();
            t.go = this;
            components.Add(t);
            Driver.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        /// <summary>
        /// Any string is stored here; Unity rejects a tag that is not defined in the Tag Manager
        /// with an error.
        /// </summary>
        public string tag { get => tagF; set => tagF = value; }
        public bool activeSelf => activeF;
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; (object)t != null; t = t.parentT) if (!t.go.activeF) return false;
                return true;
            }
        }
        // Under an asset root (Driver.Prefab): no messages, no updates, no physics.
        internal bool IsAsset => transform.root.go.asset;

        public void SetActive(bool value)
        {
            if (activeF == value) return;
            activeF = value;
            Driver.Refresh(this);
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            if (c is Behaviour b) Driver.behaviours.Add(b);
            if (c is Collider col) Driver.colliders.Add(col);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) { Debug.LogError("Cannot add a second Transform to " + name); return null; }
            Component c = (Component)Cloner.Create(type);
            Attach(c);
            if (c is Behaviour b) Driver.Sync(b);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (!c.destroyed && c is T t) return t;
            return default(T);
        }
        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components) if (!c.destroyed && c is T t) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            Collect(this, list, includeInactive, true);
            return list.Count > 0 ? list[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            Collect(this, list, includeInactive, false);
            return list.ToArray();
        }
        /// <summary>
        /// Inactive objects are searched too; Unity's GetComponentInParent without includeInactive
        /// returns only components on active objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; (object)t != null; t = t.parentT)
            {
                T found = t.go.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        // Depth first: the object itself, then its children; inactive ones only when asked.
        static void Collect<T>(GameObject g, List<T> list, bool includeInactive, bool first)
        {
            if (g.destroyed || (!includeInactive && !g.activeInHierarchy)) return;
            foreach (Component c in g.components)
                if (!c.destroyed && c is T t) { list.Add(t); if (first) return; }
            foreach (Transform child in g.transform.children)
            {
                Collect(child.go, list, includeInactive, first);
                if (first && list.Count > 0) return;
            }
        }
    }
}
