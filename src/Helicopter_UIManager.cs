/*
 * Runs the start and end of a helicopter level. Init records the level on the game controller,
 * plays the ready sound, sets up the player and picks the boy or girl models by skin. It fills the
 * HUD through UGUICommonControl and then starts Play. Play shows the hangar for one second while
 * armor, gun and drones each buy at most one level from the coin total stored in PlayerPrefs.
 * GameOver adds the run's coins to that total and reports a loss or win with a random voice clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Helicopter_UIManager : MonoSingleton<Helicopter_UIManager>
{
    public int musicIndex;
    public UGUICommonControl _FGUI { get; set; }
    [Header("初始化人物数据模板")]
	public GameObject hangar;
    public Text totalCoinInHangar;
    public Image[] armorTrail;
    public Image[] mainGunTrail;
    public Image[] dronesTrail;
    public GameObject Helicopterboy;    //出场动画
    public GameObject Helicopterboy3D;  //出场动画
    public GameObject Helicoptergirl;   //出场动画
    public GameObject Helicoptergirl3D; //出场动画
    public GameObject drones1;          //无人机1
    public GameObject drones2;          //无人机2
    public Sprite emptySpr;
    public Sprite upgradedSpr;

    protected override void Awake()
    {
        base.Awake();
        // Cached once; every _FGUI call below depends on this being set first.
        _FGUI = MonoSingleton<UGUICommonControl>.Instance;
    }

    //初始化页面信息
    public void Init (int Skin, int Level)
    {
        Helicopter_HGameController.Instance.mapLevel = Level;
        Helicopter_HGameController.Instance.mapLevelNext = Level;
        Helicopter_SoundManager.Instance.readygo.Play();
        Helicopter_PlayerController.Instance.SetUp();
        Helicopter_HGameController.Instance.helicopteCanTouch = true;
        string lev = "第 " + Level.ToString() + " 关";
        string levNext = "";
        // From Level 5 up, the next-level text is a fixed string. Below that it shows Level + 1,
        // so Level 3 shows 4.
        if (Level >= 5) { levNext = "无"; }
        else { levNext = "第 " + (Level + 1).ToString() + " 关"; }
        // Skin 1 selects the girl models, and 0 or any other value falls back to the boy models.
        // Models are only switched on here, never off.
        switch (Skin)
        {
            case 0:
                Helicopterboy3D.SetActive(true);
                Helicopterboy.SetActive(true);
                break;
            case 1:
                Helicoptergirl3D.SetActive(true);
                Helicoptergirl.SetActive(true);
                break;
            default:
                Helicopterboy3D.SetActive(true);
                Helicopterboy.SetActive(true);
                break;
        }

        // Slots 1 to 4 take coin, score, current level and next level; SetPlayerHP uses slot 0.
        _FGUI.SetGameValue(1, "0", false); //金币
        _FGUI.SetGameValue(2, "0", false); //积分
        _FGUI.SetGameValue(3, lev, false);//当前关卡
        _FGUI.SetGameValue(4, levNext, false);//下关关卡

        StartCoroutine(Play());
        // StartCoroutine runs Play up to its first yield before returning. This read therefore
        // shows the stored total after any upgrades were already paid for.
        totalCoinInHangar.text = PlayerPrefs.GetFloat("Helicopter_coin", 0).ToString();
    }

    //游戏结算
    public void GameOver()
    {
        // The run's Helicopter_HGameController.Coin is added to the stored float total, so it can
        // pay for upgrades at the next Play.
        float currentScore = PlayerPrefs.GetFloat("Helicopter_coin", 0);
        currentScore += Helicopter_HGameController.Instance.Coin;
        PlayerPrefs.SetFloat("Helicopter_coin", currentScore);

        SwitchToGameOver();
    }


    public void SwitchToGameOver()
    {
        if (Helicopter_PlayerController.Instance.Dead)//失败
        {
            _FGUI.GameEnd(1, Helicopter_HGameController.Instance.GetDataScore, Helicopter_HGameController.Instance.Coin);
            // Random.Range with int bounds excludes the upper bound, so musicIndex is 0, 1 or 2
            // and exactly one clip plays.
            musicIndex = Random.Range(0, 3);
            if (musicIndex == 0)
            {
                Helicopter_SoundManager.Instance.playagain.Play();
            }
            if (musicIndex == 1)
            {
                Helicopter_SoundManager.Instance.boy.Play();
            }
            if (musicIndex == 2)
            {
                Helicopter_SoundManager.Instance.ganbugan.Play();
            }
        }

        else//胜利
        {
            _FGUI.GameEnd(2, Helicopter_HGameController.Instance.GetDataScore, Helicopter_HGameController.Instance.Coin);
            musicIndex = Random.Range(0, 3);
            if (musicIndex == 0)
            {
                Helicopter_SoundManager.Instance.gamesucess.Play();
            }
            if (musicIndex == 1)
            {
                Helicopter_SoundManager.Instance.great.Play();
            }
            if (musicIndex == 2)
            {
                Helicopter_SoundManager.Instance.xiaoyang.Play();
            }
        }
    }

    //更改状态栏上的生命值
    public void SetPlayerHP(int HP)
    {
        _FGUI.SetGameValue(0, HP.ToString() ,false);
    }

    //开始动画页面
    public IEnumerator Play()
    {
        // The click plays only when the sound preference is 1, which is also the default when the
        // preference is unset.
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            Helicopter_SoundManager.Instance.click.Play();
        }
        hangar.SetActive(true);
        // Each kind of upgrade is tried once per Play, in the order armor, gun, drones, and all
        // three draw on the same stored coin total.
        UpgradeArmor();
        UpgradeGun();
        UpgradeDrones();

        yield return new WaitForSeconds(1);
        hangar.SetActive(false);
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            Helicopter_SoundManager.Instance.click.Play();
        }
    }

    private void UpgradeArmor()
    {
        // The level defaults to 1, so the first slot shows as upgraded on a fresh save. Slots
        // below the level get upgradedSpr and the rest get emptySpr.
        int armorLvl = PlayerPrefs.GetInt("armorLvl", 1);
        for (int i = 0; i < armorTrail.Length; i++)
        {
            if (i < armorLvl) { armorTrail[i].sprite = upgradedSpr; }
            else { armorTrail[i].sprite = emptySpr; }
        }
        // Returns once every slot is filled, which also keeps armorTrail[armorLvl - 1] below in
        // range.
        if (armorLvl >= armorTrail.Length) { return; }

        if (armorLvl < Helicopter_PlayerController.Instance.maxUpgradedArmorLvl)
        {
            // The cost is the current level times 1000. At level 2 with 2500 coins, 2000 is paid,
            // 500 remains, the level becomes 3 and slot 2 is marked.
            float amount = armorLvl * 1000;
            float currentCoin = PlayerPrefs.GetFloat("Helicopter_coin", 0);

            if (currentCoin >= amount)
            {
                currentCoin -= amount;
                PlayerPrefs.SetFloat("Helicopter_coin", currentCoin);
                armorLvl += 1;
                PlayerPrefs.SetInt("armorLvl", armorLvl);
                armorTrail[armorLvl - 1].sprite = upgradedSpr;
            }
        }
    }

    private void UpgradeGun()
    {
        int playerGunLvl = PlayerPrefs.GetInt("playerGunLvl", 1);
        for (int i = 0; i < mainGunTrail.Length; i++)
        {
            if (i < playerGunLvl) { mainGunTrail[i].sprite = upgradedSpr; }
            else { mainGunTrail[i].sprite = emptySpr; }
        }
        if (playerGunLvl >= mainGunTrail.Length) { return; }

        if (playerGunLvl < Helicopter_PlayerController.Instance.maxUpgradedGunLvl)
        {
            float amount = playerGunLvl * 1000;
            float currentCoin = PlayerPrefs.GetFloat("Helicopter_coin", 0);
            if (currentCoin >= amount)
            {
                currentCoin -= amount;
                PlayerPrefs.SetFloat("Helicopter_coin", currentCoin);

                // Marks slot playerGunLvl before the increment, which is the same slot armor marks
                // after it, and resizes the image to its sprite.
                mainGunTrail[playerGunLvl].sprite = upgradedSpr;
                mainGunTrail[playerGunLvl].SetNativeSize();
                playerGunLvl += 1;
                PlayerPrefs.SetInt("playerGunLvl", playerGunLvl);
            }
        }
    }

    private void UpgradeDrones()
    {
        // The level defaults to 0, so the first purchase costs 0 and succeeds whenever the stored
        // total is not negative.
        int dronesLvl = PlayerPrefs.GetInt("dronesLvl", 0);
        for (int i = 0; i < dronesTrail.Length; i++)
        {
            if (i < dronesLvl) { dronesTrail[i].sprite = upgradedSpr; }
            else { dronesTrail[i].sprite = emptySpr; }
        }
        // drones1 appears from level 1, and drones2 appears only when the level equals the player
        // controller's maximum.
        if (dronesLvl >= 1) { drones1.SetActive(true); }
        if (dronesLvl == Helicopter_PlayerController.Instance.maxUpgradedDronesLvl) { drones2.SetActive(true); }
        if (dronesLvl >= dronesTrail.Length) { return; }

        if (dronesLvl < Helicopter_PlayerController.Instance.maxUpgradedDronesLvl)
        {
            float amount = dronesLvl * 1000;
            float currentCoin = PlayerPrefs.GetFloat("Helicopter_coin", 0);
            if (currentCoin >= amount)
            {
                currentCoin -= amount;
                PlayerPrefs.SetFloat("Helicopter_coin", currentCoin);
                dronesLvl += 1;
                PlayerPrefs.SetInt("dronesLvl", dronesLvl);
                dronesTrail[dronesLvl - 1].sprite = upgradedSpr;
                drones1.SetActive(true);
                if (dronesLvl == Helicopter_PlayerController.Instance.maxUpgradedDronesLvl)
                {
                    drones2.SetActive(true);
                }
                else
                {
                    drones2.SetActive(false);
                }
            }
        }
    }
}
