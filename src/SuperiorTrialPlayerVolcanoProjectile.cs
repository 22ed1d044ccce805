/*
 * Handles a volcano projectile's trigger hits. Striking a player or enemy knocks back every player
 * and enemy within blastRadius. Striking a player, enemy or player bullet damages the player or
 * enemy hit, spawns an explosion and destroys the projectile. Other colliders, such as walls, are
 * passed through.
 */
using UnityEngine;

public class SuperiorTrialPlayerVolcanoProjectile : MonoBehaviour {

	// Serialised veriables
	[SerializeField]
	ParticleSystem explosion;
	[SerializeField]
	float blastForce;
	[SerializeField]
	float blastRadius;

	// veriables
	public float damage;

	// References
	public SuperiorTrialPlayerRandomEvents randomEvents;

	private void OnTriggerEnter2D(Collider2D other) {
		HandleCollision (other);
	}


	private void HandleCollision(Collider2D other) {
		if (randomEvents == null) {
			randomEvents = FindObjectOfType<SuperiorTrialPlayerRandomEvents> ();
		}

		if (other.GetComponent<SuperiorTrialPlayerPlayer> () != null || other.GetComponent<SuperiorTrialPlayerEnemy> () != null) {
			// The blast only triggers on direct player or enemy hits, so hitting a bullet explodes
			// without knockback.
			Collider2D[] overlaps = Physics2D.OverlapCircleAll (transform.position, blastRadius); // Check through all of the current objects in the world

			foreach (Collider2D obj in overlaps) {

				SuperiorTrialPlayerPlayer player = obj.transform.gameObject.GetComponent<SuperiorTrialPlayerPlayer> ();
				SuperiorTrialPlayerEnemy enemy = obj.transform.gameObject.GetComponent<SuperiorTrialPlayerEnemy> ();

				// If the objects exists
				if (player != null || enemy != null) {

					// Uses the struck object's tag for every overlap, so a target that shares this
					// projectile's tag blocks all knockback.
					if (tag != other.tag || other.tag == "Wall" || other.tag == "SpawnedWall") {

						Vector2 knockbackDir = obj.transform.position - transform.position;

						// Check the objects are the correct tag (this has already been done)
						if (player != null) {
							player.KnockBack (knockbackDir, blastForce);
						}

						if (enemy != null) {
							enemy.KnockBack (knockbackDir, blastForce);
						}
					}
				}
			}
		}

		// A bullet that is hit is not destroyed here, only this projectile.
		if (other.GetComponent<SuperiorTrialPlayerPlayer> () != null || other.GetComponent<SuperiorTrialPlayerEnemy> () != null || other.GetComponent<SuperiorTrialPlayerBullet>() != null) {

			if (other.GetComponent<SuperiorTrialPlayerPlayer> () != null) {
				other.GetComponent<SuperiorTrialPlayerPlayer> ().TakeDamage (damage);
			}

			if (other.GetComponent<SuperiorTrialPlayerEnemy> () != null) {
				other.GetComponent<SuperiorTrialPlayerEnemy> ().TakeDamage (damage);
			}				

			// The explosion copy removes itself after 1 second.
			Destroy (Instantiate (explosion, transform.position, transform.rotation).gameObject, 1f);
			Destroy (gameObject);
		}

	}


	/// <summary>
	/// Explodes and removes the projectile without damage or knockback.
	/// </summary>
	public void Destroy() {
		Destroy (Instantiate (explosion, transform.position, transform.rotation).gameObject, 1f);
		Destroy (gameObject);
	}

}
