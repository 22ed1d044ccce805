/*
 * Runs a horizontal sliding-block puzzle on the static 8 by 12 grid, where each occupied cell
 * holds one tile Transform whose parent's parent is the block root carrying
 * MysteryCircle_BrokenEffect. Controller turns a drag into a clamped move. On release, BlockSetup
 * runs a turn: it writes the block into grid, loops gravity and full-row clearing through
 * DeleteRowAgain, pushes a queued hurdle row in from below, then runs the warning and game-over
 * checks. CURRENT_STATE gates input: Controller only accepts touches in PLAY, and each turn
 * coroutine holds WATING until it ends. Bomb chains, hard blocks, combos, magnet items, the
 * tutorial, one continue and restart all act on that same grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// ブロックパズルのゲームパートを司る、メインのゲームコントローラーです。
/// ゲーム内容は、ブロックを横にスライドさせてマス目の横一列を揃えて消していき、
/// 操作のたびに次のハードルが下から迫ってくる。という形で進んでいくゲームで、
/// ここでは消えたのちにその上に積み重なっているタイルの更新処理も行っています。
/// また、プレイヤーがタイルを操作するためのインターフェースもここで管理しています。
/// </summary>

public class MysteryCircle_GameController : MonoBehaviour
{

    public Animator camera_animator;//カメラのアニメーション

    public MysteryCircle_ScreenManager screen_manager;//画面遷移を司るコントローラー

    public MysteryCircle_GAME_STATE CURRENT_STATE;//制御のチェック用ステイトマシン

    public MysteryCircle_Leveling Level;//レベルごとのブロック設定を司るコントローラー

    public Text UI_BestScore;//ベストスコア表記UI
    public Text UI_CurrentScore;//現在スコアUI

    public Animator UI_BestTrophy;//ベストスコア更新時に表示されるトロフィーUI

    public GameObject UI_WarningArea;//危険信号表記UI

    public Transform UI_Magnetic;          //アイテムマグネットUI
    public Transform UI_Magnetic_Get;      //アイテムマグネット獲得時UI
    public Transform UI_Magnetic_Item_Btn; //アイテムマグネットアイテムボタンUI
    public Transform UI_Magnetic_Explain;  //アイテムマグネット説明UI
    /// <summary>
    /// Indexed by block_type - 1 whenever a hard block takes a hit, so it needs one sprite for
    /// every hard block width the level can produce; a 3-cell hard block reads element 2.
    /// </summary>
    public List<Sprite> Hard_image_second = new List<Sprite>();

    /// <summary>
    /// Queue of hurdle rows waiting below the board, each entry being the block list that
    /// Level.LineReturn or Level.TutorialLineReturn returned. HurdleRowsUp moves entry 0 into grid
    /// row 0 only while at least two rows are queued, so after startup the queue settles at two
    /// rows.
    /// </summary>
    private List<List<GameObject>> HurdleList = new List<List<GameObject>>(); //制御用ハードルモデルリスト
    public static int gridWidth = 8;                   //マス目の横方向調整用
    public static int gridHeight = 12;                 //マス目の縦方向調整用
    /// <summary>
    /// Indexed [x, y] with y = 0 as the bottom row. A cell holds a tile Transform, never a block
    /// root, so every lookup of the owning block goes through parent.parent. Because the code
    /// rounds a tile's world position to get its index, world units and cells are the same scale.
    /// </summary>
    public static Transform[,] grid = new Transform[gridWidth, gridHeight];  //マス目管理用配列(配列は添字が0から始まるので、注意！)
    /// <summary>
    /// Exclusive upper bound for the dragged block's x: Controller clamps x to at most
    /// SelectPointMax - 1. It goes back to gridWidth after every turn or cancelled move, so the
    /// next grab starts from the full width before narrowing it.
    /// </summary>
    private int SelectPointMax = gridWidth;             //タイルをつかんで移動させ背景を変化させる際に使用される座標値の上限制御
    public int BestScore;    //ベストスコア用変数
    public int CurrentScore; //現在スコア用変数

    public Transform MoveGuide;                        //プレイヤーが操作をするのを助けるためのガイドの移動制御用
    public AnimationCurve anicurve;                    //プレイヤーヘルプの移動カーブ調整用

    /// <summary>
    /// Incremented by IsFullRowAt once for each full row that it reports.
    /// </summary>
    private int numberOfRowsThisTurn = 0;              //ブロック崩壊する行数
    private bool DragAble = false;                     //プレイヤーの操作制御用フラグ
    private GameObject SelectBlock = null;             //プレイヤーが選択しているブロック保存用
    /// <summary>
    /// Inclusive lower bound for the dragged block's x, set on grab to one past the nearest blocked
    /// placement on the block's left.
    /// </summary>
    private int SelectPointMin = 0;                    //タイルをつかんで移動させ背景を変化させる際に使用される座標値の下限制御
    /// <summary>
    /// Touch position at grab time; the drag moves the block by the horizontal distance the touch
    /// has travelled from here.
    /// </summary>
    private Vector2 FirstSelectPoint = Vector2.zero;   //プレイヤーが操作を始めたタッチ座標保存用
    /// <summary>
    /// Block root position at grab time. Mouse-up uses it to put a rejected tutorial move back, and
    /// BlockSetup uses it to find and clear the cells the block left.
    /// </summary>
    private Vector2 FirstBlockPoint = Vector2.zero;    //プレイヤーが操作を始めてたタッチブロック座標保存用
    /// <summary>
    /// Counts full rows found by the running DeleteRow pass. DeleteRowAgain zeroes it before each
    /// pass and repeats for as long as it comes back above zero.
    /// </summary>
    private int Delete_Line_Counter = 0;               //タイル消去時の左右からの凹凸制御の確認用の箇所を計算用
    private bool GameOverFlag = false;                 //ゲームオーバー制御用フラグ
    private bool IsContinue = true;                         //コンティニュー回数記録制御用フラグ
    /// <summary>
    /// Counts full rows cleared in the current chain. It keeps growing across turns and drops to 0
    /// only when a whole turn clears no row, or on reset. Scores are multiplied by it when it is
    /// above 1.
    /// </summary>
    private int ComboCounter = 0;                      //コンボ回数の記録用
    /// <summary>
    /// Frontier of blocks reached by a blast but not yet moved into DeleteBombBlockAll;
    /// BombBlockFinder empties it and refills it with the next ring of neighbours.
    /// </summary>
    private List<GameObject> DeleteBombBlock = new List<GameObject>(); //爆弾によって消されたブロックの記録保存用
    /// <summary>
    /// Every block the current blast will remove or damage. It is consumed and cleared at the end
    /// of each DeleteRow pass.
    /// </summary>
    private List<GameObject> DeleteBombBlockAll = new List<GameObject>(); //爆弾によって消されるブロックの記録保存用
    /// <summary>
    /// Semi-transparent copy of the grabbed block left at its starting place while dragging; it is
    /// destroyed on release or reset.
    /// </summary>
    private GameObject FakeBlock;//プレイヤーが操作する際に生成するフェイクブロック保存用


    /// <summary>
    /// Each of these three flags stays true until its combo threshold first pays out. ReSetGame
    /// sets them back, so each payout happens at most once per game.
    /// </summary>
    private bool Combo5_GetItem = true;                //コンボ5回で1を獲得した時にハードル更新処理を行うためのフラグ制御用
    private bool Combo15_GetItem = true;               //コンボ15回で1を獲得した時にハードル更新処理を行うためのフラグ制御用
    private bool Combo30_GetItem = true;               //コンボ30回で1を獲得した時にハードル更新処理を行うためのフラグ制御用


    /// <summary>
    /// True while the scripted tutorial runs. It changes which columns a drag may end in, how many
    /// rows each turn adds, and whether item awards and AllClearAgain apply.
    /// </summary>
    private bool Tutorial_Flag = false;                //チュートリアル制御用フラグ
    private int Tutorial_Counter = 0;                  //チュートリアル進行用カウンター
    /// <summary>
    /// Number of completed tutorial moves, from 0 to 3. It picks the allowed target column, the
    /// number of rows added after the move, and which block gets the Tuto_light next.
    /// </summary>
    private int Tutorial_Turn_Counter = 0;             //チュートリアル中の特別な操作時間帯を把握するためのカウンター
    /// <summary>
    /// Set by AllClearHurdleUpdate when it had to add a row, telling AllClearAgain to clear and
    /// check again.
    /// </summary>
    private bool AllClearAgain_flag = false;           //再帰で特別な処理を行うための制御フラグ
    /// <summary>
    /// Magnets held. Awards add 1, 2 or 3, each use subtracts 1, and ReSetGame sets it to 0.
    /// </summary>
    private int Item_Magnetic_Total = 0;               //保持しているアイテムマグネットの個数制御

    private void Awake()
    {

    }

    /// <summary>
    /// Loads the stored best score into the label and field. The state stays NONE, so Controller
    /// ignores touches until StartGame, DoTutorial or a reset builds the board.
    /// </summary>
    void Start()
    {
        UI_BestScore.text = MysteryCircle_Entity.BestScore.ToString();
        BestScore = MysteryCircle_Entity.BestScore;
        CURRENT_STATE = MysteryCircle_GAME_STATE.NONE;

    }

    public void StartGame()
    {
        // Only an IsTutorial value of exactly 0 leads into the tutorial. Writing 100 to both
        // MysteryCircle_Entity and PlayerPrefs before the tutorial ends means any later call to
        // StartGame takes the normal branch.
        if (MysteryCircle_Entity.IsTutorial == 0)
        {
            StartCoroutine(StartToturialHurdleUpdate());
            MysteryCircle_Entity.IsTutorial = 100;
            PlayerPrefs.SetInt("IsTutorial", 100);
        }
        else
        {
            StartCoroutine(StartHurdleUpdate());
        }
    }

    public void DoTutorial()
    {
        // ReSetGame(false) clears the board without starting a game, so the tutorial coroutine is
        // the only thing that builds rows here.
        ReSetGame(false);
        StartCoroutine(StartToturialHurdleUpdate());
    }

    public void ReSetGame(bool now)
    {
        // Everything the turn, drag, combo, tutorial and item logic reads is set back to its
        // starting value here. This lets a reset in the middle of a game, or at the end of the
        // tutorial, start from the same state as a fresh scene.
        CURRENT_STATE = MysteryCircle_GAME_STATE.NONE;
        SelectBlock = null;    //プレイヤーが選択しているブロック保存用
        FirstSelectPoint = Vector2.zero; //プレイヤーが操作を始めたタッチ座標保存用
        FirstBlockPoint = Vector2.zero;  //プレイヤーが操作を始めてたタッチブロック座標保存用
        SelectPointMax = gridWidth;    //タイルをつかんで移動させ背景を変化させる際に使用される座標値の上限制御
        SelectPointMin = 0;     //タイルをつかんで移動させ背景を変化させる際に使用される座標値の下限制御
        Delete_Line_Counter = 0;  //タイル消去時の左右からの凹凸制御の確認用の箇所を計算用
        ComboCounter = 0;  //コンボ回数の記録用
        GameOverFlag = false;             //ゲームオーバー制御用フラグ
        DeleteBombBlock.Clear();//爆弾によって消されたブロックの記録保存用
        DeleteBombBlockAll.Clear();//爆弾によって消されるブロックの記録保存用
        UI_WarningArea.SetActive(false);      //危険信号の記録保存用

        UI_BestTrophy.enabled = false;
        UI_BestTrophy.gameObject.transform.Find("Light").gameObject.SetActive(false);

        IsContinue = true;                      //コンティニューの回数制御用フラグ
        Tutorial_Flag = false;                //チュートリアル制御用フラグ
        Tutorial_Counter = 0;                  //チュートリアル進行用カウンター
        Tutorial_Turn_Counter = 0;             //チュートリアル中の特別な操作時間帯を把握するためのカウンター
        AllClearAgain_flag = false;           //再帰で特別な処理を行うための制御フラグ
        Item_Magnetic_Total = 0;               //保持しているアイテムマグネットの個数治す

        CurrentScore = 0;
        BestScore = MysteryCircle_Entity.BestScore;
        MysteryCircle_Entity.CurrentScore = 0;
        Combo5_GetItem = true;              //コンボ5回で1を獲得した時にハードル更新処理を行うためのフラグ制御用
        Combo15_GetItem = true;               //コンボ15回で1を獲得した時にハードル更新処理を行うためのフラグ制御用
        Combo30_GetItem = true;               //コンボ30回で1を獲得した時にハードル更新処理を行うためのフラグ制御用

        UI_CurrentScore.text = CurrentScore.ToString(); //現在スコア表記UIに0を記載
        UI_BestScore.text = MysteryCircle_Entity.BestScore.ToString();  //ベストスコアUIにMysteryCircle_Entity.BestScoreを記載

        Destroy(FakeBlock);//フェイクブロック削除
        FakeBlock = null;

        // A zero-duration fade hides the magnet button's lit image at once, matching the magnet
        // count of 0 written on the next line.
        UI_Magnetic_Item_Btn.Find("BtnItemMagetic_On").GetComponent<Image>().DOFade(0, 0f);
        UI_Magnetic_Item_Btn.Find("ItemCounter").GetComponent<Text>().text = Item_Magnetic_Total.ToString(); //保持しているアイテムマグネットの個数を0に
        UI_Magnetic_Item_Btn.GetComponent<Animator>().Play("Default");            //アイテムマグネットボタン親ブロック制御


        // Queued hurdle rows are not in grid yet, so they have to be destroyed separately from the
        // grid sweep below.
        for (int i = 0; i < HurdleList.Count; i++)
        {
            for (int j = 0; j < HurdleList[i].Count; j++)
            {
                if (HurdleList[i][j] != null)
                {
                    Destroy(HurdleList[i][j]);
                }
            }
        }
        HurdleList.Clear();
        // Destroys each block through its root; a multi-cell root is reached once per tile it
        // owns. Every cell is set to null because grid is static and would otherwise still point
        // at the destroyed tiles when the next game starts.
        for (int y = 0; y < gridHeight; y++)
        {
            for (int x = 0; x < gridWidth; x++)
            {
                if (grid[x, y] != null)
                {
                    if (grid[x, y].gameObject != null)
                    {
                        Destroy(grid[x, y].parent.parent.gameObject);
                    }
                }
                grid[x, y] = null;
            }
        }

        Level.ResetTutorial();            //MysteryCircle_Leveling内にあるResetTutorialメソッドを実行
        // When now is false, the caller has to start a board itself, as DoTutorial does. StartGame
        // runs the tutorial rows on the first play (the kit's start button comes through here).
        if (now) StartGame();
    }

    public void ReStart()
    {
        // Public entry that plays the restart effect and then resets the game; the board is
        // rebuilt by ReSetGame(true) at the end of ReStartAction.
        StartCoroutine(ReStartAction());
    }

    private IEnumerator ReStartAction()
    {
        // The state is not changed here, so during this half second the board can still be
        // grabbed.
        yield return new WaitForSeconds(0.5f);

        // Collects each block root once. Disabling every tile collider stops the Controller
        // raycast from finding the blocks while they fly off, because CURRENT_STATE may still be
        // PLAY during the effect.
        List<GameObject> _all_block = new List<GameObject>();
        for (int h = 0; h < gridHeight; h++)
        {
            for (int w = 0; w < gridWidth; w++)
            {
                if (grid[w, h] != null)
                {
                    _all_block.Add(grid[w, h].parent.parent.gameObject); //リストに追加
                    grid[w, h].GetComponent<BoxCollider2D>().enabled = false;//BoxCollider2Dの削除
                }
            }
        }
        _all_block = _all_block.Distinct().ToList(); //ブロックの重複を削除

        MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(UnityEngine.Random.Range(1, 3));
        // The list was built from the bottom row up, so walking it backwards launches the top rows
        // first. One block leaves every 0.05 s, and a sound plays on every fourth index; 12 blocks
        // take about 0.6 s to launch.
        for (int i = _all_block.Count - 1; i >= 0; i--)
        {
            SpriteRenderer _block_sprite = _all_block[i].transform.Find("BlockImage").GetComponent<SpriteRenderer>();
            SpriteRenderer _block_sprite_shadow = _all_block[i].transform.Find("BlockShadow").GetComponent<SpriteRenderer>();
            _block_sprite.sortingOrder = 28;               //ブロックの描写順を上に
            _block_sprite_shadow.sortingOrder = 27;               //ブロック影の描写順を上に


            _block_sprite_shadow.gameObject.SetActive(true); //影を表示
            // A Rigidbody2D with gravityScale 6, an upward impulse of 20 to 22 and a random spin
            // makes the block jump and fall off screen. Its fade starts 0.7 s later and takes 0.2
            // s.
            _all_block[i].AddComponent<Rigidbody2D>();            //Rigidbody2Dコンポーネント追加
            _all_block[i].GetComponent<Rigidbody2D>().gravityScale = 6;   //Rigidbody2Dの落下スケール調整（落下速度調整）
            _all_block[i].GetComponent<Rigidbody2D>().AddForce(new Vector2(UnityEngine.Random.Range(-4f, 4f), UnityEngine.Random.Range(20f, 22f)), ForceMode2D.Impulse); //ブロックの落下制御
            _all_block[i].GetComponent<Rigidbody2D>().AddTorque(UnityEngine.Random.Range(-10f, 10f), ForceMode2D.Impulse);//ブロックの回転制御

            _block_sprite.DOFade(0, 0.2f).SetEase(Ease.Linear).SetDelay(0.7f);              //ブロックのフェード調整
            _block_sprite_shadow.DOFade(0, 0.2f).SetEase(Ease.Linear).SetDelay(0.7f);       //ブロックのフェード調整
            yield return new WaitForSeconds(0.05f);
            if (i % 4 == 0)
            {
                MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(UnityEngine.Random.Range(1, 3));
            }
        }
        // The launched blocks are still referenced by grid, so after this one-second wait the grid
        // sweep in ReSetGame(true) destroys them and the next game starts.
        yield return new WaitForSeconds(1f);
        ReSetGame(true);
    }

    // 毎フレーム、プレイヤーの操作処理を行っています。
    void Update()
    {
        // Input is polled once per frame, and grab, release and drag are all handled in the same
        // Controller call.
        Controller();
    }

    // ブロックを操作する際に使用しているアクション関数。タッチした位置のコリジョンがあるブロックを
    //つかんで左右に移動させる
    private void Controller()
    {
        //プレイヤーのタッチにオブジェクトが干渉しているか判定をとる
        Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // A zero-length ray at the touch point acts as a point query. Layer mask 1 limits hits to
        // layer 0, so only tile colliders on that layer can be grabbed.
        Ray2D ray = new Ray2D(touchPos, Vector2.zero);
        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction, 0f, 1);


        if (Input.GetMouseButtonDown(0))                  //プレイヤー操作を受付
        {
            // Only one block can be held at a time, and only in PLAY. SelectBlock stays set until
            // BlockSetup finishes, so a press during a turn also returns here.
            if (SelectBlock != null || CURRENT_STATE != MysteryCircle_GAME_STATE.PLAY) return;  //CURRENT_STATE != PLAYの場合に処理を返す
            if (hit.collider != null && Tutorial_Flag)
            {
                // On the first tutorial move, only a block whose root x floors to 5 can be picked
                // up; every other press is ignored.
                if (Tutorial_Turn_Counter == 0)
                {
                    if (Mathf.Floor(hit.transform.parent.parent.position.x) != 5)//チュートリアル用の座標点以外の操作を禁止
                    {
                        return; //チュートリアル用の座標点以外の操作を禁止
                    }
                }
            }
            //プレイヤーのタッチの判定にオブジェクトが接触していて、そのオブジェクトがBlock属性で、
            //かつ図形内がyでかつ座標点がマイナスとかでない場合に実行
            if (hit.collider != null && hit.transform.gameObject.tag == "Block" && hit.transform.position.y >= 0)
            {
                FirstSelectPoint = touchPos;//タッチポイント取得
                DragAble = true;      //プレイヤー操作制御を解放
                SelectBlock = hit.transform.parent.parent.gameObject; //選択ブロックをヒットオブジェクトの親要素オブジェクトを取得
                FirstBlockPoint = SelectBlock.transform.position;   //ブロックポイント取得

                //フェイクブロック表示時の画像差分調整及びレンダリングの描写順調整
                FakeBlock = Instantiate(SelectBlock, SelectBlock.transform.position, SelectBlock.transform.rotation);
                FakeBlock.transform.Find("BlockImage").GetComponent<SpriteRenderer>().DOFade(0.4f, 0f);
                FakeBlock.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sortingOrder = 2;
                if (Tutorial_Flag)
                {
                    FakeBlock.transform.Find("Tuto_light").gameObject.SetActive(false);//フェイクブロックのチュートリアル用操作ガイドを非表示
                }

                //プレイヤーが操作する際に表示するガイド画像の調整
                MoveGuide.position = new Vector3(SelectBlock.transform.position.x, MoveGuide.position.y, 0);
                // The guide's child is scaled to the block's cell count and shifted by (block_type
                // - 1) * 0.5 from the guide's x. For a 3-cell block that is a scale of 3 and an
                // offset of 1.0.
                MoveGuide.GetChild(0).localScale = new Vector3((float)SelectBlock.GetComponent<MysteryCircle_BrokenEffect>().block_type, MoveGuide.GetChild(0).localScale.y, 0);
                MoveGuide.GetChild(0).localPosition = new Vector3(((float)SelectBlock.GetComponent<MysteryCircle_BrokenEffect>().block_type - 1) * 0.5f, MoveGuide.GetChild(0).localPosition.y, 0);
                MoveGuide.gameObject.SetActive(true);//プレイヤーが操作する際に表示するガイド画像を表示制御

                // Row of the grabbed block. Rounding guards against a root y that is slightly off
                // a whole number while a tween is settling.
                int _y = (int)Mathf.Round(SelectBlock.transform.position.y); //選択したブロック座標のy軸を取得しint調整

                //左右からのブロック行の凹凸を計算制御
                List<int> _block_line_return_pos = new List<int>();
                for (int i = 0; i < (gridWidth - SelectBlock.GetComponent<MysteryCircle_BrokenEffect>().block_type + 1); i++)
                {
                    bool _bl = true;
                    for (int j = 0; j < SelectBlock.GetComponent<MysteryCircle_BrokenEffect>().block_type; j++)
                    {
                        if (grid[i + j, _y] != null && grid[i + j, _y].parent.parent != SelectBlock.transform)
                        {
                            _bl = false;
                        }
                    }
                    if (!_bl)
                    {
                        _block_line_return_pos.Add(i);
                    }
                }
                // The bounds come from the blocked starts around the block. The last blocked start
                // left of x, plus 1, becomes SelectPointMin. The first blocked start right of x
                // becomes SelectPointMax. In the example, nothing is blocked on the left, so Min
                // stays 0; Max becomes 5, so the block can slide to x 4 and occupy cells 4 and 5.
                if (_block_line_return_pos.Count != 0)
                {
                    for (int i = _block_line_return_pos.Count - 1; i >= 0 ; i--)
                    {
                        if (_block_line_return_pos[i] < SelectBlock.transform.position.x)
                        {
                            SelectPointMin = _block_line_return_pos[i] + 1;
                            break;
                        }
                    }

                    bool _bl_b = true;
                    for (int i = 0, len = _block_line_return_pos.Count; i < len; i++)
                    {
                        if (_block_line_return_pos[i] > SelectBlock.transform.position.x)
                        {
                            _bl_b = false;
                            SelectPointMax = _block_line_return_pos[i];
                            break;
                        }
                    }
                    // No blocked start lies to the right, so the limit is the board edge:
                    // SelectPointMax becomes gridWidth - block_type + 1. For a 3-cell block that
                    // is 6, which lets x reach 5 and the block cover cells 5 to 7.
                    if (_bl_b)
                    {
                        SelectPointMax = SelectPointMax - SelectBlock.GetComponent<MysteryCircle_BrokenEffect>().block_type + 1;
                    }
                }
                else
                {
                    // With no blocked starts at all, only the board edges limit the block. The
                    // lower bound stays 0 and the upper bound uses the same edge formula as above.
                    SelectPointMax = SelectPointMax - SelectBlock.GetComponent<MysteryCircle_BrokenEffect>().block_type + 1;
                }
            }
            //画面がタッチされていて、プレイヤーが操作していないとき、なおかつY軸がマイナスにいっていないときにこの処理が走る
        }

        if (Input.GetMouseButtonUp(0))                 //画面からタッチが離れた
        {
            // A release always stops the drag and hides the guide, even when the state has left
            // PLAY, so no block keeps following the finger after the button is up.
            DragAble = false;          //プレイヤー操作制御を閉じる
            MoveGuide.gameObject.SetActive(false);        //プレイヤーが操作する際に表示するガイド画像を非表示制御
            if (SelectBlock == null || CURRENT_STATE != MysteryCircle_GAME_STATE.PLAY) { return; }//ヌルオブジェクトもしくはDO中はここに入らない

            // The ghost is destroyed before any branch below. This way it disappears whether the
            // move is rejected, cancelled or played.
            Destroy(FakeBlock);//フェイクブロック削除
            FakeBlock = null;

            // Snaps to the nearest column. Mathf.Round sends exact halves to the even integer, so
            // a block released at 2.5 lands on 2 and one released at 3.5 on 4.
            SelectBlock.transform.position = new Vector3(Mathf.Round(SelectBlock.transform.position.x), SelectBlock.transform.position.y, 0);

            //チュートリアル中のプレイヤー操作判定
            if (Tutorial_Flag)
            {
                if (Tutorial_Turn_Counter == 0)
                {
                    if (SelectBlock.transform.position.x != 3)
                    {
                        MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(0);//音制御
                        SelectBlock.transform.position = new Vector3(FirstBlockPoint.x, FirstBlockPoint.y, 0);
                        SelectBlock = null;
                        FirstSelectPoint = Vector2.zero;
                        FirstBlockPoint = Vector2.zero;
                        SelectPointMax = gridWidth;
                        SelectPointMin = 0;
                        Delete_Line_Counter = 0;
                        return;
                    }
                }
                else if (Tutorial_Turn_Counter == 1)
                {
                    if (SelectBlock.transform.position.x != 4)
                    {
                        MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(0);//音制御
                        SelectBlock.transform.position = new Vector3(FirstBlockPoint.x, FirstBlockPoint.y, 0);
                        SelectBlock = null;
                        FirstSelectPoint = Vector2.zero;
                        FirstBlockPoint = Vector2.zero;
                        SelectPointMax = gridWidth;
                        SelectPointMin = 0;
                        Delete_Line_Counter = 0;
                        return;
                    }
                }
                else if (Tutorial_Turn_Counter == 2)
                {
                    if (SelectBlock.transform.position.x != 3)
                    {
                        MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(0);//音制御
                        SelectBlock.transform.position = new Vector3(FirstBlockPoint.x, FirstBlockPoint.y, 0);
                        SelectBlock = null;
                        FirstSelectPoint = Vector2.zero;
                        FirstBlockPoint = Vector2.zero;
                        SelectPointMax = gridWidth;
                        SelectPointMin = 0;
                        Delete_Line_Counter = 0;
                        return;
                    }
                }
                else if (Tutorial_Turn_Counter == 3)
                {
                    if (SelectBlock.transform.position.x != 4)
                    {
                        MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(0);//音制御
                        SelectBlock.transform.position = new Vector3(FirstBlockPoint.x, FirstBlockPoint.y, 0);
                        SelectBlock = null;
                        FirstSelectPoint = Vector2.zero;
                        FirstBlockPoint = Vector2.zero;
                        SelectPointMax = gridWidth;
                        SelectPointMin = 0;
                        Delete_Line_Counter = 0;
                        return;
                    }
                }
            }


            // The drag only ever rewrites y with its current value, so this test in practice asks
            // whether the snapped column equals the starting one. An unmoved block costs no turn,
            // adds no hurdle row and does not reset the combo.
            if ((SelectBlock.transform.position.x == FirstBlockPoint.x) && (SelectBlock.transform.position.y == FirstBlockPoint.y))
            {
                MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(0);                       //音制御
                SelectBlock = null;
                FirstSelectPoint = Vector2.zero;
                FirstBlockPoint = Vector2.zero;
                SelectPointMax = gridWidth;
                SelectPointMin = 0;
                Delete_Line_Counter = 0;
            }
            else
            {
                //ブロックの種類によって音の種類を変化させている（HPブロックが中段で消えても「壁破壊音」がなるようにしてある）
                if (SelectBlock.GetComponent<MysteryCircle_BrokenEffect>().bomb_block)//爆弾ブロック
                {
                    MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(7);                   //音制御
                }
                else if (SelectBlock.GetComponent<MysteryCircle_BrokenEffect>().hard_block)//特殊ブロック
                {
                    MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(8);                    //音制御
                }
                else
                {
                    MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(6);                   //音制御
                }
                // SelectBlock is left set on purpose, so the mouse-down guard refuses new grabs
                // until BlockSetup clears it at the end of the turn.
                StartCoroutine(BlockSetup());
            }
        }

        if (DragAble && SelectBlock != null)           //プレイヤーが触れており、DraggAbleがtrueの時
        {
            //タッチポイントの取得
            float _x = (FirstSelectPoint - touchPos).x;

            //プレイヤーの操作によるブロックの移動制御                                              -(マイナスを書けないと逆に動く)
            SelectBlock.transform.position = new Vector3(FirstBlockPoint.x - _x, SelectBlock.transform.position.y, 0);

            //プレイヤーが操作することにより変化した位置情報を取得してブロックが動く範囲を制御
            if (SelectBlock.transform.position.x < SelectPointMin)
            {
                SelectBlock.transform.position = new Vector3(SelectPointMin, SelectBlock.transform.position.y, 0);
            }
            else if (SelectBlock.transform.position.x > (SelectPointMax - 1))
            {
                SelectBlock.transform.position = new Vector3((SelectPointMax - 1), SelectBlock.transform.position.y, 0);
            }
            //プレイヤー操作時ブロックの移動制御
            MoveGuide.position = new Vector3(SelectBlock.transform.position.x, MoveGuide.position.y, 0);
        }
    }

    // // 開始時にブロックを設置する関数
    IEnumerator StartHurdleUpdate()
    {
        // Four rises fill the board. The first two only queue rows, because the queue holds fewer
        // than two. The third puts the first generated row into row 0, and the fourth lifts it to
        // row 1 and puts the second row into row 0. That leaves two rows on the board and two
        // queued.
        yield return StartCoroutine(HurdleUpdate());//ハードル更新関数を実行
        yield return StartCoroutine(HurdleUpdate());
        yield return StartCoroutine(HurdleUpdate());
        yield return StartCoroutine(HurdleUpdate());

        // Rows that happen to be generated full are cleared, and empty bottom rows are refilled,
        // before PLAY unlocks input.
        yield return StartCoroutine(DeleteRowAgain());//行消去アクション関数
        yield return StartCoroutine(AllClearAgain());

        CURRENT_STATE = MysteryCircle_GAME_STATE.PLAY;
    }

    //チュートリアル用の制御関数
    IEnumerator StartToturialHurdleUpdate()
    {
        // Level.MakeTutorialBlock is called before the four tutorial rises, which take their rows
        // from Level.TutorialLineReturn. Tutorial_Flag is set first so the tutorial drag limits
        // apply as soon as PLAY is reached. Unlike the normal start, this path never runs
        // AllClearAgain.
        Level.MakeTutorialBlock();
        Tutorial_Flag = true;
        yield return StartCoroutine(TutorialHurdleUpdate());
        yield return StartCoroutine(TutorialHurdleUpdate());
        yield return StartCoroutine(TutorialHurdleUpdate());
        yield return StartCoroutine(TutorialHurdleUpdate());

        yield return StartCoroutine(DeleteRowAgain());//行消去アクション関数
        // Relies on the tutorial rows leaving a tile at cell (5,1) after clearing; the block that
        // owns it gets the Tuto_light guide.
        grid[5, 1].parent.parent.Find("Tuto_light").gameObject.SetActive(true);//チュートリアル中のプレイヤー操作補助

        CURRENT_STATE = MysteryCircle_GAME_STATE.PLAY;
    }

    // ブロックがリリースされた際に動く関数で、BlockBreak関数や、HurdleUpdate関数、DeleteRow関数、
    //WarningCheck関数等々が走る
    IEnumerator BlockSetup()
    {
        // WATING keeps Controller from taking new grabs and makes Item_Magnetic return, until this
        // turn sets PLAY or FINISH.
        CURRENT_STATE = MysteryCircle_GAME_STATE.WATING;              //制御用ステイトマシンの状態変更
        // Saved so the end of the turn can tell whether any row was cleared, which decides whether
        // the combo survives.
        int _before_combo_counter = ComboCounter;
        //ここでブロックの変化処理を加えている
        if (SelectBlock.transform.position.x != FirstBlockPoint.x)
        {
            for (int i = 0; i < SelectBlock.GetComponent<MysteryCircle_BrokenEffect>().block_type; i++)
            {
                grid[(int)(FirstBlockPoint.x + i), (int)FirstBlockPoint.y] = null;    //ブロックの種類によって背景に補填する数を調整
            }
            foreach (Transform children in SelectBlock.transform.Find("Blocks"))
            {
                Vector2 _roundedPos = Round(children.position);
                // Tiles rounding to a row at or above gridHeight are not written, which keeps the
                // index inside the array.
                if (_roundedPos.y < gridHeight)
                {
                    grid[(int)_roundedPos.x, (int)_roundedPos.y] = children;            //Y領域内だった場合に実行
                }
            }
        }


        //列消去処理をしている関数
        //関節的な解消の場合はComboに数値を追加してから列消去を行う
        yield return StartCoroutine(DeleteRowAgain());

        // Rows added per tutorial move: one after move 0, three after move 1, and six tutorial
        // rows plus two normal ones after move 2. Move 3 adds none.
        if (Tutorial_Flag)
        {
            if (Tutorial_Turn_Counter == 0)
            {
                yield return StartCoroutine(TutorialHurdleUpdate());
            }
            else if (Tutorial_Turn_Counter == 1)
            {
                yield return StartCoroutine(TutorialHurdleUpdate());
                yield return StartCoroutine(TutorialHurdleUpdate());
                yield return StartCoroutine(TutorialHurdleUpdate());
            }
            else if (Tutorial_Turn_Counter == 2)
            {
                yield return StartCoroutine(TutorialHurdleUpdate());
                yield return StartCoroutine(TutorialHurdleUpdate());
                yield return StartCoroutine(TutorialHurdleUpdate());
                yield return StartCoroutine(TutorialHurdleUpdate());
                yield return StartCoroutine(TutorialHurdleUpdate());
                yield return StartCoroutine(TutorialHurdleUpdate());
                yield return StartCoroutine(HurdleUpdate());
                yield return StartCoroutine(HurdleUpdate());
            }

        }
        else
        {
            // A normal turn always adds exactly one row from below.
            yield return StartCoroutine(HurdleUpdate()); //ハードル増加処理を実行
        }

        // The second DeleteRowAgain catches rows completed by the rise, including the newly
        // inserted row 0.
        yield return StartCoroutine(DeleteRowAgain());//列消去処理を実行

        //DeleteRow関数の後に全消しされていない場合はここで全消し関数を起こす
        if (!Tutorial_Flag)
        {
            yield return StartCoroutine(AllClearAgain());
        }

        // The combo carries over only when this turn cleared at least one row. A combo of 3 that
        // clears two more rows ends the turn at 5; a turn at 5 that clears nothing drops it to 0.
        if (_before_combo_counter >= ComboCounter)
        {
            ComboCounter = 0;
        }

        // Compares against the stored MysteryCircle_Entity.BestScore rather than the BestScore
        // field, because CountTo raises the field as the score climbs.
        if (MysteryCircle_Entity.BestScore < CurrentScore && !UI_BestTrophy.enabled)
        {
            UI_BestTrophy.enabled = true;
        }

        // Row 8 only turns on the warning; any tile in row 9 ends the game, as decided by
        // EndCheck.
        yield return StartCoroutine(WarningCheck());           //警告表記の確認関数を実行
        yield return StartCoroutine(EndCheck());                              //GameOverFlag = falseになるようにしてる
        // Clearing the selection here is what lets the next press through the mouse-down guard
        // once the state is back to PLAY.
        SelectBlock = null;
        FirstSelectPoint = Vector2.zero;
        FirstBlockPoint = Vector2.zero;
        SelectPointMax = gridWidth;
        SelectPointMin = 0;
        Delete_Line_Counter = 0;
        AllClearAgain_flag = false;


        //GameOverFlagがtrueの時ゲーム終了
        //falseの時ゲーム継続の処理の走る
        if (GameOverFlag)
        {
            // FINISH blocks input while EndAction shows the game-over screen or, after a continue,
            // the final one.
            CURRENT_STATE = MysteryCircle_GAME_STATE.FINISH;              //制御用ステイトマシンの状態変更
            StartCoroutine(EndAction());                                    //ゲーム終了
        }
        else
        {
            //コンボ数5以上で獲得
            if (ComboCounter >= 5 && Combo5_GetItem && !Tutorial_Flag)
            {
                yield return StartCoroutine("Item_Get_Magnetic_Act", 1);//1アイテム獲得処理
                Combo5_GetItem = false;
            }

            //コンボ数15以上で獲得
            if (ComboCounter >= 15 && Combo15_GetItem && !Tutorial_Flag)
            {
                yield return StartCoroutine("Item_Get_Magnetic_Act", 2);//2アイテム獲得処理
                Combo15_GetItem = false;
            }

            //コンボ数30以上で獲得
            if (ComboCounter >= 30 && Combo30_GetItem && !Tutorial_Flag)
            {
                yield return StartCoroutine("Item_Get_Magnetic_Act", 3);//3アイテム獲得処理
                Combo30_GetItem = false;
            }

            CURRENT_STATE = MysteryCircle_GAME_STATE.PLAY;              //制御用ステイトマシンの状態変更
        }

        //チュートリアル処理
        _before_combo_counter = 0;
        // Tutorial_Turn_Counter is raised after PLAY was set, so the next release is checked
        // against the next target column. Moves 1 to 3 light the block owning a fixed cell. After
        // the fourth move the magnet item is enabled in both Entity and PlayerPrefs, and
        // ReSetGame(true) moves on through StartGame.
        if (this.Tutorial_Flag)
        {
            Tutorial_Turn_Counter += 1;
            if (Tutorial_Turn_Counter == 1)
            {           //チュートリアル用操作補助の表示処理
                grid[0, 1].parent.parent.Find("Tuto_light").gameObject.SetActive(true);
            }
            else if (Tutorial_Turn_Counter == 2)
            {
                grid[2, 1].parent.parent.Find("Tuto_light").gameObject.SetActive(true);
            }
            else if (Tutorial_Turn_Counter == 3)
            {
                grid[6, 4].parent.parent.Find("Tuto_light").gameObject.SetActive(true);
            }
            else
            {
                MysteryCircle_Entity.IsItemMagneticAble = 10;
                PlayerPrefs.SetInt("IsItemMagneticAble", 10);
                ReSetGame(true);
            }
        }
    }

    //次のハードルのマス目とブロックを生成する関数
    IEnumerator HurdleUpdate()
    {
        // StartCoroutine runs HurdleRowsUp at once up to its first yield. By the time the next
        // line asks Level.LineReturn for a row, the grid shift and any row-0 insertion are already
        // done. The new row joins the end of the queue and is not raised this time; the 0.3 s wait
        // matches the rise tweens.
        StartCoroutine(HurdleRowsUp());//ハードルを上昇させる処理
        HurdleList.Add(Level.LineReturn(CurrentScore));
        yield return new WaitForSeconds(0.3f);
    }

    IEnumerator TutorialHurdleUpdate()
    {
        StartCoroutine(HurdleRowsUp());
        // Same rise as HurdleUpdate, but the row comes from Level.TutorialLineReturn, and
        // Tutorial_Counter counts how many rows were handed out.
        HurdleList.Add(Level.TutorialLineReturn());
        Tutorial_Counter++;
        yield return new WaitForSeconds(0.3f);
    }

    // 行が消されることで全部の行が全消しされているかチェックし代入
    IEnumerator AllClearAgain()
    {
        // Repeats refill, clear and check until AllClearHurdleUpdate adds nothing. That is, until
        // rows 0 and 1 each hold at least one tile, or a rise could not place a row because the
        // queue was short.
        AllClearAgain_flag = false;
        yield return StartCoroutine(AllClearHurdleUpdate());

        if (AllClearAgain_flag)
        {
            yield return StartCoroutine(DeleteRowAgain());
            yield return StartCoroutine(AllClearAgain());
        }
        yield return null;

    }

    IEnumerator AllClearHurdleUpdate()
    {
        // Both flags are measured before any rise. A fully cleared board therefore gets two rises.
        // If only row 1 is empty, one rise lifts row 0 into row 1 and inserts a new row 0.
        bool line1 = true;
        bool line2 = true;
        for (int x = 0; x < gridWidth; x++)
        {
            if (grid[x, 0] != null)
            {
                line1 = false;
            }

            if (grid[x, 1] != null)
            {
                line2 = false;
            }
        }

        if (line2)
        {

            AllClearAgain_flag = true;
            yield return StartCoroutine(HurdleUpdate());
        }

        if (line1)
        {
            AllClearAgain_flag = true;
            yield return StartCoroutine(HurdleUpdate());
        }
        yield return null;
    }

    //ブロックがマス目まで積みあがったことをチェックしてゲーム終了処理（例外あり）
    IEnumerator EndCheck()
    {
        // Any tile in row 9 means game over; the result goes into GameOverFlag, which BlockSetup
        // reads after this finishes.
        bool _gameover_flog = false;
        for (int x = 0; x < gridWidth; x++)
        {
            if (grid[x, 9] != null)
            {
                _gameover_flog = true;
                break;
            }
        }
        GameOverFlag = _gameover_flog;
        yield return null;
    }

    //ゲームオーバー時の実行される関数
    IEnumerator EndAction()
    {
        // EndAction runs after BlockSetup has set FINISH.
        UI_WarningArea.SetActive(false);             //ゲームオーバー時危険信号を非表示制御

        // The first game over, while IsContinue is still true, dims all blocks to 0.4 alpha. It
        // then calls screen_manager.GameOver with whether the score beat
        // MysteryCircle_Entity.BestScore and, in that case, writes the BestScore preference. After
        // a continue has been used, a second game over goes to GameFinal instead.
        if (IsContinue)
        {
            List<GameObject> _end_block_list = new List<GameObject>();         //ゲームオーバー時ブロック格納用リスト作成
            for (int h = 0; h < gridHeight; h++)
            {
                for (int w = 0; w < gridWidth; w++)
                {
                    if (grid[w, h] != null)
                    {
                        _end_block_list.Add(grid[w, h].parent.parent.gameObject);   //ブロックをリストに追加
                    }
                }
            }
            _end_block_list = _end_block_list.Distinct().ToList();      //ブロックのかぶりを削除
            for (int i = 0; i < _end_block_list.Count; i++)
            {
                _end_block_list[i].transform.Find("BlockImage").GetComponent<SpriteRenderer>().DOFade(0.4f, 0.5f).SetDelay(UnityEngine.Random.Range(0f, 0.5f));
            }

            UnityEngine.MonoBehaviour.print("GameOver游戏结束");          //ゲームオーバーの確認用
            if (CurrentScore > MysteryCircle_Entity.BestScore)
            {
                screen_manager.GameOver(true);         //スコア更新時に実行
                PlayerPrefs.SetInt("BestScore", CurrentScore);
            }
            else
            {
                screen_manager.GameOver(false);         //スコア更新がない場合に実行
            }
            yield return new WaitForSeconds(1.1f);
        }
        else
        {
            GameFinal();
        }
    }

    //ゲームオーバー時にコンティニューを選んだ場合の処理
    IEnumerator ContinueYesAction()
    {
        // IsContinue is set to false so any later game over skips this path; that allows only one
        // continue per game.
        IsContinue = false;                          //コンティニューを選択しているかのフラグ制御
        GameOverFlag = false;                        //ゲームオーバー制御用フラグ解除
        UI_WarningArea.SetActive(false);           //ゲームおーば時危険信号を非表示制御


        List<GameObject> _end_block_list = new List<GameObject>();         //ゲームオーバー時ブロック格納用リスト作成
        for (int h = 0; h < gridHeight; h++)
        {
            for (int w = 0; w < gridWidth; w++)
            {
                if (grid[w, h] != null)
                {
                    _end_block_list.Add(grid[w, h].parent.parent.gameObject);   //ブロックを格納リストに追加
                }
            }
        }

        _end_block_list = _end_block_list.Distinct().ToList();      //ブロックのかぶりを削除
        for (int i = 0; i < _end_block_list.Count; i++)
        {
            // Undoes the 0.4 dimming from EndAction, spread over random delays up to 0.5 s.
            _end_block_list[i].transform.Find("BlockImage").GetComponent<SpriteRenderer>().DOFade(1f, 0.5f).SetDelay(UnityEngine.Random.Range(0f, 0.5f));
        }
        yield return new WaitForSeconds(1f);

        List<GameObject> _delete_block_list = new List<GameObject>();      //ブロック削除用リスト作成

        // Every block with a tile in rows 2 to 7 is removed. Rows 0 and 1 stay. Blocks above row 7
        // are kept and fall onto what remains during the DeleteRowAgain at the end.
        for (int i = 0; i < gridWidth; i++)
        {
            //ブロックが一定以下の高さのものを削除用リストに格納
            if (grid[i, 2] != null) _delete_block_list.Add(grid[i, 2].parent.parent.gameObject);
            if (grid[i, 3] != null) _delete_block_list.Add(grid[i, 3].parent.parent.gameObject);
            if (grid[i, 4] != null) _delete_block_list.Add(grid[i, 4].parent.parent.gameObject);
            if (grid[i, 5] != null) _delete_block_list.Add(grid[i, 5].parent.parent.gameObject);
            if (grid[i, 6] != null) _delete_block_list.Add(grid[i, 6].parent.parent.gameObject);
            if (grid[i, 7] != null) _delete_block_list.Add(grid[i, 7].parent.parent.gameObject);
        }
        _delete_block_list = _delete_block_list.Distinct().ToList();    //ブロックのかぶりを削除

        MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(UnityEngine.Random.Range(1, 3));
        for (int i = 0; i < _delete_block_list.Count; i++)                    //削除用リストの_delete_blockの取得
        {
            // The grid cells of each removed block are cleared before the block is launched, so
            // the gravity pass that follows sees the space as empty.
            foreach (Transform _item_block in _delete_block_list[i].transform.Find("Blocks"))
            {                //子要素Blocksの子要素の移動処理
                Vector2 roundedPos = Round(_item_block.position);
                MysteryCircle_GameController.grid[(int)roundedPos.x, (int)roundedPos.y] = null;       //ブロックを格納
                _item_block.GetComponent<BoxCollider2D>().enabled = false;//BoxCollider2Dの削除
            }

            SpriteRenderer _block_sprite = _delete_block_list[i].transform.Find("BlockImage").GetComponent<SpriteRenderer>();
            SpriteRenderer _block_sprite_shadow = _delete_block_list[i].transform.Find("BlockShadow").GetComponent<SpriteRenderer>();
            _block_sprite.sortingOrder = 28;                //ブロックの描写順を上に
            _block_sprite_shadow.sortingOrder = 27;               //ブロック影の描写順を上に


            _block_sprite_shadow.gameObject.SetActive(true); //影を表示
            _delete_block_list[i].AddComponent<Rigidbody2D>();            //Rigidbody2Dコンポーネント追加
            _delete_block_list[i].GetComponent<Rigidbody2D>().gravityScale = 6;   //Rigidbody2Dの落下スケール調整（落下速度調整）
            _delete_block_list[i].GetComponent<Rigidbody2D>().AddForce(new Vector2(UnityEngine.Random.Range(-4f, 4f), UnityEngine.Random.Range(20f, 22f)), ForceMode2D.Impulse); //ブロックの落下制御
            _delete_block_list[i].GetComponent<Rigidbody2D>().AddTorque(UnityEngine.Random.Range(-10f, 10f), ForceMode2D.Impulse);//ブロックの回転制御

            _block_sprite.DOFade(0, 0.2f).SetEase(Ease.Linear).SetDelay(0.7f);              //ブロックのフェード調整
            _block_sprite_shadow.DOFade(0, 0.2f).SetEase(Ease.Linear).SetDelay(0.7f);       //ブロックのフェード調整
        }
        yield return new WaitForSeconds(0.5f);
        // Gravity and any newly full rows are settled before PLAY unlocks input again.
        yield return StartCoroutine(DeleteRowAgain());//列消去アクション関数
        CURRENT_STATE = MysteryCircle_GAME_STATE.PLAY;              //制御用ステイトマシンの状態変更
    }

    //コンティニューを実行する関数
    public void DoContinue()
    {
        // Public entry for the continue choice; the board work happens in ContinueYesAction.
        StartCoroutine(ContinueYesAction());
    }

    //ゲームを最終クリアした時の制御関数
    public void GameFinal()
    {
        // Public entry for the final result; EndAction also calls it after a second game over.
        StartCoroutine(GameFinalActive());
    }

    IEnumerator GameFinalActive()
    {
        // Resets every block to full alpha to undo the game-over dimming, disables the colliders,
        // and launches the blocks top row first, as the restart effect does.
        List<GameObject> _all_block = new List<GameObject>();
        for (int h = 0; h < gridHeight; h++)
        {
            for (int w = 0; w < gridWidth; w++)
            {
                if (grid[w, h] != null)
                {
                    _all_block.Add(grid[w, h].parent.parent.gameObject); //リストに追加
                    grid[w, h].GetComponent<BoxCollider2D>().enabled = false;//BoxCollider2Dの削除
                    grid[w, h].parent.parent.Find("BlockImage").GetComponent<SpriteRenderer>().DOFade(1, 0f);
                }
            }
        }
        _all_block = _all_block.Distinct().ToList(); //ブロックの重複を削除

        MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(UnityEngine.Random.Range(1, 3));
        for (int i = _all_block.Count - 1; i >= 0; i--)
        {
            SpriteRenderer _block_sprite = _all_block[i].transform.Find("BlockImage").GetComponent<SpriteRenderer>();
            SpriteRenderer _block_sprite_shadow = _all_block[i].transform.Find("BlockShadow").GetComponent<SpriteRenderer>();
            _block_sprite.sortingOrder = 28;               //ブロックの描写順を上に
            _block_sprite_shadow.sortingOrder = 27;               //ブロック影の描写順を上に

            _block_sprite_shadow.gameObject.SetActive(true); //影を表示
            _all_block[i].AddComponent<Rigidbody2D>();            //Rigidbody2Dコンポーネント追加
            _all_block[i].GetComponent<Rigidbody2D>().gravityScale = 6;   //Rigidbody2Dの落下スケール調整（落下速度調整）
            _all_block[i].GetComponent<Rigidbody2D>().AddForce(new Vector2(UnityEngine.Random.Range(-4f, 4f), UnityEngine.Random.Range(20f, 22f)), ForceMode2D.Impulse); //ブロックの落下制御
            _all_block[i].GetComponent<Rigidbody2D>().AddTorque(UnityEngine.Random.Range(-10f, 10f), ForceMode2D.Impulse);//ブロックの回転制御

            _block_sprite.DOFade(0, 0.2f).SetEase(Ease.Linear).SetDelay(0.7f);              //ブロックのフェード調整
            _block_sprite_shadow.DOFade(0, 0.2f).SetEase(Ease.Linear).SetDelay(0.7f);       //ブロックのフェード調整
            yield return new WaitForSeconds(0.05f);
            if (i % 4 == 0)
            {
                MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(UnityEngine.Random.Range(1, 3));
            }
        }
        yield return new WaitForSeconds(0.9f);
        // The result screen is told the score is a new best only when it beats a stored best other
        // than 0. In either case Entity.CurrentScore is written, and a higher score also updates
        // Entity.BestScore and the BestScore preference.
        if (CurrentScore > MysteryCircle_Entity.BestScore)
        {
            if (MysteryCircle_Entity.BestScore == 0)
            {
                screen_manager.GameOver(false);         //スコア更新がない場合に実行
            }
            else
            {
                screen_manager.GameOver(true);         //スコア更新時に実行
            }
            MysteryCircle_Entity.CurrentScore = CurrentScore;
            MysteryCircle_Entity.BestScore = CurrentScore;
            PlayerPrefs.SetInt("BestScore", CurrentScore);
        }
        else
        {
            MysteryCircle_Entity.CurrentScore = CurrentScore;
            screen_manager.GameOver(false);         //スコア更新がない場合に実行
        }
    }

    // 危険地帯に通常のブロックがあるか否かを判定する関数
    IEnumerator WarningCheck()
    {
        // Any tile in row 8, one below the game-over row, turns on the warning area.
        bool _warning_flog = false;
        for (int x = 0; x < gridWidth; x++)
        {
            if (grid[x, 8] != null)
            {
                _warning_flog = true;
                break;
            }
        }
        UI_WarningArea.SetActive(_warning_flog);

        // The magnet button plays its alert animation only when a magnet is held and the warning
        // is on; otherwise it returns to Default.
        if (Item_Magnetic_Total > 0 && _warning_flog)
        {
            UI_Magnetic_Item_Btn.GetComponent<Animator>().Play("BtnItemMagetic2");            //アイテムマグネットボタン親ブロック制御
        }
        else
        {
            UI_Magnetic_Item_Btn.GetComponent<Animator>().Play("Default");            //アイテムマグネットボタン親ブロック制御
        }

        yield return null;
    }

    // 列消去後にブロックを下段にスライドさせる関数
    IEnumerator BlockDownSetup()
    {
        // Gravity pass. Rows are processed from the bottom up, so lower blocks settle first and
        // upper blocks can land on them in the same pass. _counter counts how many blocks moved.
        int _counter = 0;
        for (int height = 0; height < gridHeight; height++)
        {
            if (height != 0)
            {
                Transform _grid_before_block_object = null;
                for (int width = 0; width < gridWidth; width++)
                {
                    // Cells of one block sit next to each other in a row. Comparing with the last
                    // root seen in this row makes each block drop once, from its leftmost tile.
                    if ((grid[width, height] != null) && (_grid_before_block_object != grid[width, height].parent.parent))
                    {
                        _grid_before_block_object = grid[width, height].parent.parent;
                        bool _bl = true;
                        int _counter_ = 0;
                        // The drop distance is the number of rows below in which every tile column
                        // is empty. A block in row 3 with rows 2 and 1 empty and row 0 occupied
                        // under one of its tiles drops 2, to row 1.
                        for (int j = height; j >= 1; j--)
                        {
                            foreach (Transform item in grid[width, height].parent)
                            { //ブロックの分だけ繰り返す
                              //ここでblockはchildren　parentはblocksとなっている
                                Vector2 _roundedPos = Round(item.position);
                                if (grid[(int)_roundedPos.x, j - 1] != null)
                                {
                                    _bl = false;
                                    break;
                                }
                            }
                            if (!_bl) break;
                            _counter_++;
                        }

                        if (_counter_ > 0)
                        {
                            // DOMoveY only starts the tween; the tiles keep their old positions
                            // until the tween updates. The grid rewrite below can therefore still
                            // read each tile's current row from its rounded position, clear it,
                            // and store the tile at the new row.
                            grid[width, height].parent.parent.DOMoveY((height - _counter_), 0.3f).SetEase(anicurve); //0.3秒かけて移動
                            _counter += 1;
                            foreach (Transform _item_block in grid[width, height].parent)
                            { 
                                Vector2 _roundedPos = Round(_item_block.position);
                                grid[(int)_roundedPos.x, (int)_roundedPos.y] = null;        //Blocksを一度格納しなおしている
                                grid[(int)_roundedPos.x, height - _counter_] = _item_block; //Blocksの格納空間曖昧さの解消
                            }
                        }
                    }
                }
            }
        }

        // The 0.3 s wait, the same length as the fall tween, only happens when something fell, so
        // a pass with no movement costs no time.
        if (_counter > 0)
        {
            yield return new WaitForSeconds(0.3f);
        }
        yield return null;
    }

    // 列が消された後にタイルを消去処理する関数
    IEnumerator DeleteRow()
    {
        // One clearing pass. It finds full rows, collects their blocks and any bomb blast, then
        // removes, damages or detonates them and adds the score.
        List<GameObject> _delete_obj = new List<GameObject>();          //消去するブロック格納用リスト作成
        List<int> _delete_line_pos_y = new List<int>();                 //ブロックの列を格納用リスト作成
        for (int y = 0; y < gridHeight; y++)
        {
            // Each full row adds 1 to both Delete_Line_Counter and ComboCounter, so clearing two
            // rows in one pass raises the combo by 2.
            if (IsFullRowAt(y))
            {
                Delete_Line_Counter += 1;                                      //上段処理用のカウンターに＋１
                ComboCounter += 1;                                        //Combo回数に＋１
                _delete_line_pos_y.Add(y);                                              //下記のスコアの実装のため
                // Neighbouring cells of one block share a root, so comparing with the previous
                // root adds each block of the row once.
                GameObject _before = null;
                for (int x = 0; x < gridWidth; x++)
                {
                    if (grid[x, y].transform.parent.parent.gameObject != _before)
                    {
                        _before = grid[x, y].transform.parent.parent.gameObject;
                        _delete_obj.Add(grid[x, y].transform.parent.parent.gameObject);
                        // A bomb in a cleared row marks only the blocks directly above and below
                        // each of its tiles. Left and right neighbours are added only later, by
                        // BombBlockFinder, for bombs reached through the chain.
                        if (grid[x, y].transform.parent.parent.GetComponent<MysteryCircle_BrokenEffect>().bomb_block)
                        {//爆弾ブロックチェック　trueの場合、上下のブロックを格納する
                            foreach (Transform _item_block in grid[x, y].transform.parent)
                            {
                                Vector2 _roundedPos = Round(_item_block.position);
                                if (_roundedPos.y < (gridHeight - 1) && grid[(int)_roundedPos.x, (int)_roundedPos.y + 1] != null)
                                {
                                    DeleteBombBlock.Add(grid[(int)_roundedPos.x, (int)_roundedPos.y + 1].transform.parent.parent.gameObject);
                                }

                                if (_roundedPos.y > 0 && grid[(int)_roundedPos.x, (int)_roundedPos.y - 1] != null)
                                {
                                    DeleteBombBlock.Add(grid[(int)_roundedPos.x, (int)_roundedPos.y - 1].transform.parent.parent.gameObject);
                                }
                            }
                        }
                    }
                }
            }
        }

        // The blast set is worked out before anything is removed, so BombBlockFinder still sees
        // the full grid when it looks for neighbours.
        if (DeleteBombBlock.Count > 0)
        {
            BombBlockFinder();
        }

        // Blocks spanning several full rows were collected once per row, so duplicates are removed
        // before scoring.
        _delete_obj = _delete_obj.Distinct().ToList();                         //消去するブロックの重複を削除
        DeleteBombBlockAll = DeleteBombBlockAll.Distinct().ToList();                  //爆弾ブロックと消されるブロックの重複性をなくす
        if (_delete_obj.Count > 0)
        {
            //スコア算定
            int _score = 0;
            bool _stone_sound = false;
            for (int i = 0; i < _delete_obj.Count; i++)
            {
                // Drops any blast entry that is also being cleared by the row, so a block is not
                // handled in both phases. DeleteBombBlockAll was made distinct just above, so each
                // row block matches at most one entry.
                for (int j = 0; j < DeleteBombBlockAll.Count; j++)
                {
                    if (_delete_obj[i] == DeleteBombBlockAll[j])
                    {
                        DeleteBombBlockAll.RemoveAt(j);
                    }
                }


                if (_delete_obj[i] != null)
                {
                    MysteryCircle_BrokenEffect _b = _delete_obj[i].GetComponent<MysteryCircle_BrokenEffect>();
                    SpriteRenderer _block_sprite = _delete_obj[i].transform.Find("BlockImage").GetComponent<SpriteRenderer>();
                    SpriteRenderer _block_sprite_shadow = _delete_obj[i].transform.Find("BlockShadow").GetComponent<SpriteRenderer>();

                    // A hard block with hits left stays in grid: its animation plays, its sprite
                    // changes and its counter falls by 1. With a counter of 2 it survives two
                    // clears and leaves on the third. The other blocks in its row are still
                    // removed, so that row does not stay full.
                    if (_b.hard_block && _b.hard_block_break_counter > 0)
                    {
                        _stone_sound = true;
                        _delete_obj[i].transform.Find("BlockImage").GetComponent<Animator>().Play("BlockImage");
                        _block_sprite.sprite = Hard_image_second[_b.block_type - 1];
                        _b.hard_block_break_counter--;
                    }
                    else if (_b.bomb_block == true)
                    {
                        DeleteBombBlockAll.Add(_delete_obj[i]);
                    }
                    else
                    {
                        // A normal block is removed from grid and its colliders are disabled
                        // before the launch, so the next gravity pass treats the space as empty.
                        foreach (Transform _item_block in _delete_obj[i].transform.Find("Blocks"))
                        {
                            Vector2 roundedPos = Round(_item_block.position);
                            grid[(int)roundedPos.x, (int)roundedPos.y] = null;
                            _item_block.GetComponent<BoxCollider2D>().enabled = false;//BoxCollider2Dの削除
                        }

                        _block_sprite.sortingOrder = 28;               //ブロックの描写順を上に
                        _block_sprite_shadow.sortingOrder = 27;               //ブロック影の描写順を上に


                        _block_sprite_shadow.gameObject.SetActive(true); //影を表示
                        _delete_obj[i].AddComponent<Rigidbody2D>();            //Rigidbody2Dコンポーネント追加
                        _delete_obj[i].GetComponent<Rigidbody2D>().gravityScale = 6;   //Rigidbody2Dの落下スケール調整（落下速度調整）
                        _delete_obj[i].GetComponent<Rigidbody2D>().AddForce(new Vector2(UnityEngine.Random.Range(-4f, 4f), UnityEngine.Random.Range(20f, 25f)), ForceMode2D.Impulse); //ブロックの落下制御
                        _delete_obj[i].GetComponent<Rigidbody2D>().AddTorque(UnityEngine.Random.Range(-10f, 10f), ForceMode2D.Impulse);//ブロックの回転制御

                        _block_sprite.DOFade(0, 0.2f).SetEase(Ease.Linear).SetDelay(0.7f);              //ブロックのフェード調整
                        _block_sprite_shadow.DOFade(0, 0.2f).SetEase(Ease.Linear).SetDelay(0.7f);       //ブロックのフェード調整

                        //ブロック列よりコンボ数が大きい場合に実行
                        if (ComboCounter > 1)
                        {
                            _score += _delete_obj[i].GetComponent<MysteryCircle_BrokenEffect>().block_type * ComboCounter;
                        }
                        else
                        {
                            _score += _delete_obj[i].GetComponent<MysteryCircle_BrokenEffect>().block_type;
                        }
                    }
                }
            }
            MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(UnityEngine.Random.Range(1, 3));
            if (_stone_sound) MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(5);  //音制御

            // Combo sounds play only from the second cleared row of a chain on.
            if (ComboCounter > 1)
            {
                ComboAction(ComboCounter);
            }

            if (_score > 0)
            {
                ScoreAction(_score);                                        //Mysteryコントロールスコア記録処理
                ScoreCountTo(_score);                                       //Mysteryコントロールスコア記録用UIの項目変更
            }

            // The 0.3 s wait matches the CountTo duration before the blast phase or the next
            // gravity pass.
            yield return new WaitForSeconds(0.3f);

        }

        // Blast phase. Every marked block shows its BombEffect, then after 0.7 s each one is
        // damaged, exploded or launched according to its type.
        if (DeleteBombBlockAll.Count > 0)//爆弾ブロック消去処理
        {
            int _bomb_score = 0;
            bool _stone_sound = false;
            DeleteBombBlockAll = DeleteBombBlockAll.Distinct().ToList();//重複した表記の削除
            for (int j = 0; j < DeleteBombBlockAll.Count; j++)
            {
                if (DeleteBombBlockAll[j] != null)
                {
                    DeleteBombBlockAll[j].transform.Find("BombEffect").gameObject.SetActive(true);                //爆弾エフェクトを表示
                }
            }
            MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(3);                   //音制御
            yield return new WaitForSeconds(0.7f);

            if (DeleteBombBlockAll.Count > 1)
            {
                MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(UnityEngine.Random.Range(1, 3));
            }

            for (int j = 0; j < DeleteBombBlockAll.Count; j++)
            {
                if (DeleteBombBlockAll[j] != null)
                {
                    MysteryCircle_BrokenEffect _b = DeleteBombBlockAll[j].GetComponent<MysteryCircle_BrokenEffect>();
                    SpriteRenderer _block_sprite = DeleteBombBlockAll[j].transform.Find("BlockImage").GetComponent<SpriteRenderer>();
                    SpriteRenderer _block_sprite_shadow = DeleteBombBlockAll[j].transform.Find("BlockShadow").GetComponent<SpriteRenderer>();

                    DeleteBombBlockAll[j].transform.Find("BombEffect").gameObject.SetActive(false);                //爆弾エフェクトを非表示
                    if (_b.hard_block && _b.hard_block_break_counter > 0)
                    {
                        _stone_sound = true;
                        DeleteBombBlockAll[j].transform.Find("BlockImage").GetComponent<Animator>().Play("BlockImage");
                        _block_sprite.sprite = Hard_image_second[_b.block_type - 1];
                        _b.hard_block_break_counter--;
                    }
                    else if (_b.bomb_block)
                    {
                        foreach (Transform _item_block in DeleteBombBlockAll[j].transform.Find("Blocks"))
                        {
                            Vector2 roundedPos = Round(_item_block.position);
                            grid[(int)roundedPos.x, (int)roundedPos.y] = null;
                        }
                        _block_sprite.DOFade(0, 0.5f);
                        DeleteBombBlockAll[j].transform.Find("FxFire").gameObject.SetActive(true);
                        Destroy(DeleteBombBlockAll[j].gameObject, 0.5f);
                    }
                    else
                    {
                        foreach (Transform _item_block in DeleteBombBlockAll[j].transform.Find("Blocks"))
                        {
                            Vector2 roundedPos = Round(_item_block.position);
                            grid[(int)roundedPos.x, (int)roundedPos.y] = null;
                            _item_block.GetComponent<BoxCollider2D>().enabled = false;
                        }
                        _block_sprite.sortingOrder = 25;               //ブロックの描写順を上に
                        _block_sprite_shadow.sortingOrder = 24;               //ブロック影の描写順を上に


                        _block_sprite_shadow.gameObject.SetActive(true); //影を表示
                        DeleteBombBlockAll[j].AddComponent<Rigidbody2D>();            //Rigidbody2Dコンポーネント追加
                        DeleteBombBlockAll[j].GetComponent<Rigidbody2D>().gravityScale = 6;   //Rigidbody2Dの落下スケール調整（落下速度調整）
                        DeleteBombBlockAll[j].GetComponent<Rigidbody2D>().AddForce(new Vector2(UnityEngine.Random.Range(-4f, 4f), UnityEngine.Random.Range(20f, 22f)), ForceMode2D.Impulse); //ブロックの落下制御
                        DeleteBombBlockAll[j].GetComponent<Rigidbody2D>().AddTorque(UnityEngine.Random.Range(-10f, 10f), ForceMode2D.Impulse);//ブロックの回転制御

                        _block_sprite.DOFade(0, 0.2f).SetEase(Ease.Linear).SetDelay(0.7f);              //ブロックのフェード調整
                        _block_sprite_shadow.DOFade(0, 0.2f).SetEase(Ease.Linear).SetDelay(0.7f);       //ブロックのフェード調整

                        //ブロック列よりコンボ数が大きい場合に実行
                        if (ComboCounter > 1)
                        {
                            _bomb_score += DeleteBombBlockAll[j].GetComponent<MysteryCircle_BrokenEffect>().block_type * ComboCounter;
                        }
                        else
                        {
                            _bomb_score += DeleteBombBlockAll[j].GetComponent<MysteryCircle_BrokenEffect>().block_type;
                        }
                    }
                }
            }

            if (_stone_sound) MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(5);  //音制御
            // The camera shake and the blast sound play once per pass, however many blocks the
            // blast reached.
            camera_animator.Play("CameraShake");//カメラアニメーション
            MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(4);                   //音制御
            UnityEngine.MonoBehaviour.print("炸弹");
            if (_bomb_score > 0)
            {
                ScoreAction(_bomb_score);                                        //Mysteryコントロールスコア記録処理
                ScoreCountTo(_bomb_score);                                       //Mysteryコントロールスコア記録用UIの項目変更
            }
        }
        // Both blast lists are emptied so the next DeleteRow pass starts with no leftover targets.
        DeleteBombBlock.Clear();
        DeleteBombBlockAll.Clear();
        yield return null;
    }


    //爆弾ブロックの消去範囲決めの実装
    private void BombBlockFinder()
    {
        // Moves the frontier into DeleteBombBlockAll, skipping a block that repeats the entry just
        // before it. Any bomb among the new entries is remembered so its neighbours can be added.
        if (DeleteBombBlock.Count > 0)
        {
            GameObject _before = null;
            List<GameObject> _detect_bomb = new List<GameObject>();
            for (int i = 0; i < DeleteBombBlock.Count; i++)
            {
                if (_before != DeleteBombBlock[i])
                {
                    _before = DeleteBombBlock[i];
                    DeleteBombBlockAll.Add(DeleteBombBlock[i]); //DeleteBombBlockに登録している順に、DeleteBombBlockAllに更新する
                    if (DeleteBombBlock[i].GetComponent<MysteryCircle_BrokenEffect>().bomb_block)
                    { //検索してそれが爆弾ブロックだったらトリガーフラグを立てる
                        _detect_bomb.Add(DeleteBombBlock[i]);
                    }
                }
            }
            DeleteBombBlock.Clear();                                          //爆弾ブロックによって消されるブロックの記録を初期化

            // Each newly reached bomb marks the blocks above, below, left and right of every one
            // of its tiles, unless they are already in DeleteBombBlockAll. The range tests keep
            // the lookups inside the grid.
            if (_detect_bomb.Count > 0)
            {
                for (int i = 0; i < _detect_bomb.Count; i++)
                {
                    foreach (Transform _item_block in _detect_bomb[i].transform.Find("Blocks"))
                    {
                        Vector2 _roundedPos = Round(_item_block.position);
                        if (_roundedPos.y < (gridHeight - 1) && grid[(int)_roundedPos.x, (int)_roundedPos.y + 1] != null)
                        {
                            GameObject _up_block = grid[(int)_roundedPos.x, (int)_roundedPos.y + 1].transform.parent.parent.gameObject;
                            if (DeleteBombBlockAll.Find(game => _up_block == game) == null)
                            {
                                DeleteBombBlock.Add(_up_block);  //ブロックの書き込みを行う
                            }
                        }

                        if (_roundedPos.y > 0 && grid[(int)_roundedPos.x, (int)_roundedPos.y - 1] != null)
                        {
                            GameObject _down_block = grid[(int)_roundedPos.x, (int)_roundedPos.y - 1].transform.parent.parent.gameObject;
                            if (DeleteBombBlockAll.Find(game => _down_block == game) == null)
                            {
                                DeleteBombBlock.Add(_down_block);
                            }
                        }

                        if (_roundedPos.x > 0 && grid[(int)_roundedPos.x - 1, (int)_roundedPos.y] != null)
                        {
                            GameObject _left_block = grid[(int)_roundedPos.x - 1, (int)_roundedPos.y].transform.parent.parent.gameObject;
                            if (DeleteBombBlockAll.Find(game => _left_block == game) == null)
                            {
                                DeleteBombBlock.Add(_left_block);
                            }
                        }

                        if (_roundedPos.x < (gridWidth - 1) && grid[(int)_roundedPos.x + 1, (int)_roundedPos.y] != null)
                        {
                            GameObject _right_block = grid[(int)_roundedPos.x + 1, (int)_roundedPos.y].transform.parent.parent.gameObject;
                            if (DeleteBombBlockAll.Find(game => _right_block == game) == null)
                            {
                                DeleteBombBlock.Add(_right_block);
                            }
                        }
                    }
                }
            }
        }

        // Recursion ends when a pass adds no new block. Every frontier entry goes into
        // DeleteBombBlockAll, and only blocks not yet in it can re-enter the frontier, so the set
        // only grows over a finite board.
        if (DeleteBombBlock.Count > 0)                                        //もし爆弾ブロックで消す場所がまだあれば再帰でこの関数が動く
        {
            BombBlockFinder();
        }
    }

    //消去後に再度行が消えたかのチェックしてブロックの行移動処理を行ったら、再度ブロック消去処理を行うための関数
    IEnumerator DeleteRowAgain()
    {
        // Zeroed before the pass so the test below sees only rows cleared by this round. Gravity
        // runs before every clear, so blocks left hanging by the previous clear fall and may
        // complete new rows, which chains the combo.
        Delete_Line_Counter = 0;
        yield return StartCoroutine(BlockDownSetup());

        yield return StartCoroutine(DeleteRow());
        if (Delete_Line_Counter > 0)
        {
            yield return StartCoroutine(DeleteRowAgain());
        }
        yield return null;
    }

    //下段の（上段で消えた行より）行に隙間ができないようにブロックを上段に1つずらす処理
    IEnumerator MoveAllRowsUp()
    {
        // Walking from the top row down means each tile is moved to y + 1 before the row below is
        // handled. This keeps a tile from being moved twice in one call.
        for (int y = gridHeight - 1; y >= 0; y--)                       //ブロックの行数分処理を繰り返し
        {
            Transform _grid_before_block_object = null;
            for (int x = 0; x < gridWidth; x++)
            {
                if (grid[x, y] != null)
                {
                    // Later tiles of an already-handled block only move their grid entry; the
                    // DOMove one unit up is started once per block, from its first tile.
                    if (_grid_before_block_object == grid[x, y].parent.parent)
                    { //カレントオブジェクトが1つ上と同じ場合の処理
                        grid[x, y + 1] = grid[x, y];                            //格納
                        grid[x, y] = null;
                    }
                    else
                    {
                        _grid_before_block_object = grid[x, y].parent.parent;
                        grid[x, y + 1] = grid[x, y];                            //格納
                        grid[x, y] = null;

                        Transform _item_trans = _grid_before_block_object;
                        _item_trans.DOMove(_item_trans.position + new Vector3(0, 1, 0), 0.3f);  //0.3で移動させる
                    }
                }
            }
        }

        yield return new WaitForSeconds(0.3f);//列消去処理前に下段のやっていることを0.3秒待つ
    }

    //ゲーム開始時もしくはタイル消去後に下段に隙間ができないように次段ハードルをスライドさせる処理
    IEnumerator HurdleRowsUp()
    {
        StartCoroutine(MoveAllRowsUp());
        // With fewer than two rows queued, nothing enters the board, and the queue only grows by
        // the row HurdleUpdate adds afterwards.
        if (HurdleList.Count >= 2)
        {
            for (int i = 0; i < HurdleList[0].Count; i++)
            {
                // The head row's tiles are written into row 0 by their rounded x. This happens
                // after MoveAllRowsUp has already emptied row 0 synchronously, so no tile is
                // overwritten.
                foreach (Transform _item_block in HurdleList[0][i].transform.Find("Blocks"))
                {
                    Vector2 roundedPos = Round(_item_block.position);
                    if (roundedPos.y < gridHeight)
                    {
                        grid[(int)roundedPos.x, 0] = _item_block;            //移動先から掲示
                    }
                }
                // The head row starts at y -1 and rises to 0 over 0.3 s, in step with the board
                // rising by one.
                HurdleList[0][i].transform.position = new Vector3(HurdleList[0][i].transform.position.x, -1, 0);                //移動先へ計算とブロック高さ保持
                HurdleList[0][i].transform.DOMove(new Vector3(HurdleList[0][i].transform.position.x, 0, 0), 0.3f);    //Moveに合わせて移動
            }
            HurdleList.RemoveAt(0);                                                   //マス目とブロックを生成する関数
        }
        // The rows still queued rise by one as well, keeping their distance below the board.
        for (int i = 0; i < HurdleList.Count; i++)
        {
            for (int j = 0; j < HurdleList[i].Count; j++)
            {
                HurdleList[i][j].transform.DOMove(HurdleList[i][j].transform.position + new Vector3(0, 1, 0), 0.3f);  //0.3で移動させる
            }
        }

        yield return new WaitForSeconds(0.3f);//列消去処理前に下段のやっていることを0.3秒待つ
    }

    //タイル消去軍（どこ、どの列をみるか）
    public bool IsFullRowAt(int y)
    {
        // A row counts as full only when all 8 cells are occupied; the first empty cell returns
        // false.
        for (int x = 0; x < gridWidth; x += 1)
        {
            if (grid[x, y] == null)
            {
                return false;
            }
        }
        numberOfRowsThisTurn += 1;
        return true;
    }

    //ブロックをスナップさせるために四捨五入して戻り値を変える処理
    public Vector2 Round(Vector2 pos)
    {
        // Turns a world position into grid indices. Exact halves go to the even integer, so 4.5
        // becomes 4 and 5.5 becomes 6.
        return new Vector2(Mathf.Round(pos.x), Mathf.Round(pos.y));
    }
    //ブロックをスナップさせるために切り上げて戻り値を変える処理
    public Vector2 Ceil(Vector2 pos)
    {
        // Rounds each axis up, so 2.1 becomes 3 and -0.5 becomes 0.
        return new Vector2(Mathf.Ceil(pos.x), Mathf.Ceil(pos.y));
    }
    //ブロックをスナップさせるために切り捨てて戻り値を変える処理
    public Vector2 Floor(Vector2 pos)
    {
        // Rounds each axis down, so 2.9 becomes 2 and -0.5 becomes -1.
        return new Vector2(Mathf.Floor(pos.x), Mathf.Floor(pos.y));
    }


    private void ComboAction(int count)
    {
        // Stops any tween with the ids Combo1 to Combo5 before the combo sound plays.
        DOTween.Kill("Combo1");
        DOTween.Kill("Combo2");
        DOTween.Kill("Combo3");
        DOTween.Kill("Combo4");
        DOTween.Kill("Combo5");

        // Reads the ComboCounter field, which is the value passed in by DeleteRow. Combos 2 to 9
        // map to sound indices 0 to 7, and any combo of 10 or more uses 9; a combo of 4 plays
        // index 2.
        if (ComboCounter < 10)
        {
            MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.ComboSound(ComboCounter - 2);                   //音制御
        }
        else
        {
            MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.ComboSound(9);                              //音制御
        }
    }

    private void ScoreAction(int count)
    {
        // Stops any tween with the ids SCORE1 to SCORE5.
        DOTween.Kill("SCORE1");
        DOTween.Kill("SCORE2");
        DOTween.Kill("SCORE3");
        DOTween.Kill("SCORE4");
        DOTween.Kill("SCORE5");
    }

    //Mysteryコントロールスコア記録用UIのテキスト変更
    //↑この下の表現は時間をかけながらどのようにカウントしていくかの処理をしています
    private void ScoreCountTo(int target)
    {
        // CountTo is stopped and started by name, because StopCoroutine with a string only stops
        // coroutines that were started with the string form. A new score therefore cancels the
        // running count animation.
        StopCoroutine("CountTo");
        StartCoroutine("CountTo", target);
    }

    private IEnumerator CountTo(int target)
    {
        // Counts the label from the current score to the current score plus target over 0.3 s.
        // From 10 with a target of 6, the label reads 13 halfway through, and CurrentScore becomes
        // 16 only when the loop ends.
        float duration = 0.3f;
        int start = CurrentScore;
        int point_num = CurrentScore + target;
        int end = 0;
        float timer = 0f;
        while (timer < duration)
        {
            float progress = timer / duration;

            end = (int)Mathf.Lerp(start, point_num, progress);
            UI_CurrentScore.text = end.ToString();

            // The best label follows the climbing number once it reaches BestScore, so a new
            // record shows while it is being counted.
            if (end >= BestScore)
            {
                UI_BestScore.text = end.ToString();
            }

            yield return null;
            timer += Time.deltaTime;
        }
        // CurrentScore and the BestScore field are only committed after the animation, and the
        // final value is written to the labels to replace any truncated in-between number.
        CurrentScore += target;
        if (CurrentScore >= BestScore)
        {
            BestScore = CurrentScore;
            UI_BestScore.text = CurrentScore.ToString();
        }
        UI_CurrentScore.text = CurrentScore.ToString();
    }


    //アイテムマグネットの処理
    public void Item_Magnetic()
    {
        // Public entry for the magnet button. It does nothing during a turn; otherwise it either
        // shows the explanation when no magnet is held or starts the magnet effect.
        if (CURRENT_STATE == MysteryCircle_GAME_STATE.WATING) return;//処理中は以下の処理に行かない

        List<GameObject> _block = new List<GameObject>();

        //盤面上のブロックとブロックがある行数を取得
        int _res_line = 0;
        // Collects each block on the board once; the magnet needs at least one block to act on.
        for (int h = 0; h < gridHeight; h++)
        {
            bool _flag = false;
            for (int w = 0; w < gridWidth; w++)
            {
                if (grid[w, h] != null)
                {
                    _flag = true;
                    _block.Add(grid[w, h].gameObject.transform.parent.parent.gameObject);
                }
            }
            if (_flag) _res_line += 1;
        }
        _block = _block.Distinct().ToList();                              //ブロックの重複を削除


        UI_Magnetic_Item_Btn.GetComponent<Animator>().Play("Default");            //アイテムマグネットボタン親ブロック制御
        // With no magnets, the button plays its refusal animation and the explanation image fades
        // in and out. Restarting Magnetic_Explain by name makes repeated taps start the fade from
        // the beginning.
        if (Item_Magnetic_Total <= 0)
        { //アイテムマグネットの個数が0だった際の処理
            MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(0);  //音制御
            UI_Magnetic_Item_Btn.GetComponent<Animator>().Play("BtnItemMagetic");            //アイテムマグネットボタン親ブロック制御
            StopCoroutine("Magnetic_Explain");
            StartCoroutine("Magnetic_Explain");
        }
        else
        {
            // An empty board keeps the magnet: the count is only lowered inside Item_Magnetic_Act,
            // which is never started here.
            if (_block.Count <= 0)
            {                            //リストカウントが0以下なら、マグネットアイテムを使用せずボタン状態を戻す
                UI_Magnetic_Item_Btn.GetComponent<Animator>().Play("BtnItemMagetic");            //アイテムマグネットボタン親ブロック制御
                return;
            }
            else
            {
                StartCoroutine("Item_Magnetic_Act");
            }
        }
    }

    IEnumerator Item_Magnetic_Act()
    {
        // WATING blocks grabs and further magnet taps until the effect ends with PLAY.
        CURRENT_STATE = MysteryCircle_GAME_STATE.WATING;              //制御用ステイトマシンの状態変更
        Item_Magnetic_Total -= 1;                                    //保持しているアイテムマグネットの合計数から1マイナス
        UI_Magnetic_Item_Btn.Find("ItemCounter").GetComponent<Text>().text = Item_Magnetic_Total.ToString(); //アイテムマグネットボタンの子要素であるItemCounterにItem_Magnetic_Totalを記載
        // When the last magnet is used, the lit button image fades out.
        if (Item_Magnetic_Total == 0)
        {   //保持しているアイテムマグネットの個数が0であれば
            UI_Magnetic_Item_Btn.Find("BtnItemMagetic_On").GetComponent<Image>().DOFade(0, 0.5f);//アイテムマグネットボタンの子要素であるBtnItemMagetic_Onを非表示
        }

        //ブロックを消去リストに格納
        List<GameObject> _block = new List<GameObject>();
        for (int h = 0; h < gridHeight; h++)
        {
            for (int w = 0; w < gridWidth; w++)
            {
                if (grid[w, h] != null)
                {
                    _block.Add(grid[w, h].gameObject.transform.parent.parent.gameObject);
                }
            }
        }
        _block = _block.Distinct().ToList();

        GameObject _choice_block = _block[UnityEngine.Random.Range(0, _block.Count)];//ブロックの選択決め

        // After the shuffle, the first five entries are taken. At most 5 random blocks are
        // removed, fewer when the board holds fewer.
        ShuffleGenericList_GameObj(_block);                                                           //_blockからランダムに指定個数抽出処理
        List<GameObject> _hide_block = new List<GameObject>();

        for (int i = 0; i < _block.Count; i++)
        {
            if (i > 4) break;
            _hide_block.Add(_block[i]);
        }

        MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(20);//演出に合わせて音制御
        UI_Magnetic.position = UI_Magnetic_Item_Btn.position;
        UI_Magnetic.gameObject.SetActive(true);
        UI_Magnetic.DOScale(Vector3.one, 0.5f).SetEase(Ease.InOutBack);
        // The magnet icon flies from the button to world point (3.5, 7.75) over 1 s; the blocks
        // start to lift after 1 s in total.
        UI_Magnetic.DOMove(new Vector3(3.5f, 7.75f, 0f), 1f).SetEase(Ease.InOutBack);
        yield return new WaitForSeconds(0.4f);

        MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(18);//演出に合わせて音制御
        yield return new WaitForSeconds(0.6f);

        for (int i = 0; i < _hide_block.Count; i++)
        {
            // The chosen blocks leave grid before they move, so the gravity pass afterwards treats
            // their cells as empty. Trigger colliders let them pass through other colliders as
            // they fall under the new Rigidbody2D's gravity and shrink to half size, one block
            // every 0.1 s.
            foreach (Transform _item_block in _hide_block[i].transform.Find("Blocks"))
            {
                Vector2 roundedPos = Round(_item_block.position);
                MysteryCircle_GameController.grid[(int)roundedPos.x, (int)roundedPos.y] = null;
                _item_block.GetComponent<BoxCollider2D>().isTrigger = true;//BoxCollider2Dをトリガー化
            }

            _hide_block[i].AddComponent<Rigidbody2D>();            //Rigidbody2Dコンポーネント追加
            _hide_block[i].transform.Find("BlockImage").GetComponent<SpriteRenderer>().sortingOrder = 32;               //ブロックの描写順を上に
            _hide_block[i].transform.Find("BlockShadow").GetComponent<SpriteRenderer>().sortingOrder = 31;               //ブロック影の描写順を上に
            _hide_block[i].transform.Find("BlockShadow").gameObject.SetActive(true); //影を表示
            _hide_block[i].GetComponent<Rigidbody2D>().AddTorque(UnityEngine.Random.Range(-10f, 10f), ForceMode2D.Impulse);//ブロックの回転制御
            _hide_block[i].transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.5f);
            MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(19);                   //演出に合わせて音制御
            yield return new WaitForSeconds(0.1f);
        }

        yield return new WaitForSeconds(1f);
        MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(21);//演出に合わせて音制御

        // The magnet icon returns to the button while the blocks shrink to nothing over the same
        // second; they are destroyed after that.
        UI_Magnetic.DOMove(UI_Magnetic_Item_Btn.position, 1f).SetEase(Ease.InOutQuart);
        for (int i = 0; i < _hide_block.Count; i++)
        {
            _hide_block[i].transform.DOScale(Vector3.zero, 1f).SetEase(Ease.InBack);
        }
        UI_Magnetic.DOScale(Vector3.zero, 1f).SetEase(Ease.InBack);
        yield return new WaitForSeconds(1f);
        UI_Magnetic.gameObject.SetActive(false);
        for (int i = 0; i < _hide_block.Count; i++)
        {
            Destroy(_hide_block[i]);
        }
        // The follow-up is the same as at the end of a turn, but with no row added and no
        // game-over check: blocks above the gaps fall, full rows clear, empty bottom rows refill,
        // and the warning is re-evaluated.
        yield return StartCoroutine(DeleteRowAgain());
        yield return StartCoroutine(AllClearAgain());
        yield return StartCoroutine(WarningCheck());
        CURRENT_STATE = MysteryCircle_GAME_STATE.PLAY;
        yield return null;
    }

    public void Item_Get_Magnetic()
    {
        // Public entry that awards two magnets with the same animation that combo awards use.
        StartCoroutine("Item_Get_Magnetic_Act", 2);
    }

    IEnumerator Item_Get_Magnetic_Act(int add_num)
    {
        // Timeline of the award: the icon grows at a fixed point for 1 s, flies to the button in
        // about 1.2 s and shrinks. The count rises at about 2.2 s, and the counter text updates at
        // about 2.7 s.
        MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(16);                             //音制御

        UI_Magnetic_Get.position = new Vector3(3.6f, 4.65f, 0);          //アイテムマグネット獲得時UIの位置変更
        UI_Magnetic_Get.gameObject.SetActive(true);                                //アイテムマグネット獲得時UI表示
        UI_Magnetic_Get.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.5f).SetEase(Ease.InOutBack);           //アイテムマグネット獲得時UIのアニメーション
        yield return new WaitForSeconds(1f);

        UI_Magnetic_Get.DOMove(UI_Magnetic_Item_Btn.position, 1f).SetEase(Ease.InOutQuart);           //アイテムマグネット獲得時UIを所有しているアイテムマグネットUIに移動させる
        UI_Magnetic_Get.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 1f).SetEase(Ease.InOutQuart);           //アイテムマグネット獲得時UIのアニメーション

        yield return new WaitForSeconds(1.2f);
        UI_Magnetic_Get.DOScale(Vector3.zero, 0.5f);                                         //アイテムマグネット獲得時UIのアニメーション

        // The lit button image fades in only when the count goes up from 0, because it is already
        // visible when magnets are held.
        if (Item_Magnetic_Total == 0)
        {    //保持しているアイテムマグネットが0であれば

            UI_Magnetic_Item_Btn.Find("BtnItemMagetic_On").GetComponent<Image>().DOFade(1f, 0.5f);//アイテムマグネットボタンの子要素であるBtnItemMagetic_Onを表示
        }
        Item_Magnetic_Total += add_num;                                   //保持しているアイテムマグネットの個数に追加
        yield return new WaitForSeconds(0.2f);

        MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(17);                             //音制御

        yield return new WaitForSeconds(0.3f);
        UI_Magnetic_Get.gameObject.SetActive(false);                                        //アイテムマグネット獲得時UIを非表示

        UI_Magnetic_Item_Btn.Find("ItemCounter").GetComponent<Text>().text = Item_Magnetic_Total.ToString();       //アイテムマグネットボタンの子要素であるItemCounterに保持しているアイテムマグネットの個数を記載
    }

    IEnumerator Magnetic_Explain()
    {
        // Fades the explanation in over 0.5 s, holds it, and starts the 0.5 s fade out 1.5 s after
        // the start.
        UI_Magnetic_Explain.GetComponent<Image>().DOFade(1, 0.5f);
        yield return new WaitForSeconds(1.5f);
        UI_Magnetic_Explain.GetComponent<Image>().DOFade(0, 0.5f);
    }
    //リストをシャッフルするメソッド
    public void ShuffleGenericList_GameObj(List<GameObject> list)
    {
        // Fisher–Yates shuffle: each position n, from the last down to 1, swaps with a random
        // index from 0 to n. Lists with 0 or 1 entries are left as they are.
        System.Random _random = new System.Random();
        int n = list.Count;
        while (n > 1)
        {
            n--;
            int k = _random.Next(n + 1);
            GameObject temp = list[k];
            list[k] = list[n];
            list[n] = temp;
        }
    }

}//EndClass
