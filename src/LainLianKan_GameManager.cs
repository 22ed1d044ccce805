/*
 * Runs a tile-matching board: the player clicks two tiles with the same idTex, and they are
 * cleared if a path with at most two corners joins them through empty cells. Init loads the
 * difficulty settings and starts sprite loading. The GameLoad callback sizes the grid, Spawn
 * creates paired tiles plus a hidden border ring, and CreatTile lays them out row-major in _tiles.
 * SelectTile collects two clicks, and Compare tries a straight line, then one corner, then two
 * corners, recording the path in drawLine's waypoints. Each attempt raises or lowers Score;
 * clearing GenerateCount pairs, or dropping to zero, ends the game.
 */
using UnityEngine;
using System.Collections.Generic;

public class LainLianKan_GameManager : MonoSingleton<LainLianKan_GameManager>
{
    /// <summary>
    /// Pool of paired interior tiles built by Spawn; CreatTile removes them at random as it fills
    /// the board, so the pool ends empty.
    /// </summary>
    List<LainLianKan_Tile> tiles = new List<LainLianKan_Tile>();

    /// <summary>
    /// The laid-out board in row-major order: the cell at column c and row r sits at r * x + c,
    /// which equals its id and matches its pos (c, r). CheckX, CheckY, CheckTwoStep and
    /// ComparePoints all index it this way.
    /// </summary>
    List<LainLianKan_Tile> _tiles = new List<LainLianKan_Tile>();
    /// <summary>
    /// Pool of hidden border cells, which CreatTile takes from the front.
    /// </summary>
    List<LainLianKan_Tile> tilesEdge = new List<LainLianKan_Tile>();

