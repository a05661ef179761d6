using UnityEngine;

/// <summary>
/// One component per type: Instance finds it in the scene, or creates it on an object kept across
/// scene loads.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T s_instance;

    public static T Instance
    {
        get
        {
            if (s_instance == null)
                s_instance = FindObjectOfType<T>();
            if (s_instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                s_instance = go.AddComponent<T>();
            }
            return s_instance;
        }
    }
}
