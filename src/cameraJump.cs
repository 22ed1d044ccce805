using System.Collections;
using UnityEngine;

/// <summary>
/// Shakes the camera around its resting local position; the plane calls camera_jump() when it
/// crashes.
/// </summary>
public class cameraJump : MonoBehaviour {
	public float jumpTime = 0.4f;
	public float jumpRange = 0.3f;

	Vector3 startPos;

	void Start () {
		startPos = transform.localPosition;
	}

	public void camera_jump(){
		StopAllCoroutines();
		StartCoroutine(jump());
	}

	/// <summary>
	/// Each frame moves the camera to a random offset within jumpRange, then puts it back.
	/// </summary>
	IEnumerator jump(){
		float endTime = Time.time + jumpTime;
		while(Time.time < endTime){
			Vector2 offset = Random.insideUnitCircle * jumpRange;
			transform.localPosition = startPos + new Vector3(offset.x, offset.y, 0);
			yield return null;
		}
		transform.localPosition = startPos;
	}
}
