/*
 * Handles a projectile's trigger hits. In Gameplay and Tutorial levels it knocks back players and
 * enemies within blastRadius, damages what it struck, spawns an explosion and destroys itself, or
 * reflects off the arena's edge walls while the random event is bouncy. In CharacterSelect it only
 * explodes against walls. Outside the Tutorial, an impact also takes the bullet off the enemy's
 * playerBullets list.
 */
using System.Collections.Generic;
using UnityEngine;
using SuperiorTrialPlayerMenuSettings = SuperiorTrialPlayer.MenuSettings;

public class SuperiorTrialPlayerBullet : MonoBehaviour {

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
		// The PowerUpManager shouldn't interact with projectiles because they might trigger confusing outcomes
		if (other.name == "PowerUpManager" || other.name == "PlazmaBall(Clone)") {
			return;
		}
			
		// Everything below except the CharacterSelect wall case runs only in these two levels.
		if (SuperiorTrialPlayerMenuSettings.instance.levelName == "Gameplay" || SuperiorTrialPlayerMenuSettings.instance.levelName == "Tutorial") {

			// Filled lazily on the first hit when not set in advance.
			if (randomEvents == null) {
				randomEvents = FindObjectOfType<SuperiorTrialPlayerRandomEvents> ();
			}

			// While bouncy, only direct hits on a player or enemy cause a blast, so wall hits skip
			// it and the bullet can reflect.
			if (!randomEvents.IsBouncy || other.GetComponent<SuperiorTrialPlayerPlayer> () != null || other.GetComponent<SuperiorTrialPlayerEnemy> () != null) {

				if (other.tag != "TeleportWall" && other.tag != "Untagged" && other.tag != "PushWalls") {
					Collider2D[] overlaps = Physics2D.OverlapCircleAll (transform.position, blastRadius); // Check through all of the current objects in the world

					foreach (Collider2D obj in overlaps) {

						SuperiorTrialPlayerPlayer player = obj.transform.gameObject.GetComponent<SuperiorTrialPlayerPlayer> ();
						SuperiorTrialPlayerEnemy enemy = obj.transform.gameObject.GetComponent<SuperiorTrialPlayerEnemy> ();

						// If the objects exists
						if (player != null || enemy != null) {

							// This compares the struck object's tag, not each overlap's tag, so
							// hitting something that shares this bullet's tag knocks back nobody
							// unless it is a Wall or SpawnedWall.
							if (tag != other.tag || other.tag == "Wall" || other.tag == "SpawnedWall") {

								// Points from the blast centre to the object, and its length is
								// the distance because it is not normalised here.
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
			}


			if (other.tag == "Wall" && randomEvents.IsBouncy) {

				// After a bounce, later hits compare against "Bullet" instead of the original tag.
				tag = "Bullet";

				// Top and bottom walls negate vertical velocity, so (3, 4) becomes (3, -4), while
				// side walls negate horizontal velocity and flip the x scale.
				if (other.gameObject.name == "TopCollider") {
					BounceBullet (1, new Vector2 (1, -1));
				}

				if (other.gameObject.name == "BottomCollider") {
					BounceBullet (1, new Vector2 (1, -1));
				}

				if (other.gameObject.name == "RightCollider") {
					BounceBullet (-1, new Vector2 (-1, 1));
				}

				if (other.gameObject.name == "LeftCollider") {
					BounceBullet (-1, new Vector2 (-1, 1));
				}
			} else if (tag != other.tag && other.tag != "PushWalls" && other.tag != "RandomExplosion" && other.tag != "PreExplosion" && other.tag != "PlazmaBall" || other.tag == "Bullet") {

				if (other.GetComponent<SuperiorTrialPlayerPlayer> () != null) {
					other.GetComponent<SuperiorTrialPlayerPlayer> ().TakeDamage (damage);
				}

				if (other.GetComponent<SuperiorTrialPlayerEnemy> () != null) {
					other.GetComponent<SuperiorTrialPlayerEnemy> ().TakeDamage (damage);
				}

				if (other.tag == "SpawnedWalls") {
					Destroy (other.gameObject);
				}

				if (other.tag != "TeleportWall") {
					// The explosion copy is removed after 1 second, and teleport walls produce
					// none.
					Destroy (Instantiate (explosion, transform.position, transform.rotation).gameObject, 1f);
				}

				if (SuperiorTrialPlayerMenuSettings.instance.levelName != "Tutorial") {
					RemoveFromPlayerList ();
				}

				Destroy (gameObject);
			}

		}

		if (other.tag == "Wall" && SuperiorTrialPlayerMenuSettings.instance.levelName == "CharacterSelect") {
			Instantiate (explosion, transform.position, transform.rotation);
			Destroy (gameObject);
		}
			
	}


	/// <summary>
	/// Negates the z angle, so 30 becomes -30, multiplies the x scale by xScaleModifier and
	/// multiplies each velocity component by speedModifier.
	/// </summary>
	private void BounceBullet(int xScaleModifier, Vector2 speedModifier) {
		float angle = transform.eulerAngles.z;
		Rigidbody2D bulletRB = GetComponent<Rigidbody2D> ();

		// Flip the x scale
		gameObject.transform.localScale = new Vector3 (xScaleModifier * transform.localScale.x, transform.localScale.y, transform.localScale.z);

		// Change the rotation
		gameObject.transform.rotation = Quaternion.Euler(0f, 0f, -angle);

		// Change the velocity
		bulletRB.velocity = new Vector2 (speedModifier.x * bulletRB.velocity.x, speedModifier.y * bulletRB.velocity.y);
	}


	/// <summary>
	/// Explodes and removes this bullet without touching the enemy's playerBullets list.
	/// </summary>
	public void Destroy() {
		Destroy (Instantiate (explosion, transform.position, transform.rotation).gameObject, 1f);
		Destroy (gameObject);
	}

	/// <summary>
	/// Uses the enemy that FindObjectOfType returns.
	/// </summary>
	private void RemoveFromPlayerList() {

		// Remove this bullet from the enemy's list when it is destroyed
		if (FindObjectOfType<SuperiorTrialPlayerEnemy> ().playerBullets.Contains (gameObject)) {
			FindObjectOfType<SuperiorTrialPlayerEnemy> ().playerBullets.Remove (gameObject);
		}
	}
}
