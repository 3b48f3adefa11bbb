// Stand-in for UnityEngine: Object (name, identity, Unity's == null for destroyed objects, Instantiate, Destroy).
using System;

namespace UnityEngine
{
    public class Object
    {
        private static int s_nextId;
        private int m_instanceId = System.Threading.Interlocked.Increment(ref s_nextId);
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

        // Unity: a destroyed object compares equal to null (and to itself), a live one only to itself.
        private static bool CompareBaseObjects(Object lhs, Object rhs)
        {
            bool lhsNull = (object)lhs == null;
            bool rhsNull = (object)rhs == null;
            if (lhsNull && rhsNull) return true;
            if (rhsNull) return lhs.m_destroyed;
            if (lhsNull) return rhs.m_destroyed;
            return ReferenceEquals(lhs, rhs);
        }

        public static bool operator ==(Object x, Object y) { return CompareBaseObjects(x, y); }
        public static bool operator !=(Object x, Object y) { return !CompareBaseObjects(x, y); }
        public static implicit operator bool(Object exists) { return !CompareBaseObjects(exists, null); }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (o == null && other != null && !(other is Object)) return false;
            return CompareBaseObjects(this, o);
        }

        public override int GetHashCode() { return m_instanceId; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // A shallow copy with a fresh identity (Instantiate builds on it).
        internal Object CloneShallow()
        {
            Object copy = (Object)MemberwiseClone();
            copy.m_instanceId = System.Threading.Interlocked.Increment(ref s_nextId);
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
            go.transform.root.gameObject.m_dontDestroyOnLoad = true;
        }
    }
}
