/*
 * Holds the level countdown as a static float that starts at 16.
 */
using UnityEngine;
using UnityEngine.UI;

public class FindHoleVars : MonoBehaviour
{
    public static float levelTimer = 16;
}
