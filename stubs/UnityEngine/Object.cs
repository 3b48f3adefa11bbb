// Stand-in for UnityEngine: Object (name, identity, Unity's == null for destroyed objects, Instantiate, Destroy).
using System;

namespace UnityEngine
{
    public class Object
    {
        private static int _lastId;
        private int _id = System.Threading.Interlocked.Increment(ref _lastId);
        private string m_name = "";
        internal bool m_destroyed;

        public HideFlags hideFlags { get; set; }

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName() { return m_name; }
        internal virtual void SetName(string value) { m_name = value ?? ""; }

        // A destroyed object counts as null; otherwise an object equals only itself.
        private static bool Same(Object a, Object b)
        {
            if (ReferenceEquals(a, b)) return true;
            if ((object)a == null) return b.m_destroyed;
            if ((object)b == null) return a.m_destroyed;
            return false;
        }

        public static bool operator ==(Object x, Object y) { return Same(x, y); }
        public static bool operator !=(Object x, Object y) { return !Same(x, y); }
        public static implicit operator bool(Object exists) { return !Same(exists, null); }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (o == null && other != null && !(other is Object)) return false;
            return Same(this, o);
        }

        public override int GetHashCode() { return _id; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // A shallow copy with a fresh identity (Instantiate builds on it).
        internal Object CloneShallow()
        {
            Object copy = (Object)MemberwiseClone();
            copy._id = System.Threading.Interlocked.Increment(ref _lastId);
            copy.m_destroyed = false;
            return copy;
        }

        // Hook for copies of plain assets (Material, Mesh...) that hold collections of their own.
        internal virtual void OnShallowCloned() { }

        public static Object Instantiate(Object original)
        {
            if ((object)original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            return Cloner.Instantiate(original);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if ((object)obj == null) return;
            Scene.QueueDestroy(obj, t);
        }

        public static void DestroyObject(Object obj) { Destroy(obj, 0f); }

        public static void DestroyImmediate(Object obj)
        {
            if ((object)obj == null) return;
            Scene.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            Component c = target as Component;
            if ((object)c != null) go = c.gameObject;
            if ((object)go == null) return;
            // Unity keeps across loads only root objects or components on root objects, and warns
            // otherwise; here any object or component marks the root of its hierarchy instead.
            go.transform.root.gameObject.m_dontDestroyOnLoad = true;
        }
    }
}
