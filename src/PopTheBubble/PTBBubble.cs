/*
 * Drives one bubble. It takes a random colour at start, and Split shrinks it and throws it and a
 * second bubble apart. If it drops below the controller's fall area, it ends the game. All bubbles
 * share one static reference to the scene's PTBGameController and report scoring, level checks and
 * game over to it through SendMessage.
 */
using UnityEngine;
namespace PopTheBubble
{
		public class PTBBubble : MonoBehaviour {

			/// <summary>
			/// Static, so every bubble, including split ones, reuses one lookup; FindObjectOfType
			/// runs only while this is null.
			/// </summary>
			static PTBGameController gameController;

			internal Transform thisTransform;

			[Tooltip("How much we change the size (scale) of the new bubbles that split from this one")]
			public float splitSizeChange = -0.1f;
			[Tooltip("The minimum size allowed for a bubble. Below this size the bubble will be destroyed instead of splitting")]
			public float minimumSize = 0.3f;
			[Tooltip("How far up the split bubble bounces")]
			public float bounceUp = 10f;
			[Tooltip("How far to the right the first split bubble bounces. The other bubble split will bounce opposite to the left")]
			public float bounceRight = 5f;
			[Tooltip("The bubble object this bubble splits into")]
			public PTBBubble splitBubble;
			[Tooltip("The effect that appears at the position of this bubble when it splits")]
			public Transform popEffect;
			[Tooltip("The effect that appears at the position of this bubble when it falls")]
			public Transform fallEffect;
			public SpriteRenderer sprite;

			void Start(){
				if(gameController == null){
					gameController = FindObjectOfType<PTBGameController>();
				}
				thisTransform = transform;
                    // Each channel is drawn on its own from 0 to 1, so each bubble, split ones
                    // included, gets its own colour.
                    sprite.color = new Color (Random.Range(0.0f,1.0f),Random.Range(0.0f,1.0f),Random.Range(0.0f,1.0f));
			}

            private void Update()
            {
					// Falling under the fall area's y sends GameOver with a 0.5 delay, then the
					// bubble removes itself.
					if (thisTransform.position.y < gameController.fallArea.position.y)
					{
						gameController.gameObject.SendMessage("GameOver", 0.5f);
						if (fallEffect)
						{
							// The effect gets its prefab scale plus splitSizeChange, so a prefab
							// scale of 1 becomes 0.9.
							Instantiate(fallEffect, transform.position, Quaternion.identity).localScale += Vector3.one * splitSizeChange;
						}
						Destroy(gameObject);
					}
			}

            /// <summary>
            /// With the defaults a bubble of scale 1.0 shrinks to 0.9 and its pop effect is 0.9 *
            /// 1.5 = 1.35. A bubble of 0.35 shrinks to 0.25, falls under minimumSize and is
            /// destroyed instead of splitting.
            /// </summary>
            public void Split(){
				// Change our bubble size (scale)
				transform.localScale += Vector3.one * splitSizeChange;

				if(popEffect){
					Instantiate(popEffect, transform.position, Quaternion.identity).localScale = transform.localScale * 1.5f;
				}

				if(transform.localScale.x < minimumSize){
					Destroy(gameObject);
				}
				else
				{
					if(GetComponent<Animator>()){
						GetComponent<Animator>().Play("BubbleSpawn");
					}

					// Make ourself bounce towards the right
					GetComponent<Rigidbody2D>().velocity = new Vector2(bounceRight,bounceUp);

					if(splitBubble){
						// Spawn a new bubble and make it bounce to the left
						PTBBubble newBubble = Instantiate(splitBubble, transform.position, Quaternion.identity);
						// This bubble keeps the rightward velocity set above and the new one gets
						// the mirrored x, so the pair separates.
						newBubble.GetComponent<Rigidbody2D>().velocity = new Vector2(-bounceRight,bounceUp);
					}
				}

				if(gameController){
					gameController.SendMessage("ChangeScore", 1);
					// Destroy is deferred to the end of the frame, so a bubble destroyed above is
					// still counted here. The controller's repeating CheckBubbles call finds the
					// empty stage shortly after.
					gameController.SendMessage("CheckBubbles");
				}

			}
		}
}
