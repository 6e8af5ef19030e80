using UnityEngine;

/// <summary>
/// A component of which one instance lives across all the scenes, created on first use.
/// </summary>
public class KJSingleton<T> : MonoBehaviour where T : KJSingleton<T>
{
    /// <summary>
    /// The instance (null until first use, or once destroyed).
    /// </summary>
    private static T _Singleton;

    /// <summary>
    /// Whether OnInitialize has run on this instance.
    /// </summary>
    private bool isInitialized;

    /// <summary>
    /// The instance, created and initialized when there is none.
    /// </summary>
    public static T Singleton
    {
        get
        {
            if (_Singleton == null)
            {
                GameObject singletonObject = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(singletonObject);
                _Singleton = singletonObject.AddComponent<T>();
                Initialize();
            }
            return _Singleton;
        }
    }

    /// <summary>
    /// Whether the instance exists and has been initialized.
    /// </summary>
    public static bool HasBeenInitialized
    {
        get { return _Singleton != null && _Singleton.isInitialized; }
    }

    /// <summary>
    /// Initializes the instance once (creating it if needed).
    /// </summary>
    public static void Initialize()
    {
        T singleton = Singleton;
        if (singleton.isInitialized)
        {
            return;
        }
        singleton.isInitialized = true;
        singleton.OnInitialize();
    }

    /// <summary>
    /// Called once, when the instance is initialized.
    /// </summary>
    protected virtual void OnInitialize()
    {
    }
}
