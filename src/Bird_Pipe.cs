/*
 * Controls a pipe pair whose upper and lower children and box collider define the gap.
 * SetUpOrDown, called from the game manager's Init, widens the gap according to difficulty, or for
 * difficulty 3 starts an endless up-and-down tween. RandomGeneratePosition, called when a
 * background segment is recycled, re-rolls the height unless the configured difficulty is 3.
 * Leaving the trigger scores a point.
 */
using UnityEngine;
using DG.Tweening;

public class Bird_Pipe : MonoBehaviour
{
    Transform pipe_up;
    Transform pipe_down;

    BoxCollider2D boxCollider;
    
    #region System
    void Awake()
    {
        pipe_up = transform.Find("pipe_up");
        pipe_down = transform.Find("pipe_down");
        boxCollider = transform.GetComponent<BoxCollider2D>();
    }
    #endregion

    /// <summary>
    /// 通过设定不同难度来调节管道之间的间距
    /// </summary>
    public void SetUpOrDown(int index)
    {
        // Case 0 moves each child 0.1 outward and grows the collider by 0.2, the total change in
        // the gap; case 1 does half that; case 2 and any other value leave all three unchanged.
        Vector3 pup = pipe_up.localPosition;
        Vector3 pdown = pipe_down.localPosition;

        switch (index)
        {
            case 0:
                pipe_up.localPosition = new Vector3(pup.x, pup.y + 0.1f, pup.z);
                pipe_down.localPosition = new Vector3(pdown.x, pdown.y - 0.1f, pdown.z);
                boxCollider.size = new Vector3(boxCollider.size.x, boxCollider.size.y + 0.2f);
                break;
            case 1: 
                pipe_up.localPosition = new Vector3(pup.x, pup.y + 0.05f, pup.z);
                pipe_down.localPosition = new Vector3(pdown.x, pdown.y - 0.05f, pdown.z);
                boxCollider.size = new Vector3(boxCollider.size.x, boxCollider.size.y+0.1f);
                break;
            case 2:
                pipe_up.localPosition = new Vector3(pup.x, pup.y + 0, pup.z);
                pipe_down.localPosition = new Vector3(pdown.x, pdown.y - 0, pdown.z);
                boxCollider.size = new Vector3(boxCollider.size.x, boxCollider.size.y+0 );
                break;
            case 3:
                // Starting exactly at -0.4 meets the lower check in MoveGeneratePosition, so the
                // first tween heads up to -0.1.
                transform.localPosition = new Vector3(transform.localPosition.x, -0.4f, transform.localPosition.z);
                MoveGeneratePosition();
                break;
            default:
                pipe_up.localPosition = new Vector3(pup.x, pup.y + 0, pup.z);
                pipe_down.localPosition = new Vector3(pdown.x, pdown.y - 0, pdown.z);
                boxCollider.size = new Vector3(boxCollider.size.x, boxCollider.size.y + 0);
                break;
        }
    }

    public void RandomGeneratePosition()
    {
        //如果难度是3的话，2个管道在同一水平面上
        if (GameConst.ReceiveConfig.DifficultyID == 3) return;

        // The height is drawn from the same -0.4 to -0.1 band that the moving mode travels.
        float y = Random.Range(-0.4f, -0.1f);
        transform.localPosition = new Vector3(transform.localPosition.x, y, transform.localPosition.z);
    }

    /// <summary>
    /// 管道竞争游戏模式上下移动
    /// </summary>
    private void MoveGeneratePosition()
    {
        // Each tween's OnComplete calls this again: reaching -0.1 sends the pipe back down and
        // reaching -0.4 sends it back up, each leg taking a random 5 to 10 seconds. A y strictly
        // between the bounds starts no tween.
        float py = transform.localPosition.y;
        if (py >= -0.1f)
        {
            float i = Random.Range(5f, 10f);
            transform.DOLocalMoveY(-0.4f, i).OnComplete(MoveGeneratePosition);
        }
        if (py <= -0.4f)
        {
            float i = Random.Range(5f, 10f);
            transform.DOLocalMoveY( -0.1f, i).OnComplete(MoveGeneratePosition);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            GetComponent<AudioSource>().Play();
            // A point is counted on exit, once the bird has passed fully through the gap trigger.
            MonoSingleton<Bird_GameManager>.Instance.Score++;
        }
    }
}
