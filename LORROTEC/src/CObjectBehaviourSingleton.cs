using UnityEngine;

/// <summary>
/// A CObjectBehaviour of which the scene holds one: Instance is the one that woke last.
/// </summary>
public class CObjectBehaviourSingleton<T> : CObjectBehaviour where T : CObjectBehaviour
{
    public static T Instance;

    protected virtual void Awake()
    {
        Instance = this as T;
    }
}
