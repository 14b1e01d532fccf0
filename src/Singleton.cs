using UnityEngine;

/// <summary>
/// A manager component kept across scenes: found in the scene, else made from the view
/// "Singletons/T" if there is one, else created on first use. A second copy destroys itself.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    GameObject prefab = Resources.Load<GameObject>("Singletons/" + typeof(T).Name);
                    if (prefab != null)
                    {
                        instance = Instantiate(prefab).GetComponent<T>();
                    }
                    else
                    {
                        instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    }
                }
                DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }

    protected virtual void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this as T;
        DontDestroyOnLoad(gameObject);
    }
}
