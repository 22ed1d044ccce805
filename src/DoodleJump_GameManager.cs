using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the jump game: Init shows the player, then tiles and coins are laid out above the view as
/// the camera climbs, bullets, tiles and coins come from pools, the score follows the height and
/// falling to the floor ends the game.
/// </summary>
public class DoodleJump_GameManager : MonoSingleton<DoodleJump_GameManager>
{
    /// <summary>
    /// Speed and half sweep of one kind of moving tile.
    /// </summary>
    [System.Serializable]
    public class MoveParams
    {
        public float speed;
        public float distance;
    }
    /// <summary>
    /// Moving tiles: type 4 sweeps left and right, type 5 up and down.
    /// </summary>
    [System.Serializable]
    public class AdvanceParams
    {
        public MoveParams movingHorizontally = new MoveParams { speed = 2f, distance = 2f };
        public MoveParams movingVertically = new MoveParams { speed = 1.5f, distance = 1f };
    }

    public AdvanceParams Advance = new AdvanceParams();
    /// <summary>
    /// Kept inactive in the scene until Init, so its Start reads the chosen skin.
    /// </summary>
    public DoodleJump_Player player;
    /// <summary>
    /// Trigger tagged "Floor", kept at the bottom edge of the view; pooled objects go back once
    /// they are a unit below it.
    /// </summary>
    public GameObject floor;
    /// <summary>
    /// Inactive prefabs: a tile's type is its name, which must be set before it is enabled.
    /// </summary>
    public GameObject bulletPrefab;
    public GameObject tilePrefab;
    public GameObject coinPrefab;

    /// <summary>
    /// 皮肤名：putong, gongzhu, wangzi, chaoren
    /// </summary>
    public string SkinFilePath { get; private set; }
    public DoodleJump_GameState gameState { get; private set; }
    /// <summary>
    /// Coins picked up this game; the setter shows them in HUD row 1.
    /// </summary>
    public int Coin
    {
        get { return coin; }
        set
        {
            coin = value;
            FGUI.SetGameValue(1, value.ToString(), false);
        }
    }

    private Dictionary<DoodleJump_ObjectType, Queue<GameObject>> pools = new Dictionary<DoodleJump_ObjectType, Queue<GameObject>>
    {
        { DoodleJump_ObjectType.Bullet, new Queue<GameObject>() },
        { DoodleJump_ObjectType.Tile, new Queue<GameObject>() },
        { DoodleJump_ObjectType.Coin, new Queue<GameObject>() }
    };
    private DoodleJumpConfig config;
    private UGUICommonControl FGUI;
    private Camera camera1;
    private float halfWidth;
    private float reach;
    private float startY;
    private float nextTileY;
    private Vector3 lastTilePos;
    private int lastTileType;
    private int tileCount;
    private int score;
    private int coin;

    protected override void Awake()
    {
        base.Awake();
        gameState = DoodleJump_GameState.NONE;
        camera1 = GameObject.Find("Main Camera").GetComponent<Camera>();
    }

    /// <summary>
    /// 游戏初始化: reads the difficulty row, lays the first tile a little above the floor, puts the
    /// player over it and starts the game.
    /// </summary>
    public void Init(string SkinFilePath, int Difficulty)
    {
        this.SkinFilePath = SkinFilePath;
        // Score: points per unit climbed; Coin: percent of plain tiles that carry a coin;
        // IncreaseDifficult: points per difficulty step.
        config = DifficultyManager.GetInstance().LoadDifficultyConfigDate<DoodleJumpConfig>(ResourceConst.JSONCONFIG.DoodleJumpConfig, Difficulty, StreamingAssetsTextType.Json);
        FGUI = MonoSingleton<UGUICommonControl>.Instance;
        score = 0;
        FGUI.SetGameValue(0, "0", true);
        Coin = 0;

        // How far the player can drop from a jump's peak and still land: a platform jump is an
        // impulse of 10, so the peak is v²/2g above the tile, and the camera keeps the player 30% of
        // the view above the floor. Gaps stay under half of it, so a breaking tile can be skipped.
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        float v = 10f / body.mass;
        reach = Mathf.Min(v * v / (2f * -Physics2D.gravity.y * body.gravityScale), 0.6f * camera1.orthographicSize);
        halfWidth = camera1.ViewportToWorldPoint(new Vector3(1, 0)).x - camera1.transform.position.x;

        PlaceFloor();
        nextTileY = floor.transform.position.y + 1.5f;
        GameObject first = GetInactiveObject(DoodleJump_ObjectType.Tile);
        player.transform.position = first.transform.position + new Vector3(0f, 1.5f, 0f);
        startY = player.transform.position.y;
        player.gameObject.SetActive(true);
        gameState = DoodleJump_GameState.RUNNING;
    }

