/*
 * Picks the wrapper for a method's shape: static or instance, void or not, up to three
 * parameters. Any other method (more parameters, ref/out, a struct's instance method, an open
 * generic) is called through CommonInvokerWrapper. GetMethodInvokerWrapper keeps one wrapper per
 * method.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace OptimizeReflection
{
    public static class MethodInvokerFactory
    {
        private static readonly Dictionary<MethodInfo, IInvokeMethod> _cache = new Dictionary<MethodInfo, IInvokeMethod>();

        private static readonly Type[] _staticActions = { typeof(StaticActionWrapper), typeof(StaticActionWrapper<>), typeof(StaticActionWrapper<,>), typeof(StaticActionWrapper<,,>) };
        private static readonly Type[] _staticFuncs = { typeof(StaticFunctionWrapper<>), typeof(StaticFunctionWrapper<,>), typeof(StaticFunctionWrapper<,,>), typeof(StaticFunctionWrapper<,,,>) };
        private static readonly Type[] _instanceActions = { typeof(ActionWrapper<>), typeof(ActionWrapper<,>), typeof(ActionWrapper<,,>), typeof(ActionWrapper<,,,>) };
        private static readonly Type[] _instanceFuncs = { typeof(FunctionWrapper<,>), typeof(FunctionWrapper<,,>), typeof(FunctionWrapper<,,,>), typeof(FunctionWrapper<,,,,>) };

        public static IInvokeMethod GetMethodInvokerWrapper(MethodInfo method)
        {
            lock (_cache)
            {
                IInvokeMethod invoker;
                if (!_cache.TryGetValue(method, out invoker))
                {
                    invoker = CreateMethodInvokerWrapper(method);
                    _cache.Add(method, invoker);
                }
                return invoker;
            }
        }

        public static IInvokeMethod CreateMethodInvokerWrapper(MethodInfo method)
        {
            if (method == null)
            {
                throw new ArgumentNullException("method");
            }

            Type wrapperType = GetWrapperType(method);
            if (wrapperType != null)
            {
                try
                {
                    object wrapper = Activator.CreateInstance(wrapperType);
                    wrapperType.GetMethod("Bind", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wrapper, new object[] { method });
                    return (IInvokeMethod)wrapper;
                }
                catch (Exception)
                {
                    // The delegate cannot be bound to this method; the plain call still works.
                }
            }
            return new CommonInvokerWrapper(method);
        }

        private static Type GetWrapperType(MethodInfo method)
        {
            if (method.ContainsGenericParameters || method.ReturnType.IsByRef)
            {
                return null;
            }

            ParameterInfo[] parameters = method.GetParameters();
            if (parameters.Length > 3)
            {
                return null;
            }

            List<Type> typeArgs = new List<Type>();
            if (!method.IsStatic)
            {
                if (method.DeclaringType.IsValueType)
                {
                    return null;
                }
                typeArgs.Add(method.DeclaringType);
            }
            foreach (ParameterInfo parameter in parameters)
            {
                if (parameter.ParameterType.IsByRef || parameter.ParameterType.IsPointer)
                {
                    return null;
                }
                typeArgs.Add(parameter.ParameterType);
            }

            bool isVoid = method.ReturnType == typeof(void);
            if (!isVoid)
            {
                if (method.ReturnType.IsPointer)
                {
                    return null;
                }
                typeArgs.Add(method.ReturnType);
            }

            Type[] table = method.IsStatic ? (isVoid ? _staticActions : _staticFuncs) : (isVoid ? _instanceActions : _instanceFuncs);
            Type definition = table[parameters.Length];
            return typeArgs.Count == 0 ? definition : definition.MakeGenericType(typeArgs.ToArray());
        }
    }
}
