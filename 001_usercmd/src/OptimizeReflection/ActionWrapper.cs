/*
 * Calls the inherited _caller with only a target. InvokeInternal casts it from object, while Call
 * takes it already typed.
 */
namespace OptimizeReflection
{
    public class ActionWrapper<TTarget> : ReflectMethodBase<InstanceAction<TTarget>>
    {
        protected override void InvokeInternal(object target, object[] parameters)
        {
            _caller.Invoke((TTarget)target);
        }

        public void Call(TTarget target)
        {
            _caller((TTarget)target);
        }
    }
}
