/*
 * Ignores target and calls the inherited _caller with parameters[0] and [1] cast to A1 and A2.
 */
namespace OptimizeReflection
{
    public class StaticActionWrapper<A1, A2> : ReflectMethodBase<StaticAction<A1, A2>>
    {
        protected override void InvokeInternal(object target, object[] parameters)
        {
            _caller((A1)parameters[0], (A2)parameters[1]);
        }
    }
}
