// Stand-in for UnityEngine: the player loop (EngineLoop.Step runs one frame), the scene registry, life-cycle calls, Instantiate's copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public static int FrameCount { get; private set; }
        public static bool QuitRequested { get; internal set; }
        internal static bool InEndOfFramePhase;

        // One frame: Start for new enabled behaviours, Update, coroutines, LateUpdate,
        // end-of-frame coroutines, then destruction and pending scene loads.
        public static void Step()
        {
            FrameCount++;
            Time.BeginFrame();
            Input.BeginFrame();
            MonoBehaviour[] all = Scene.Behaviours();
            foreach (MonoBehaviour mb in all)
            {
                if (mb.m_destroyed || mb.m_started || !mb.m_onEnableCalled) continue;
                mb.m_started = true;
                Scene.Call(mb, LifeCycle.Start);
            }
            foreach (MonoBehaviour mb in all)
                if (!mb.m_destroyed && mb.m_started && mb.m_onEnableCalled) Scene.Call(mb, LifeCycle.Update);
            Coroutines.Run(false);
            foreach (MonoBehaviour mb in all)
                if (!mb.m_destroyed && mb.m_started && mb.m_onEnableCalled) Scene.Call(mb, LifeCycle.LateUpdate);
            InEndOfFramePhase = true;
            try { Coroutines.Run(true); }
            finally { InEndOfFramePhase = false; }
            Scene.ProcessDestroys();
            Application.ProcessSceneLoads();
        }

        // OnApplicationQuit to every live behaviour, then every scene object is destroyed (as Unity does on quit).
        public static void Shutdown()
        {
            foreach (MonoBehaviour mb in Scene.Behaviours())
                if (!mb.m_destroyed && mb.m_awoken) Scene.Call(mb, LifeCycle.OnApplicationQuit);
            foreach (GameObject go in Scene.Objects())
                if (!go.m_destroyed && go.transform.m_parent == null) Scene.DestroyNow(go);
        }
    }

    internal enum LifeCycle { Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationQuit }

    // Scene objects and behaviours, the life cycle and destruction.
    internal static class Scene
    {
        private static readonly List<GameObject> s_objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        private static readonly List<KeyValuePair<Object, float>> s_pendingDestroy = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<Type, MethodInfo[]> s_methods = new Dictionary<Type, MethodInfo[]>();

        internal static void Register(GameObject go) { s_objects.Add(go); }

        internal static GameObject[] Objects() { return s_objects.ToArray(); }

        internal static MonoBehaviour[] Behaviours() { return s_behaviours.ToArray(); }

        internal static void RegisterBehaviour(MonoBehaviour mb)
        {
            if (mb.m_registered) return;
            mb.m_registered = true;
            s_behaviours.Add(mb);
        }

        // Lifecycle methods are found by name (private or public, in any class below MonoBehaviour), cached per type.
        private static MethodInfo[] MethodsOf(Type type)
        {
            MethodInfo[] found;
            if (s_methods.TryGetValue(type, out found)) return found;
            string[] names = Enum.GetNames(typeof(LifeCycle));
            found = new MethodInfo[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    MethodInfo m = t.GetMethod(names[i], BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                    if (m != null) { found[i] = m; break; }
                }
            }
            s_methods[type] = found;
            return found;
        }

        // Calls a life-cycle method; an exception is logged and the frame goes on.
        internal static void Call(MonoBehaviour mb, LifeCycle which)
        {
            MethodInfo m = MethodsOf(mb.GetType())[(int)which];
            if (m == null) return;
            object result;
            try { result = m.Invoke(mb, null); }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return;
            }
            IEnumerator routine = result as IEnumerator;
            if (routine != null && which == LifeCycle.Start) mb.StartCoroutine(routine);
        }

        // Brings a behaviour's Awake/OnEnable/OnDisable up to date with its object's activity and its enabled flag.
        internal static void Refresh(MonoBehaviour mb)
        {
            GameObject go = mb.m_gameObject;
            if (mb.m_destroyed || go == null || go.m_isAsset) return;
            bool active = go.activeInHierarchy;
            if (active && !mb.m_awoken)
            {
                mb.m_awoken = true;
                Call(mb, LifeCycle.Awake);
                if (mb.m_destroyed) return;
                active = go.activeInHierarchy;
            }
            bool shouldEnable = active && mb.enabled;
            if (shouldEnable && !mb.m_onEnableCalled)
            {
                mb.m_onEnableCalled = true;
                Call(mb, LifeCycle.OnEnable);
            }
            else if (!shouldEnable && mb.m_onEnableCalled)
            {
                mb.m_onEnableCalled = false;
                Call(mb, LifeCycle.OnDisable);
            }
            if (!go.activeInHierarchy) mb.StopAllCoroutines();
        }

        internal static void RefreshSubtree(GameObject root)
        {
            if (root == null || root.m_isAsset) return;
            foreach (GameObject go in Subtree(root))
                foreach (Component c in go.m_components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null) Refresh(mb);
                }
        }

        internal static List<GameObject> Subtree(GameObject root)
        {
            List<GameObject> list = new List<GameObject>();
            AddSubtree(root.m_transform, list);
            return list;
        }

        private static void AddSubtree(Transform t, List<GameObject> list)
        {
            list.Add(t.m_gameObject);
            foreach (Transform child in t.m_children.ToArray()) AddSubtree(child, list);
        }

        // Puts a hierarchy built as an asset (a copy, or a scene layout) into the scene: Awake/OnEnable as Unity.
        internal static void Adopt(GameObject root)
        {
            List<GameObject> gos = Subtree(root);
            foreach (GameObject go in gos)
            {
                go.m_isAsset = false;
                Register(go);
                foreach (Component c in go.m_components)
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null) RegisterBehaviour(mb);
                }
            }
            RefreshSubtree(root);
        }

        internal static void QueueDestroy(Object obj, float t)
        {
            GameObject go = obj as GameObject;
            if (go != null && t <= 0f)
            {
                if (go.m_destroyQueued) return;
                go.m_destroyQueued = true;
            }
            s_pendingDestroy.Add(new KeyValuePair<Object, float>(obj, t <= 0f ? float.NegativeInfinity : Time.time + t));
        }

        internal static void ProcessDestroys()
        {
            for (int guard = 0; guard < 100; guard++)
            {
                List<Object> due = new List<Object>();
                float now = Time.time;
                s_pendingDestroy.RemoveAll(p =>
                {
                    if (p.Value > now) return false;
                    due.Add(p.Key);
                    return true;
                });
                if (due.Count == 0) return;
                foreach (Object o in due) DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_destroyed) return;
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            if (go != null) DestroyGameObject(go);
            else if (comp is Transform)
                Debug.LogError("Destroying the transform component is not allowed.");
            else if (comp != null)
            {
                MonoBehaviour mb = comp as MonoBehaviour;
                if (mb != null)
                {
                    if (mb.m_onEnableCalled) { mb.m_onEnableCalled = false; Call(mb, LifeCycle.OnDisable); }
                    if (mb.m_awoken) Call(mb, LifeCycle.OnDestroy);
                    mb.StopAllCoroutines();
                    s_behaviours.Remove(mb);
                }
                if (comp.m_gameObject != null) comp.m_gameObject.m_components.Remove(comp);
                comp.m_destroyed = true;
            }
            else obj.m_destroyed = true;
        }

        private static void DestroyGameObject(GameObject root)
        {
            List<GameObject> gos = Subtree(root);
            List<MonoBehaviour> mbs = new List<MonoBehaviour>();
            foreach (GameObject go in gos)
                foreach (Component c in go.m_components)
                    if (c is MonoBehaviour && !c.m_destroyed) mbs.Add((MonoBehaviour)c);
            foreach (MonoBehaviour mb in mbs)
                if (mb.m_onEnableCalled && !mb.m_destroyed) { mb.m_onEnableCalled = false; Call(mb, LifeCycle.OnDisable); }
            foreach (MonoBehaviour mb in mbs)
                if (mb.m_awoken && !mb.m_destroyed) Call(mb, LifeCycle.OnDestroy);
            root.m_transform.Detach();
            foreach (GameObject go in gos)
            {
                foreach (Component c in go.m_components)
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null) mb.StopAllCoroutines();
                    c.m_destroyed = true;
                }
                go.m_destroyed = true;
            }
            s_objects.RemoveAll(o => o.m_destroyed);
            s_behaviours.RemoveAll(b => b.m_destroyed);
        }
    }

    // Object.Instantiate: copies a hierarchy (components field by field) and remaps references inside it to the copies.
    internal static class Cloner
    {
        private static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();

        internal static Object Instantiate(Object original)
        {
            GameObject go = original as GameObject;
            Component comp = original as Component;
            if (go == null && comp == null)
            {
                Object copy = original.CloneShallow();
                copy.name = original.name + "(Clone)";
                copy.OnShallowCloned();
                return copy;
            }
            GameObject source = go ?? comp.m_gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject clone = CloneObject(source, null, map, pairs);
            clone.name = source.name + "(Clone)";
            foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map);
            Scene.Adopt(clone);
            return go != null ? (Object)clone : map[comp];
        }

        private static GameObject CloneObject(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject g = new GameObject(src.name, true);
            g.layer = src.layer;
            g.tag = src.tag;
            g.m_activeSelf = src.m_activeSelf;
            g.hideFlags = src.hideFlags;
            g.m_transform.CopyLocal(src.m_transform);
            map[src] = g;
            map[src.m_transform] = g.m_transform;
            if (parent != null)
            {
                g.m_transform.m_parent = parent;
                parent.m_children.Add(g.m_transform);
            }
            foreach (Component c in src.m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.m_gameObject = g;
                Behaviour b = c as Behaviour;
                if (b != null) ((Behaviour)copy).m_enabled = b.m_enabled;
                g.m_components.Add(copy);
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in src.m_transform.m_children)
                if (!child.m_destroyed) CloneObject(child.m_gameObject, g.m_transform, map, pairs);
            return g;
        }

        private static FieldInfo[] FieldsOf(Type type)
        {
            FieldInfo[] fields;
            if (s_fields.TryGetValue(type, out fields)) return fields;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                list.AddRange(t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
            fields = list.ToArray();
            s_fields[type] = fields;
            return fields;
        }

        // Copies every field but delegates (which Unity does not copy: the copy keeps its own initial value);
        // references into the source hierarchy point at the copies; lists, arrays and dictionaries are copied.
        private static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            // Every instance field declared in the component's own classes is copied here, private
            // and [NonSerialized] ones included, whereas Unity's Instantiate copies only the
            // fields it serializes and leaves the rest as the new instance's initializers set
            // them.
            foreach (FieldInfo f in FieldsOf(src.GetType()))
            {
                if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                object v = f.GetValue(src);
                if (v is Delegate) continue;
                f.SetValue(dst, Remap(v, map));
            }
        }

        private static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v == null) return null;
            Object o = v as Object;
            if ((object)o != null)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : v;
            }
            Array arr = v as Array;
            if (arr != null)
            {
                Array copy = (Array)arr.Clone();
                // Arrays of more than one dimension are cloned here without remapping; Unity does
                // not serialize such arrays, so its copy keeps the field's initial value.
                if (arr.Rank == 1 && !arr.GetType().GetElementType().IsValueType)
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(RemapElement(copy.GetValue(i), map), i);
                return copy;
            }
            Type type = v.GetType();
            if (type.IsGenericType)
            {
                Type def = type.GetGenericTypeDefinition();
                if (def == typeof(List<>))
                {
                    IList copy = (IList)Activator.CreateInstance(type, v);
                    for (int i = 0; i < copy.Count; i++) copy[i] = RemapElement(copy[i], map);
                    return copy;
                }
                // Dictionaries and hash sets become new collections holding the same entries,
                // unlike Unity, which does not serialize these types and so does not copy them
                // into the clone.
                if (def == typeof(Dictionary<,>) || def == typeof(HashSet<>))
                    return Activator.CreateInstance(type, v);
            }
            // Struct values and instances of other classes pass through unchanged: an Object
            // reference nested inside them still points into the source hierarchy, and a class
            // instance is shared by source and copy, while Unity's Instantiate gives the copy its
            // own instance of a serializable class and remaps references nested in it too.
            return v;
        }

        private static object RemapElement(object v, Dictionary<Object, Object> map)
        {
            Object o = v as Object;
            Object mapped;
            if ((object)o != null && map.TryGetValue(o, out mapped)) return mapped;
            return v;
        }
    }
}
