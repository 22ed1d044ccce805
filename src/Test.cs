/*
 * Draws a labelled button in the top-left corner every GUI pass.
 */
using UnityEngine;


public class Test : MonoBehaviour
{
    public GameObject plane;

    private void OnGUI()
    {
        GUI.Button(new Rect(0, 0, 100, 35), "OpenDialog");
    }
}
