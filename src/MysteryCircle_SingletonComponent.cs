/*
 * Lazy singleton base for components: each closed type T keeps one static instance, set in Awake
 * through SetInstance or found on the first Instance read with FindObjectOfType. A later
 * duplicate's SetInstance logs a warning and returns false without replacing the first, and the
 * duplicate object is left in place.
 */
using System;
using UnityEngine;

public class MysteryCircle_SingletonComponent<T> : MonoBehaviour where T : UnityEngine.Object
{
    public static T Instance
    {
        get
        {
            // Unity's overloaded == also treats destroyed objects as null, so a destroyed instance
            // triggers a fresh search.
            if(MysteryCircle_SingletonComponent<T>.instance == null)
            {
                MysteryCircle_SingletonComponent<T>.instance = global::UnityEngine.Object.FindObjectOfType<T>();
            }
            if(MysteryCircle_SingletonComponent<T>.instance == null)
            {
                Debug.LogWarningFormat("[SingletonComponent] Returning null instance for component of type {0}.", new object[]
                {
                    typeof(T)
                });
            }
            return MysteryCircle_SingletonComponent<T>.instance;
        }
    }
    protected virtual void Awake()
    {
        this.SetInstance();
    }
    public static bool Exists()
	{
		return MysteryCircle_SingletonComponent<T>.instance != null;
	}
    public bool SetInstance()
    {
        // Comparing against this object's own component lets a repeated call from the same object
        // succeed.
        if(MysteryCircle_SingletonComponent<T>.instance != null && MysteryCircle_SingletonComponent<T>.instance != base.gameObject.GetComponent<T>())
        {
            Debug.LogWarning("[SingletonComponent] Instance already set for type " + typeof(T));
            return false;
        }
        MysteryCircle_SingletonComponent<T>.instance = base.gameObject.GetComponent<T>();
        return true;
    }
    private static T instance;
}
