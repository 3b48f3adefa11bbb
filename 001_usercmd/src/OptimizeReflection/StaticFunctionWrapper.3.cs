/*
 * Ignores target, calls _caller with parameters[0] and [1] cast, and stores the result in the
 * inherited _returnValue.
 */
namespace OptimizeReflection
{
    public class StaticFunctionWrapper<A1, A2, TResult> : ReflectMethodBase<StaticFunc<A1, A2, TResult>>
    {
        protected override void InvokeInternal(object target, object[] parameters)
        {
            _returnValue = _caller((A1)parameters[0], (A2)parameters[1]);
        }
    }
}
