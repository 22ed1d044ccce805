/*
 * Pools floating error tips. Each message reuses the first inactive instance in the list, or
 * clones TipPerfab under this object. It writes the text into the instance's child named Text and
 * tweens it upward with DOTween, then hides it, which returns it to the pool. The list only grows,
 * so its size equals the largest number of tips that were ever visible at once.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 用来管理生成的错误提示文本
/// </summary>
public class TipPerfabManager : MonoSingleton<TipPerfabManager>
{
    //错误提示文本模板
    public GameObject TipPerfab;

    List<GameObject> TipPerfabOjb = new List<GameObject>();

    public void TipError(string tip)
    {
        //寻找第一个隐藏的窗口，并使用并设置文字
        for (int i = 0; i < TipPerfabOjb.Count; i++)
        {
            if (!TipPerfabOjb[i].gameObject.activeInHierarchy)
            {
                RunTip(TipPerfabOjb[i].transform, tip);
                TipPerfabOjb[i].SetActive(true);
                return;
            }
        }
        //失败就生成一个新的窗口，并设置文字
        GameObject go = Instantiate(TipPerfab, transform);
        TipPerfabOjb.Add(go);
        go.SetActive(true);
        RunTip(go.transform, tip);
    }

    private void RunTip(Transform tran,string tip)
    {
        // Each run starts from the origin and moves to a fixed Y. On a 1080-pixel screen that is
        // 180 in fullscreen and 270 in a window, reached over 1.2 seconds.
        tran.localPosition = Vector3.zero;
        Text Text = tran.Find("Text").GetComponent<Text>();
        Text.text = tip;
        float heightDivisor = 0;
        if (Screen.fullScreen)
        {
            heightDivisor = 6;
        }
        else
        {
            heightDivisor = 4;
        }
        // Deactivating the tip on completion is what frees the instance for the next TipError
        // call.
        tran.DOLocalMoveY(Screen.height / heightDivisor, 1.2f).OnComplete(() => { tran.gameObject.SetActive(false); });
    }
}
