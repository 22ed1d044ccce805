/*
 * Destructible obstacle: each hit costs one HP and flashes white for 0.1 seconds; at zero HP it
 * spawns a break effect at its mesh centre and is destroyed, so HP 10 takes ten hits.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class zhangaiDestroy : MonoBehaviour
{
    /// <summary>
    /// Original material colour, cached in Start so the flash can restore it.
    /// </summary>
    Color color;

    public float HP = 10;

    void Start()
    {
        color = GetComponent<Renderer>().material.color;
    }

    public void hit()
	{
        HP--;

        if (HP <= 0)
        {
            Instantiate(Resources.Load("FX/Object_dead") as GameObject, transform.GetComponent<MeshRenderer>().bounds.center, Quaternion.identity);

            Destroy(gameObject);
        }

        GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f);

        StartCoroutine(waitColor());
	}

	IEnumerator waitColor()
	{
        yield return new WaitForSeconds(0.1f);

        GetComponent<Renderer>().material.color = color;
    }
}
