/*
 * Calls the inherited _caller with only a target and stores its result in the inherited
 * _returnValue.
 */
namespace OptimizeReflection
{
    public class FunctionWrapper<TTarget, TResult> : ReflectMethodBase<InstanceFunc<TTarget, TResult>>
    {
        protected override void InvokeInternal(object target, object[] parameters)
        {
            _returnValue = _caller((TTarget)target);
        }
    }
}
