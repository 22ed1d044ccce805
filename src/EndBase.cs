/*
 * Fills an end-of-round result panel. Awake finds child objects by fixed paths under EndPanelSet
 * and hooks the button. SetEndDate compares the round score with a best score kept in PlayerPrefs
 * under a per-scene key and saves any new best. It then writes both score texts, picks one of four
 * title images and the button caption, and shows or hides the coin row. Start resets the three
 * texts to "0", so values from SetEndDate only stay if it runs after Start.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class EndBase : MonoBehaviour
{

    /// <summary>
    /// 图像部分对象
    /// </summary>
    Transform EndPanelSet;
    Transform TextShowManager;

    Button Button_ContinueGame;

    GameObject Image_Coin;
    GameObject Image_NewRecord;
    GameObject Image_PassLevel;
    GameObject Image_FaillLevel;
    GameObject Image_Persevering;

    Text SetHighestScore, SetCurrentScore;
    Text Text_SetCoin;
    Text Text_ContinueGame;


    // 玩家存储的最高分, 得到的上次分数
    string HighestScorePlayerPrefs= "HighestScorePlayer";

    /// <summary>
    /// Transform.Find returns null for a missing child, so a renamed or moved object in this
    /// hierarchy makes the following GetComponent or gameObject access throw a
    /// NullReferenceException.
    /// </summary>
    public virtual void Awake()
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

        // The label is a child of the button, so SetEndDate sets the button's caption through it.
        Text_ContinueGame = Button_ContinueGame.transform.Find("Text_ContinueGame").GetComponent<Text>();
    }


    /// <summary>
    /// 
    /// 传参进来  带相关信息的结算弹窗
    /// 0 通关 继续游戏
    /// 1 失败  再试一次
    /// 2 最高分
    /// 3 坚持
    /// 
    /// </summary>
    /// <param name="TitleIndex">标题样式</param>
    /// <param name="score">当前分数</param>
    /// <param name="isCoin">是否获得金币</param>
    /// <param name="Coin">获得的金币</param>
    /// <param name="Scenes">场景名称</param>
    public virtual void SetEndDate(int TitleIndex,int  score, bool isCoin=false, int Coin=0,string Scenes="")
    {
        int bestScore = 0;

        int index = TitleIndex;
        // Keeps one best score per scene: Scenes "Level1" reads and writes
        // "Level1HighestScorePlayer", while the default empty name uses the shared key
        // "HighestScorePlayer".
        string prefs = Scenes + HighestScorePlayerPrefs;
        if (!PlayerPrefs.HasKey(prefs))
        {
            // The first call for a key stores 0, so any positive score then counts as a record.
            PlayerPrefs.SetInt(prefs, bestScore);
        }
        else
        {
            bestScore = PlayerPrefs.GetInt(prefs);
        }


        // 再提示界面表现最高分 和 当前分数   
        if (bestScore < score)
        {
            // Only a strictly higher score is a record. With a stored 120 and a score of 150, both
            // texts show 150, 150 is saved and index becomes 2. A score of 120 leaves the best at
            // 120 and keeps TitleIndex.
            SetHighestScore.text = score.ToString();
            SetCurrentScore.text = score.ToString();

            PlayerPrefs.SetInt(prefs, score);
            // A record overrides the caller's choice, so a failed round (1) that beats the best
            // shows the new-record image and 继续游戏 instead of 再试一次.
            index = 2;
        }
        else
        {
            SetHighestScore.text = bestScore.ToString();
            SetCurrentScore.text = score.ToString();
            
        }

        // Each branch turns on exactly one of the four title images and turns the other three off.
        switch (index)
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
            // Any index outside 0 to 3, such as 5 or -1, gets the same layout as a record.
            default:
                Text_ContinueGame.text = "继续游戏";
                Image_NewRecord.SetActive(true);
                Image_PassLevel.SetActive(false);
                Image_FaillLevel.SetActive(false);
                Image_Persevering.SetActive(false);
                break;
        }
        
        // The coin text is written in both branches, so the hidden row still holds the latest Coin
        // value.
        if (isCoin)
        {
            Image_Coin.SetActive(true);
            Text_SetCoin.text = Coin.ToString();
        }
        else
        {
            Image_Coin.SetActive(false);
            Text_SetCoin.text = Coin.ToString();
        }
    }

    /// <summary>
    /// Empty hook run by the button; subclasses override it.
    /// </summary>
    public virtual void OnButtonContinueGame()
    {

    }

    public virtual void Start()
    {
        // 将数据调整0
        SetHighestScore.text = "0";
        SetCurrentScore.text = "0";
        Text_SetCoin.text = "0";
    }

    public virtual void OnDestroy()
    {
        Button_ContinueGame.onClick.RemoveListener(OnButtonContinueGame);
    }
}
