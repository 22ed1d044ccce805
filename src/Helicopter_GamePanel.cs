/*
 * Holds the in-game HUD. Awake looks up the text fields and buttons under the LeftControl and
 * RightControl children and wires up the buttons. Start hides the panel and zeroes coin and score,
 * and the Update methods write caller-supplied strings straight into the texts. Both reload
 * buttons reload the active scene through ResourceManager; they differ only in the value they
 * first set on Helicopter_MainPanel.IsRestLoad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Helicopter_GamePanel : MonoBehaviour
{
    private Transform LeftControl;
    private Transform RightControl;
    #region Button 组件
    //按钮组件
    private Button Button_Refresh;
    private Button Button_SetMain;
    private Button Button_Music;

    //文本组件
    private Text Text_Blood;
    private Text Text_Score;
    private Text Text_Level;
    private Text Text_NextLevel;
    private Text Text_Coin;
    #endregion

    /// <summary>
    /// 初始化控件
    /// </summary>
    public void Awake()
    {
        // The child paths are fixed names. If one is missing, Find returns null and the
        // GetComponent call that follows throws.
        LeftControl = transform.Find("LeftControl");
        RightControl = transform.Find("RightControl");

        Text_Blood = LeftControl.Find("Blood/Text_Blood").GetComponent<Text>();
        Text_Score = LeftControl.Find("Score/Text_Score").GetComponent<Text>();
        Text_Coin = LeftControl.Find("Coin/Text_Coin").GetComponent<Text>();
        Text_Level = LeftControl.Find("Level/Text_Level").GetComponent<Text>();
        Text_NextLevel = LeftControl.Find("NextLevel/Text_NextLevel").GetComponent<Text>();

        Button_Refresh = RightControl.Find("Button_Refresh").GetComponent<Button>();
        Button_Refresh.onClick.AddListener(Button_RefreshOnClick);
        Button_SetMain = RightControl.Find("Button_SetMain").GetComponent<Button>();
        Button_SetMain.onClick.AddListener(Button_SetMainOnClick);

        Button_Music = RightControl.Find("Button_Music").GetComponent<Button>();
        Button_Music.onClick.AddListener(Button_MusicOnClick);

    }

    //初始化数据
    public void Start()
    {
        // Awake always runs before Start, so the texts are already found when they are zeroed
        // here, even though the object has just been deactivated.
        this.gameObject.SetActive(false);
        UpdateCoin("0");
        UpdateScore("0");
    }

    //清除按钮回调
    public void OnDestroy()
    {
        // Removes exactly the listeners Awake added, so Awake must have completed and set the
        // button fields.
        Button_Refresh.onClick.RemoveListener(Button_RefreshOnClick);
        Button_SetMain.onClick.RemoveListener(Button_SetMainOnClick);
        Button_Music.onClick.RemoveListener(Button_MusicOnClick);
    }

    //更新血量条
    public void UpdateBlood(string blood)
    {
        Text_Blood.text = blood;
    }

    //更新分数
    public void UpdateScore(string score)
    {
        Text_Score.text = score;
    }

    //更新金币
    public void UpdateCoin(string coin)
    {
        Text_Coin.text = coin;
    }

    //更新关卡
    public void UpdateLevel(string Level,string NextLevel)
    {
        Text_Level.text = Level;
        Text_NextLevel.text = NextLevel;
    }

    //继续游戏按钮回调
    public void Button_RefreshOnClick()
    {
        // The flag is set before LoadScene, so the value is in place before the reload begins.
        Helicopter_MainPanel.IsRestLoad = true;
        Singleton<ResourceManager>.GetInstance().LoadScene(SceneManager.GetActiveScene().name, false);
    }

    //退出当前游戏回调
    public void Button_SetMainOnClick()
    {
        // The same reload as Button_RefreshOnClick, but with the flag cleared.
        Helicopter_MainPanel.IsRestLoad = false;
        Singleton<ResourceManager>.GetInstance().LoadScene(SceneManager.GetActiveScene().name, false);
    }

    public void Button_MusicOnClick()
    {
    }
}
