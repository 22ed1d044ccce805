/*
 * While active between StartVolcanoing and StopVolcanoing, shakes the main camera for two seconds
 * and drops projectiles from random points along this object's x axis.
 */
using UnityEngine;

public class SuperiorTrialPlayerVolcano : MonoBehaviour {

	bool isVolcanoing = false;
	float shake = 0;
	float timer = 0;

	// Serialized veriables
	[SerializeField]
	float shakeAmount;
	[SerializeField]
	GameObject projectile;
	[SerializeField]
	float timeBetween;
	[SerializeField]
	float projectileSpeed;


	// Update is called once per frame
	void Update () {		

		if (isVolcanoing) {

			if (shake > 0) {
				// The x and y offsets come from two separate random samples, each within
				// shakeAmount either way.
				Camera.main.transform.localPosition = new Vector3 (Random.insideUnitCircle.x * shakeAmount, Random.insideUnitCircle.y * shakeAmount, Camera.main.transform.localPosition.z);
				shake -= Time.deltaTime;
			}

			timer += Time.deltaTime;

			if (timer >= timeBetween) {

				timer = 0;

				// Chance of a projectile spawning
				if (Random.Range (0, 100) < 75) {

					// Offset up to 11 units either side, each projectile falls straight down and
					// is destroyed after 4 seconds.
					GameObject currentProjectile = Instantiate (projectile, transform.position + new Vector3 (Random.Range (-11f, 11f), 0f, 0f), Quaternion.identity);
					currentProjectile.GetComponent<Rigidbody2D> ().velocity = Vector2.down * projectileSpeed;

					Destroy (currentProjectile, 4);

				}

			}		

		}

	}

	public void StartVolcanoing() {
		timer = 0;
		isVolcanoing = true;
		shake = 2;
	}

	public void StopVolcanoing() {
		isVolcanoing = false;
	}

}
