/*
 * Animates a sweet from its current position to a board cell over a given time, and updates its
 * logical X and Y at once.
 */
using UnityEngine;
using System.Collections;

public class Pop_MoveSweet : MonoBehaviour
{
    private Pop_GameSweet sweet;
    private IEnumerator moveCoroutine;
    void Awake()
    {
        sweet = GetComponent<Pop_GameSweet>();
    }
    /// <summary>
    /// 加载move协程
    /// </summary>
    /// <param name="newX"></param>
    /// <param name="newY"></param>
    /// <param name="time"></param>
    public void Move(int newX, int newY, float time)
    {
        // Any earlier move is stopped, so only one animation drives this sweet at a time.
        if (moveCoroutine != null)
        {
            StopCoroutine(moveCoroutine);
        }
        moveCoroutine = MoveCoroutine(newX, newY, time);
        StartCoroutine(moveCoroutine);
    }
    /// <summary>
    /// 节点重新归为
    /// </summary>
    /// <param name="newX"></param>
    /// <param name="newY"></param>
    /// <param name="time"></param>
    /// <returns></returns>
    public IEnumerator MoveCoroutine(int newX, int newY, float time)
    {
        // X and Y change before the first yield, so callers see the new cell as soon as Move
        // returns.
        sweet.X = newX;
        sweet.Y = newY;
        Vector3 startPos = transform.position;
        Vector3 endPos = sweet.gameManager.CorrectPositon(newX, newY);
        for (float t = 0; t < time; t += Time.deltaTime)
        {
            sweet.transform.position = Vector3.Lerp(startPos, endPos, t / time);
            yield return 0;
        }
        // Snaps to the exact end point. With a time of zero or less the loop is skipped, and this
        // is the only step.
        sweet.transform.position = endPos;
    }
}
