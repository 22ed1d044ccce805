/*
 * Runs a round-based odd-one-out game. Start fits the play area and background to the camera view,
 * hooks StartGame to the main menu's delegate and shows the score saved for this scene. StartGame
 * reads the saved batch size, drag, bonus counter and skin set from PlayerPrefs, keyed by scene
 * name, then spawns a batch of items one second apart; exactly one item gets a different sprite
 * pair. Items report a click or a fall through GameOver. GameOver either raises the difficulty and
 * scores the round, or resets everything, then writes the same keys that the next StartGame reads.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class PlaneAlliance_GameManager : MonoBehaviour
{
    public UGUI_GameBase gameBase;
    public UGUI_MainBase mainBase;
    public UGUI_Settlement settlement;
    public Rect PointRect;
    public SpriteRenderer BgSpriteRenderer;
    public Transform DownCall;
    public bool IsStartGame=false;
    /// <summary>
    /// 生成物体
    /// </summary>
    public Transform PerfabManager;
    public GameObject Item;
    /// 皮肤带
    [System.Serializable]
    public class Skin
    {
        public Sprite[] GreenSkin;
        public Sprite[] RedSkin;
    }
    public List<Skin> SkinList;
    /// <summary>
    /// 一批物体数量
    /// </summary>
    public int CreatCount;
    /// <summary>
    /// 分数
    /// </summary>
    public int Score = 0;
    /// <summary>
    /// 皮肤类型
    /// </summary>
    public int SkinIndex = 0;
    public float Mass;
    public int WriteIndex=0;
    private void Start()
    {
        // Half the visible width is orthographicSize times the aspect ratio; for example, size 5
        // on a 1080x1920 screen gives 5*2/1920*1080/2 = 2.8125.
        float _halfWidth = Camera.main.orthographicSize * 2 / Screen.height * Screen.width / 2;
        float _halfHeight = Camera.main.orthographicSize;
        // PointRect holds half extents in x and y, not a position, and the full size in width and
        // height; the item code reads x and y as the screen edges.
        PointRect = new Rect(_halfWidth, _halfHeight, 2 * _halfWidth, 2 * _halfHeight);
        BgSpriteRenderer.size = new Vector2(2 * _halfWidth, 2 * _halfHeight);
        // DownCall sits one unit below the bottom edge of the view.
        DownCall.position = new Vector3(0, -_halfHeight - 1, 0);
        gameBase.gameObject.SetActive(true);
        mainBase.gameObject.SetActive(true);
        mainBase.MyDelegate += StartGame;
        // Shows the last score that GameOver saved for this scene, or 0 on the first run.
        gameBase.SetValueText(0, PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "Score", 0).ToString(), true);
    }
    public void StartGame()
    {
        IsStartGame = true;
        // With no saved data, a batch has 4 items and the drag is 10; the skin set comes from a
        // key that this class never writes.
        CreatCount = PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "CreatCount", 4);
        WriteIndex = PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "WriteIndex", 0);
        SkinIndex = PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "SkinsDropdown", 0);
        Mass = PlayerPrefs.GetFloat(SceneManager.GetActiveScene().name + "Mass", 10f);
        Debug.Log(SkinIndex);
        // _PaneIndex picks which slot in the batch becomes the odd one; every other slot shares
        // _RedSkinIndex.
        int _PaneIndex = Random.Range(0, CreatCount);
        int _RedSkinIndex = Random.Range(0, SkinList[SkinIndex].RedSkin.Length);
        for (int i = 0; i < CreatCount; i++)
        {
            if (i == _PaneIndex)
            {
                // The odd item's index is rerolled until it differs from the shared one. Both its
                // green and red sprites then come from a different position than the rest of the
                // batch.
                int _RedSkinRandomIndex = Random.Range(0, SkinList[SkinIndex].RedSkin.Length);
                while (_RedSkinRandomIndex == _RedSkinIndex)
                {
                    _RedSkinRandomIndex = Random.Range(0, SkinList[SkinIndex].RedSkin.Length);
                }
                // The loop index is passed as the delay, so item i appears i seconds after the
                // start.
                StartCoroutine(CreatItem(i, true, SkinIndex, _RedSkinRandomIndex, Mass));
            }
            else
            {
                StartCoroutine(CreatItem(i, false, SkinIndex, _RedSkinIndex, Mass));
            }
        }
    }
    /// <summary>
    /// time is a delay in seconds. Index selects the green and red sprite at the same position of
    /// the chosen skin set.
    /// </summary>
    public IEnumerator CreatItem(float time, bool isPane, int SkinIndex, int Index, float mass)
    {
        yield return new WaitForSeconds(time);
        PlaneAlliance_Item _PlaneAlliance_Item = Instantiate(Item, PerfabManager).GetComponent<PlaneAlliance_Item>();
        _PlaneAlliance_Item.SetItem(SkinList[SkinIndex].GreenSkin[Index], SkinList[SkinIndex].RedSkin[Index], isPane, mass);
        _PlaneAlliance_Item.gameObject.SetActive(true);
    }
    public void GameOver(bool isOver)
    {
        IsStartGame = false;
        settlement.gameObject.SetActive(true);
        int write = 0;
        if (isOver)
        {
            // Winning walks a three-level ladder. CreatCount rises from 4 to 12; reaching 13 wraps
            // it to 4 and lowers the drag by 0.5. Once the drag falls to 2 or below, it wraps back
            // to 10 and WriteIndex rises.
            CreatCount++;
            if (CreatCount >= 13)
            {
                CreatCount = 4;
                Mass -= 0.5f;
                if (Mass <= 2)
                {
                    Mass = 10;
                    WriteIndex++;
                    // The bonus is WriteIndex*144. It is only nonzero in the call where the drag
                    // wraps, because write starts at 0 on every call.
                    write = WriteIndex * 8 * 2 * 9;
                }
            }
            // Each 0.5 drop in drag is worth 9 points, one per CreatCount value 4 through 12. For
            // example, CreatCount 5 with drag 9.5 gives (0.5/0.5)*9 + (5-3) = 11.
            float c = ((10 - Mass) / 0.5f) * 9 + (CreatCount - 3);
            Score = Mathf.CeilToInt(c) + write;
            settlement.SetEndDate(Score, "飞行联盟", true, UGUI_Settlement.GameType.PassLevel);
        }
        else
        {
            // A loss puts all progress back to the starting values.
            CreatCount = 4;
            Mass = 10;
            Score = 0;
            WriteIndex = 0;
            settlement.SetEndDate(Score, "飞行联盟", true, UGUI_Settlement.GameType.FaillLevel);

        }
        // Saving here is what carries the difficulty into the next StartGame and the score into
        // the next Start.
        PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "CreatCount", CreatCount);
        PlayerPrefs.SetFloat(SceneManager.GetActiveScene().name + "Mass", Mass);
        PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "WriteIndex", WriteIndex);
        PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "Score", Score);
    }
}
