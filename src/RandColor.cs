/*
 * Gives the object's renderer a random color when it awakes, then picks a new random color about
 * every WaitTime seconds while it is active.
 */
using UnityEngine;
public class RandColor : MonoBehaviour {
	private float WaitTime = 1f;
	private float timer;
	Material material;
	void Awake () {
		material = GetComponent<Renderer> ().material;
		float r = Random.Range (0.0f, 1.0f);
		float g = Random.Range (0.0f, 1.0f);
		float b = Random.Range (0.0f, 1.0f);
		material.color = new Color (r, g, b);
		timer = 0;
	}
	void Update () {
		if (gameObject.activeInHierarchy) {
			timer = timer + Time.deltaTime;
			// The test is strict greater-than, and the reset to 0 drops any overshoot, so each
			// change waits a full WaitTime of frames again.
			if (timer > WaitTime) {
				float r = Random.Range (0.0f, 1.0f);
				float g = Random.Range (0.0f, 1.0f);
				float b = Random.Range (0.0f, 1.0f);
				material.color = new Color (r, g, b);
				timer = 0;
			}
		}
	}
}
