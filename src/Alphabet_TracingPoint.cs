/*
 * Marks a tracing point with its index and a single-touch flag.
 */
using UnityEngine;

public class Alphabet_TracingPoint : MonoBehaviour
{

    public int index;
    public bool single_touch;
}
