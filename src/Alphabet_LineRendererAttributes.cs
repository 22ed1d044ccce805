/*
 * Holds the material, color choices and point list for a LineRenderer on the same object. Start
 * uses a red Sprites/Default material when none is assigned and creates the empty Points list, so
 * Points is null until Start has run.
 */
using System.Collections.Generic;
using UnityEngine;

public class Alphabet_LineRendererAttributes : MonoBehaviour
{

    private int numberOfPoints;
    private List<Vector3> points;

    public Material material;
    public Color[] colors;

    // Use this for initialization
    void Start()
    {
        if (material == null)
        {
            material = new Material(Shader.Find("Sprites/Default"));
            material.color = Color.red;
        }

        GetComponent<LineRenderer>().material = material;


        points = new List<Vector3>();
    }

    public void SetRandomColor()
    {
        if (colors == null)
            return;
        if (material == null)
            return;
        // Picks any entry of colors, because the integer overload of Random.Range excludes its
        // upper bound.
        material.color = colors[Random.Range(0, colors.Length)];
    }
    public int NumberOfPoints
    {
        get
        {
            return numberOfPoints;
        }
        set
        {
            numberOfPoints = value;
        }
    }

    public List<Vector3> Points
    {
        get
        {
            return points;
        }
        set
        {
            points = value;
        }
    }
}
