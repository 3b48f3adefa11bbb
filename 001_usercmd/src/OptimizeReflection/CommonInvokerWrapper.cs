/*
 * Implements IInvokeMethod through plain MethodInfo.Invoke, so it works for any method. The
 * constructor rejects null, so Invoke can use _method without checking it.
 */
using System;
using System.Reflection;

namespace OptimizeReflection
{
    class CommonInvokerWrapper : IInvokeMethod
    {
        private MethodInfo _method;
        public CommonInvokerWrapper(MethodInfo method)
        {
            if (method == null)
            {
                throw new ArgumentNullException("method");
            }
            _method = method;
        }

        public object Invoke(System.Object target, object[] parameters)
        {
            // Void methods yield null. Other methods return Invoke's result, with value types
            // boxed.
            if (_method.ReturnType == typeof(void))
            {
                _method.Invoke(target, parameters);
                return null;
            }
            else
            {
                return _method.Invoke(target, parameters);
            }
        }
    }
}
