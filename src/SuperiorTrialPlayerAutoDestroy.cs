/*
 * Destroys its game object destroyTime seconds after it starts.
 */
using UnityEngine;

public class SuperiorTrialPlayerAutoDestroy : MonoBehaviour {

	public float destroyTime = 1;

	void Start () {
		Destroy (gameObject, destroyTime);
	}

}
