/*
 * Holds one child layout per level and keeps only the requested one active. It returns the item
 * components of that layout's children, in child order, so the manager can give them pictures.
 * Awake hides every layout first.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClickHappy_ClickHappyObj : MonoBehaviour
{

    private List<Transform> LevelTranList = new List<Transform>();
    private List<ClickHappy_ItemVo> itemVos = new List<ClickHappy_ItemVo>();

    private void Awake()
    {
        int count = transform.childCount;
        for (int i = 0; i < count; i++)
        {
            LevelTranList.Add(transform.GetChild(i));
            // LevelTranList[i] is the child just added, because the list starts empty and is
            // filled in child order.
            LevelTranList[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 获取当前难度的所有节点
    /// </summary>
    public List<ClickHappy_ItemVo> GetCurrentLevelItemVoLists(int index)
    {
        List<ClickHappy_ItemVo> vos = new List<ClickHappy_ItemVo>();
        for (int i = 0; i < LevelTranList.Count; i++)
        {
            if (i == index)
            {
                if (!LevelTranList[i].gameObject.activeInHierarchy)
                    LevelTranList[i].gameObject.SetActive(true);

            }
            else
            {
                if (LevelTranList[i].gameObject.activeInHierarchy)
                    LevelTranList[i].gameObject.SetActive(false);
            }
        }
        // index must be a valid child index of this object; the returned list follows the order of
        // that layout's children.
        for (int i = 0; i < LevelTranList[index].childCount; i++)
        {
            vos.Add(LevelTranList[index].GetChild(i).GetComponent<ClickHappy_ItemVo>());
        }
        return vos;
    }
}
