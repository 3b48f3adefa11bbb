/*
 * Ignores target and calls the inherited _caller with parameters[0] to [2] cast to A1, A2 and A3.
 */
namespace OptimizeReflection
{
    public class StaticActionWrapper<A1, A2, A3> : ReflectMethodBase<StaticAction<A1, A2, A3>>
    {
        protected override void InvokeInternal(object target, object[] parameters)
        {
            _caller((A1)parameters[0], (A2)parameters[1], (A3)parameters[2]);
        }
    }
}
