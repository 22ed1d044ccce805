/*
 * Drives the game's screen-level UI: a settings popup animated in and out with DOTween, a restart
 * path, and a game-over path that shows the settlement panel. Start subscribes BtnHome to the
 * settlement panel's delegate and BtnReStart to the main panel's delegate, so those panels call
 * back here. Sounds go through the shared sound manager singleton, and restart hands off to the
 * game controller after closing the popup.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class MysteryCircle_ScreenManager : MonoBehaviour
{
    public MysteryCircle_GameController game_manager;

    public GameObject PopupObjs;

    public UGUI_Settlement uGUI_Settlement;
    public UGUI_MainBase uGUI_MainBase;
    private void Start()
    {
        this.uGUI_Settlement.MyDelegate += this.BtnHome;
        this.uGUI_MainBase.MyDelegate += this.BtnReStart;

        this.uGUI_MainBase.gameObject.SetActive(true);
    }
    public void OpenPopup()
    {
        print("打开设置框");
        MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.SystemSound(1);

        // The slider is set from the stored volume before the popup appears, so it opens on the
        // saved value.
        this.PopupObjs.transform.Find("Inbox").Find("SoundSlider").GetComponent<Slider>().value = MysteryCircle_Entity.IsSoundSave;
        Image image = this.PopupObjs.transform.Find("BG").GetComponent<Image>();
        Transform transform = this.PopupObjs.transform.Find("Inbox");
        // Zero-duration tweens snap the backdrop to transparent and the panel to zero scale before
        // activation, so the 0.3s OutBack tweens always start from hidden.
        image.DOFade(0f, 0f);
        transform.DOScale(Vector3.zero, 0f);
        this.PopupObjs.SetActive(true);
        image.DOFade(0.7f, 0.3f).SetEase(Ease.OutBack);
        transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack);
    }
    public void ClosePopup()
    {
        print("关闭设置框");
        MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(10);
        Image image = this.PopupObjs.transform.Find("BG").GetComponent<Image>();
        Transform transform = this.PopupObjs.transform.Find("Inbox");
        image.DOFade(0f, 0.25f).SetEase(Ease.InBack);
        // The popup is deactivated only when the 0.25s shrink completes, so the fade and scale-out
        // stay visible.
        transform.DOScale(Vector3.zero, 0.25f).SetEase(Ease.InBack).OnComplete(delegate ()
        {
            this.PopupObjs.SetActive(false);
        });
    }
    public void BtnHome()
    {
        MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(14);
        print("回到主页");
        // The scene load starts 0.4s after the sound, and Invoke finds the method by name, so
        // renaming CloseScreen breaks this call.
        base.Invoke("CloseScreen", 0.4f);
    }
    public void CloseScreen()
    {
        Singleton<ResourceManager>.GetInstance().LoadLocalSceneAsync(false);
    }
    public void BtnReStart()
    {
        print("刷新游戏");
        // Background music is reloaded before the popup closes and the board resets.
        MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.SwitchMusicCallback();
        this.ClosePopup();
        this.game_manager.ReStart();
    }
    public void GameOver(bool new_flag)
    {
        // The play count is incremented in memory and saved under PlayCounter before the
        // settlement panel appears; new_flag only selects which sound plays.
        MysteryCircle_Entity.PlayCounter++;
        PlayerPrefs.SetInt("PlayCounter", MysteryCircle_Entity.PlayCounter);
        this.uGUI_Settlement.gameObject.SetActive(true);
        this.uGUI_Settlement.SetEndDate(this.game_manager.CurrentScore, "神秘方块", true, UGUI_Settlement.GameType.PassLevel, -1);
        if (new_flag)
        {
            this.CloseScreenNewRecord();
        }
        else
        {
            this.CloseScreenGameover();
        }
    }
    private void CloseScreenGameover()
    {
        MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(11);
        print("游戏结束");
    }
    private void CloseScreenNewRecord()
    {
        MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>.Instance.GameSound(13);
        print("新纪录");
    }
}
