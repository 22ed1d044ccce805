/*
 * Creates one shared instance per TYPE lazily, on the first GetInstance call.
 */
using UnityEngine;

public class Singleton<TYPE> where TYPE : new()
{
    private static TYPE instance;

    public static TYPE GetInstance()
    {
        if (instance == null)
        {
            instance = new TYPE();
        }
        return instance;
    }
}
