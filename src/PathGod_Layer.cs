/*
 * At Awake, the object's SpriteRenderer is moved onto the sorting layer named in the inspector.
 */
using UnityEngine;

public class PathGod_Layer : MonoBehaviour
{
	private SpriteRenderer sr;

	public string SortingLayerName;

	private void Awake()
	{
		sr = GetComponent<SpriteRenderer> ();
		if (sr.sortingLayerName != SortingLayerName) {
			sr.sortingLayerName = SortingLayerName;
		}
	}
}
