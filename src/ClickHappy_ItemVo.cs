/*
 * Handles one clickable grid cell. SetItem gives it a picture and that picture's Id. A click plays
 * a random flip sound and passes the Id to the game manager, which compares it with the target.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 每个选项绑定的脚本
/// </summary>
public class ClickHappy_ItemVo : MonoBehaviour
{
    private Image image;
    private Button button;
    private AudioSource audioSource;

    public int ID;

    private void Awake()
    {
        image = GetComponent<Image>();
        button = GetComponent<Button>();
        button.onClick.AddListener(OnClickItem);
        audioSource = GetComponent<AudioSource>();
    }
    private void OnDestroy()
    {
        button.onClick.RemoveListener(OnClickItem);
    }
    private void OnClickItem()
    {
        string path = ResourceConst.StreamingAssetsPath.SOUDMUSIC;
        List<string> paths = new List<string>
        {
            path + "Flip1",
            path + "Flip2",
            path + "Flip3",
            path + "Flip4"
        };
        // The sound loads through a coroutine on this object, while the answer is checked at once
        // on the next line, without waiting for the sound.
        StartCoroutine(StreamingAssets_Tool.LoadAudioClip(
                paths[Random.Range(0, paths.Count)],audioSource));
        ClickHappy_GameManager.Instance.ConfirmUI(ID);
    }
    public void SetItem(Clickhappy_Item ItemVO)
    {
        ID = ItemVO.Id;
        image.sprite = ItemVO.sprite;
    }
}
