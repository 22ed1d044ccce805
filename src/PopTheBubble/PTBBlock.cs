using UnityEngine;
	namespace PopTheBubble
	{
		/// <summary>
		/// On the first bubble hit the block is deactivated, not destroyed, so the game controller
		/// can reactivate it at the start of each level.
		/// </summary>
		public class PTBBlock : MonoBehaviour {

			[Tooltip("The effect that appears at the position of this block when it splits")]
			public Transform breakEffect;

			void OnCollisionEnter2D(Collision2D coll){
				// Check if we collide with a bubble
				if(coll.transform.GetComponent<PTBBubble>()){

					// If the bubble has an animator component then play the 'BubbleBounce' animation
					if(coll.gameObject.GetComponent<Animator>()){
						coll.gameObject.GetComponent<Animator>().Play("BubbleBounce");
					}

					// If we have an effect then spawn that effect
					if(breakEffect){
						Instantiate(breakEffect, transform.position, Quaternion.identity);
					}

					// Destroy (in this case SetActive(false) ) the block
					gameObject.SetActive(false);
				}
			}

		}
}
