/*
 * Ignores both target and parameters and calls the inherited _caller with no arguments.
 */
namespace OptimizeReflection
{
    public class StaticActionWrapper : ReflectMethodBase<StaticAction>
    {
        protected override void InvokeInternal(object target, object[] parameters)
        {
            _caller();
        }
    }
}
