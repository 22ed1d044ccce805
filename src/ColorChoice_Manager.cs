/*
 * Runs the odd-colour game. Init builds a level×level grid of tiles, and Refresh paints them all
 * one base colour except for one slightly shifted tile. Each click or timeout adds or removes
 * AddScore and repaints the grid. Update counts down both the whole game and the window for each
 * choice, and an expired window counts as a miss. Running out of game time ends play as a win; the
 * score falling to 0 or below ends it as a loss. Either way, this object is deactivated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ColorChoice_Manager : MonoSingleton<ColorChoice_Manager>
{
    /// <summary>
    /// 分数
    /// </summary>
    int Score = 100;
    /// <summary>
    /// Total game length in seconds, counted down in Update.
    /// </summary>
    float playTime = 180;

    public List<ColorChoice_Item> Items = new List<ColorChoice_Item>();
    public UGUICommonControl FGUI;

    public GridLayoutGroup GridLayoutGroup;
    public GameObject Item;
    public Transform Parent;

    /// <summary>
    /// 增减的分数值
    /// </summary>
    int AddScore;

    private List<AudioClip> TrueAudioClips;
    private List<AudioClip> FlaseAudioClips;
    private List<AudioClip> WinAudioClips = new List<AudioClip>();
    private List<AudioClip> LoseAudioClips = new List<AudioClip>();

    private void Start()
    {
        string path = ResourceConst.StreamingAssetsPath.SOUDMUSIC;
        List<string> trues = new List<string>
        {
            path + "Good",
            path + "Great",
            path + "Excellent",
            path + "Amazing",
            path + "Unbelievable"
        };
        TrueAudioClips = new List<AudioClip>();
        StartCoroutine(StreamingAssets_Tool.LoadAudioClip(trues, TrueAudioClips));
        List<string> falses = new List<string>
        {
            path + "Wrong0",
            path + "Wrong1",
            path + "Wrong2"
        };
        FlaseAudioClips = new List<AudioClip>();
        StartCoroutine(StreamingAssets_Tool.LoadAudioClip(falses, FlaseAudioClips));

        StartCoroutine(StreamingAssets_Tool.LoadAudioClip(new List<string> { path + "Win" }, WinAudioClips));

        StartCoroutine(StreamingAssets_Tool.LoadAudioClip(new List<string> { path + "Lose" }, LoseAudioClips));

    }
    /// <summary>
    /// Lets Update run; set only by Init and cleared at either end of the game.
    /// </summary>
    bool isStartGame = false;

    float pauseTime;
    int timer;
    /// <summary>
    /// 设置等级和难度
    /// </summary>
    /// <param name="level"></param>
    /// <param name="difficulty"></param>
    public void Init(int level, int difficulty)
    {
        isStartGame = true;
        // Seconds allowed per choice: difficulty 2 gives 3 seconds, and this window is restored
        // after every answer.
        pauseTime = timer = 5 - difficulty;
        //根据等级和难度设置分数增减值
        AddScore = level * difficulty;

        FGUI.SetGameValue(0, Score.ToString(), false);

        //根据等级设置grid的列数，
        GridLayoutGroup.constraintCount = level;
        //大小不变
        GridLayoutGroup.cellSize = Vector2.one * (590 - 10 * (level - 1)) / level;

        // Items[i] is the tile just added only if Items starts empty, so Items must be empty when
        // Init runs.
        for (int i = 0; i < level * level; i++)
        {
            GameObject gameObject = Instantiate(Item, Parent);
            gameObject.SetActive(true);

            Items.Add(gameObject.GetComponent<ColorChoice_Item>());
            Items[i].Init(this);
        }
        Refresh();
    }

    public void Refresh()
    {
        //设置一个不同颜色的位置
        int index = UnityEngine.Random.Range(0, Items.Count);
        //基础颜色由随机数统一初始化
        float r = UnityEngine.Random.Range(0.1f, 0.9f);
        float g = UnityEngine.Random.Range(0.1f, 0.9f);
        float b = UnityEngine.Random.Range(0.1f, 0.9f);

        for (int i = 0; i < Items.Count; i++)
        {
            if (i == index)
            {
                //随机颜色波动值
                float differ = UnityEngine.Random.Range(0, 0.1f);
                float NewR = 0;
                float NewG = 0;
                float NewB = 0;

                for (int j = 0; j < 3; j++)
                {
                    //正负波动值
                    int diff = UnityEngine.Random.Range(0, 2);
                    if (j == 0)
                    {
                        if (diff == 0)
                        {
                            NewR = r + differ;
                        }
                        else
                        {
                            NewR = r - differ;
                        }
                    }
                    if (j == 1)
                    {
                        if (diff == 0)
                        {
                            NewG = g + differ;
                        }
                        else
                        {
                            NewG = g - differ;
                        }
                    }
                    if (j == 2)
                    {
                        if (diff == 0)
                        {
                            NewB = b + differ;
                        }
                        else
                        {
                            NewB = b - differ;
                        }
                    }
                }
                //最后设置
                Items[i].Color = new Color(NewR, NewG, NewB);
                // Only this tile reports a correct click; every other tile reports a miss.
                Items[i].IsColor = true;

                Debug.LogFormat("第{0}个，颜色{1}", index, Items[i].Color);
            }
            else
            {
                Items[i].Color = new Color(r, g, b);
                Items[i].IsColor = false;
            }
        }
    }

    internal void CooseTrue()
    {
        AudioSource.PlayClipAtPoint(TrueAudioClips[UnityEngine.Random.Range(0, TrueAudioClips.Count)], Camera.main.transform.position);

        // A right answer restores the full choice window.
        pauseTime = timer;
        Score += AddScore;
        FGUI.SetGameValue(0, Score.ToString(), false);
        Refresh();
    }

    internal void CooseFalse()
    {
        AudioSource.PlayClipAtPoint(FlaseAudioClips[UnityEngine.Random.Range(0, FlaseAudioClips.Count)], Camera.main.transform.position);

        pauseTime = timer;
        Score -= AddScore;
        // A score of 0 or below ends the game as a loss; the label update and Refresh below still
        // run afterwards.
        if (Score <= 0)
        {
            isStartGame = false;
            gameObject.SetActive(false);
            FGUI.GameEnd(1, 0, -1);
            AudioSource.PlayClipAtPoint(LoseAudioClips[0], Camera.main.transform.position);
        }
        FGUI.SetGameValue(0, Score.ToString(), false);
        Refresh();
    }

    private void Update()
    {
        if (!isStartGame)
            return;

        playTime -= Time.deltaTime;

        // For example, 125.4 seconds left shows as 02:05.
        int m = (int)playTime / 60; ;//计算剩余时间的分钟数
        int s = (int)(playTime % 60);//计算剩余时间的秒数

        FGUI.SetGameValue(1, string.Format("{0:00}:{1:00}", m, s), false);

        if (playTime <= 0)
        {
            isStartGame = false;
            gameObject.SetActive(false);
            FGUI.GameEnd(2, Score,-1);
            AudioSource.PlayClipAtPoint(WinAudioClips[0], Camera.main.transform.position);
            return;
        }

        //游戏正常进行
        pauseTime -= Time.deltaTime;
        // A timed-out choice goes through the same path as a wrong click, which also restores
        // pauseTime.
        if (pauseTime <= 0)
        {
            CooseFalse();
        }
        FGUI.SetGameValue(2, Mathf.CeilToInt(pauseTime).ToString(), false);
    }

}
