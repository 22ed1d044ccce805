/*
 * Each subclass stores itself in a per-type static Instance during Awake, so the most recently
 * awakened object wins.
 */
using UnityEngine;

/// <summary>
/// 继承泛型，实现对任何类的继承
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T m_instance;

    public static T Instance
    {
        get { return MonoSingleton<T>.m_instance; }
        set { MonoSingleton<T>.m_instance = value; }
    }

    protected virtual void Awake()
    {
        MonoSingleton<T>.Instance = this as T;
    }
}
