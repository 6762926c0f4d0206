using UnityEngine;

/// <summary>
/// This is an abstract base class for making single instance manager classes. It will create
/// an instance of the object if it doesn't exist when calling Instance. It also
/// destroys any duplicates if any are found in the scene.
/// <para> You must place your monobehaviour classes in the game object you want to be the manager.</para>
/// <para>This class uses the Curiously Recurring Template Pattern(CRTP) to give its derived classes a type specific instance field.</para>
/// </summary>
public abstract class ManagerBase<T> : MonoBehaviour where T : ManagerBase<T>
{
    /// <summary>
    /// Gets or sets the instance of the manager class.
    /// </summary>
    /// <value>The instance.</value>
    private static T _instance;

    /// <summary>
    /// Lazily finds an existing T in the scene. If there is none, it creates a new GameObject and
    /// adds T to it.
    /// </summary>
    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<T>();

                if (_instance == null)
                {
                    GameObject managerObject = new GameObject();
                    _instance = managerObject.AddComponent<T>();
                }
            }

            return _instance;
        }
    }

    protected virtual void Awake()
    {
        // When more than one T is in the scene, this object is destroyed at once and Initialize is
        // not called for it.
        if (GameObject.FindObjectsOfType<T>().Length > 1)
        {
            GameObject.DestroyImmediate(gameObject);
            ManagerBase<T>._instance = null;
        }
        else
        {
            if (_instance == null)
            { 
                // Keeps an instance already set through Instance rather than replacing it.
                _instance = this as T;
            }

            Initialize();
        }
    }
	
	/// <summary>
	/// Initializes this instance. Called from ManagerBase awake.
	/// </summary>
	protected virtual void Initialize()
	{
        
    }

    /// <summary>
    /// Clears the static reference on quit so it does not outlive the session.
    /// </summary>
    protected virtual void OnApplicationQuit()
    {
        Destroy(ManagerBase<T>.Instance.gameObject);
        ManagerBase<T>._instance = null;
    }
}
