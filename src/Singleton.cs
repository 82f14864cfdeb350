using UnityEngine;

/// <summary>
/// Gives each component type T a single static Instance: the first Awake stores its T component.
/// Any later object whose T component differs destroys its whole GameObject.
/// </summary>
public abstract class Singleton<T> : MonoBehaviour
    where T : MonoBehaviour
{
    // Static singleton property
    public static T Instance { get; private set; }

    // Initialization
    public void Awake()
    {
        if(Singleton<T>.Instance == null)
        {
            Singleton<T>.Instance = GetComponent<T>();
        }
        else if(Singleton<T>.Instance != GetComponent<T>())
        {
            Destroy(gameObject);
        }

    }
    
}
