/*
 * Makes the draggable piece. A press sets both manager flags, a drag moves the piece to the
 * pointer at depth 0, and a release clears IsMouseInput so ZootopiaPlayer can count the overlap.
 */
using UnityEngine;

public class ZootopiaMove : MonoBehaviour
{
    public ZootopiaGameManager Instance;
    public SpriteRenderer sprite;
    public BoxCollider BoxCollider;
    private void OnMouseDown()
    {
        Instance.IsMouseInput = true;
        // IsCollision stays set until ZootopiaPlayer consumes a match, so one press counts at most
        // once.
        Instance.IsCollision = true;
    }

    public void OnMouseDrag()
    {
        if (Instance.IsMouseInput)
        {
            Vector3 mpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            this.transform.position = new Vector3(mpos.x, mpos.y, 0);
        }
    }

    private void OnMouseUp()
    {
        Instance.IsMouseInput = false;
    }

}
