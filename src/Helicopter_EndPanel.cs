/*
 * Animates the end panel in, and on continue clears Helicopter_MainPanel.IsRestLoad and reloads
 * the active scene.
 */
using DG.Tweening;
using UnityEngine;

public class Helicopter_EndPanel : EndBase
{
    public override void Start()
    {
        base.Start();
    }

    public override void SetEndDate(int TitleIndex, int score, bool isCoin = false, int Coin = 0, string Scenes = "Bird_")
    {
        // The scale tween only starts here and runs alongside the base call rather than finishing
        // before it.
        transform.DOScale(1,0.5f);
        base.SetEndDate(TitleIndex, score, isCoin, Coin, Scenes);
    }

    //继续游戏按钮点击回调
    public override void OnButtonContinueGame()
    {
        base.OnButtonContinueGame();

        Helicopter_MainPanel.IsRestLoad = false;
        Singleton<ResourceManager>.GetInstance().LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name, false);
    }
}
