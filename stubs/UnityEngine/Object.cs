// Stand-in for UnityEngine's Object: ids, destroyed-is-null comparison, Instantiate (deep copy of serialized fields), Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal int id = NewId();
        internal static int NewId() => ++nextId;
        internal bool destroyed;
        string objName;

        public string name
        {
            get { Component c = this as Component; return (object)c != null && (object)c.go != null ? c.go.name : objName; }
            set { Component c = this as Component; if ((object)c != null && (object)c.go != null) c.go.name = value; else objName = value; }
        }

        public int GetInstanceID() => id;
        internal static bool Alive(Object o) => (object)o != null && !o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool an = !Alive(a), bn = !Alive(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        /// <summary>
        /// Plain reference equality: a destroyed object is not Equals(null) here, while Unity's
        /// Equals, like ==, treats it as null.
        /// </summary>
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static Object Instantiate(Object original) => Cloner.Clone(original, false, default, default);
        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, false, default, default);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Cloner.Clone(original, true, position, rotation);

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t) { if (Alive(obj)) Driver.ScheduleDestroy(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? (target as Component)?.go;
            if (Alive(g)) g.transform.root.go.keep = true;
        }
    }

    // Instantiate: copies a hierarchy and the serialized fields of its components.
    static class Cloner
    {
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        internal static Object Clone(Object original, bool place, Vector3 pos, Quaternion rot)
        {
            if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.go;
            if ((object)src == null)
            {
                // MemberwiseClone carries every field over, non-serialized ones included, and
                // reference-typed fields start out shared before CopyFields replaces the
                // serialized ones; Unity copies only serialized data, so non-serialized fields get
                // their initial values.
                Object copy = (Object)MemberwiseCopy(original);
                copy.id = Object.NewId();
                CopyFields(original, copy, null, 0);
                copy.name = original.name + " (Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = Build(src, map, pairs);
            foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map, 0);
            Transform st = src.transform, rt = root.transform;
            rt.lp = place ? pos : st.position;
            rt.lr = place ? rot : st.rotation;
            // Unity names clones "name(Clone)" with no space; this stub inserts a space, so code
            // that matches clone names sees a difference.
            root.name = src.name + " (Clone)";
            Driver.Refresh(root);
            return original is GameObject ? root : map[original];
        }

        static GameObject Build(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            Transform st = src.transform;
            GameObject g = new GameObject(src.name, st is RectTransform);
            Transform t = g.transform;
            g.activeF = src.activeF;
            g.tagF = src.tagF;
            t.lp = st.lp; t.lr = st.lr; t.ls = st.ls;
            if (st is RectTransform sr) ((RectTransform)t).CopyFrom(sr);
            map[src] = g; map[st] = t;
            for (int i = 1; i < src.components.Count; i++)
            {
                Component c = src.components[i];
                if (c.destroyed) continue;
                Component n = (Component)Create(c.GetType());
                if (c is Behaviour cb) ((Behaviour)n).enabledF = cb.enabledF;
                g.Attach(n);
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (Transform child in st.children.ToArray())
            {
                if (child.destroyed) continue;
                Transform ct = Build(child.go, map, pairs).transform;
                ct.parentT = t;
                t.children.Add(ct);
            }
            return g;
        }

        internal static object Create(Type t)
        {
            if (t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(t, true);
            object o = RuntimeHelpers.GetUninitializedObject(t);
            if (o is Object uo) uo.id = Object.NewId();
            return o;
        }

        static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static object MemberwiseCopy(object o) => memberwise.Invoke(o, null);

        static bool IsCoreBase(Type t) =>
            t == typeof(object) || t == typeof(ValueType) || t == typeof(Object) || t == typeof(Component) ||
            t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject);

        // Serialized fields declared by t: public or [SerializeField] ones; every field of the stand-in's own types.
        static FieldInfo[] Fields(Type t)
        {
            if (fieldCache.TryGetValue(t, out FieldInfo[] f)) return f;
            bool stub = t.Assembly == typeof(Object).Assembly;
            List<FieldInfo> list = new List<FieldInfo>();
            foreach (FieldInfo fi in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (fi.IsInitOnly || fi.IsNotSerialized) continue;
                if ((stub || fi.IsPublic || fi.IsDefined(typeof(SerializeField), true)) && Copyable(fi.FieldType)) list.Add(fi);
            }
            return fieldCache[t] = list.ToArray();
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = src.GetType(); t != null && !IsCoreBase(t); t = t.BaseType)
                foreach (FieldInfo f in Fields(t))
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
        }

        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        static bool SerializableType(Type t) =>
            (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Delegate).IsAssignableFrom(t) &&
            t.Assembly != typeof(object).Assembly && !(t.Namespace ?? "").StartsWith("System") && !IsList(t);

        static bool Copyable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Copyable(t.GetElementType());
            if (IsList(t)) return Copyable(t.GetGenericArguments()[0]);
            return SerializableType(t);
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            // Null stays null in the copy; Unity's serializer gives a null list, array or
            // serializable-class field an empty or new instance instead.
            if (v == null) return null;
            if (v is Object o) return map != null && map.TryGetValue(o, out Object m) ? m : o;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || v is decimal) return v;
            if (depth > 10) return null;
            if (t.IsArray)
            {
                Array a = (Array)v, na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return na;
            }
            if (v is IList list && IsList(t))
            {
                IList nl = (IList)Activator.CreateInstance(t);
                foreach (object item in list) nl.Add(CopyValue(item, map, depth + 1));
                return nl;
            }
            object n = Create(t);
            CopyFields(v, n, map, depth + 1);
            return n;
        }
    }
}
