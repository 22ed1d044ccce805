/*
 * Caches the TYPE object found by FindObjectOfType, searching again once it compares null, as a
 * destroyed object does.
 */
using UnityEngine;

public class SingletonMono<TYPE> where TYPE : MonoBehaviour
{
    private static TYPE _instance;

    public static TYPE GetInstance()
    {
        if (_instance == null)
        {
            _instance = GameObject.FindObjectOfType<TYPE>();
        }
        return _instance;
    }
}
