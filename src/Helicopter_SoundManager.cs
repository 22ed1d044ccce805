/*
 * Keeps one shared set of AudioSource references, assigned in the Inspector. Other classes reach
 * them through Helicopter_SoundManager.Instance and play them directly.
 */
using UnityEngine;

/// <summary>
/// 靜態音效類
/// </summary>
public class Helicopter_SoundManager : MonoSingleton<Helicopter_SoundManager>
{
    public AudioSource click;                  //点击事件
    public AudioSource playerExplode;          //玩家爆炸
    public AudioSource chopGoingLoop;          //直升机飞行音效
    public AudioSource enemyShootSinger;       //狙击枪射击
    public AudioSource enemyShootSpread;       //扩散枪射击
    public AudioSource enemyShootRocket;       //火箭射击
    public AudioSource rescue;                 //救人
    public AudioSource getCoin;                //获取金币
    public AudioSource explodeTower;           //摧毁塔
    public AudioSource enemySmallExplode;      //小敌人爆炸
    public AudioSource enemyMediumExplode;     //大敌人爆炸
    public AudioSource shootHitEnemy;          //子弹击中目标
    public AudioSource victory;                //胜利
    public AudioSource levelMapSelect;         //选择关卡
    public AudioSource nextStep;               //下一步
    public AudioSource hangarUpdate;           //升级
    /// <summary>
    /// Helicopter_UIManager.SwitchToGameOver picks one of these at random: gamesucess, great or
    /// xiaoyang on a win, and playagain, boy or ganbugan on a loss. Helicopter_UIManager.Init plays
    /// readygo.
    /// </summary>
    public AudioSource gamesucess;
    public AudioSource playagain;
    public AudioSource great;
    public AudioSource boy;
    public AudioSource readygo;
    public AudioSource xiaoyang;
    public AudioSource ganbugan;
    public AudioSource takeDamage;


    /// <summary>
    /// Adds nothing beyond the base Awake.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
    }
}