    LainLianKan_DrawLine drawLine;
    public int Score
    {
        get;
        set;
    }
    float Scale;
    int Pixel;
    /// <summary>
    /// Grid width in columns, then height in rows below, border ring included; both are set in
    /// GameLoad.
    /// </summary>
    int x;
    int y;
    float calTime;
    /// <summary>
    /// Pairs cleared so far; the board is finished when this equals GenerateCount.
    /// </summary>
    int trueCount;
    int GenerateCount;
    LainLianKan_Tile tileA, tileB;
    bool destroy;
    List<Sprite> GetSprites = new List<Sprite>();
    GameObject TilePrefab;
    Transform TilePrefabSpown;
    Transform LainLianKan;
    /// <summary>
    /// Length of the current run of successful matches, used to choose the match sound; a failed
    /// match resets it to 0.
    /// </summary>
    int audioIndex;
    AudioSource audioSource;
    /// <summary>
    /// Which stage of Compare is running; CheckTwoStep reads it to decide how many waypoints to
    /// append.
    /// </summary>
    stepType _stepType;
    bool isStartGame;
    UGUICommonControl FGUI;
    int difficulty;
    protected override void Awake()
    {
        base.Awake();
        audioSource = GetComponent<AudioSource>();
        LainLianKan = transform.Find("Canvas/LainLianKan");
        drawLine = LainLianKan.Find("Capsule").GetComponent<LainLianKan_DrawLine>();
        TilePrefab = LainLianKan.Find("TilePrefab").gameObject;
        TilePrefabSpown = LainLianKan.Find("TilePrefabSpown");
        FGUI = MonoSingleton<UGUICommonControl>.Instance;
    }
    /// <summary>
    /// 游戏结束
    /// </summary>
    /// <param name="IsWin">判断输赢</param>
    public void GameOver(bool IsWin)
    {
        // Clearing this flag makes SelectTile and Update ignore further clicks and blinking. A win
        // reports 2 and a loss reports 1 to GameEnd, together with the current score.
        isStartGame = false;
        int result = IsWin ? 2 : 1;
        FGUI.GameEnd(result, Score, -1);
    }
    /// <summary>
    /// 播放音乐
    /// </summary>
    public void SoundMusic(string name)
    {
        StartCoroutine(StreamingAssets_Tool.LoadAudioClip(ResourceConst.StreamingAssetsPath.SOUDMUSIC + name, audioSource));
    }
    /// <summary>
    /// 游戏初始化
    /// </summary>
    public void Init(string SkinFilePath, int Difficulty)
    {
        difficulty = Difficulty;
        // Scale, Pixel and the starting Score all come from the JSON config entry for this
        // difficulty.
        var param = DifficultyManager.GetInstance().LoadDifficultyConfigDate<LainLianKanConfig>(ResourceConst.JSONCONFIG.LainLianKanConfig, Difficulty, StreamingAssetsTextType.Json);
        Scale = param.Scale;
        Pixel = param.Pixel;
        // The starting Score works as a budget: each wrong pair costs 10, and reaching 0 or below
        // loses (see Compare).
        Score = param.Score;
        FGUI.SetGameValue(0, Score.ToString(), true);
        isStartGame = true;
        // Sprite loading runs as a coroutine, with GameLoad as the callback. CharSpriteList is
        // handed to the loader, and GameLoad later shuffles it through ListRandom.
        StartCoroutine(StreamingAssets_Tool.LoadSprite(SkinFilePath, LainLianKan_Tool.CharSpriteList, GameLoad));
    }
    /// <summary>
    /// 图片加载完成后执行
    /// </summary>
    public void GameLoad()
    {
        // A shuffled copy of the loaded sprites, so when count is below the sprite total, each
        // game may draw from a different subset.
        GetSprites = LainLianKan_Tool.ListRandom();
        // Example with Pixel 64: x = 1024 / 64 - 5 = 11 and y = 768 / 64 - 4 = 8, which leaves a 9
        // by 6 interior inside the border ring.
        x = 1024 / Pixel - 5;
        y = 768 / Pixel - 4;
        // Number of distinct sprites to use: a quarter of the interior cells, capped by the number
        // of loaded sprites. For the 11 by 8 grid, that is 54 / 4 = 13.
        int count = ((x - 2) * (y - 2)) / 4;
        if (GetSprites.Count < count)
        {
            count = GetSprites.Count;
        }
        // The interior (x - 2) * (y - 2) has the same parity as x * y. Dropping a column when x *
        // y is odd therefore makes the interior even, so pairs can cover it completely.
        if (x * y % 2 != 0)
        {
            x--;
        }
        // Number of pairs on the board, 27 for the 11 by 8 grid; Compare checks trueCount against
        // it to detect a win.
        GenerateCount = ((x - 2) * (y - 2)) / 2;
        Spawn(count, difficulty);

        _stepType = stepType.one;

        Debug.Log("行：" + (x - 2) + "，列：" + (y - 2) + "，生成的图片对数：" + GenerateCount + "，一共多上张：" + (GenerateCount * 2));
    }
    /// <summary>
    /// 生成地图
    /// </summary>
    void Spawn(int count, int Difficulty)
    {
        // Interior cell count, halved: all cells minus the 2x + 2y - 4 border cells. For 11 by 8,
        // that is (88 - 34) * 0.5 = 27 pairs, equal to GenerateCount.
        float index = (x * y - (2 * x + 2 * y - 4)) * 0.5f;
        for (int i = 0; i < index; i++)
        {
            // Both tiles of a pair receive the same index k and sprite. Because k is drawn from
            // the first count shuffled sprites, one sprite may appear in several pairs.
            int k = Random.Range(0, count);
            GameObject go_a = Instantiate(TilePrefab);
            GameObject go_b = Instantiate(TilePrefab);
            LainLianKan_Tile tl_a = go_a.GetComponent<LainLianKan_Tile>();
            LainLianKan_Tile tl_b = go_b.GetComponent<LainLianKan_Tile>();
            tl_a.Init(k, GetSprites[k]);
            tl_b.Init(k, GetSprites[k]);
            tiles.Add(tl_a);
            tiles.Add(tl_b);
        }
        // One hidden cell per border position (34 for the 11 by 8 grid), so CreatTile can fill the
        // ring exactly.
        for (int i = 0; i < (2 * x + 2 * y - 4); i++)
        {
            GameObject go_a = Instantiate(TilePrefab);
            LainLianKan_Tile tl_a = go_a.GetComponent<LainLianKan_Tile>();
            tilesEdge.Add(tl_a);
        }
        CreatTile();
        // Names and numbers each cell by its board position, so id equals its row-major index;
        // CheckX and CheckY rely on this when they walk between ids.
        for (int i = 0; i < _tiles.Count; i++)
        {
            _tiles[i].transform.name = i.ToString();
            _tiles[i].id = i;
        }
        float t = 0;
        // Sets the extra vertical offset for each difficulty index; any value outside 0 to 5
        // leaves it at 0.
        switch (Difficulty)
        {
            case 0:
                {
                    t = 0.1f;
                    break;
                }
            case 1:
                {
                    t = 0.25f;
                    break;
                }
            case 2:
                {
                    t = 0.5f;
                    break;
                }
            case 3:
                {
                    t = 0.85f;
                    break;
                }
            case 4:
                {
                    t = 1.05f;
                    break;
                }
            case 5:
                {
                    t = 1.35f;
                    break;
                }
        }
        // Shifts the board left by x / 2 - 0.7 cells and down by y / 2 + t cells, then scales it
        // so that each one-unit cell becomes Scale units.
        LainLianKan.localPosition = new Vector3(-(x / 2f - 0.7f) * Scale, -(y / 2f + t) * Scale, 1);
        LainLianKan.localScale = Vector3.one * Scale;
    }
    //随机生成块
    void CreatTile()
    {
        // Places cells one unit apart, with k as the row and j as the column. As a result, pos
        // holds (column, row) and _tiles grows in row-major order.
        float k = 0;
        for (int i = 0; i < y; i++)
        {
            float j = 0;
            for (int r = 0; r < x; r++)
            {
                // Each outer-ring cell gets a hidden border tile with type false, i.e. an empty
                // cell that paths may cross. This is what lets a connection run around the outside
                // of the interior.
                if (i == 0 || r == 0 || i == y - 1 || r == x - 1)
                {
                    tilesEdge[0].transform.SetParent(TilePrefabSpown);
                    tilesEdge[0].transform.localPosition = new Vector3(j, k, 0);
                    tilesEdge[0].pos = new Vector2(j, k);
                    _tiles.Add(tilesEdge[0]);
                    tilesEdge[0].transform.localScale = Vector3.zero;
                    tilesEdge[0].type = false;
                    tilesEdge.RemoveAt(0);
                }
                else
                {
                    // Picks a random remaining pair tile, which scatters the two tiles of each
                    // pair. The pool holds exactly one tile per interior cell.
                    int pick = Random.Range(0, tiles.Count);

                    tiles[pick].transform.SetParent(TilePrefabSpown);
                    tiles[pick].transform.localPosition = new Vector3(j, k, 0);
                    tiles[pick].transform.localScale = Vector3.one;
                    tiles[pick].pos = new Vector2(j, k);
                    _tiles.Add(tiles[pick]);
                    tiles.RemoveAt(pick);
                }
                j++;
            }
            k++;
        }
    }
    /// <summary>
    /// 鼠标点击方块1
    /// </summary>
    public void SelectTile(LainLianKan_Tile Cur)
    {
        if (!isStartGame)
        {
            return;
        }
        // The first click only selects and highlights a tile; the second click runs Compare, which
        // then clears or replaces the selection.
        if (tileA == null)
        {
            tileA = Cur;
            tileA.SetTileTexture(1);
        }
        else
        {
            tileB = Cur;
            tileB.SetTileTexture(1);
            Compare(tileA, tileB);
        }
    }
    /// <summary>
    /// 比较两个方块的相同情况
    /// </summary>
    /// <param name="tile1">方块1</param>
    /// <param name="tile2">方块2</param>
    void Compare(LainLianKan_Tile tile1, LainLianKan_Tile tile2)
    {
        // Every attempt starts at stage one so that CheckTwoStep appends the right waypoints.
        // tile1 is always the first waypoint, and the line starts at its position.
        _stepType = stepType.one;
        drawLine.waypoints.Add(tile1.transform);
        drawLine.transform.position = tile1.transform.position;
        destroy = false;
        // Clicking the already selected tile again deselects it without changing the score.
        if (tile1.pos.x == tile2.pos.x && tile1.pos.y == tile2.pos.y)
        {
            tileA.SetTileTexture(0);
            tileA = tileB = null;
            drawLine.ClearPath();
            return;
        }
        // Equal pos.x means the same column, so a straight vertical link is tried; equal pos.y
        // means the same row, so a horizontal link is tried. On success, tile2 is added as the end
        // of the path.
        if (tile1.pos.x == tile2.pos.x && tile1.pos.y != tile2.pos.y)
        {
            destroy = CheckY(tile1, tile2);
            if (destroy)
            {
                drawLine.waypoints.Add(tile2.transform);
            }
        }
        else if (tile1.pos.x != tile2.pos.x && tile1.pos.y == tile2.pos.y)
        {
            destroy = CheckX(tile1, tile2);
            if (destroy)
            {
                drawLine.waypoints.Add(tile2.transform);
            }
        }
        // Falls back to a path with one corner, then to one with two corners. The stage value
        // tells CheckTwoStep whether it was called directly or from CheckThreeStep.
        if (!destroy)
        {
            _stepType = stepType.two;
            destroy = CheckTwoStep(tile1, tile2);
            if (!destroy)
            {
                _stepType = stepType.three;
                destroy = CheckThreeStep(tile1, tile2);
            }
        }
        if (destroy)
        {
            // Cleared tiles are hidden here and set to type false below, so later paths can cross
            // their cells.
            tile1.transform.localScale = Vector3.zero;
            tile2.transform.localScale = Vector3.zero;

            // Successive matches step the sound from Good up to Unbelievable. Resetting 5 to 4
            // means every further match in the run increments back to 5 and replays Unbelievable.
            audioIndex++;
            switch (audioIndex)
            {
                case 1:
                    {
                        SoundMusic("Good");
                        break;
                    }
                case 2:
                    {
                        SoundMusic("Great");

                        break;
                    }
                case 3:
                    {
                        SoundMusic("Excellent");

                        break;
                    }
                case 4:
                    {
                        SoundMusic("Amazing");

                        break;
                    }
                case 5:
                    {
                        SoundMusic("Unbelievable");

                        break;
                    }
            }
            if (audioIndex == 5)
            {
                audioIndex = 4;
            }

            // Each match adds 10 points.
            Score += 10;
            FGUI.SetGameValue(0, Score.ToString(), true);
            tile1.type = false;
            tile2.type = false;
            tileA = null;
            tileB = null;
            trueCount++;
            Debug.Log("GenerateCount:" + GenerateCount + "  trueCount:" + trueCount);
            // The last pair passes true, so the line animation reports the win after it finishes
            // moving; other matches only animate.
            if (GenerateCount == trueCount)
            {
                drawLine.MoveToWaypoint(true);
            }
            else
            {
                drawLine.MoveToWaypoint();
            }
        }
        else
        {
            // A failed match breaks the run and costs 10 points; once the score is 0 or below, the
            // game is lost.
            audioIndex = 0;
            SoundMusic("Wrong1");
            Score -= 10;
            FGUI.SetGameValue(0, Score.ToString(), true);
            if (Score <= 0)
            {
                SoundMusic("Lose");
                GameOver(false);
            }
            drawLine.ClearPath();
            tileA.SetTileTexture(0);
            // The second clicked tile stays highlighted and becomes the new first selection, so
            // the player can pair it next without clicking it again.
            tileA = tileB;
            tileB = null;
        }
    }
    /// <summary>
    /// 在X轴上判断两个方块能否连接
    /// </summary>
    bool CheckX(LainLianKan_Tile a, LainLianKan_Tile b)
    {
        bool result = true;
        // Both tiles must share idTex; the callers only pass tiles that lie in the same row.
        if (a.idTex == b.idTex)
        {
            int min, max;
            CompareID(a, b, out min, out max);
            // Scans the cells strictly between the two ids, since ids in one row are consecutive.
            // For ids 23 and 26, it checks 24 and 25. Adjacent ids such as 23 and 24 make min
            // equal max and succeed at once. Any cell with type true blocks the link.
            min = min + 1;
            if (min == max)
            {
                return true;
            }
            else
            {
                for (int i = min; i < max; i++)
                {
                    if (_tiles[i].type)
                    {
                        result = false;
                        break;
                    }
                }
                return result;
            }
        }
        return false;
    }
    /// <summary>
    /// 在Y轴上判断两个方块能否连接
    /// </summary>
    bool CheckY(LainLianKan_Tile a, LainLianKan_Tile b)
    {
        bool result = true;
        if (a.idTex == b.idTex)
        {
            int min, max;
            CompareID(a, b, out min, out max);
            // Works like CheckX but down a column, stepping by the row width x. With x = 11, ids
            // 23 and 45 check only cell 34, while ids 23 and 34 are adjacent and succeed at once.
            min = min + x;
            if (min == max)
            {
                return true;
            }
            else
            {
                for (int i = min; i < max; i += x)
                {
                    if (_tiles[i].type)
                    {
                        result = false;
                        break;
                    }
                }
                return result;
            }
        }
        return false;
    }
    /// <summary>
    /// 判断两个方块是否可以通过转弯一次
    /// </summary>
    bool CheckTwoStep(LainLianKan_Tile a, LainLianKan_Tile b)
    {
        // Tiles in one row or column never need a corner, so only diagonal pairs are tried.
        if (a.pos.x == b.pos.x || a.pos.y == b.pos.y)
        {
            return false;
        }
        else
        {
            // First corner: the cell in a's row and b's column, which must be empty (type false).
            int newPos1 = (int)((a.pos.y * x) + (b.pos.x));
            if (!_tiles[newPos1].type)
            {
                // The empty corner is stamped with a's idTex because CheckX and CheckY require
                // equal idTex at both ends. The leg toward b still passes only if b has that same
                // idTex.
                _tiles[newPos1].idTex = a.idTex;
                if (CheckY(_tiles[newPos1], b) && CheckX(a, _tiles[newPos1]))
                {
                    // When called directly, the path is completed with the corner and b. When
                    // called from CheckThreeStep, only the corner is added, because the caller
                    // appends its own points.
                    if (_stepType == stepType.two)
                    {
                        drawLine.waypoints.Add(_tiles[newPos1].transform);
                        drawLine.waypoints.Add(b.transform);
                    }
                    else if (_stepType == stepType.three)
                    {
                        drawLine.waypoints.Add(_tiles[newPos1].transform);
                    }
                    return true;
                }
            }
            // Second corner: the cell in b's row and a's column. It is tested the same way, with
            // the vertical leg from a and the horizontal leg from b.
            int newPos2 = (int)((b.pos.y * x) + (a.pos.x));
            if (!_tiles[newPos2].type)
            {
                _tiles[newPos2].idTex = b.idTex;
                if (CheckY(a, _tiles[newPos2]) && CheckX(b, _tiles[newPos2]))
                {
                    if (_stepType == stepType.two)
                    {
                        drawLine.waypoints.Add(_tiles[newPos2].transform);
                        drawLine.waypoints.Add(b.transform);
                    }
                    else if (_stepType == stepType.three)
                    {
                        drawLine.waypoints.Add(_tiles[newPos2].transform);
                    }
                    return true;
                }
            }
            return false;
        }
    }
    /// <summary>
    /// 判断两个方块是否可以通过转弯2次
    /// </summary>
    bool CheckThreeStep(LainLianKan_Tile a, LainLianKan_Tile b)
    {
        bool result = false;
        List<LainLianKan_Tile> comparePoints;
        // Collects the empty cells in a straight line from b, each stamped with b's idTex. If any
        // of them reaches a with one corner, the path becomes a, corner, that cell, b.
        ComparePoints(b, out comparePoints);
        for (int i = 0; i < comparePoints.Count; i++)
        {
            result = CheckTwoStep(a, comparePoints[i]);
            if (result)
            {
                // At this point waypoints holds tile1 and the corner added by CheckTwoStep, so
                // appending the cell and then b gives the full four-point path.
                drawLine.waypoints.Add(comparePoints[i].transform);
                drawLine.waypoints.Add(b.transform);
                return result;
            }
        }
        if (!result)
        {
            // If that fails, the roles swap: cells in line with a are tried against b.
            List<LainLianKan_Tile> comparePointA;
            ComparePoints(a, out comparePointA);
            for (int i = 0; i < comparePointA.Count; i++)
            {
                result = CheckTwoStep(b, comparePointA[i]);
                if (result)
                {
                    // Here CheckTwoStep has appended only the corner next to b, leaving [tile1,
                    // corner]. Inserting before the last entry gives [tile1, cell, corner], and
                    // adding b completes the path in order.
                    drawLine.waypoints.Insert(drawLine.waypoints.Count - 1, comparePointA[i].transform);
                    drawLine.waypoints.Add(b.transform);
                    return result;
                }
            }
        }
        return result;
    }
    /// <summary>
    /// 寻找一个可能连接的一个点
    /// </summary>
    void ComparePoints(LainLianKan_Tile a, out List<LainLianKan_Tile> comparePoints)
    {
        // Walks along a's column in both directions, then along its row in both directions. Each
        // direction stops at the first cell with type true or at the grid edge. Every empty cell
        // passed is collected and given a's idTex, so CheckTwoStep can use it as a path end.
        comparePoints = new List<LainLianKan_Tile>();
        comparePoints.Clear();
        for (int i = (int)a.pos.y - 1; i > -1; i--)
        {
            int newPos = (int)(i * x + a.pos.x);
            if (_tiles[newPos].type)
            {
                break;
            }
            comparePoints.Add(_tiles[newPos]);
            _tiles[newPos].idTex = a.idTex;
        }
        for (int i = (int)a.pos.y + 1; i < y; i++)
        {
            int newPos = (int)(i * x + a.pos.x);
            if (_tiles[newPos].type)
            {
                break;
            }
            comparePoints.Add(_tiles[newPos]);
            _tiles[newPos].idTex = a.idTex;
        }
        for (int i = (int)a.pos.x - 1; i > -1; i--)
        {
            int newPos = (int)(a.pos.y * x + i);
            if (_tiles[newPos].type)
            {
                break;
            }
            comparePoints.Add(_tiles[newPos]);
            _tiles[newPos].idTex = a.idTex;
        }
        for (int i = (int)a.pos.x + 1; i < x; i++)
        {
            int newPos = (int)(a.pos.y * x + i);
            if (_tiles[newPos].type)
            {
                break;
            }
            comparePoints.Add(_tiles[newPos]);
            _tiles[newPos].idTex = a.idTex;
        }
    }
    /// <summary>
    /// 排序比较两个方块的ID
    /// </summary>
    void CompareID(LainLianKan_Tile a, LainLianKan_Tile b, out int min, out int max)
    {
        // Orders the two ids so that CheckX and CheckY can scan upward from the smaller one.
        if (a.id < b.id)
        {
            min = a.id;
            max = b.id;
        }
        else
        {
            min = b.id;
            max = a.id;
        }
    }
    void Update()
    {
        if (!isStartGame)
        {
            return;
        }
        if (tileA != null)
        {
            calTime += Time.deltaTime;
            // Blinks the first selection: it is highlighted for the last 0.3 seconds of each
            // 0.8-second cycle and plain otherwise. calTime is never reset here, so the blink
            // phase carries over between selections.
            if (calTime % 0.8f > 0.5f)
            {
                tileA.SetTileTexture(1);
            }
            else
            {
                tileA.SetTileTexture(0);
            }
        }
    }
    /// <summary>
    /// Stage of Compare: one is the straight check, two a single corner, three two corners.
    /// </summary>
    enum stepType
    {
        one,
        two,
        three
    }
}

public static class LainLianKan_Tool
{
    /// <summary>
    /// Builds a shuffled copy by inserting each sprite at a random one of Count + 1 slots, so
    /// CharSpriteList itself keeps its order.
    /// </summary>
    public static List<Sprite> ListRandom()
    {
        System.Random random = new System.Random();
        List<Sprite> listNew = new List<Sprite>();
        foreach (var item in CharSpriteList)
        {
            listNew.Insert(random.Next(listNew.Count + 1), item);
        }
        return listNew;
    }
    /// <summary>
    /// Same insertion shuffle for a list of ints, returning a new list.
    /// </summary>
    public static List<int> ArrayRandom(List<int> array)
    {
        System.Random random = new System.Random();
        List<int> newList = new List<int>();
        foreach (int item in array)
        {
            newList.Insert(random.Next(newList.Count + 1), item);
        }
        return newList;
    }
    public static List<Sprite> CharSpriteList = new List<Sprite>();
}
