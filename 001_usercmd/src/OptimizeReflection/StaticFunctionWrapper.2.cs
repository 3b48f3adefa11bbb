/*
 * Ignores target, calls _caller with parameters[0] cast to A1, and stores the result in
 * _returnValue.
 */
namespace OptimizeReflection
{
    public class StaticFunctionWrapper<A1, TResult> : ReflectMethodBase<StaticFunc<A1, TResult>>
    {
        protected override void InvokeInternal(object target, object[] parameters)
        {
            _returnValue = _caller((A1)parameters[0]);
        }
    }
}
