/*
 * Rebuilds a list of UI cells from data. Each initWithData call destroys the cells made by the
 * previous call. It then instantiates one cellPrefab under Viewport/Content for each item and
 * passes it this controller, the item and its index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 滚动列表控制器：每条数据生成一个 ScrollCell（cellPrefab 的复制），放在 Viewport/Content 下
/// </summary>
public class ScrollLoopController : MonoBehaviour
{
    public GameObject cellPrefab;

    /// <summary>
    /// 单元格回调时可取用的对象（ScrollCell.callObj）
    /// </summary>
    public object callObj;

    private Transform content;
    private List<ScrollCell> cells = new List<ScrollCell>();

    private void Awake()
    {
        // Content is only found in Awake, so it is null until this object has woken.
        content = transform.Find("Viewport/Content");
    }

    public void initWithData(IList datas)
    {
        foreach (ScrollCell cell in cells)
        {
            // Destroy takes effect at the end of the frame, so the old cells still sit under
            // content beside the new ones during this frame.
            Destroy(cell.gameObject);
        }
        cells.Clear();
        for (int i = 0; i < datas.Count; i++)
        {
            ScrollCell cell = Instantiate(cellPrefab, content).GetComponent<ScrollCell>();
            cell.init(this, datas[i], i);
            cell.DataObject = datas[i];
            cells.Add(cell);
        }
    }
}
