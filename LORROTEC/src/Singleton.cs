using System;

/// <summary>
/// A plain-object singleton, made on first use through its (possibly private) constructor. An
/// ISingleton hears OnInstanceCreated once it is made.
/// </summary>
public class Singleton<T> where T : class
{
    private static T m_Instance;

    public static T Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = (T)Activator.CreateInstance(typeof(T), true);
                ISingleton l_singleton = m_Instance as ISingleton;
                if (l_singleton != null)
                {
                    l_singleton.OnInstanceCreated();
                }
            }
            return m_Instance;
        }
    }
}
