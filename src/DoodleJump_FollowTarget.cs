/*
 * Eases this object upward so the target stays near 30% of the viewport height, and keeps its X at
 * zero.
 */
using UnityEngine;

public class DoodleJump_FollowTarget : MonoBehaviour
{
    public Transform Target;
    public Camera camera1;
    Vector3 velocity = Vector3.zero;
    float damoTime = 0.25f;
    private void Update()
    {
        if (Target != null)
        {
            Vector3 screenPos = camera1.WorldToViewportPoint(Target.position);
            // The offset from the viewport point (0.3, 0.3) at the target's depth to the target; a
            // target 2 units above that point makes pos2 2 units higher.
            Vector3 pos = Target.position - camera1.ViewportToWorldPoint(new Vector3(0.3f, 0.3f, screenPos.z));
            Vector3 pos2 = this.transform.position + pos;
            pos2.x = 0f;
            // Only upward moves are applied, so the view never follows a fall.
            if (pos2.y > this.transform.position.y)
            {
                this.transform.position = Vector3.SmoothDamp(this.transform.position, pos2, ref velocity, damoTime);
            }
        }

    }
}
