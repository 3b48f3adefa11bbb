/*
 * Calls the inherited _caller with a target and three arguments. InvokeInternal unpacks them from
 * the object array, while Call takes them already typed.
 */
namespace OptimizeReflection
{
    public class ActionWrapper<TTarget, A1, A2, A3> : ReflectMethodBase<InstanceAction<TTarget, A1, A2, A3>>
    {
        protected override void InvokeInternal(object target, object[] parameters)
        {
            // parameters must hold at least three entries of types A1, A2 and A3, or the indexing
            // or the cast throws.
            _caller((TTarget)target, (A1)parameters[0], (A2)parameters[1], (A3)parameters[2]);
        }
        public void Call(TTarget target, A1 a1, A2 a2, A3 a3)
        {
            _caller((TTarget)target, a1, a2, a3);
        }
    }
}
