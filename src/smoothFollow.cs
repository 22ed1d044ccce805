/*
 * Keeps this object a fixed distance along z from the target, leaving x and y untouched; the
 * offset is measured once in Start, following starts at once, and over stops it.
 */
using UnityEngine;

public class smoothFollow : MonoBehaviour
{
    // The target we are following
    public Transform target;
    public float smoothTime = 0.3f;

    private float zVelocity;

    bool beginDO;

    float dist;

    bool gameOverDO;

    void Start()
    {
        begin();

        dist = transform.position.z - target.position.z;
    }

    public void begin()
    {
        beginDO = true;
    }

    public void over()
    {
        gameOverDO = true;
    }

    void Update()
    {
        if (!target || !beginDO || gameOverDO) return;

        float newZ = target.position.z + dist;

        transform.position = new Vector3(transform.position.x, transform.position.y, newZ);
    }
}
