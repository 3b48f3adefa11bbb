// Delegate shapes the wrappers bind a method to: static ones take the arguments, instance ones
// take the target first, and a Func's last type is its result.
namespace OptimizeReflection
{
    public delegate void StaticAction();
    public delegate void StaticAction<A1>(A1 a1);
    public delegate void StaticAction<A1, A2>(A1 a1, A2 a2);
    public delegate void StaticAction<A1, A2, A3>(A1 a1, A2 a2, A3 a3);

    public delegate TResult StaticFunc<TResult>();
    public delegate TResult StaticFunc<A1, TResult>(A1 a1);
    public delegate TResult StaticFunc<A1, A2, TResult>(A1 a1, A2 a2);
    public delegate TResult StaticFunc<A1, A2, A3, TResult>(A1 a1, A2 a2, A3 a3);

    public delegate void InstanceAction<TTarget>(TTarget target);
    public delegate void InstanceAction<TTarget, A1>(TTarget target, A1 a1);
    public delegate void InstanceAction<TTarget, A1, A2>(TTarget target, A1 a1, A2 a2);
    public delegate void InstanceAction<TTarget, A1, A2, A3>(TTarget target, A1 a1, A2 a2, A3 a3);

    public delegate TResult InstanceFunc<TTarget, TResult>(TTarget target);
    public delegate TResult InstanceFunc<TTarget, A1, TResult>(TTarget target, A1 a1);
    public delegate TResult InstanceFunc<TTarget, A1, A2, TResult>(TTarget target, A1 a1, A2 a2);
    public delegate TResult InstanceFunc<TTarget, A1, A2, A3, TResult>(TTarget target, A1 a1, A2 a2, A3 a3);
}
