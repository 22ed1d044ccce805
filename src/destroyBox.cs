/*
 * Destroys any object tagged hole that enters this object's trigger.
 */
using UnityEngine;

public class destroyBox : MonoBehaviour {
	void Start () {
		
	}
	
	void Update () {
		
	}
	void OnTriggerEnter(Collider other){
		if(other.tag == "hole")
			Destroy(other.gameObject);
	}
}
