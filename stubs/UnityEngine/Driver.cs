// The stand-in's own driver (Unity has none): scenes, frames, messages, destroys and input, for the example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Driver
    {
        public static bool QuitRequested { get; set; }
        public static bool Quiet { get; set; }
        public static readonly List<string> Logs = new List<string>();
        public static readonly List<Exception> Errors = new List<Exception>();
        internal static event Action EndOfFrame;
        internal static event Action Resetting;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static int pendingLoad = -1, building;

        // ---- scenes ----
        public static void RegisterScene(string name, Action build)
        {
            int i = SceneIndex(name);
            if (i >= 0) scenes[i] = new KeyValuePair<string, Action>(name, build);
            else scenes.Add(new KeyValuePair<string, Action>(name, build));
        }
        static int SceneIndex(string name) => scenes.FindIndex(s => s.Key == name);

        public static void LoadFirst(string name)
        {
            int i = SceneIndex(name);
            if (i < 0) throw new ArgumentException("No scene registered as " + name);
            LoadNow(i);
        }

        internal static void RequestLoad(string name)
        {
            int i = SceneIndex(name);
            if (i < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            else pendingLoad = i;
        }

        // Roots not kept by DontDestroyOnLoad go; the builder runs with Awake/OnEnable deferred; then OnLevelWasLoaded.
        static void LoadNow(int index)
        {
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && (object)g.transform.parentT == null && !g.asset && !g.keep) DestroyNow(g);
            Application.loadedLevelName = scenes[index].Key;
            building++;
            try { scenes[index].Value?.Invoke(); }
            catch (Exception e) { Fail(e, "scene " + scenes[index].Key); }
            finally { building--; }
            if (building > 0) return;
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed) foreach (Component c in g.components.ToArray()) if (c is Behaviour b) Sync(b);
            foreach (Behaviour b in behaviours.ToArray())
                if (!b.destroyed && b.awoken && b.go.activeInHierarchy && !b.go.IsAsset) Send(b, "OnLevelWasLoaded", index);
        }

        // ---- assets and lookups ----
        public static GameObject Prefab(string name)
        {
            GameObject g = new GameObject(name);
            g.asset = true;
            return g;
        }

        /// <summary>
        /// Inactive scene objects are returned too, whereas Unity's GameObject.Find skips them.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject g in objects) if (!g.destroyed && g.name == name && !g.IsAsset) return g;
            return null;
        }
        /// <summary>
        /// Components on inactive objects count here and in FindAll, which Unity's FindObjectOfType
        /// and FindObjectsOfType leave out by default.
        /// </summary>
        public static T Find<T>() where T : Component
        {
            foreach (GameObject g in objects)
                if (!g.destroyed && !g.IsAsset) foreach (Component c in g.components) if (!c.destroyed && c is T t) return t;
            return null;
        }
        public static List<T> FindAll<T>() where T : Component
        {
            List<T> list = new List<T>();
            foreach (GameObject g in objects)
                if (!g.destroyed && !g.IsAsset) foreach (Component c in g.components) if (!c.destroyed && c is T t) list.Add(t);
            return list;
        }

        // ---- input and screen for the next frame ----
        public static void Touch(int fingerId, Vector2 position, TouchPhase phase) => Input.AddTouch(fingerId, position, phase);
        public static void MouseDown(Vector2 position) => Input.MouseDown(position);
        public static void MouseUp(Vector2 position) => Input.MouseUp(position);
        public static void Key(KeyCode key) => Input.Key(key);
        public static void SetScreen(int width, int height) => Screen.Set(width, height);

        // ---- running ----
        public static void Step()
        {
            Input.BeginFrame();
            for (int pass = 0; pass < 8; pass++)
            {
                bool any = false;
                foreach (Behaviour b in behaviours.ToArray())
                {
                    if (b.started || !b.live || b.destroyed) continue;
                    b.started = any = true;
                    if (Send(b, "Start") is IEnumerator routine && b is MonoBehaviour mb) mb.StartCoroutine(routine);
                }
                if (!any) break;
            }
            // Only Update is sent each frame: this stub has no FixedUpdate or LateUpdate pass,
            // both of which Unity runs.
            foreach (Behaviour b in behaviours.ToArray())
                if (b.started && b.live && !b.destroyed) Send(b, "Update");
            RunRoutines(false);
            // Trigger messages come after Update and after the first coroutine pass, whereas Unity
            // sends OnTriggerEnter and OnTriggerExit from its physics step, before Update.
            StepTriggers();
            RunRoutines(true);
            try { EndOfFrame?.Invoke(); }
            catch (Exception e) { Fail(e, "end of frame"); }
            // Scheduled destroys fall due only here, after end-of-frame coroutines and the
            // EndOfFrame event, so an object scheduled with no delay during Update still runs its
            // WaitForEndOfFrame step; Unity removes it after the Update loop, before those steps.
            for (int guard = 0; guard < 100; guard++)
            {
                List<Object> due = new List<Object>();
                doomed.RemoveAll(d => { if (d.Value > Time.timeD) return false; due.Add(d.Key); return true; });
                if (due.Count == 0) break;
                foreach (Object o in due) DestroyNow(o);
            }
            // Unlike Unity, the quit below sends no OnApplicationQuit before its OnDisable and
            // OnDestroy calls.
            if (pendingLoad >= 0) { int i = pendingLoad; pendingLoad = -1; LoadNow(i); }
            // Quitting closes the app: every live object, kept ones too, gets OnDisable and OnDestroy.
            if (QuitRequested) foreach (GameObject g in objects.ToArray()) if (!g.destroyed && (object)g.transform.parentT == null && !g.asset) DestroyNow(g);
            Time.Advance();
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            colliders.RemoveAll(c => c.destroyed);
        }

        static int Frames(float seconds) => Math.Max(0, (int)Math.Ceiling(seconds / Time.Frame - 1e-3));

        public static void RunSeconds(float seconds)
        {
            for (int i = Frames(seconds); i > 0 && !QuitRequested; i--) Step();
        }

        public static bool RunUntil(Func<bool> condition, float maxSeconds)
        {
            for (int i = Frames(maxSeconds); i > 0; i--)
            {
                if (condition()) return true;
                if (QuitRequested) return false;
                Step();
            }
            return condition();
        }

        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && (object)g.transform.parentT == null) DestroyNow(g);
            objects.Clear(); behaviours.Clear(); colliders.Clear(); routines.Clear(); doomed.Clear(); scenes.Clear(); touching.Clear();
            pendingLoad = -1;
            building = 0;
            Time.Reset();
            Input.Reset();
            Screen.Set(1920, 1080);
            Application.loadedLevelName = "";
            QuitRequested = false;
            try { Resetting?.Invoke(); }
            catch (Exception e) { Fail(e, "reset"); }
            Logs.Clear();
            Errors.Clear();
        }

        // ---- messages ----
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        // Found by name whatever its visibility, in the type or its bases.
        static MethodInfo Message(Type type, string name, int argc)
        {
            if (messages.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && !mi.IsGenericMethodDefinition && mi.GetParameters().Length == argc) { m = mi; break; }
            return messages[(type, name)] = m;
        }

        internal static object Send(Behaviour b, string name, object arg = null)
        {
            int argc = name == "OnTriggerEnter" || name == "OnTriggerExit" || name == "OnLevelWasLoaded" ? 1 : 0;
            MethodInfo m = Message(b.GetType(), name, argc);
            if (m == null) return null;
            try { return m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, argc == 0 ? null : new[] { arg }, null); }
            catch (Exception e) { Fail(e, b.GetType().Name + "." + name); return null; }
        }

        // An exception inside a message or coroutine is printed and kept; the frame goes on.
        internal static void Fail(Exception e, string where)
        {
            Errors.Add(e);
            Debug.Write("ERROR: " + e.GetType().Name + " in " + where + ": " + e.Message + Environment.NewLine + e.StackTrace);
        }

        // Brings a behaviour's messages in line with its state: Awake once when first active, OnEnable/OnDisable on changes.
        internal static void Sync(Behaviour b)
        {
            if (b.destroyed || building > 0 || b.go.IsAsset) return;
            GameObject g = b.go;
            bool active = g.activeInHierarchy;
            if (active && !b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
                active = !b.destroyed && g.activeInHierarchy;
            }
            bool want = active && b.enabledF;
            if (want && !b.live) { b.live = true; Send(b, "OnEnable"); }
            else if (!want && b.live) { b.live = false; Send(b, "OnDisable"); }
            if (!g.activeInHierarchy && b is MonoBehaviour mb) StopRoutines(mb);
        }

        internal static void Refresh(GameObject g)
        {
            if (g.destroyed || building > 0 || g.IsAsset) return;
            foreach (Component c in g.components.ToArray()) if (c is Behaviour b) Sync(b);
            foreach (Transform t in g.transform.children.ToArray()) Refresh(t.go);
        }

        // ---- destroying ----
        internal static void ScheduleDestroy(Object o, float t) => doomed.Add(new KeyValuePair<Object, double>(o, Time.timeD + Math.Max(0f, t)));

        internal static void DestroyNow(Object o)
        {
            if (!Object.Alive(o)) return;
            if (o is GameObject g)
            {
                List<GameObject> all = new List<GameObject>();
                Gather(g, all);
                if (!g.IsAsset)
                {
                    foreach (GameObject x in all) foreach (Component c in x.components.ToArray()) if (c is Behaviour b) Disable(b);
                    foreach (GameObject x in all)
                        foreach (Component c in x.components.ToArray()) if (c is Behaviour b && b.awoken && !b.destroyed) Send(b, "OnDestroy");
                }
                Transform t = g.transform;
                if ((object)t.parentT != null) { t.parentT.children.Remove(t); t.parentT = null; }
                foreach (GameObject x in all) { x.destroyed = true; foreach (Component c in x.components) c.destroyed = true; }
            }
            else if (o is Component c)
            {
                if (c is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
                if (c is Behaviour b && !c.go.IsAsset)
                {
                    Disable(b);
                    if (b.awoken) Send(b, "OnDestroy");
                }
                c.destroyed = true;
                c.go.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static void Disable(Behaviour b)
        {
            if (b.live) { b.live = false; Send(b, "OnDisable"); }
            if (b is MonoBehaviour mb) StopRoutines(mb);
        }

        static void Gather(GameObject g, List<GameObject> all)
        {
            all.Add(g);
            foreach (Transform t in g.transform.children) Gather(t.go, all);
        }
    }
}
