// Stand-in for UnityEngine's Component, Behaviour and MonoBehaviour: lookups, enabled state, coroutines.
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        internal bool enabledF = true, awoken, live, started;
        public bool enabled
        {
            get => enabledF;
            set { if (enabledF == value) return; enabledF = value; Driver.Sync(this); }
        }
        public bool isActiveAndEnabled => enabledF && !destroyed && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Driver.StartRoutine(this, routine);
        /// <summary>
        /// Any behaviour's StopCoroutine ends the routine here, whoever started it, whereas Unity
        /// stops a coroutine only through the MonoBehaviour that started it.
        /// </summary>
        public void StopCoroutine(Coroutine routine) { if ((object)routine != null) routine.done = true; }
        public void StopAllCoroutines() => Driver.StopRoutines(this);
        public static void print(object message) => Debug.Log(message);
    }
}
