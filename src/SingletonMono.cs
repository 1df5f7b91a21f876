/*
 * Gives each MonoBase subclass a single instance. Instance finds one in the scene or creates a
 * GameObject for it. Awake makes the first component to wake the instance, destroys the
 * GameObjects of later duplicates and, optionally, keeps the survivor across scene loads.
 */
using UnityEngine;

public class SingletonMono <T> : MonoBase where T:MonoBase
{
    public bool isDontDestroy=true;

    private static object _lock = new object();
    private static T _instance;
    public static T Instance
    {
        get
        {
            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = (T)FindObjectOfType(typeof(T));
                    // With more than one in the scene, the first one found is returned after
                    // logging, and nothing is created.
                    if (FindObjectsOfType(typeof(T)).Length > 1)
                    {
                        DebugTools.Log("[Singleton] Something went really wrong " +
                            " - there should never be more than 1 singleton!" +
                            " Reopening the scene might fix it.", DebugType.Normal);
                        return _instance;
                    }
                    if (_instance == null)
                    {
                        // AddComponent runs the new component's Awake at once, and that Awake also
                        // assigns _instance. With isDontDestroy at its default of true, it keeps
                        // the new object across scene loads.
                        GameObject singleton = new GameObject();
                        _instance = singleton.AddComponent<T>();
                        singleton.name = "(singleton) " + typeof(T).ToString();

                        DebugTools.Log("[Singleton] An instance of " + typeof(T) +
                            " is needed in the scene, so '" + singleton +
                            "' was created with DontDestroyOnLoad.", DebugType.Normal);
                    }
                    else
                    {
                        DebugTools.Log("[Singleton] Using instance already created: " +
                        _instance.gameObject.name, DebugType.Normal);
                    }
                }
                return _instance;
            }
        }

        set
        {
            _instance = value;
        }
    }

    protected virtual void Awake()
    {
        if (_instance == null)
        {
            _instance = GetComponent<T>();
        }
        else
        {
            // A duplicate returns before DontDestroyOnLoad, and Destroy takes effect at the end of
            // the frame, so subclass Awake code after base.Awake still runs.
            if (this != _instance)
            {
                Destroy(gameObject);
            }
            return;
        }
        if (isDontDestroy)
        {
            DontDestroyOnLoad(gameObject);
        }
    }
}
