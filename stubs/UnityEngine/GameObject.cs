// Stand-in for UnityEngine: GameObject (components, activation, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal Transform m_transform;
        internal bool m_activeSelf = true;
        internal bool m_isAsset;          // a prefab/bundle asset: not in the scene, no life cycle
        internal bool m_dontDestroyOnLoad;
        internal bool m_destroyQueued;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool isAsset)
        {
            this.name = name;
            m_isAsset = isAsset;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            if (!isAsset) Scene.Register(this);
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }

        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";

        public bool activeSelf { get { return m_activeSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_transform; t != null; t = t.m_parent)
                    if (!t.m_gameObject.m_activeSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            m_activeSelf = value;
            Scene.RefreshSubtree(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return m_transform;
            // Any component type is created and added here with no handling of RequireComponent or
            // DisallowMultipleComponent, whereas Unity's AddComponent also adds the components a
            // RequireComponent attribute names and refuses a second DisallowMultipleComponent one.
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_gameObject = this;
            m_components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && !m_isAsset)
            {
                Scene.RegisterBehaviour(mb);
                Scene.Refresh(mb);
            }
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_components)
                if (!c.m_destroyed && c is T) list.Add((T)(object)c);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            Collect(m_transform, includeInactive, list);
            return list.ToArray();
        }

        private static void Collect<T>(Transform t, bool includeInactive, List<T> list)
        {
            GameObject go = t.m_gameObject;
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.m_components)
                if (!c.m_destroyed && c is T) list.Add((T)(object)c);
            foreach (Transform child in t.m_children.ToArray())
                Collect(child, includeInactive, list);
        }

        // Active scene object by name, or by path "a/b" (a leading '/' means a root object).
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            bool rooted = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in Scene.Objects())
            {
                if (go.m_destroyed || !go.activeInHierarchy) continue;
                if (Matches(go.m_transform, parts, parts.Length - 1, rooted)) return go;
            }
            return null;
        }

        private static bool Matches(Transform t, string[] parts, int i, bool rooted)
        {
            if (t == null || t.m_gameObject.name != parts[i]) return false;
            if (i == 0) return !rooted || t.m_parent == null;
            return Matches(t.m_parent, parts, i - 1, rooted);
        }
    }
}
