/*
 * Ignores target and parameters, calls _caller, and stores its result in the inherited
 * _returnValue.
 */
namespace OptimizeReflection
{
    public class StaticFunctionWrapper<TResult> : ReflectMethodBase<StaticFunc<TResult>>
    {
        protected override void InvokeInternal(object target, object[] parameters)
        {
            _returnValue = _caller();
        }
    }
}
