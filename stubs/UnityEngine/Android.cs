// Stand-in for UnityEngine: AndroidJavaClass/AndroidJavaObject (no phone here: each call is logged and returns a default).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private readonly string m_className;

        public AndroidJavaObject(string className, params object[] args) { m_className = className; }

        private void Log(string what, string member, object[] args)
        {
            string list = args == null ? "" : string.Join(", ", Array.ConvertAll(args, a => a == null ? "null" : a.ToString()));
            Debug.Log("Android " + what + " " + m_className + "." + member + "(" + list + ")");
        }

        // An AndroidJavaObject result is a stand-in object (so that chained calls go on); other results are defaults.
        private T Default<T>(string member)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(m_className + "." + member);
            return default(T);
        }

        public void Call(string methodName, params object[] args) { Log("Call", methodName, args); }

        public T Call<T>(string methodName, params object[] args)
        {
            Log("Call", methodName, args);
            return Default<T>(methodName);
        }

        public T GetStatic<T>(string fieldName)
        {
            Log("GetStatic", fieldName, null);
            return Default<T>(fieldName);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
