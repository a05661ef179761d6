using UnityEngine;

/// <summary>
/// One component per type that lives in the scene (not kept across scene loads):
/// Instance_noneCreate finds it, or is null when the scene has none.
/// </summary>
public class VolatileMonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T s_instance;

    public static T Instance_noneCreate
    {
        get
        {
            if (s_instance == null)
                s_instance = FindObjectOfType<T>();
            return s_instance;
        }
    }
}
