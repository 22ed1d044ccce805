/*
 * Runs a 4×4 sliding-tile merge game. Tiles are GameObjects in gameLIst, indexed [column, row]
 * with row 0 at the top, and a tile's value is its name, so merges compare names. Update reads the
 * WASD keys, and FindTouch with toAddFingerAction turns a mouse drag into one Move call plus a
 * flip sound. Each Move slides tiles toward one edge, destroys a tile that meets an equal one and
 * sends UpdateImage to the survivor. It then calls InitPosition, which spawns a tile in a free
 * cell and ends the game through EndGame when a full board has no equal neighbours.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 2048游戏管理类
/// </summary>
public class Two_GameManager : MonoSingleton<Two_GameManager>
{
	private Two_2048Panel two_2048Panel;
	private List<GameObject> listGo = new List<GameObject>();
	/// <summary>
	/// Local X of each column and local Y of each row inside SetParent. Index 0 is the left column
	/// and the top row, so MoveUp drives tiles toward row 0.
	/// </summary>
	private float[] arrayX = new float[] { -213f, -62f, 84f, 225.8f };
	private float[] arrayY = new float[] { 225f, 75f, -75f, -225.8f };
	/// <summary>
	/// Null marks an empty cell, and a tile's name carries its level as text.
	/// </summary>
	private GameObject[,] gameLIst = new GameObject[4, 4];
    /// <summary>
    /// 分数
    /// </summary>
    public int Score { get; set; }
    /// <summary>
    /// 皮肤
    /// </summary>
    public int Skin { get; set; }

    private Transform SetParent;//放置节点
    private GameObject itemPrefab;//物体
    /// <summary>
    /// Scratch fields for the tile being moved and the first occupied cell met in its path, shared
    /// by all four Move methods.
    /// </summary>
    private GameObject gameset, gamebefor;

    /// <summary>
    /// isNull records that a free cell exists. IsFail is raised by InitPosition while it checks for
    /// a full board and stays raised only when that board is stuck.
    /// </summary>
    private bool IsFail, isNull = true;

    /// <summary>
    /// Set by Init and RestStart and cleared by EndGame; Update ignores all input while it is
    /// false.
    /// </summary>
    private bool isStart;//启动游戏
	private UGUICommonControl two_FGUI;//接口实现
	
	/// <summary>
    /// 滑动，连动起来。
    /// 根据手指滑动量修正滑动量。
    /// 注：需要根据游戏特性修改滑动量修正值，以保证最佳体验
    /// </summary>
	float fingerActionSensitivity = Screen.width * 0.05f;
    /// <summary>
    /// Drag start point, current point and offset from the start, all in screen pixels taken from
    /// Input.mousePosition.
    /// </summary>
    float fingerBeginX = 0f;
    float fingerBeginY = 0f;
    float fingerCurrentX = 0f;
    float fingerCurrentY = 0f;
    float fingerSegmentX = 0f;
    float fingerSegmentY = 0f;

    /// <summary>
    /// Swipe state. NULL waits for a press, TOUCH tracks the drag, and ADD means this drag has
    /// already fired a move and is waiting for release.
    /// </summary>
    int fingerTouchState;
    int FINGER_STATE_NULL = 0;
    int FINGER_STATE_TOUCH = 1;
    int FINGER_STATE_ADD = 2;

	/// <summary>
    /// 初始化赋值
    /// </summary>
	protected override void Awake()
	{
		// Finds the tile parent, the Item template, the panel and the shared UI control by
		// hierarchy path, so renaming those objects breaks the lookups.
		base.Awake();
		SetParent = transform.Find("Canvas/2048Panel/SqureBG");
		itemPrefab = transform.Find("Canvas/2048Panel/SqureBG/Item").gameObject;
		two_2048Panel = transform.Find("Canvas/2048Panel").GetComponent<Two_2048Panel>();
		two_FGUI = UGUICommonControl.Instance;
	}

	/// <summary>
    /// 游戏初始化
    /// </summary>
    public void Init(int skin)
    {
        // Skin is set before any tile spawns because each tile reads it when it wakes to choose
        // its sprites. The two InitPosition calls place the two starting tiles.
        Skin = skin;
		UpdateScore();
        InitPosition();
        InitPosition();
        isStart = true;

       
			// Recomputes the swipe threshold for the current screen width and clears any half-read
			// drag.
			fingerActionSensitivity = Screen.width * 0.05f;
			fingerBeginX = 0f;
			fingerBeginY = 0f;
			fingerCurrentX = 0f;
			fingerCurrentY = 0f;
			fingerSegmentX = 0f;
			fingerSegmentY = 0f;
	
			fingerTouchState = FINGER_STATE_NULL;

    }
    //游戏内容
    void Update()
    {
        // A zero time scale pauses input as well as the game clock.
        if (Time.timeScale == 0 || !isStart)
            return;

        FindTouch();
		// Key presses move directly and, unlike swipes, play no flip sound.
		if (Input.GetKeyDown(KeyCode.W))
        {
            MoveUp();
        }

        if (Input.GetKeyDown(KeyCode.S))
        {
            MoveDown();
        }

        if (Input.GetKeyDown(KeyCode.A))
        {
            MoveLeft();
        }

        if (Input.GetKeyDown(KeyCode.D))
        {
            MoveRight();
        }
    }
	//寻找滑动
	private void FindTouch()
    {
        // A press starts tracking only from the idle state, so a drag that has already fired a
        // move cannot start another until it is released.
        if (Input.GetKeyDown(KeyCode.Mouse0) && fingerTouchState == FINGER_STATE_NULL)
        {
            fingerTouchState = FINGER_STATE_TOUCH;
            fingerBeginX = Input.mousePosition.x;
            fingerBeginY = Input.mousePosition.y;
        }

        if (fingerTouchState == FINGER_STATE_TOUCH)
        {
            fingerCurrentX = Input.mousePosition.x;
            fingerCurrentY = Input.mousePosition.y;

            fingerSegmentX = fingerCurrentX - fingerBeginX;
            fingerSegmentY = fingerCurrentY - fingerBeginY;
        }

        // Squared lengths are compared, so no square root is needed. On a 1080-pixel-wide screen
        // the threshold is 54, and a drag of (40, 40) gives 3200 > 2916, so it fires.
        if (fingerTouchState == FINGER_STATE_TOUCH && fingerSegmentX * fingerSegmentX + fingerSegmentY * fingerSegmentY > fingerActionSensitivity * fingerActionSensitivity)
        {
            toAddFingerAction();
        }

        // Release returns to idle whatever state the drag reached.
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            fingerTouchState = FINGER_STATE_NULL;
        }
    }
	/// <summary>
    /// 判断上下左右滑动
    /// </summary>
    private void toAddFingerAction()
    {
        // Marked before moving so the same drag fires only once.
        fingerTouchState = FINGER_STATE_ADD;

        // The weaker axis is zeroed, and on a tie the X offset is zeroed. The (40, 40) drag
        // therefore counts as vertical and, since Y > 0, as up.
        if (Mathf.Abs(fingerSegmentX) > Mathf.Abs(fingerSegmentY))
        {
            fingerSegmentY = 0;
        }
        else
        {
            fingerSegmentX = 0;
        }

        if (fingerSegmentX == 0)
        {
            if (fingerSegmentY > 0)
            {
                Debug.Log("up");
                MoveUp();
            }
            else
            {
                Debug.Log("down");
                MoveDown();
            }
            // Only swipes play the flip sound.
            two_2048Panel.PlayMusic();
            return;
        }

        if (fingerSegmentY == 0)
        {
            if (fingerSegmentX > 0)
            {
                Debug.Log("right");
                MoveRight();
            }
            else
            {
                Debug.Log("left");
                MoveLeft();
            }
            two_2048Panel.PlayMusic();
        }
    }

    /// <summary>
    /// 向上移动
    /// </summary>
    public void MoveUp()
    {
        // Rows 1 to 3 are scanned nearest the top first, so later tiles slide up against tiles
        // that have already settled. Row 0 cannot move up.
        for (int j = 1; j < 4; j++)
        {
            for (int i = 0; i < 4; i++)
            {
                gameset = gameLIst[i, j];
                if (gameset == null)
                    continue;
                // z is the furthest empty cell found so far, with -1 meaning none. Example: a tile
                // in row 3, with rows 2 and 1 empty and a different tile in row 0, gets z = 2,
                // then z = 1, then stops, so it moves to row 1. Had row 0 held an equal name, the
                // row-3 tile would merge across the gap instead.
                int z = -1;
                for (int k = j - 1; k >= 0; k--)
                {
                    gamebefor = gameLIst[i, k];
                    if (gamebefor != null)
                    {
                        // A different name stops the tile at z; an equal name merges it.
                        if (!gameset.name.Equals(gamebefor.name))
                            break;
                        // Resetting z to the sentinel keeps the destroyed tile from also being
                        // written into the grid below.
                        z = -1;
                        Destroy(gameset);
                        gameLIst[i, j] = null;
                        gamebefor.SendMessage("UpdateImage");
                        break;
                    }
                    z = k;
                }
                if (z > -1)
                {
                    gameLIst[i, j] = null;
                    gameLIst[i, z] = gameset;
                    gameset.transform.localPosition = new Vector3(arrayX[i], arrayY[z], 0);
                }

            }
        }
        // Called whether or not any tile moved or merged.
        InitPosition();
    }
	/// <summary>
    /// 向下移动
    /// </summary>
    public void MoveDown()
    {
        // Mirror of MoveUp toward row 3. Rows 2 to 0 are scanned nearest the bottom first, and 4
        // is the no-move sentinel because every target row lies from 0 to 3.
        for (int j = 2; j >= 0; j--)
        {
            for (int i = 0; i < 4; i++)
            {
                gameset = gameLIst[i, j];   
                if (gameset == null)
                    continue;
                int z = 4;
                for (int k = j + 1; k <= 3; k++)
                {
                    gamebefor = gameLIst[i, k];
                    if (gamebefor != null)
                    {
                        if (!gameset.name.Equals(gamebefor.name))
                            break;
                        z = 4;
                        Destroy(gameset);
                        gameLIst[i, j] = null;
                        gamebefor.SendMessage("UpdateImage");
                        break;
                    }
                    z = k;
                }
                if (z <= 3)
                {
                    gameLIst[i, j] = null;
                    gameLIst[i, z] = gameset;
                    gameset.transform.localPosition = new Vector3(arrayX[i], arrayY[z], 0);
                }
            }
        }
        InitPosition();
    }

	/// <summary>
    /// 向左移动
    /// </summary>
    public void MoveLeft()
    {
        // Mirror of MoveUp along columns toward column 0. Columns 1 to 3 are scanned leftmost
        // first, with 4 as the no-move sentinel.
        for (int j = 0; j < 4; j++)
        {
            for (int i = 1; i < 4; i++)
            {
                gameset = gameLIst[i, j];
                if (gameset == null)
                    continue;
                int z = 4;
                for (int k = i - 1; k >= 0; k--)
                {
                    gamebefor = gameLIst[k, j];
                    if (gamebefor != null)
                    {
                        if (!gameset.name.Equals(gamebefor.name))
                            break;
                        z = 4;
                        Destroy(gameset);
                        gameLIst[i, j] = null;
                        gamebefor.SendMessage("UpdateImage");
                        break;
                    }
                    z = k;
                }
                if (z <= 3)
                {
                    gameLIst[i, j] = null;
                    gameLIst[z, j] = gameset;
                    gameset.transform.localPosition = new Vector3(arrayX[z], arrayY[j], 0);
                }

            }
        }
        InitPosition();
    }
	/// <summary>
    /// 向右移动
    /// </summary>
    public void MoveRight()
    {
        // Toward column 3. Columns 2 to 0 are scanned nearest the right edge first, with 4 as the
        // no-move sentinel.
        for (int j = 0; j < 4; j++)
        {
            for (int i = 2; i >= 0; i--)
            {
                gameset = gameLIst[i, j];
                if (gameset == null)
                    continue;
                int z = 4;
                for (int k = i + 1; k <= 3; k++)
                {
                    gamebefor = gameLIst[k, j];
                    if (gamebefor != null)
                    {
                        if (!gameset.name.Equals(gamebefor.name))
                            break;
                        z = 4;
                        Destroy(gameset);
                        gameLIst[i, j] = null;
                        gamebefor.SendMessage("UpdateImage");
                        break;
                    }
                    z = k;
                }
                if (z <= 3)
                {
                    gameLIst[i, j] = null;
                    gameLIst[z, j] = gameset;
                    gameset.transform.localPosition = new Vector3(arrayX[z], arrayY[j], 0);
                }
            }
        }
        InitPosition();
    }
	//重置
	 public void Rearreset()
    {
        // Collects every tile into listGo and empties its cell, so the tiles keep their names and
        // levels through the reshuffle.
        for (int i = 0; i < 4; i++)
            for (int j = 0; j < 4; j++)
            {
                if (gameLIst[i, j] != null)
                {
                    listGo.Add(gameLIst[i, j]);
                    gameLIst[i, j] = null;
                    Destroy(gameLIst[i, j]);
                }
            }
        int z = 0;
        // Each collected tile goes into a random empty cell, and coordinates are redrawn until one
        // is free. z advances only on a placement, and listGo never holds more tiles than there
        // are cells.
        while (z < listGo.Count)
        {
            int x = UnityEngine.Random.Range(0,4);
            int y = UnityEngine.Random.Range(0,4);
            if (gameLIst[x, y] != null)
                continue;
            GameObject go = listGo[z];
            gameLIst[x, y] = go;
            go.transform.localPosition = new Vector3(arrayX[x], arrayY[y], 0);
            z++;
        }
        // Emptied so the next reshuffle starts from no collected tiles.
        listGo.Clear();
    }

	/// <summary>
    /// 位置初始化
    /// </summary>
    private void InitPosition()
    {
        // A tile is spawned while a cell is free (a move may have freed one on a full board) and
        // the game is not marked failed.
        foreach (GameObject cell in gameLIst) isNull |= cell == null;
        if (isNull && !IsFail)
        {
            // Random cells are drawn until an empty one comes up.
            int x = 0, y = 0;
            while (true)
            {
                x = UnityEngine.Random.Range(0, 4);
                y = UnityEngine.Random.Range(0, 4);
                if (gameLIst[x, y] == null)
                    break;
            }
            // The new tile is cloned from the Item template under SetParent and recorded in the
            // grid.
            GameObject go = Instantiate(itemPrefab, SetParent);
			go.transform.localPosition = new Vector3(arrayX[x], arrayY[y], 0);
            gameLIst[x, y] = go;
            go.SetActive(true);
        }
        // IsFail is assumed until an empty cell is found; when one is, isNull is raised for the
        // next call.
        IsFail = true;
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                if (gameLIst[i, j] == null)
                {
                    IsFail = false;
                    isNull = true;
                    break;
                }
            }
            if (!IsFail)
                break;
        }
        // On a full board isNull is cleared so no spawn is tried. The game ends with state 1 only
        // if CheckGameOver finds no equal neighbours; otherwise IsFail is lowered so later moves
        // can spawn again.
        if (IsFail)
        {
            isNull = false;
            if (!CheckGameOver())
            {
                IsFail = false;
                return;
            }
            EndGame(1);
        }
    }

	/// <summary>
    /// 游戏结束检测
    /// </summary>
    public bool CheckGameOver()
    {
        // Expects every cell to hold a tile, as InitPosition ensures before calling it, because it
        // reads each name. Returns false at the first equal pair, checking vertical pairs and then
        // horizontal ones, and returns true when there is none.
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                if (gameLIst[i, j].name == gameLIst[i, j + 1].name)
                {
                    UnityEngine.Debug.Log("Y轴有相邻");
                    return false;
                }
            }
        }

        for (int j = 0; j < 4; j++)
        {
            for (int i = 0; i < 3; i++)
            {
                if (gameLIst[i, j].name == gameLIst[i + 1, j].name)
                {
                    UnityEngine.Debug.Log("X轴有相邻");
                    return false;
                }
            }
        }
        return true;
    }

	/// <summary>
    /// 游戏重开
    /// </summary>
    public void RestStart()
    {
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                if (gameLIst[i, j] != null)
                {
                    Destroy(gameLIst[i, j]);
                    gameLIst[i, j] = null;
                }
            }
        }
        Score = 0;
		UpdateScore();
        // A board that ended full left IsFail set and isStart cleared; both start over, as in Init.
        IsFail = false;
        InitPosition();
        InitPosition();
        isStart = true;
    }
	/// <summary>
    /// 游戏结束
    /// </summary>
    /// <param name="state">游戏通关1胜利2</param>
    public void EndGame(int state)
    {
        // InitPosition passes 1 for a stuck full board, and Two_Trellis passes 2 when a tile
        // reaches level 11. Clearing isStart stops Update from reading input.
        isStart = false;
        two_FGUI.GameEnd(state,Score,-1);
    }

	/// <summary>
    /// 更新分数
    /// </summary>
    public void UpdateScore()
    {
       // Two_Trellis calls this after adding merge points.
       two_FGUI.SetGameValue(0,Score.ToString(),true);
    }
}
