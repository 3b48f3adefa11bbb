/*
 * Ignores target and calls the inherited _caller with parameters[0] cast to A1.
 */
namespace OptimizeReflection
{
    public class StaticActionWrapper<A1> : ReflectMethodBase<StaticAction<A1>>
    {
        protected override void InvokeInternal(object target, object[] parameters)
        {
            _caller((A1)parameters[0]);
        }
    }
}
