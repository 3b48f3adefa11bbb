// A call of one method on a target with its arguments in an array; the result is null for a void method.
namespace OptimizeReflection
{
    public interface IInvokeMethod
    {
        object Invoke(object target, object[] parameters);
    }
}
