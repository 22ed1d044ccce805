/*
 * Shows the start panel with the picture the player must find. When its start button is pressed,
 * the panel shrinks away and the game manager begins the round. IsActive is true while the panel
 * is open.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ClickHappy_ChooseImg : MonoBehaviour
{
    private Image img_only;
    private Button btu_start;
    public bool IsActive;

    private void Awake()
    {
        img_only = transform.Find("img_only").GetComponent<Image>();
        btu_start = transform.Find("btu_start").GetComponent<Button>();
        btu_start.onClick.AddListener(OnButtonbtu_start);
    }
    private void OnDestroy()
    {
        btu_start.onClick.RemoveListener(OnButtonbtu_start);
    }

    /// <summary>
    /// 打开开始界面
    /// </summary>
    public void OpenChooseImgPanel()
    {
        this.transform.localScale = Vector3.one;
        IsActive = true;
    }
    /// <summary>
    /// 开始按钮
    /// </summary>
    private void OnButtonbtu_start()
    {
        // DOScale shrinks the panel to zero over one second, but the manager starts play
        // immediately without waiting for the tween.
        this.transform.DOScale(0f, 1f);
        IsActive = false;
        ClickHappy_GameManager.Instance.StartCurrentLevelItemVoLists();

    }
    /// <summary>
    /// 设置节点图片
    /// </summary>
    public void SetImg_only(Sprite sprite)
    {
        img_only.sprite = sprite;
    }
}
