/*
 * Adds FastInvoke to MethodInfo. It rejects a null method, gets an IInvokeMethod for it from
 * MethodInvokerFactory, and invokes that with the target and the params array.
 */
using System;
using System.Reflection;

namespace OptimizeReflection
{
    public static class MethodExtensions
    {
        public static object FastInvoke(this MethodInfo methodInfo, object obj, params object[] parameters)
        {
            if (methodInfo == null)
            {
                throw new ArgumentNullException("methodInfo");
            }

            IInvokeMethod invokeMethod = MethodInvokerFactory.GetMethodInvokerWrapper(methodInfo);
            return invokeMethod.Invoke(obj, parameters);
        }
    }
}
