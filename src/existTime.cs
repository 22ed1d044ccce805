/*
 * Destroys its game object eTime seconds after Start, through both a delayed Destroy and a
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class existTime : MonoBehaviour {
	public float eTime = 2f;

	void Start () {
		StartCoroutine(waitDestroy());
		Destroy(this.gameObject , eTime);
	}
	
	IEnumerator waitDestroy(){
		yield return new WaitForSeconds(eTime);
		Destroy(this.gameObject);
	}
}
