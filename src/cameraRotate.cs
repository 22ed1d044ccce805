/*
 * Keeps the camera at the z offset from the object tagged player that it had at Start, and eases
 * its roll toward the player's roll each frame, leaving x, y and the other angles as they are.
 */
using UnityEngine;

public class cameraRotate : MonoBehaviour {
	private Transform player;  
	private float  zVelocity;
	private float dist;
	public float smooth=0.3f;
	void Start () {
		player=GameObject.FindGameObjectWithTag("player").transform;  
		dist=transform.position.z-player.position.z;
	}
	void LateUpdate () {
		// SmoothDampAngle takes the short way round, so 350 to 10 degrees turns through 0;
		// zVelocity carries damping state between frames.
		float zAngle=Mathf.SmoothDampAngle(transform.eulerAngles.z,player.eulerAngles.z,ref zVelocity,smooth);  
		transform.eulerAngles=new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,zAngle);
		float zpos = player.position.z + dist;  
		transform.position = new Vector3(transform.position.x,  
		                               transform.position.y,  
		                               zpos); 
	}
}
