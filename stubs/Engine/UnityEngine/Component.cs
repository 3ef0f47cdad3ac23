// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour (coroutines, Invoke, the lifecycle messages the frame loop sends).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get => go; internal set => go = value; }
        public Transform transform => go?.transform;
        /// <summary>
        /// With no GameObject the name is kept on the component itself, whereas Unity's
        /// Component.name always reads and writes its GameObject's name.
        /// </summary>
        public override string name { get => go != null ? go.name : base.name; set { if (go != null) go.name = value; else base.name = value; } }
        public bool CompareTag(string t) => go.CompareTag(t);

        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) => go.GetComponentsInChildren(includeInactive, results);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public T GetComponentInParent<T>(bool includeInactive) => go.GetComponentInParent<T>(includeInactive);

        internal override void DestroyNow() => EngineHost.DestroyComponent(this);
    }

    public class Behaviour : Component
    {
        bool enabledFlag = true;
        internal bool awoken, enableCalled, started;

        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (!destroyed && go != null) EngineHost.Awaken(this);
            }
        }
        internal void SetEnabledRaw(bool value) => enabledFlag = value;
        public bool isActiveAndEnabled => enabledFlag && !destroyed && go != null && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return EngineHost.StartCoroutine(this, routine, null);
        }
        public void StopCoroutine(Coroutine routine) => EngineHost.StopCoroutines(this, c => c == routine);
    }
}
