/*
 * Runs the drill by keeping the chosen acuity range, the current level, a random subset of chart
 * sprites for that level and the position within it. ShowDrillPanel starts a session and loads the
 * skin's sprites; GameLoad then picks the first subset and turns on automatic stepping. Update
 * advances one image every WaitTimer seconds while IsSelf is true, and DownOrTopOnClick steps
 * manually in either direction. Both wrap past the last image into the next level and past
 * endIndex back to startIndex, resizing the image on each level change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = System.Random;

public class QuantitativeHyperopia_GameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the panels reach the manager only through this field.
    /// </summary>
    public static QuantitativeHyperopia_GameManager Instance;

    private int startIndex;
    private int endIndex;
    /// <summary>
    /// Acuity level index currently shown, kept between startIndex and endIndex.
    /// </summary>
    private int currentIndex;

    //1米 2米 3米
    private int currentDistance;

    private QuantitativeHyperopia_ConfigPanel ConfigPanel;
    private QuantitativeHyperopia_DrillPanel DrillPanel;

    private List<Sprite> Sprites = new List<Sprite>();
    private float WaitTimer=3;

    private float timer;
    /// <summary>
    /// Position within Sprites, shared by manual and automatic stepping.
    /// </summary>
    public int index { get; set; }

    public bool IsSelf{ get; set; }

    private void Awake()
    {
        Instance = this;
        ConfigPanel = this.transform.Find("ConfigPanel").GetComponent<QuantitativeHyperopia_ConfigPanel>();
        DrillPanel = this.transform.Find("DrillPanel").GetComponent<QuantitativeHyperopia_DrillPanel>();
    }


    // Start is called before the first frame update
    void Start()
    {
        IsSelf = false;
    }

    /// <summary>
    /// 目前向上向下按钮点击
    /// </summary>
    /// <param name="isActive"></param>
    public void DownOrTopOnClick(bool isActive)
    {
        if (isActive)
        {
            index++;
            // Example: with startIndex 3, endIndex 5 and currentIndex 5, stepping past the last
            // image makes currentIndex 6, which wraps to 3 and draws a new subset.
            if (index == Sprites.Count)
            {
                index = 0;
                currentIndex++;

                if (currentIndex > endIndex)
                {
                    currentIndex = startIndex;
                }

                Sprites = QuantitativeHyperopia_Tool.RandCharSprite(currentIndex);
                var wh = QuantitativeHyperopia_Tool.GetEyeSizeTexture(currentIndex, currentDistance);
                DrillPanel.SetImageSize(wh, currentDistance);
            }
        }
        else
        {
            index--;
            if (index == -1)
            {
                currentIndex--;
                if (currentIndex < startIndex)
                {
                    currentIndex = endIndex;
                }

                Sprites = QuantitativeHyperopia_Tool.RandCharSprite(currentIndex);
                var wh = QuantitativeHyperopia_Tool.GetEyeSizeTexture(currentIndex, currentDistance);
                DrillPanel.SetImageSize(wh, currentDistance);
                // Going backwards into a level lands on its last image, and the subset is freshly
                // shuffled, so it may differ from the set seen before.
                index = Sprites.Count - 1;
            }
        }

        DrillPanel.SetTextTip("图片序号：" + (index + 1) + "   目前视力：" + QuantitativeHyperopia_Tool.GetEyeDateName(currentIndex));
        DrillPanel.SetImage(Sprites[index]);
    }

    public void ShowDrillPanel(int distance,int skinType, int start, int end)
    {
        Sprites.Clear();
        currentDistance = distance;
        startIndex = start;
        endIndex = end;
        currentIndex = start;

        DrillPanel.gameObject.SetActive(true);
        var wh = QuantitativeHyperopia_Tool.GetEyeSizeTexture(start, distance);
        DrillPanel.SetImageSize(wh, distance);
        // The skin name, the shared QuantitativeHyperopia_Tool.GetSprites list and GameLoad are
        // handed to the loader; no picture is set here, because GameLoad sets it.
        StartCoroutine(StreamingAssets_Tool.LoadSprite(QuantitativeHyperopia_Tool.GetSkinType(skinType),QuantitativeHyperopia_Tool.GetSprites,GameLoad));

        //标准皮肤等待3秒，其余5秒
        if (skinType == 0)
        {
            WaitTimer = 3f;
        }
        else
        {
            WaitTimer = 5f;
        }
        
    }

    private void GameLoad()
    {
        Sprites = QuantitativeHyperopia_Tool.RandCharSprite(currentIndex);
        index = 0;
        // Turning IsSelf on here rather than in ShowDrillPanel keeps Update from stepping before a
        // subset has been picked.
        IsSelf = true;
        DrillPanel.SetTextTip("图片序号：" + (index + 1) + "   目前视力：" + QuantitativeHyperopia_Tool.GetEyeDateName(currentIndex));
        DrillPanel.SetImage(Sprites[index]);
    }

    // Update is called once per frame
    void Update()
    {
        // While the panel is hidden the timer is reset each frame, so automatic stepping cannot
        // build up time in the background.
        if (!DrillPanel.gameObject.activeInHierarchy)
        {
            DrillPanel.HideImage();
            timer = 0;
        }

        if (IsSelf)
        {
            timer += Time.deltaTime;
            // The comparison is strictly greater, so with WaitTimer 3 each image stays up for more
            // than three seconds.
            if (WaitTimer < timer)
            {
                timer = 0;
                index++;
                if (index == Sprites.Count)
                {
                    index = 0;
                    currentIndex++;

                    if (currentIndex > endIndex)
                    {
                        currentIndex = startIndex;
                    }

                    Sprites = QuantitativeHyperopia_Tool.RandCharSprite(currentIndex);
                    var wh = QuantitativeHyperopia_Tool.GetEyeSizeTexture(currentIndex, currentDistance);
                    DrillPanel.SetImageSize(wh, currentDistance);
                }

                DrillPanel.SetTextTip("图片序号：" + (index + 1) + "   目前视力：" + QuantitativeHyperopia_Tool.GetEyeDateName(currentIndex));
                DrillPanel.SetImage(Sprites[index]);
            }
        }
    }
}
