/*
 * The camera picks up the Player-tagged object once and records its offset. It then smooth-damps
 * toward the target minus that offset.
 */
using UnityEngine;

public class PathGod_CameraFollow : MonoBehaviour
{
	private Transform target;

	private Vector3 offset;

	private Vector2 velocity;

	private void Awake()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (target == null && GameObject.FindGameObjectWithTag ("Player") != null) {
			target = GameObject.FindGameObjectWithTag ("Player").transform;
			offset = target.position - base.transform.position;
		}
	}

	private void FixedUpdate()
	{
		if (target != null) {
			float x = Mathf.SmoothDamp (base.transform.position.x, target.position.x - offset.x, ref velocity.x, 0.05f);
			float y = Mathf.SmoothDamp (base.transform.position.y, target.position.y - offset.y - 0f, ref velocity.y, 0.05f);
			// The position is applied only when y rises, so the camera never moves down and x also
			// stays frozen on those frames.
			if (y > base.transform.position.y) {
				base.transform.position = new Vector3 (x, y, base.transform.position.z);
			}
		}
	}
}
