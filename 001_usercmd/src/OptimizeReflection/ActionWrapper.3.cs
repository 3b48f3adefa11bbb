/*
 * Calls the inherited _caller with a target and two arguments. InvokeInternal casts them from
 * parameters[0] and [1], while Call takes them already typed.
 */
namespace OptimizeReflection
{
    public class ActionWrapper<TTarget, A1, A2> : ReflectMethodBase<InstanceAction<TTarget, A1, A2>>
    {
        protected override void InvokeInternal(object target, object[] parameters)
        {
            _caller((TTarget)target, (A1)parameters[0], (A2)parameters[1]);
        }

        public void Call(TTarget target, A1 a1, A2 a2)
        {
            _caller((TTarget)target, a1, a2);
        }
    }
}
