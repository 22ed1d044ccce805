/*
 * Animates a small marker along a list of waypoint transforms with one DOTween move per point. It
 * then hides itself and, if asked, reports a win to the game manager.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class LainLianKan_DrawLine : MonoBehaviour
{
    public List<Transform> waypoints = new List<Transform>();
    public float rate = 1;

    public void MoveToWaypoint(bool isAction = false)
    {
        StartCoroutine(move(isAction));
    }

    public void ClearPath()
    {
        waypoints.Clear();
    }

    IEnumerator move(bool isAction)
    {
        transform.localScale = new Vector3(0.01f, 0.01f, 1);
        for (int i = 0; i < waypoints.Count; i++)
        {
            transform.DOLocalMove(waypoints[i].localPosition, rate);
            // Each move gets rate seconds before the next one starts; with 4 waypoints and rate 1,
            // the walk takes 4 seconds.
            yield return new WaitForSeconds(rate);
        }
        transform.localScale = Vector3.zero;
        waypoints.Clear();
        if (isAction)
        {
            MonoSingleton<LainLianKan_GameManager>.Instance.GameOver(true);
            MonoSingleton<LainLianKan_GameManager>.Instance.SoundMusic("Win");

        }
    }
}
