/*
 * Finds one scene-wide instance of T the first time mInstance is read. A single match is cached.
 * Several matches log an error, keep the first and destroy the rest. If there are none, a new
 * GameObject named after T is created with the component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class bl_Singleton<T> : MonoBehaviour where T : bl_Singleton<T>
{

    private static T _mInstance;
    protected static bl_Singleton<T> mInstance
    {

        get
        {
            // Unity's object bool check treats a destroyed instance as missing, so reads after
            // destruction search the scene again.
            if (!_mInstance)
            {
                //尝试查找该Manager
                T[] _managerS = FindObjectsOfType(typeof(T)) as T[];
                if (_managerS.Length != 0)
                {
                    if (_managerS.Length == 1)
                    {
                        _mInstance = _managerS[0];

                        return _mInstance;
                    }
                    else
                    {
                        Debug.LogError("You have more than one " + typeof(T).Name + " in the scene. You only need 1, it's a singleton!");
                        _mInstance = _managerS[0];
                        foreach (var script in _managerS)
                        {
                            // Extras on other objects lose their whole GameObject; a duplicate on
                            // the kept object loses only the component.
                            if (script.gameObject != _mInstance.gameObject)
                                Destroy(script.gameObject);
                            else if (script != _mInstance)
                                Destroy(script);
                        }
                    }
                }

                //当长度为0，则自动创建一个
                if (_managerS.Length == 0)
                {
                    _mInstance = new GameObject(typeof(T).Name, typeof(T)).GetComponent<T>();
                }
            }

            return _mInstance;
        }
        set
        {
            _mInstance = value as T;
        }
    }

}
