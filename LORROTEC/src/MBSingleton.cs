using UnityEngine;

/// <summary>
/// A MonoBehaviour singleton: Instance is the one in the scene, or, if there is none, one made on
/// a new GameObject of the type's name. An ISingleton hears OnInstanceCreated once it is made.
/// </summary>
public class MBSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T m_Instance;

    public static T Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = Object.FindObjectOfType<T>();
                if (m_Instance == null)
                {
                    m_Instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return m_Instance;
        }
    }

    protected virtual void Awake()
    {
        if (m_Instance == null)
        {
            m_Instance = this as T;
        }
        if (m_Instance == this && this is ISingleton)
        {
            ((ISingleton)this).OnInstanceCreated();
        }
    }

    /// <summary>Sets the singleton up; subclasses override it and callers run it when they need it.</summary>
    public virtual void Initialize()
    {
    }
}
