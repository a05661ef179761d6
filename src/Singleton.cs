/// <summary>
/// One plain instance per type: Instance creates it on first use, Instance_noneCreate only reads it.
/// </summary>
public class Singleton<T> where T : class, new()
{
    static T s_instance;

    public static T Instance
    {
        get
        {
            if (s_instance == null)
                s_instance = new T();
            return s_instance;
        }
    }

    public static T Instance_noneCreate
    {
        get { return s_instance; }
    }
}
