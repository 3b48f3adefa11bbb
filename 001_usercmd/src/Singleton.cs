/// <summary>
/// Lazily creates one shared T on first access to Instance. Value types use default(T), and class
/// types get a new T.
/// </summary>
public class Singleton<T> where T : new()
{
    private static T sInstance;
    public static T Instance
    {
        get
        {
            if (null == sInstance)
            {
                sInstance = default(T) != null ? default(T) : System.Activator.CreateInstance<T>();
            }
            return sInstance;
        }
    }
}
