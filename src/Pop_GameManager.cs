/*
 * Runs one round of a match-three board. Init reads the level config, builds a grid of sweets and
 * starts AllFill, which alternates gravity passes (Fill) with match clearing
 * (ClearAllMatchedSweet) until the board settles. Update counts the round timer down, animates the
 * shown score toward PlayerScore and reads swipes. Mouse or swipe input reaches ExChangeSweets,
 * which keeps a swap only when it makes a match or involves a rainbow candy; otherwise it swaps
 * back and costs one second. The sweets array is the shared board state, indexed [column, row]
 * with row 0 at the top, and input is ignored while gameOver or needFill is set or time is paused.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System.Collections;
using System;
using DG.Tweening;

public class Pop_GameManager : MonoSingleton<Pop_GameManager>
{
    /// <summary>
    /// Inspector entry pairing a sweet type with its prefab; Init copies these entries into
    /// sweetPrefabDic.
    /// </summary>
    [System.Serializable]
    public struct SweetPrefab
    {
        public SweetsType type;
        public GameObject prefab;
    }
    /// <summary>
    /// COUNT is not a real sweet: ClearAllMatchedSweet uses it to mean that no special sweet should
    /// be created.
    /// </summary>
    public enum SweetsType
    {
        EMPTY, NORMAL, BARRIER, ROW_CLEAR, COLUMN_CLEAR, RAINBOWCANDY, COUNT
    }
    /// <summary>
    /// Filled in Init from sweetPrefabs, and when a type appears twice the first entry is kept.
    /// CreateNewSweet and Fill index it directly, so every type they ask for must be present or the
    /// Dictionary indexer throws KeyNotFoundException.
    /// </summary>
    public Dictionary<SweetsType, GameObject> sweetPrefabDic;//按SweetsType存储节点Prefab 
    public SweetPrefab[] sweetPrefabs;//节点Prefab数组
    public GameObject gridPrefab;//格子Prefab

    /// <summary>
    /// Indexed [x, y], with x the column from the left and y the row from the top (see
    /// CorrectPositon). After Init no cell is null: gaps hold EMPTY placeholder objects that Fill
    /// and ClearSweet swap in and out.
    /// </summary>
    public Pop_GameSweet[,] sweets;//存储所有节点对象

    private int xColumn;//横列数
    private int yRow;//纵行数

    /// <summary>
    /// Set by PressSweet and EnterSweet. ReleaseSweet and FindTouch1 need pressedSweet to be
    /// non-null, and both fields are reset to null once a swap finishes or is undone.
    /// </summary>
    private Pop_GameSweet pressedSweet;//鼠标按下时对象
    private Pop_GameSweet enteredSweet;//鼠标进入的对象

    /// <summary>
    /// Also used as the wait between fill steps and as the delay before a rejected swap is undone.
    /// </summary>
    private float fillTime = 0.15f;//两个节点对换用时
    /// <summary>
    /// Count of colours cut from the top of the random colour range in Fill. It is 2 by default,
    /// and Init lowers it to 1 for boards larger than 5×5 and to 0 for boards larger than 6×6, so
    /// bigger boards draw from more colours.
    /// </summary>
    private int sweetCount = 2;//预制节点的数量

    private List<PopLevelConfig> popLevelConfigs = new List<PopLevelConfig>();

    private float gameTime;//游戏一局的时间
    private int leveScore;//本关通过目标分数
    private bool gameOver;//游戏是否结束

    /// <summary>
    /// Accumulates frame time in Update; once it passes 0.02 s the shown score steps up by one and
    /// this resets to zero.
    /// </summary>
    private float addScoreTime;//分数出现的动度时间 
    /// <summary>
    /// Displayed score, which trails PlayerScore. The level target and the game-over panel use this
    /// value.
    /// </summary>
    private float currentScore;//当前获得的分数
    /// <summary>
    /// Bonus added to the level's target score, chosen from difficultyID in Init.
    /// </summary>
    private int score;//带入的分数
    /// <summary>
    /// Bonus seconds added to the level's game time, chosen from difficultyID in Init.
    /// </summary>
    private float time;//带入的时间

    public int PlayerScore { get; set; }
    public Text Text_Score;
    public Text Text_BastScore;
    public Text Text_Title;
    public Text Text_butoon;
    public Canvas CanvasUI;
    public string DifficultyNames { get; set; }
    public static bool IsMain;
    public bool IsRefresh { get; set; }//刷新状态
    /// <summary>
    /// True while AllFill is running its fill and clear loop; the input handlers return early while
    /// it is set.
    /// </summary>
    private bool needFill;
    /// <summary>
    /// Zero-based index into popLevelConfigs; the level labels show Level + 1.
    /// </summary>
    private int Level;
    private Vector2 touchFirst = Vector2.zero;//触摸开始点
    private Vector2 touchSecond = Vector2.zero;//触摸结束点
    public float offsetTime = 0.1f;//滑动开始时间
    /// <summary>
    /// Last swipe direction acted on. FindTouch1 won't act on the same direction again until a
    /// mouse release resets this to nullVector.
    /// </summary>
    private slideVector currentVector;
    public float SlidingDistance = 40.0f;//滑动距离
    /// <summary>
    /// Hold time since the last swipe sample in FindTouch1.
    /// </summary>
    float timer;

    private enum slideVector
    {
        nullVector, up, down, left,right
    }
    public UGUICommonControl Fgui
    {
        get;
        set;
    }
    protected override void Awake()
    {
        base.Awake();
        // Init and Update push values through this UI control. Slot 0 holds time left, 1 the
        // current score, 2 the target score, 3 this level's label and 4 the next level's label.
        Fgui = MonoSingleton<UGUICommonControl>.Instance;
    }
    void Start()
    {
        // Keeps Update from running the timer and reading input until Init sets gameOver to false.
        gameOver = true;
        IsRefresh = false;
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    public void Init(int level,int difficultyID)
    {
        // While playing, the canvas sits behind the board at -1; the end panels raise it to 5.
        CanvasUI.sortingOrder = -1;
        Level = level;
        popLevelConfigs = Singleton<DifficultyManager>.GetInstance().
            LoadDifficultyListConfigDate<PopLevelConfig>(ResourceConst.JSONCONFIG.PopLevelConfig, StreamingAssetsTextType.Json);
        // Level must be a valid index into the loaded config list, or the list indexer throws.
        xColumn =   popLevelConfigs[Level].xColumn;
        yRow = popLevelConfigs[Level].yRow;
    

        // Difficulty raises both the score target and the time. For example, a config with
        // gameTime 90 and leveScore 500 gives 210 seconds and a 700 target with difficultyID 2.
        // Unknown ids add nothing.
        switch (difficultyID)
        {
            case 0:
                score = 0;
                time = 0;
                break;
            case 1:
                score = 100;
                time = 60;
                break;
            case 2:
                score = 200;
                time = 120;
                break;
            default:
                score =0;
                time =0;
                break;
        }
        gameTime = popLevelConfigs[Level].gameTime + time;
        leveScore = popLevelConfigs[Level].leveScore+score;
        Fgui.SetGameValue(1, "0");
        Fgui.SetGameValue(2, leveScore.ToString());

        Camera.main.orthographicSize = popLevelConfigs[Level].orthographicSize;//相机参数
        // The last configured level has no next level, so slot 4 shows a "none" label instead of a
        // label for Level + 2.
        if(Level>=popLevelConfigs.Count-1)
        {
            Fgui.SetGameValue(3, "第" + (Level+1).ToString() + "关");
            Fgui.SetGameValue(4, "无");
        }
        else
        {
            Fgui.SetGameValue(3, "第" + (Level + 1).ToString() + "关");
            Fgui.SetGameValue(4, "第" + (Level + 2).ToString() + "关");
        }
        gameOver = false;//开启游戏
        // Scale and vertical offset of the board root; poY comes from the level config.
        float T_Size = 0.7f;
        transform.localScale = new Vector3(T_Size, T_Size, 1);
        transform.localPosition = new Vector3(0, popLevelConfigs[Level].poY, 1);
        sweetPrefabDic = new Dictionary<SweetsType, GameObject>();
        for (int i = 0; i < sweetPrefabs.Length; i++)
        {
            if (!sweetPrefabDic.ContainsKey(sweetPrefabs[i].type))
            {
                sweetPrefabDic.Add(sweetPrefabs[i].type, sweetPrefabs[i].prefab);
            }
        }
        // Background grid cells are created first, one per board cell, as children of this object.
        for (int x = 0; x < xColumn; x++)
        {
            for (int y = 0; y < yRow; y++)
            {
                GameObject grid = Instantiate(gridPrefab, CorrectPositon(x, y), Quaternion.identity, transform);
                grid.SetActive(true);
            }
        }
        // Every cell starts as an EMPTY placeholder so that AllFill drops new sweets into the
        // whole board.
        sweets = new Pop_GameSweet[xColumn, yRow];
        for (int x = 0; x < xColumn; x++)
        {
            for (int y = 0; y < yRow; y++)
            {
                CreateNewSweet(x, y, SweetsType.EMPTY);
            }
        }
        // Boards larger than 5 in both dimensions get one barrier in each even column, at a random
        // row from 1 to yRow - 1 because the int Random.Range excludes its upper bound. Row 0 is
        // never chosen, and Fill spawns new sweets only into empty cells of row 0. The placeholder
        // is destroyed first because CreateNewSweet overwrites the slot without destroying the
        // object already there.
        if (xColumn > 5 && yRow > 5)
        {
            sweetCount = 1;
            for (int x = 0; x < xColumn; x++)
            {
                if (x % 2 == 0)
                {
                    int y = UnityEngine.Random.Range(1, yRow);
                    Destroy(sweets[x, y].gameObject);
                    CreateNewSweet(x, y, SweetsType.BARRIER);
                }
            }
        }
        if (xColumn > 6 && yRow > 6)
        {
            sweetCount = 0;
        }

        // Input stays blocked until this fill loop finishes.
        StartCoroutine(AllFill());
    }
    private void Update()
    {
        //gameOver或时停止走时间
        if (gameOver||Time.timeScale==0)
            return;

        // The clock runs only while a round is live and time isn't paused. Running out of time is
        // checked before the score, so reaching zero ends the round before any score step in that
        // frame.
        gameTime -= Time.deltaTime;
        if (gameTime <= 0f)
        {
            gameTime = 0;
            
            OpenGameOverPanel();
            gameOver = true;
            return;
        }
      
       Fgui.SetGameValue(0, gameTime.ToString("0"));
        // The displayed score climbs by one per step, and each step waits until addScoreTime
        // exceeds 0.02 s, so a 10-point gain takes ten steps. Each step also writes the best score
        // and checks the level target.
        if (addScoreTime <= 0.02f)
        {
            addScoreTime += Time.deltaTime;
        }
        else
        {
            if (currentScore < PlayerScore)
            {
                currentScore++;
                PlayerPrefs_Tool.SetBestScore(Mathf.CeilToInt(currentScore));
              Fgui.SetGameValue(1, (currentScore).ToString("0"),true);
                addScoreTime = 0;
                // The target is judged on the displayed score, not on PlayerScore, so the win
                // panel opens only once the count-up reaches leveScore.
                if(currentScore>= leveScore)
                {
                    NextLevelPanel();
                    return;
                }
            }
        }
        // Swipes are read only on frames that neither ended the round nor opened the win panel.
        FindTouch1();//寻找鼠标手势
    }
    /// <summary>
    /// 进入下一关选择关卡界面
    /// </summary>
    private void NextLevelPanel()
    {
        // Shows the win panel with code 2 and the target score, raises the canvas above the board
        // and stops the round.
        Fgui.GameEnd(2, leveScore);
        CanvasUI.sortingOrder = 5;
        gameOver = true;
    }
    /// <summary>
    /// 失败界面，显示分数
    /// </summary>
    public void OpenGameOverPanel()
    {
        // Shows the lose panel with code 1 and the displayed score rounded up. Update sets
        // gameOver right after this call.
        CanvasUI.sortingOrder = 5;
        Fgui.GameEnd(1, Mathf.CeilToInt(currentScore));
    }

    /// <summary>
    /// 关闭失败界面
    /// </summary>
    public void CloseGameOverPanel()
    {
        // This method and LoadMainPanel both reload the active scene and differ only in IsMain.
        // That flag keeps its value across the reload because it is static.
        IsMain = true;
        StartCoroutine(Singleton<ResourceManager>.GetInstance().WaitLoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name, 0, false));
    }
    /// <summary>
    /// 刷新事件
    /// </summary>
    public void RefreshOnClick()
    {
        // IsRefresh stays true until AllFill's loop ends, where it takes the last needFill value.
        // Every clearable cell is cleared, along with barriers next to cleared cells, before the
        // board refills.
        IsRefresh = true;
        for (int x = 0; x < xColumn; x++)
        {
            for (int y = 0; y < yRow; y++)
            {
                ClearSweet(x, y);
            }
        }
        StartCoroutine(AllFill());
    }

    /// <summary>
    /// 加载主界面
    /// </summary>
    public void LoadMainPanel()
    {
        IsMain = false;
        StartCoroutine(Singleton<ResourceManager>.GetInstance().WaitLoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name, 0, false));
    }
    /// <summary>
    /// 计算出节点的位置
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public Vector3 CorrectPositon(int x, int y)
    {
        // Centres the board on this object's position with one world unit per cell, x increasing
        // to the right and y increasing downward. For example, an 8 × 8 board with its root at (0,
        // 0) puts cell (0, 0) at (-3.5, 3.5) and cell (7, 7) at (3.5, -3.5). Row -1 is one row
        // above the top, where Fill spawns new sweets.
        return new Vector3(transform.position.x - xColumn / 2.0f + x + 0.5f, transform.position.y + yRow / 2.0f - y - 0.5f, 1);
    }
    /// <summary>
    /// 创建新节点并返回该对象的Pop_GameSweet
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="type">节点类型</param>
    /// <returns></returns>
    public Pop_GameSweet CreateNewSweet(int x, int y, SweetsType type)
    {
        // The new sweet is written into sweets[x, y] without destroying the object already there.
        // Callers that need the old object gone either destroy it first or hand it to its
        // ClearSweet component.
        GameObject sweet = Instantiate(sweetPrefabDic[type], CorrectPositon(x, y), Quaternion.identity, transform);
        sweet.SetActive(true);
        sweets[x, y] = sweet.GetComponent<Pop_GameSweet>();
        sweets[x, y].Init(x, y, this, type);
        return sweets[x, y];
    }
    /// <summary>
    /// 协程每个节点在下列试图开始前填充
    /// </summary>
    /// <returns></returns>
    public IEnumerator AllFill()
    {
        // Each pass waits fillTime and repeats Fill until nothing moves, then clears every match.
        // If anything was cleared, the new gaps need another pass. needFill stays true the whole
        // time, which blocks input.
        needFill = true;
        while (needFill)
        {
            yield return new WaitForSeconds(fillTime);
            while (Fill())
            {
                yield return new WaitForSeconds(fillTime);
            }
            needFill = ClearAllMatchedSweet();
            IsRefresh = needFill;
        }
    }
    /// <summary>
    /// 填充
    /// </summary>
    public bool Fill()
    {
        bool isMove = false;
        // Rows are scanned from the second-lowest row up to the top, so a sweet moved down lands
        // on a row already visited and moves at most once per pass. The bottom row is skipped
        // because nothing lies below it.
        for (int y = yRow - 2; y >= 0; y--)
        {
            for (int x = 0; x < xColumn; x++)
            {
                Pop_GameSweet sweet = sweets[x, y];
                // A movable sweet drops straight down into an EMPTY cell below it. The placeholder
                // there is destroyed, and a new placeholder is created where the sweet was.
                if (sweet.CanMove())
                {
                    Pop_GameSweet bottom = sweets[x, y + 1];
                    if (bottom.Type == SweetsType.EMPTY)
                    {
                        Destroy(bottom.gameObject);
                        sweet.MoveSweet.Move(x, y + 1, fillTime);
                        sweets[x, y + 1] = sweet;
                        CreateNewSweet(x, y, SweetsType.EMPTY);
                        isMove = true;
                        continue;
                    }
                    else //x轴偏移一位检测
                    {
                        // When the cell below is occupied, the lower-left cell is tried first and
                        // then the lower-right cell.
                        for (int offsetX = -1; offsetX <= 1; offsetX++)
                        {
                            if (offsetX != 0)
                            {
                                int bottomX = x + offsetX, bottomY = y + 1;
                                if (bottomX >= 0 && bottomX < xColumn)
                                {
                                    Pop_GameSweet move = sweets[bottomX, bottomY];
                                    if (move.Type == SweetsType.EMPTY)
                                    {
                                        // Scans column bottomX upward from row y. A movable sweet
                                        // ends the scan and leaves the empty cell to be refilled
                                        // straight from above. A non-movable, non-EMPTY cell such
                                        // as a barrier marks the cell as blocked, and any other
                                        // cell keeps the scan going. Only a blocked empty cell is
                                        // filled diagonally, and the break allows one such move
                                        // per sweet.
                                        bool refillsFromAbove = true;
                                        for (int i = y; i >= 0; i--)
                                        {
                                            //存在障碍物
                                            Pop_GameSweet Barrier = sweets[bottomX, i];
                                            if (Barrier.CanMove())
                                            {
                                                break;
                                            }
                                            else if (!Barrier.CanMove() && Barrier.Type != SweetsType.EMPTY)
                                            {
                                                refillsFromAbove = false;
                                                break;
                                            }
                                        }
                                        if (!refillsFromAbove)
                                        {
                                            Destroy(move.gameObject);
                                            sweet.MoveSweet.Move(bottomX, bottomY, fillTime);
                                            sweets[bottomX, bottomY] = sweet;
                                            CreateNewSweet(x, y, SweetsType.EMPTY);
                                            isMove = true;
                                            break;

                                        }
                                    }
                                }

                            }
                        }
                    }


                }
            }
        }
        // Every EMPTY cell in the top row gets a new NORMAL sweet, created at row -1 and slid into
        // row 0; this is how new sweets enter the board. The colour index runs from 0 to NumColors
        // - sweetCount - 1, because the int Random.Range excludes its upper bound.
        for (int x = 0; x < xColumn; x++)
        {
            if (sweets[x, 0].Type == SweetsType.EMPTY)
            {
                Destroy(sweets[x, 0].gameObject);
                GameObject sweet = Instantiate(sweetPrefabDic[SweetsType.NORMAL], CorrectPositon(x, -1), Quaternion.identity, transform);
                sweet.SetActive(true);
                sweets[x, 0] = sweet.GetComponent<Pop_GameSweet>();
                sweets[x, 0].Init(x, -1, this, SweetsType.NORMAL);
                sweets[x, 0].MoveSweet.Move(x, 0, fillTime);
                sweets[x, 0].ColorSweet.SetColor((Pop_ColorSweet.ColorType)(UnityEngine.Random.Range(0, sweets[x, 0].ColorSweet.NumColors - sweetCount)));
                isMove = true;
            }
        }
        // True when anything moved or spawned; AllFill keeps calling Fill until it returns false.
        return isMove;

    }
    /// <summary>
    /// 判断两个节点是否是邻居
    /// </summary>
    /// <param name="sweet1"></param>
    /// <param name="sweet2"></param>
    /// <returns></returns>
    private bool IsFriend(Pop_GameSweet sweet1, Pop_GameSweet sweet2)
    {
        // Counts only orthogonal neighbours; diagonal cells and the same cell give false.
        return (sweet1.X == sweet2.X && Mathf.Abs(sweet1.Y - sweet2.Y) == 1) || (sweet1.Y == sweet2.Y && Mathf.Abs(sweet1.X - sweet2.X) == 1);
    }
    /// <summary>
    /// 对换节点，若对换后无法形成三个或三个以上相同的节点对换回原位
    /// </summary>
    /// <param name="sweet1"></param>
    /// <param name="sweet2"></param>
    private void ExChangeSweets(Pop_GameSweet sweet1, Pop_GameSweet sweet2)
    {
        // Non-movable sweets such as barriers cannot be swapped. The array slots are swapped
        // before matching so that MatchSweets sees the board as it would be after the swap. Each
        // sweet is tested at the other's coordinates because X and Y still hold the old values.
        if (sweet1.CanMove() && sweet2.CanMove())
        {

            sweets[sweet1.X, sweet1.Y] = sweet2;
            sweets[sweet2.X, sweet2.Y] = sweet1;
            if (MatchSweets(sweet1, sweet2.X, sweet2.Y) != null || MatchSweets(sweet2, sweet1.X, sweet1.Y) != null || sweet1.Type == SweetsType.RAINBOWCANDY || sweet2.Type == SweetsType.RAINBOWCANDY)
            {
                // sweet1's coordinates are saved because Move changes X and Y at once:
                // StartCoroutine runs MoveCoroutine up to its first yield before returning.
                int sweetXColumn = sweet1.X, sweetYRow = sweet1.Y;
                sweet1.MoveSweet.Move(sweet2.X, sweet2.Y, fillTime);
                sweet2.MoveSweet.Move(sweetXColumn, sweetYRow, fillTime);
                // After the moves, a rainbow candy sits in its new cell; it is given the partner's
                // colour and then cleared.
                if (sweet1.Type == SweetsType.RAINBOWCANDY && sweet1.CanClear() && sweet2.CanClear())
                {
                    Pop_ClearColorSweet clearColorSweet = sweet1.GetComponent<Pop_ClearColorSweet>();
                    if (clearColorSweet != null)
                    {
                        clearColorSweet.ClearColor = sweet2.ColorSweet.Color;
                    }
                    ClearSweet(sweet1.X, sweet1.Y);
                }
                if (sweet2.Type == SweetsType.RAINBOWCANDY && sweet2.CanClear() && sweet1.CanClear())
                {
                    Pop_ClearColorSweet clearColorSweet = sweet2.GetComponent<Pop_ClearColorSweet>();
                    if (clearColorSweet != null)
                    {
                        clearColorSweet.ClearColor = sweet1.ColorSweet.Color;
                    }
                    ClearSweet(sweet2.X, sweet2.Y);
                }
                // Remaining matches are cleared right away, and then AllFill refills the board and
                // repeats clearing.
                ClearAllMatchedSweet();
                StartCoroutine(AllFill());
                pressedSweet = null;
                enteredSweet = null;
            }
            else
            {
                // A swap that makes no match costs one second of game time and plays the swap
                // animation. WaitPopSweetTime reverses it after fillTime.
                int x = sweet1.X, y = sweet1.Y;
                gameTime -= 1;
                sweet1.MoveSweet.Move(sweet2.X, sweet2.Y, fillTime);
                sweet2.MoveSweet.Move(x, y, fillTime);
                StartCoroutine(WaitPopSweetTime(sweet2, sweet1));
            }
        }
    }
    /// <summary>
    /// 协程等待的时间
    /// </summary>
    /// <param name="sweet1"></param>
    /// <param name="sweet2"></param>
    /// <returns></returns>
    private IEnumerator WaitPopSweetTime(Pop_GameSweet sweet1, Pop_GameSweet sweet2)
    {
        // Waits for the forward swap animation to finish, then moves each sweet to the other's
        // current cell, which is its original one.
        yield return new WaitForSeconds(fillTime);
        int newX1 = sweet1.X, newY1 = sweet1.Y, newX2 = sweet2.X, newY2 = sweet2.Y;

        sweet1.MoveSweet.Move(newX2, newY2, fillTime);
        sweet2.MoveSweet.Move(newX1, newY1, fillTime);

        // Move has already restored X and Y, so these assignments put both sweets back in their
        // original array slots, undoing the swap ExChangeSweets made.
        sweets[sweet1.X, sweet1.Y] = sweet1;
        sweets[sweet2.X, sweet2.Y] = sweet2;

        pressedSweet = null;
        enteredSweet = null;
    }

    /// <summary>
    /// 按下鼠标左键时
    /// </summary>
    /// <param name="sweet"></param>
    public void PressSweet(Pop_GameSweet sweet)
    {
        // Ignored while the round is over, the board is filling or time is paused.
        if (gameOver || needFill||Time.timeScale==0)
            return;
        pressedSweet = sweet;
    }
    /// <summary>
    /// 进入时
    /// </summary>
    /// <param name="sweet"></param>
    public void EnterSweet(Pop_GameSweet sweet)
    {
        if (gameOver || needFill || Time.timeScale == 0)
            return;
        enteredSweet = sweet;
    }
    /// <summary>
    /// 松开鼠标左键时，判断是否是邻居
    /// </summary>
    public void ReleaseSweet()
    {
        // A pressed and an entered sweet are both needed, and pairs that are not adjacent are
        // ignored.
        if (gameOver || needFill || Time.timeScale == 0 || pressedSweet == null || enteredSweet == null)
            return;
        if (IsFriend(pressedSweet, enteredSweet))
        {
            ExChangeSweets(pressedSweet, enteredSweet);
        }
    }

    /// <summary>
    /// 寻找鼠标手势
    /// </summary>
    private void FindTouch1()
    {
        // Releasing the button re-arms swipe detection by clearing the last direction.
        if (Input.GetMouseButtonUp(0))
        {
            currentVector = slideVector.nullVector;//将鼠标手势归为无
        }
        if(pressedSweet==null)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))//鼠标按下
        {
            touchFirst = Input.mousePosition;// 记录鼠标按下时的坐标
        }
        if (Input.GetMouseButton(0))//鼠标处于按下状态
        {
            touchSecond = Input.mousePosition;//记录触摸结束点
            timer += Time.deltaTime;
            // Every offsetTime seconds of holding, the movement since the last sample is
            // classified. tempVector2 is the start minus the current position, so dragging left
            // gives a positive x. The four tests split the plane along its diagonals with a
            // SlidingDistance margin. For example, a difference of (60, 5) with distance 40 passes
            // the first test (5 + 40 < 60 and 5 > -100) and swaps with the left neighbour. Smaller
            // movements match no branch.
            if (timer >offsetTime)//时间在规定时间内识别滑动
            {
                touchSecond = Input.mousePosition;
                Vector2 tempVector2 = touchFirst - touchSecond;
                float tempVector2X = tempVector2.x;
                float tempVector2Y = tempVector2.y;
                if( tempVector2Y+ SlidingDistance < tempVector2X &&tempVector2Y > -tempVector2X - SlidingDistance)//判断左右滑动方向
                {
                    if (currentVector == slideVector.left)
                        return;
                    Debug.Log("left");
                    if(IsMove(-1,0))
                    {
                        enteredSweet = sweets[(pressedSweet).X - 1, pressedSweet.Y];
                        ExChangeSweets(pressedSweet, enteredSweet);
                    }
                    currentVector = slideVector.left;
                }
                else if(tempVector2Y > tempVector2X + SlidingDistance && tempVector2Y < -tempVector2X- SlidingDistance)
                {
                    if (currentVector == slideVector.right)
                        return;
                    Debug.Log("right");
                    if (IsMove(1, 0))
                    {
                        enteredSweet = sweets[(pressedSweet).X + 1, pressedSweet.Y];
                        ExChangeSweets(pressedSweet, enteredSweet);
                    }
                    currentVector = slideVector.right;
                }
                else if(tempVector2Y > tempVector2X + SlidingDistance && tempVector2Y - SlidingDistance > -tempVector2X)//判断上下滑动方向
                {
                    if (currentVector == slideVector.up)
                        return;
                    Debug.Log("Down");
                    if (IsMove(0, 1))
                    {
                        enteredSweet = sweets[(pressedSweet).X, (pressedSweet).Y + 1];
                        ExChangeSweets(pressedSweet, enteredSweet);
                    }
                    currentVector = slideVector.up;
                    
                }
                else if(tempVector2Y + SlidingDistance < tempVector2X && tempVector2Y < -tempVector2X - SlidingDistance)
                {
                    if (currentVector == slideVector.down)
                        return;
                    Debug.Log("up");
                    if (IsMove(0, -1))
                    {
                        enteredSweet = sweets[(pressedSweet).X, (pressedSweet).Y - 1];
                        ExChangeSweets(pressedSweet, enteredSweet);
                    }
                    currentVector = slideVector.down;
                }
                // The next sample is measured from here, so a long drag triggers again only when
                // it turns to a new direction.
                timer = 0;
                touchFirst = touchSecond;
            }
        }
    }
    /// <summary>
    /// 是否可以移动
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    private bool IsMove(int x,int y)
    {
        // Bounds check for the neighbour of pressedSweet at the given offset; pressedSweet must be
        // non-null.
        if ((pressedSweet).X + x < 0  || (pressedSweet).X + x > xColumn - 1)
            return false;
        if ((pressedSweet).Y + y < 0 || (pressedSweet).Y + y > yRow - 1)
            return false;
        return true;
    }

    /// <summary>
    /// 判断水平与竖直方向是否存在三个以上相同的节点
    /// </summary>
    /// <param name="sweet"></param>
    /// <param name="newX"></param>
    /// <param name="newY"></param>
    /// <returns></returns>
    public List<Pop_GameSweet> MatchSweets(Pop_GameSweet sweet, int newX, int newY)
    {
        // Only coloured sweets can match; anything else returns null. The cell at (newX, newY)
        // itself is never read: the passed sweet stands in for it.
        if (sweet.CanColor())
        {
            Pop_ColorSweet.ColorType color = sweet.ColorSweet.Color;

            List<Pop_GameSweet> horizontalSweets = new List<Pop_GameSweet>();
            List<Pop_GameSweet> verticalSweets = new List<Pop_GameSweet>();
            List<Pop_GameSweet> matchingSweets = new List<Pop_GameSweet>();

            horizontalSweets.Add(sweet);
            //水平方向判断
            for (int dir = 0; dir <= 1; dir++)
            {
                // Walks left and then right from newX along row newY, adding same-coloured
                // neighbours and stopping at the first mismatch or board edge. For example, the
                // colours A A [A] B along a row give three sweets.
                for (int xOffset = 1; xOffset < xColumn; xOffset++)
                {
                    int x;
                    if (dir == 0)
                    {
                        x = newX - xOffset;
                    }
                    else
                    {
                        x = newX + xOffset;
                    }
                    if (x < 0 || x >= xColumn)
                    {
                        break;
                    }
                    if (sweets[x, newY].CanColor() && sweets[x, newY].ColorSweet.Color == color)
                    {
                        horizontalSweets.Add(sweets[x, newY]);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            if (horizontalSweets.Count >= 3)
            {
                for (int i = 0; i < horizontalSweets.Count; i++)
                {
                    matchingSweets.Add(horizontalSweets[i]);
                }
            }
            //水平方向成功
            if (horizontalSweets.Count >= 3)
            {
                // For each run member, its column is searched up and down for two or more sweets
                // of the same colour, forming an L or T shape. The first member that has them adds
                // them and ends the search.
                for (int i = 0; i < horizontalSweets.Count; i++)
                {
                    //竖直方向判断
                    for (int dir = 0; dir <= 1; dir++)
                    {
                        for (int yOffset = 1; yOffset < yRow; yOffset++)
                        {
                            int y;
                            if (dir == 0)
                            {
                                y = newY - yOffset;
                            }
                            else
                            {
                                y = newY + yOffset;
                            }
                            if (y < 0 || y >= yRow)
                            {
                                break;
                            }
                            if (sweets[horizontalSweets[i].X, y].CanColor() && sweets[horizontalSweets[i].X, y].ColorSweet.Color == color)
                            {
                                verticalSweets.Add(sweets[horizontalSweets[i].X, y]);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    // Fewer than two vertical extras don't count, and the list is cleared before
                    // the next member is tried.
                    if (verticalSweets.Count < 2)
                    {
                        verticalSweets.Clear();
                    }
                    else
                    {
                        for (int j = 0; j < verticalSweets.Count; j++)
                        {
                            matchingSweets.Add(verticalSweets[j]);
                        }
                        break;
                    }
                }
            }

            // The result is returned as soon as the horizontal check succeeds, so the
            // vertical-first check runs only when there is no horizontal run of three.
            if (matchingSweets.Count >= 3)
            {
                return matchingSweets;
            }
            //水平方向与竖直方向判断失败，清空列表，重新进行判断
            horizontalSweets.Clear();
            verticalSweets.Clear();
            verticalSweets.Add(sweet);
            // Same walk as the horizontal one, first up and then down column newX.
            for (int dir = 0; dir <= 1; dir++)
            {
                for (int yOffset = 1; yOffset < yRow; yOffset++)
                {
                    int y;
                    if (dir == 0)
                    {
                        y = newY - yOffset;
                    }
                    else
                    {
                        y = newY + yOffset;
                    }
                    if (y < 0 || y >= yRow)
                    {
                        break;
                    }
                    if (sweets[newX, y].CanColor() && sweets[newX, y].ColorSweet.Color == color)
                    {
                        verticalSweets.Add(sweets[newX, y]);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            if (verticalSweets.Count >= 3)
            {
                for (int i = 0; i < verticalSweets.Count; i++)
                {
                    matchingSweets.Add(verticalSweets[i]);
                }
            }
            //竖直方向成功
            if (verticalSweets.Count >= 3)
            {
                // Mirror of the L/T search: each vertical member is checked for two or more
                // same-coloured sweets to its left and right.
                for (int i = 0; i < verticalSweets.Count; i++)
                {
                    //水平方向判断
                    for (int dir = 0; dir <= 1; dir++)
                    {
                        for (int xOffset = 1; xOffset < xColumn; xOffset++)
                        {
                            int x;
                            if (dir == 0)
                            {
                                x = newX - xOffset;
                            }
                            else
                            {
                                x = newX + xOffset;
                            }
                            if (x < 0 || x >= xColumn)
                            {
                                break;
                            }
                            if (sweets[x, verticalSweets[i].Y].CanColor() && sweets[x, verticalSweets[i].Y].ColorSweet.Color == color)
                            {
                                horizontalSweets.Add(sweets[x, verticalSweets[i].Y]);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    if (horizontalSweets.Count < 2)
                    {
                        horizontalSweets.Clear();
                    }
                    else
                    {
                        for (int j = 0; j < horizontalSweets.Count; j++)
                        {
                            matchingSweets.Add(horizontalSweets[j]);
                        }
                        break;
                    }
                }
            }
            if (matchingSweets.Count >= 3)
            {
                return matchingSweets;
            }

        }
        // Null means there is no run of three in either direction.
        return null;
    }
    /// <summary>
    /// 破坏节点和障碍物
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public bool ClearSweet(int x, int y)
    {
        // Sweets already being cleared are skipped, so a cell isn't cleared twice. The old object
        // is handed to its ClearSweet component, the slot gets an EMPTY placeholder, and barriers
        // next to the cell are cleared too. Returns true only when this call started a clear.
        if (sweets[x, y].CanClear() && !sweets[x, y].ClearSweet.IsClearing)
        {
            sweets[x, y].ClearSweet.Clear();
            CreateNewSweet(x, y, SweetsType.EMPTY);
            ClearBarrier(x, y);
            return true;
        }
        return false;
    }
    /// <summary>
    /// 破坏障碍物
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    private void ClearBarrier(int x, int y)
    {
        // Checks the four orthogonal neighbours, left and right first and then up and down,
        // skipping cells off the board.
        for (int offsetX = x - 1; offsetX <= x + 1; offsetX++)
        {
            if (offsetX != x && offsetX >= 0 && offsetX < xColumn)
            {
                if (sweets[offsetX, y].Type == SweetsType.BARRIER && sweets[offsetX, y].CanClear())//判断障碍物
                {
                    sweets[offsetX, y].ClearSweet.Clear();
                    CreateNewSweet(offsetX, y, SweetsType.EMPTY);
                }
            }
        }
        for (int offsetY = y - 1; offsetY <= y + 1; offsetY++)
        {
            if (offsetY != y && offsetY >= 0 && offsetY < yRow)
            {
                if (sweets[x, offsetY].Type == SweetsType.BARRIER && sweets[x, offsetY].CanClear())//判断障碍物
                {
                    sweets[x, offsetY].ClearSweet.Clear();
                    CreateNewSweet(x, offsetY, SweetsType.EMPTY);
                }
            }
        }

    }

    /// <summary>
    /// 清除所有水平和垂直超过三个的相同节点
    /// </summary>
    /// <returns></returns>
    private bool ClearAllMatchedSweet()
    {
        // Scans every cell row by row and clears each match found. Returns true when at least one
        // sweet was cleared, which tells AllFill to run another fill pass.
        bool hasMath = false;

        for (int y = 0; y < yRow; y++)
        {
            for (int x = 0; x < xColumn; x++)
            {
                if (sweets[x, y].CanClear())
                {
                    List<Pop_GameSweet> matchingSweets = MatchSweets(sweets[x, y], x, y);
                    if (matchingSweets != null)
                    {
                        //创建线方块
                        SweetsType type = SweetsType.COUNT;
                        // Picks the cell for a possible special sweet. The int Random.Range
                        // excludes its upper bound, so for a match of three the index is 0 or 1.
                        Pop_GameSweet sweet = matchingSweets[UnityEngine.Random.Range(0, matchingSweets.Count - 1)];
                        int sweetX = sweet.X, sweetY = sweet.Y;
                        if (matchingSweets.Count >= 5)
                        {
                            type = SweetsType.RAINBOWCANDY;
                        }
                        for (int i = 0; i < matchingSweets.Count; i++)
                        {
                            if (ClearSweet(matchingSweets[i].X, matchingSweets[i].Y))
                            {
                                hasMath = true;
                            }
                        }
                        if (type != SweetsType.COUNT)
                        {
                            // Replaces whatever now occupies that cell, normally the EMPTY
                            // placeholder left by ClearSweet.
                            Destroy(sweets[sweetX, sweetY].gameObject);
                            Pop_GameSweet newSweet = CreateNewSweet(sweetX, sweetY, type);
                            if (type == SweetsType.ROW_CLEAR || type == SweetsType.COLUMN_CLEAR && newSweet.CanColor() && matchingSweets[0].CanColor())
                            {
                                newSweet.ColorSweet.SetColor(matchingSweets[0].ColorSweet.Color);
                            }
                            else if (type == SweetsType.RAINBOWCANDY && newSweet.CanColor())
                            {
                                newSweet.ColorSweet.SetColor(Pop_ColorSweet.ColorType.ANY);
                            }
                        }
                    }
                }
            }
        }
        return hasMath;
    }
    /// <summary>
    /// 行消
    /// </summary>
    /// <param name="row"></param>
    public void ClearRow(int row)
    {
        // Tries every cell in the row; ClearSweet skips the ones that can't be cleared.
        for (int x = 0; x < xColumn; x++)
        {
            ClearSweet(x, row);
        }
    }
    /// <summary>
    /// 列消
    /// </summary>
    /// <param name="column"></param>
    public void ClearColumn(int column)
    {
        // Tries every cell in the column; ClearSweet skips the ones that can't be cleared.
        for (int y = 0; y < yRow; y++)
        {
            ClearSweet(column, y);
        }
    }
    /// <summary>
    /// 颜色消
    /// </summary>
    /// <param name="color"></param>
    public void ClearColor(Pop_ColorSweet.ColorType color)
    {
        // ANY clears every coloured sweet on the board; any other colour clears only sweets of
        // that colour.
        for (int x = 0; x < xColumn; x++)
        {
            for (int y = 0; y < yRow; y++)
            {
                if (sweets[x, y].CanColor())
                {
                    if (sweets[x, y].ColorSweet.Color == color || color == Pop_ColorSweet.ColorType.ANY)
                    {
                        ClearSweet(x, y);
                    }
                }
            }
        }
    }
}
