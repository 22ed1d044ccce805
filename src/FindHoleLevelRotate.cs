/*
 * Turns pointer input into rotation of the steeringWheel's Rigidbody2D. OnPointerDown stops motion
 * and records the gap between the wheel's angle and the pointer's angle around the wheel's screen
 * position. RotateWheel stores the pointer angle and enables motion. FixedUpdate eases the body
 * toward pointer angle plus gap, so the grab point follows without snapping.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FindHoleLevelRotate : MonoBehaviour
{
	public GameObject steeringWheel;
    Rigidbody2D rb;
    float zRot, angle, rotation;
    bool move;

    void Start()
    {
        rb = steeringWheel.GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        if(move)
        {
            // Each physics step closes a fraction of 5 × fixedDeltaTime of the remaining gap: with
            // a step of 0.02 s, that is 10%.
            rb.MoveRotation(Mathf.LerpAngle(rb.rotation, rotation + zRot, 5 * Time.fixedDeltaTime));
        }
    }

    public void OnPointerDown(BaseEventData data)
    {
        move = false;
        PointerEventData pointerData = data as PointerEventData;
        Vector3 screenPosition = Camera.main.WorldToScreenPoint(steeringWheel.transform.position);
        angle = Mathf.Atan2((screenPosition.x - pointerData.position.x), (screenPosition.y - pointerData.position.y));
        zRot = steeringWheel.transform.eulerAngles.z - Mathf.Rad2Deg * -angle;
    }


    public void RotateWheel(BaseEventData data)
    {
        move = true;
        PointerEventData pointerData = data as PointerEventData;
        Vector3 screenPosition = Camera.main.WorldToScreenPoint(steeringWheel.transform.position);
        angle = Mathf.Atan2((screenPosition.x - pointerData.position.x), (screenPosition.y - pointerData.position.y));
        rotation = Mathf.Rad2Deg * -angle;
    }
}