    void Update()
    {
        if (gameState != DoodleJump_GameState.RUNNING)
        {
            return;
        }
        PlaceFloor();
        // Tiles are laid one unit beyond the top of the view, so they are in place before they show.
        float top = camera1.ViewportToWorldPoint(new Vector3(0, 1)).y;
        while (nextTileY < top + 1f)
        {
            if (GetInactiveObject(DoodleJump_ObjectType.Tile).name == "0" && Random.Range(0, 100) < config.Coin)
            {
                GetInactiveObject(DoodleJump_ObjectType.Coin);
            }
        }
        int height = Mathf.FloorToInt(player.transform.position.y - startY);
        if (height * config.Score > score)
        {
            score = height * config.Score;
            FGUI.SetGameValue(0, score.ToString(), true);
        }
    }

    /// <summary>
    /// Takes an object of the kind from its pool (a new copy of the prefab when the pool is empty),
    /// puts it where that kind appears and enables it: a bullet at the player, a tile on the next
    /// row above, a coin on the last tile.
    /// </summary>
    public GameObject GetInactiveObject(DoodleJump_ObjectType type)
    {
        Queue<GameObject> pool = pools[type];
        GameObject go;
        switch (type)
        {
            case DoodleJump_ObjectType.Bullet:
                go = pool.Count > 0 ? pool.Dequeue() : Instantiate(bulletPrefab);
                go.transform.position = player.transform.position;
                break;
            case DoodleJump_ObjectType.Tile:
                go = pool.Count > 0 ? pool.Dequeue() : Instantiate(tilePrefab);
                lastTileType = NextTileType();
                tileCount++;
                go.name = lastTileType.ToString();
                float edge = halfWidth - 1f - (lastTileType == 4 ? Advance.movingHorizontally.distance : 0f);
                lastTilePos = new Vector3(camera1.transform.position.x + Random.Range(-edge, edge), nextTileY, 0f);
                go.transform.position = lastTilePos;
                nextTileY += reach * Mathf.Min(0.25f + 0.05f * Level(), 0.45f) * Random.Range(0.8f, 1f);
                break;
            default:
                go = pool.Count > 0 ? pool.Dequeue() : Instantiate(coinPrefab);
                go.transform.position = lastTilePos + new Vector3(0f, 0.6f, 0f);
                break;
        }
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// Disables the object and keeps it for reuse.
    /// </summary>
    public void AddInActiveObjectToPool(GameObject go, DoodleJump_ObjectType type)
    {
        if (type == DoodleJump_ObjectType.Tile)
        {
            // A broken tile comes back still falling.
            go.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        }
        go.SetActive(false);
        pools[type].Enqueue(go);
    }

    /// <summary>
    /// The player lies on the floor for several physics steps, so only the first call ends the game.
    /// </summary>
    public void EndGame()
    {
        if (gameState != DoodleJump_GameState.RUNNING)
        {
            return;
        }
        gameState = DoodleJump_GameState.END;
        FGUI.GameEnd(1, score, Coin);
    }

    void PlaceFloor()
    {
        floor.transform.position = new Vector3(camera1.transform.position.x, camera1.ViewportToWorldPoint(new Vector3(0, 0)).y, 0f);
    }

    int Level()
    {
        return score / config.IncreaseDifficult;
    }

    /// <summary>
    /// The first tiles are plain; after that the share of special tiles grows with the level.
    /// </summary>
    int NextTileType()
    {
        if (tileCount < 3 || Random.value >= Mathf.Min(0.15f + 0.1f * Level(), 0.7f))
        {
            return 0;
        }
        int type = Random.Range(1, 6);
        // Type 1 breaks without a bounce, so two in a row could leave the next tile out of reach.
        return type == 1 && lastTileType == 1 ? 0 : type;
    }
}
