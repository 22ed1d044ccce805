/*
 * Coordinates a vertical shooter. Start fits the play area to the camera and schedules repeating
 * spawns for each enemy type; spawns do nothing until StartGame sets IsStartGame. Enemies,
 * explosions and bullets are pooled in lists: an inactive entry is reused before a new instance is
 * created under PerfabManager. Enemy and player scripts call back into AddScore, TransBoom,
 * BulletFire and GameOver.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The order matters, because enemy code treats every value up to Boss1 as a falling enemy.
/// </summary>
public enum PlaneWars_EnemyType
{
 Enemy1,
 Enemy2,
 Enemy3,
 Boss1,
 Boss2
}
/// <summary>
/// These names are also used as GameObject names, which is how bullets and hit checks tell the two
/// kinds apart.
/// </summary>
public enum PlaneWars_BullettType
{
 PlayerBullet,
 EnemyBullet
}
public class PlaneWars_GameManager : MonoBehaviour
{
    /// <summary>
    /// Holds half extents in x and y, which the other scripts use as the screen edges.
    /// </summary>
    public Rect PointRect;
    public SpriteRenderer BgSpriteRenderer;
    public bool IsStartGame;
    public UGUI_GameBase gameBase;
    public UGUI_MainBase mainBase;
    public UGUI_Settlement settlement;
    public int Score;
    public float BulletFlySpeed = 1;
    public Transform PerfabManager;
    public GameObject Enemy1;
    public GameObject Enemy2;
    public GameObject Enemy3;
    public GameObject Boss1;
    public GameObject Boss2;
    public List<GameObject> Enemy1List;
    public List<GameObject> Enemy2List;
    public List<GameObject> Enemy3List;
    public List<GameObject> Boss1List;
    public List<GameObject> Boss2List;
    public GameObject Boom;
    public List<GameObject> BoomList;
    public List<GameObject> BulletList;
    private void Start()
    {
        float _halfWidth = Camera.main.orthographicSize * 2 / Screen.height * Screen.width / 2;
        float _halfHeight = Camera.main.orthographicSize;
        PointRect = new Rect(_halfWidth, _halfHeight, 2 * _halfWidth, 2 * _halfHeight);
        BgSpriteRenderer.size = new Vector2(2 * _halfWidth, 2 * _halfHeight);
        // The arguments are the first delay and the repeat period in seconds; for example, Boss2
        // first appears after 60 seconds and then every 90.
        InvokeRepeating("CreatEnemy1", 1, 4f);
        InvokeRepeating("CreatEnemy2", 2, 8f);
        InvokeRepeating("CreatEnemy3", 3, 15f);
        InvokeRepeating("CreatBoss1", 15, 30f);
        InvokeRepeating("CreatBoss2", 60, 90f);
        gameBase.gameObject.SetActive(true);
        mainBase.gameObject.SetActive(true);
        mainBase.MyDelegate += StartGame;
        gameBase.SetValueText(0, "0", true);
    }
    public void StartGame()
    {
        IsStartGame = true;
    }
    public void GameOver()
    {
        IsStartGame = false;
        settlement.gameObject.SetActive(true);
        settlement.SetEndDate(Score, "飞机大战", true, UGUI_Settlement.GameType.Persevering);
    }
    public void AddScore(int score)
    {
        Score += score;
        gameBase.SetValueText(0, Score.ToString(), true);
    }
    public void CreatEnemy1()
    {
        CreatEnemy(Enemy1, Enemy1List);
    }
    public void CreatEnemy2()
    {
        CreatEnemy(Enemy2, Enemy2List);
    }
    public void CreatEnemy3()
    {
        CreatEnemy(Enemy3, Enemy3List);
    }
    public void CreatBoss1()
    {
        CreatEnemy(Boss1, Boss1List);
    }
    public void CreatBoss2()
    {
        CreatEnemy(Boss2, Boss2List);
    }
    public void CreatEnemy(GameObject Enemy, List<GameObject> EnemyList)
    {
        // Scheduled calls that arrive before StartGame, or after GameOver, spawn nothing.
        if (!IsStartGame)
        {
            return;
        }
        GameObject CreatGameObject = null;
        for (int i = 0; i < EnemyList.Count; i++)
        {
            // Reactivating a pooled enemy runs its OnEnable, which gives it a fresh position and
            // full health.
            if (!EnemyList[i].activeInHierarchy)
            {
                CreatGameObject = EnemyList[i];
                CreatGameObject.SetActive(true);
                return;
            }
        }
        // The pool only grows when every existing entry is active.
        CreatGameObject = Instantiate(Enemy, PerfabManager);
        CreatGameObject.SetActive(true);
        EnemyList.Add(CreatGameObject);
    }
    public void TransBoom(Transform trans)
    {
        GameObject CreatGameObject = null;
        for (int i = 0; i < BoomList.Count; i++)
        {
            if (!BoomList[i].activeInHierarchy)
            {
                CreatGameObject = BoomList[i];
                StartCoroutine(WaitTransBoom(CreatGameObject, trans));
                return;
            }
        }
        CreatGameObject = Instantiate(Boom, PerfabManager);
        StartCoroutine(WaitTransBoom(CreatGameObject, trans));
        BoomList.Add(CreatGameObject);
    }
    /// <summary>
    /// The explosion copies the position once, shows for 1.2 seconds, then deactivates so TransBoom
    /// can reuse it.
    /// </summary>
    private IEnumerator WaitTransBoom(GameObject go, Transform trans)
    {
        go.SetActive(true);
        go.transform.position = trans.position;
        yield return new WaitForSeconds(1.2f);
        go.SetActive(false);
    }
    /// <summary>
    /// A single list pools both bullet kinds, so a reused entry must be inactive and carry the
    /// requested type's name. The position is set before activation so the bullet never shows at
    /// its old spot.
    /// </summary>
    public void BulletFire(Transform BulletPoint, PlaneWars_BullettType type, GameObject Bullet)
    {
        GameObject CreatGameObject = null;
        for (int i = 0; i < BulletList.Count; i++)
        {
            if (!BulletList[i].activeInHierarchy&& BulletList[i].name== type.ToString())
            {
                CreatGameObject = BulletList[i];
                CreatGameObject.transform.position = BulletPoint.position;
                CreatGameObject.SetActive(true);
                return;
            }
        }
        CreatGameObject = Instantiate(Bullet, PerfabManager);
        // Renaming the new bullet to the type name is what lets the bullet movement and the enemy
        // hit check recognise it.
        CreatGameObject.name= type.ToString();
        CreatGameObject.transform.position = BulletPoint.position;
        CreatGameObject.SetActive(true);
        BulletList.Add(CreatGameObject);
    }
}
