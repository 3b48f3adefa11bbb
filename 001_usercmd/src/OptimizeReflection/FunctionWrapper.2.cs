/*
 * Calls the inherited _caller with a target and one argument. InvokeInternal stores the result in
 * the inherited _returnValue, while Call returns it directly.
 */
namespace OptimizeReflection
{
    public class FunctionWrapper<TTarget, A1, TResult> : ReflectMethodBase<InstanceFunc<TTarget, A1, TResult>>
    {
        protected override void InvokeInternal(object target, object[] parameters)
        {
            _returnValue = _caller((TTarget)target, (A1)parameters[0]);
        }

        public TResult Call(TTarget target, A1 a1)
        {
            return _caller((TTarget)target, a1);
        }
    }
}
