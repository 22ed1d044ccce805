/*
 * Drives the end-of-game panel. Awake caches its child widgets and Start shrinks it to zero scale.
 * SetEndDate records the result with PlayerDatManager, updates the per-scene best score in
 * PlayerPrefs, picks one of four title images and scales the panel back up, and the continue
 * button reloads the scene with IsMain set true so the menu shows.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

/// <summary>
/// 游戏结束界面通用脚本
/// </summary>
public class UGUI_EndBase : MonoBehaviour
{
    private Transform EndPanelSet;
    private Transform TextShowManager;
    private Button Button_ContinueGame;
    private GameObject Image_Coin;
    private GameObject Image_NewRecord;
    private GameObject Image_PassLevel;
    private GameObject Image_FaillLevel;
    private GameObject Image_Persevering;
    private Text SetHighestScore;
    private Text SetCurrentScore;
    private Text Text_SetCoin;
    private Text Text_ContinueGame;

    private void Awake()
    {
        EndPanelSet = transform.Find("EndPanelSet");

        Image_NewRecord = EndPanelSet.Find("Image_NewRecord").gameObject;

        Image_PassLevel = EndPanelSet.Find("Image_PassLevel").gameObject;

        Image_FaillLevel = EndPanelSet.Find("Image_FaillLevel").gameObject;

        Image_Persevering = EndPanelSet.Find("Image_Persevering").gameObject;

        Button_ContinueGame = EndPanelSet.Find("Button_ContinueGame").GetComponent<Button>();
        Button_ContinueGame.onClick.AddListener(OnButtonContinueGame);

        TextShowManager = EndPanelSet.Find("TextShowManager");

        Image_Coin = TextShowManager.Find("Image_Coin").gameObject;

        Text_SetCoin = Image_Coin.transform.Find("Text_Coin/Text_SetCoin").GetComponent<Text>();

        SetCurrentScore = TextShowManager.Find("CurrentScore/SetCurrentScore").GetComponent<Text>();

        SetHighestScore = TextShowManager.Find("HighestScore/SetHighestScore").GetComponent<Text>();

        Text_ContinueGame = Button_ContinueGame.transform.Find("Text_ContinueGame").GetComponent<Text>();
    }
    void Start()
    {
        // Zero scale over zero duration hides the panel at once while keeping it active, so
        // SetEndDate can tween it to full size.
        transform.DOScale(0, 0);
    }
    /// <summary>
    /// 游戏结束界面动画
    /// </summary>
    /// <param name="TitleIndex">游戏玩法界面显示的文本数据</param>
    /// <param name="score">游戏得分</param>
    /// <param name="Coin">游戏金币数量</param>
    public virtual void SetEndDate(int TitleIndex, int score, int Coin)
    {
        // End time and score are recorded before any display logic, including for negative scores.
        Singleton<PlayerDatManager>.GetInstance().AddEndGameTimeList();

        Singleton<PlayerDatManager>.GetInstance().AddScoresList(score.ToString());

        //动画开始
        transform.DOScale(1, 0.5f);

        int i = TitleIndex;

        int HighestScore = 0;

        // Best score is kept per scene: a scene named X uses the key XHighestScorePlayerPrefs, and
        // a missing key reads as 0.
        string playprefs= SceneManager.GetActiveScene().name + "HighestScorePlayerPrefs";

        HighestScore = PlayerPrefs.GetInt(playprefs,0);
        if (score >= 0)
        {
            SetCurrentScore.text = score.ToString();
            // Strictly greater only: equalling the best keeps the old best and the caller's title.
            // A new best forces title 2, so TitleIndex 1, score 50 and best 40 shows the
            // new-record image instead of the fail image.
            if (HighestScore < score)
            {
                SetHighestScore.text = score.ToString();
                PlayerPrefs.SetInt(playprefs, score);
                i = 2;
            }
            else
            {
                SetHighestScore.text = HighestScore.ToString();
            }
        }
        else
        {
            // Negative scores display as 0 and are never saved.
            SetCurrentScore.text = "0";
            SetHighestScore.text = HighestScore.ToString();
        }
        // -1 marks a result without a score: both score rows are hidden and the pass-level title
        // is forced.
        if (score == -1)
        {
            SetHighestScore.transform.parent.gameObject.SetActive(false);
            SetCurrentScore.transform.parent.gameObject.SetActive(false);
            i = 0;
        }
        // 0 pass level, 1 fail with a retry label, 2 new record, 3 persevering; any other value
        // falls back to new record. Exactly one image ends up active.
        switch (i)
        {
            case 0:
                Text_ContinueGame.text = "继续游戏";
                Image_NewRecord.SetActive(false);
                Image_PassLevel.SetActive(true);
                Image_FaillLevel.SetActive(false);
                Image_Persevering.SetActive(false);
                break;
            case 1:
                Text_ContinueGame.text = "再试一次";
                Image_NewRecord.SetActive(false);
                Image_PassLevel.SetActive(false);
                Image_FaillLevel.SetActive(true);
                Image_Persevering.SetActive(false);
                break;
            case 2:
                Text_ContinueGame.text = "继续游戏";
                Image_NewRecord.SetActive(true);
                Image_PassLevel.SetActive(false);
                Image_FaillLevel.SetActive(false);
                Image_Persevering.SetActive(false);
                break;
            case 3:
                Text_ContinueGame.text = "继续游戏";
                Image_NewRecord.SetActive(false);
                Image_PassLevel.SetActive(false);
                Image_FaillLevel.SetActive(false);
                Image_Persevering.SetActive(true);
                break;
            default:
                Text_ContinueGame.text = "继续游戏";
                Image_NewRecord.SetActive(true);
                Image_PassLevel.SetActive(false);
                Image_FaillLevel.SetActive(false);
                Image_Persevering.SetActive(false);
                break;
        }
        // The default Coin of -1 from GameEnd, or any negative value, hides the coin row.
        if (Coin >= 0)
        {
            Image_Coin.SetActive(true);
            Text_SetCoin.text = Coin.ToString();
        }else
        {
            Image_Coin.SetActive(false);
        }
    }
    /// <summary>
    /// 继续游戏按钮的点击方法
    /// </summary>
    void OnButtonContinueGame()
    {
        // Setting IsMain true before the reload makes the reloaded scene wait on the main menu
        // instead of restarting the game.
        UGUICommonControl.IsMain = true;
        Singleton<ResourceManager>.GetInstance().LoadScene(SceneManager.GetActiveScene().name, false);
    }
    
    private void OnDestroy()
    {
        Button_ContinueGame.onClick.RemoveListener(OnButtonContinueGame);
    }

}
