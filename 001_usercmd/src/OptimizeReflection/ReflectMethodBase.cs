/*
 * Base of the typed wrappers: it binds the method to a delegate of type T once (_caller), so that
 * each call is a delegate call instead of MethodInfo.Invoke. A subclass unpacks the arguments in
 * InvokeInternal and stores a function's result in _returnValue.
 */
using System;
using System.Reflection;

namespace OptimizeReflection
{
    public abstract class ReflectMethodBase<T> : IInvokeMethod where T : class
    {
        protected T _caller;
        protected object _returnValue;

        internal void Bind(MethodInfo method)
        {
            _caller = Delegate.CreateDelegate(typeof(T), method) as T;
        }

        public object Invoke(object target, object[] parameters)
        {
            _returnValue = null;
            InvokeInternal(target, parameters);
            return _returnValue;
        }

        protected abstract void InvokeInternal(object target, object[] parameters);
    }
}
