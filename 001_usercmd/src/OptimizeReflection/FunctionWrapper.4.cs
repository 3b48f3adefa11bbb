/*
 * Calls the inherited _caller with a target and three arguments. InvokeInternal unpacks
 * parameters[0] to [2] and stores the result in the inherited _returnValue, while Call returns it
 * directly.
 */
namespace OptimizeReflection
{
    public class FunctionWrapper<TTarget, A1, A2, A3, TResult> : ReflectMethodBase<InstanceFunc<TTarget, A1, A2, A3, TResult>>
    {
        protected override void InvokeInternal(object target, object[] parameters)
        {
            _returnValue = _caller((TTarget)target, (A1)parameters[0], (A2)parameters[1], (A3)parameters[2]);
        }
        public TResult Call(TTarget target, A1 a1, A2 a2, A3 a3)
        {
            return _caller((TTarget)target, a1, a2, a3);
        }
    }
}
