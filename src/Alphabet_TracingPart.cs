/*
 * Per-part tracing data: an index order, a success flag and a priority.
 */
using UnityEngine;
public class Alphabet_TracingPart : MonoBehaviour
{
    public int[] order;
    public bool succeded;
    public int priority;
}
