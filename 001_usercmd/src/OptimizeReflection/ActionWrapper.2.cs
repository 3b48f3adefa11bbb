/*
 * Calls the inherited _caller with a target and one argument. InvokeInternal casts them from
 * object and parameters[0], while Call takes them already typed.
 */
namespace OptimizeReflection
{
    public class ActionWrapper<TTarget, A1> : ReflectMethodBase<InstanceAction<TTarget, A1>>
    {
        protected override void InvokeInternal(object target, object[] parameters)
        {
            _caller((TTarget)target, (A1)parameters[0]);
        }

        public void Call(TTarget target, A1 a1)
        {
            _caller((TTarget)target, a1);
        }

    }
}
