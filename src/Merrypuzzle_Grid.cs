/*
 * Runs a GRID_SIZE by GRID_SIZE sliding puzzle in which the last entry of tiles acts as the empty
 * slot. indexes maps each tile to its board position, and invertIndexes maps each position back to
 * its tile. tiles must hold GRID_SIZE * GRID_SIZE entries for the two arrays to line up. Init
 * applies a skin and starts StartGame, which hides the title, shuffles into a solvable order and
 * only then clears isMoving. UpdateStatus marks the tiles next to the blank and ends the game when
 * every tile is home, while Update shows the elapsed time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Merrypuzzle_Grid : MonoSingleton<Merrypuzzle_Grid>
{
    public int GRID_SIZE = 4;

    public int[] indexes;
    public int[] invertIndexes;

    public List<Merrypuzzle_Tile> tiles = new List<Merrypuzzle_Tile>();
    public List<Transform> posistions = new List<Transform>();
    public AudioClip moveableTileSound;
    public AudioClip unmovableTileSound;
    /// <summary>
    /// Starts true and is cleared only at the end of StartGame, after the shuffle tweens have run.
    /// </summary>
    public static Boolean isMoving = true;

    public bool IsStart;

    public UGUICommonControl FGUI;
    public SpriteRenderer tile_Title;
    public SpriteRenderer tile_tip;
    private int playTime;
    private int pauseTime;
    public DateTime timeStart;
    private DateTime timeNow;
    public List<Skins> SkinsList;
    [Serializable]
    public struct Skins
    {
        public Sprite TitleSprite;
        public List<Sprite> Sprites;
    }
    protected override void Awake()
    {
        base.Awake();
    }
    void Start()
    {
        // Identity layout: tile i starts at position i.
        indexes = new int[GRID_SIZE * GRID_SIZE];
        invertIndexes = new int[GRID_SIZE * GRID_SIZE];

        for (int i = 0; i < indexes.Length; i++)
        {
            indexes[i] = i;
        }
        for (int i = 0; i < tiles.Count; i++)
        {
            tiles[i].index = i;
        }
    }
    /// <summary>
    /// 游戏初始化
    /// </summary>
    /// <param name="skinsIndex">皮肤序号</param>
    internal void Init(int skinsIndex)
    {
        IsStart = true;
        timeStart = DateTime.Now;
        playTime = 0;
        pauseTime = 0;
        tile_Title.sprite = SkinsList[skinsIndex].TitleSprite;
        tile_tip.sprite = SkinsList[skinsIndex].TitleSprite;
        for (int i = 0; i < tiles.Count; i++)
        {
            // The skin needs at least as many sprites as there are tiles; sprite i goes to tile i.
            tiles[i].GetComponent<SpriteRenderer>().sprite = SkinsList[skinsIndex].Sprites[i];
        }
        StartCoroutine(StartGame());
    }
    /// <summary>
    /// 游戏开始
    /// </summary>
    IEnumerator StartGame()
    {
        // The intact picture shows for 4.5 seconds, the title then shrinks away over 0.5 seconds,
        // and the shuffle starts one second after the shrink begins.
        yield return new WaitForSeconds(4.5f);
        tile_Title.transform.DOScale(0, 0.5f).OnComplete(() =>
        {
            tile_Title.transform.parent.gameObject.SetActive(false);
        });
        yield return new WaitForSeconds(1);
        ShuffleTiles();
        yield return new WaitForSeconds(0.5f);
        isMoving = false;


    }

    void Update()
    {
        if (!IsStart)
        {
            return;
        }
        timeNow = DateTime.Now;
        var gap = timeNow - timeStart;
        // Example: 125,000 ms elapsed with no pause time gives 2 minutes and 5 seconds, shown as
        // "02:05".
        playTime = (int)gap.TotalMilliseconds - pauseTime;
        var min = playTime / 1000 / 60;
        var second = playTime / 1000 % 60;
        string timeText = string.Format("{0:00}:{1:00}", min, second);
        FGUI.SetGameValue(0, timeText, false);
    }
    public void MakeMoveableTileSound()
    {
        AudioSource.PlayClipAtPoint(moveableTileSound, Vector3.zero);
    }

    public void MakeUnmovableTileSound()
    {
        AudioSource.PlayClipAtPoint(unmovableTileSound, Vector3.zero);
    }
    /// <summary>
    /// 打乱方块位置
    /// </summary>
    void ShuffleTiles()
    {
        Shuffle(indexes);
        // Reshuffles until the parity test accepts the order.
        while (!IsSolvable(indexes))
        {
            Shuffle(indexes);
        }
        UpdateInverIndexes();
        for (int i = 0; i < tiles.Count; i++)
        {
            // Each tile tweens to its new position over 0.5 seconds, while index records that
            // position immediately.
            tiles[i].transform.DOMove(posistions[indexes[i]].position, 0.5f);

            tiles[i].index = indexes[i];
        }

        UpdateStatus();
    }
    /// <summary>
    /// 更新位置到方块的反向索引
    /// </summary>
    public void UpdateInverIndexes()
    {
        for (int i = 0; i < indexes.Length; i++)
            invertIndexes[indexes[i]] = i;
    }
    /// <summary>
    /// 修改所有能动的方块运动方向
    /// </summary>
    public void UpdateStatus()
    {
        for (int i = 0; i < tiles.Count; i++)
        {
            tiles[i].moveable = Vector2.zero;
        }
        // The last tile is the blank, so its position gives the blank's row and column; for
        // position 6 on a 4-wide grid, that is row 1, column 2.
        int emptyPosIndex = indexes[indexes.Length - 1];
        int row = emptyPosIndex / GRID_SIZE;

        int column = emptyPosIndex % GRID_SIZE;

        //determine tiles that moveable
        //by check does tiles in array `tiles` have index left, right, up or down to empty tile
        if (row - 1 >= 0)
        {
            // Each in-bounds neighbour of the blank is found through invertIndexes and given a
            // direction vector; every other tile keeps the Vector2.zero set above.
            int leftPosIndex = (row - 1) * GRID_SIZE + column;
            tiles[invertIndexes[leftPosIndex]].moveable = -Vector2.up;
        }
        if (row + 1 < GRID_SIZE)
        {
            int rightPosIndex = (row + 1) * GRID_SIZE + column;
            tiles[invertIndexes[rightPosIndex]].moveable = Vector2.up;
        }
        if (column - 1 >= 0)
        {
            int downPosIndex = row * GRID_SIZE + column - 1;
            tiles[invertIndexes[downPosIndex]].moveable = Vector2.right;
        }
        if (column + 1 < GRID_SIZE)
        {
            int upPosIndex = row * GRID_SIZE + column + 1;
            tiles[invertIndexes[upPosIndex]].moveable = -Vector2.right;
        }
        // Runs after every status update, so the move that completes the picture ends the game
        // with result 2.
        if (IsGameOver(tiles))
        {
            IsStart = false;
            FGUI.GameEnd(2, -1, -1);

        }
    }
    /// <summary>
    /// 判断数组是否符合规则
    /// </summary>
    bool IsSolvable(int[] indexes)
    {   //inversion
        // Counts inversions among all entries except the last (the blank's), then adds the blank's
        // row plus one; an even total is accepted. Example: a blank at position 15 adds 3 + 1 = 4,
        // so the other entries need an even inversion count.
        int inversion = 0;
        for (int i = indexes.Length - 2; i >= 1; i--)
            for (int j = i - 1; j >= 0; j--)
                if (indexes[j] > indexes[i])
                    inversion++;
        inversion += indexes[indexes.Length - 1] / GRID_SIZE + 1;

        return (inversion % 2 == 0);
    }
    /// <summary>
    /// 判断是否胜利
    /// </summary>
    bool IsGameOver(List<Merrypuzzle_Tile> tiles)
    {
        bool r = true;
        for (int i = 0; i < tiles.Count; i++)
        {
            // The puzzle is solved when every tile's index equals its own list position.
            if (tiles[i].index != i)
            {
                r = false;
            }
        }
        return r;
    }
    /// <summary>
    /// 随机排列数组
    /// </summary>
    void Shuffle(int[] a)
    {
        for (int i = a.Length - 1; i > 0; i--)
        {
            // The range excludes i, so each step swaps a[i] with a strictly earlier slot.
            int index = UnityEngine.Random.Range(0, i);
            int save = a[i];
            a[i] = a[index];
            a[index] = save;
        }
    }
}
