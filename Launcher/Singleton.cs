/// <summary>
/// Plain singleton: built on the first read of Instance; a subclass's OnInit then runs once.
/// </summary>
public class Singleton<T> where T : class, new()
{
    private static T mInstance;

    public static T Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new T();
                (mInstance as Singleton<T>)?.OnInit();
            }
            return mInstance;
        }
    }

    protected virtual void OnInit()
    {
    }

    protected virtual void OnDestroy()
    {
    }
}
