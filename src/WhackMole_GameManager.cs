/*
 * Holds the shared state of the mole-whacking game: score, pass score, level, timing settings,
 * skin sprite lists and hit sounds, all read by every WhackMole_Item through the singleton. Start
 * begins loading eight sound clips. Init then copies the difficulty's settings, shows the score,
 * sets IsStartGame and activates the map for the level. Each click on an item calls UpdateScore,
 * which adds or removes 10 points and ends the game through the common UI when the pass score is
 * reached or the score falls to zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class WhackMole_GameManager : MonoSingleton<WhackMole_GameManager>
{
    /// <summary>
    /// One map object per level; OpenLevel indexes it by Level, so Level must be a valid index.
    /// </summary>
    public List<GameObject> mapObjList = new List<GameObject>();

    private bool isStartGame;

    public bool IsStartGame
    {
        get { return isStartGame; }
        set
        {
            isStartGame = value;
        }
    }

    private int score;

    public int Score
    {
        get { return score; }
        set { score = value; }
    }

    private int level;

    public int Level
    {
        get { return level; }
        set { level = value; }
    }

    private int passScore;

    public int PassScore
    {
        get { return passScore; }
        set { passScore = value; }
    }

    public float RandTimeRange { get; set; }

    public float ClickWaitTime { get; set; }

    private Canvas canvas;

    /// <summary>
    /// Each numbered pair is one skin: items show an A sprite when popping up and the B sprite at
    /// the same index after a click.
    /// </summary>
    public List<Sprite> Asprites1;
    public List<Sprite> Bsprites1;

    public List<Sprite> Asprites2;
    public List<Sprite> Bsprites2;

    public List<Sprite> Asprites3;
    public List<Sprite> Bsprites3;

    public List<Sprite> Asprites4;
    public List<Sprite> Bsprites4;

    /// <summary>
    /// The clips are listed in this order: 0 Wrong1, 1 to 5 Good through Unbelievable, 6 Lose, 7
    /// Win. SoundIndex picks from this list.
    /// </summary>
    private List<AudioClip> soundClipList;

    private int soundIndex;

    public int SoundIndex
    {
        get { return soundIndex; }
        set { soundIndex = value; }
    }

    //通用UI控制对象
    public UGUICommonControl whackMole_FGUI { get; set; }

    public string SkinFilePath { get; set; }
    protected override void Awake()
    {
        base.Awake();
        //初始化通用UI控制类
        whackMole_FGUI = UGUICommonControl.Instance;
        canvas = transform.Find("Canvas").GetComponent<Canvas>();
    }
    // Start is called before the first frame update
    void Start()
    {
        soundClipList = new List<AudioClip>();
        string url = ResourceConst.StreamingAssetsPath.SOUDMUSIC;
        List<string> clipPathList = new List<string>()
        {
            url + "Wrong1",
            url + "Good",
            url + "Great",
            url + "Excellent",
            url + "Amazing",
            url + "Unbelievable",
            url + "Lose",
            url + "Win"
        };
        StartCoroutine(StreamingAssets_Tool.LoadAudioClip(clipPathList, soundClipList));
    }

    /// <summary>
    /// 根据难度:加载配置
    /// </summary>
    /// <param name="Difficulty"></param>
    public void Init(string SkinFilePath,int Difficulty,int Level)
    {
        this.SkinFilePath = SkinFilePath;
        WhackMoleConfig config = DifficultyManager.GetInstance().LoadDifficultyConfigDate<WhackMoleConfig>(ResourceConst.JSONCONFIG.WhackMoleConfig, Difficulty, StreamingAssetsTextType.Json);

        // The score starts at the config's value rather than zero, and UpdateScore moves it by 10
        // from there.
        Score = config.Score;
        PassScore = config.PassScore;
        RandTimeRange = config.RandTimeRange;
        ClickWaitTime = config.ClickWaitTime;
        this.Level = Level;
        whackMole_FGUI.SetGameValue(0, Score.ToString(), false);
        IsStartGame = true;
        OpenLevel();
    }

    /// <summary>
    /// 设置画布SortingLayer
    /// </summary>
    /// <param name="str"></param>
    public void SetSortingLayerName(string str)
    {
        canvas.sortingLayerName = str;
    }

    public AudioClip GetAudioClip()
    {
        // Relies on Start's clips having been loaded; before that the list may be shorter than
        // SoundIndex.
        return soundClipList[SoundIndex];
    }

    public void OpenLevel()
    {
        // All maps are hidden first, so only the level's map stays active.
        for (int i = 0; i < mapObjList.Count; i++)
        {
            if (mapObjList[i].activeInHierarchy)
            {
                mapObjList[i].SetActive(false);
            }
        }

        mapObjList[Level].SetActive(true);
    }

    /// <summary>
    /// 更新分数
    /// </summary>
    /// <param name="isAdd"></param>
    public void UpdateScore(bool isAdd)
    {
        if (isAdd)
        {
            Score += 10;

            // Example: starting at 20 with PassScore 50, three hits make 50 and end the game as a
            // win; starting at 10, one miss makes 0 and ends it as a loss.
            if (Score >= PassScore)
            {
                
                //打开结束界面：成功  类型:2
                whackMole_FGUI.GameEnd(2, Score,-1);
                IsStartGame = false;
            }
        }
        else
        {
            Score -= 10;
            if (Score <= 0)
            {
                
                IsStartGame = false;
                //打开结束界面：失败  类型:1
                whackMole_FGUI.GameEnd(1, Score,-1);
            }
        }

        // The display is updated even after a game end, so the final score is shown.
        whackMole_FGUI.SetGameValue(0, Score.ToString(), true);
    }

}
