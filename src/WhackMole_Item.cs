/*
 * Drives one mole hole through a repeating cycle: wait a random delay, pick and fade in a sprite,
 * accept a click for ClickWaitTime seconds, then fade out and start over. Update advances the two
 * waiting phases with one shared timer. All settings, sprites and sounds come from the
 * WhackMole_GameManager singleton. A click scores through IsJudgment, swaps to the matching B
 * sprite and plays a short animation on the item's children. Neither Update nor a click does
 * anything while the game is not started or time is paused.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class WhackMole_Item : MonoBehaviour
{
    private List<Sprite> Asprites;
    private List<Sprite> Bsprites;
    private SpriteRenderer sr;
    private BoxCollider2D box;
    private AudioSource audioSource;

    //0:笑着的眼镜豆豆
    //1:笑着不带眼镜的豆豆
    //2:南瓜马车
    //3：哭着的眼镜豆豆
    //4：哭着不带眼睛的豆豆
    //5：鬼马车
    private int Id;

    private List<GameObject> GoList = new List<GameObject>();

    private float timer;
    private float randTime;
    private bool IsRandStart;
    private bool IsClickWait;
    private Vector3 hammerInitPos;
    private void Awake()
    {
        // SkinFilePath is read only here, so it must be set before the item wakes; when it is
        // null, the first skin is used.
        string SkinFilePath=MonoSingleton<WhackMole_GameManager>.Instance.SkinFilePath;

        if(SkinFilePath!=null)
        {
            switch(SkinFilePath)
            {
                case "mouse1":
                    Asprites = MonoSingleton<WhackMole_GameManager>.Instance.Asprites1;
                    Bsprites = MonoSingleton<WhackMole_GameManager>.Instance.Bsprites1;
                    break;
                case "mouse2":
                    Asprites = MonoSingleton<WhackMole_GameManager>.Instance.Asprites2;
                    Bsprites = MonoSingleton<WhackMole_GameManager>.Instance.Bsprites2;
                    break;
                case "mouse3":
                    Asprites = MonoSingleton<WhackMole_GameManager>.Instance.Asprites3;
                    Bsprites = MonoSingleton<WhackMole_GameManager>.Instance.Bsprites3;
                    break;
                case "mouse4":
                    Asprites = MonoSingleton<WhackMole_GameManager>.Instance.Asprites4;
                    Bsprites = MonoSingleton<WhackMole_GameManager>.Instance.Bsprites4;
                    break;
                default:
                    Asprites = MonoSingleton<WhackMole_GameManager>.Instance.Asprites1;
                    Bsprites = MonoSingleton<WhackMole_GameManager>.Instance.Bsprites1;
                    break;
            }
        }
        else
        {
            Asprites = MonoSingleton<WhackMole_GameManager>.Instance.Asprites1;
            Bsprites = MonoSingleton<WhackMole_GameManager>.Instance.Bsprites1;
        }
       
       
        // Needs at least two children: child 1 is the animated one whose start position is saved
        // in Start, and child 0 is shown after it lands.
        for (int i = 0; i < transform.childCount; i++)
        {
            GoList.Add(transform.GetChild(i).gameObject);
            GoList[i].SetActive(false);
        }

        sr = GetComponent<SpriteRenderer>();
        box = GetComponent<BoxCollider2D>();

        // Each item gets its own AudioSource, so several items can play sounds at once.
        audioSource = gameObject.AddComponent<AudioSource>();
    }
    // Start is called before the first frame update
    void Start()
    {
        hammerInitPos = GoList[1].transform.localPosition;
        // Starts invisible and unclickable; the collider is enabled only after the fade-in, and
        // OnMouseDown depends on it.
        sr.color = new Color(1, 1, 1, 0);
        box.enabled = false;

        Init();
    }

    // Update is called once per frame
    void Update()
    {

        if (!MonoSingleton<WhackMole_GameManager>.Instance.IsStartGame || Time.timeScale == 0)
        {
            return;
        }
        // IsRandStart and IsClickWait take turns, so one timer serves both phases.
        if (IsRandStart)
        {
            timer += Time.deltaTime;
            if (timer > randTime)
            {
                SetOpenColorImage();
                timer = 0;
                IsRandStart = false;
            }
        }

        if (IsClickWait)
        {
            timer += Time.deltaTime;
            // A click resets timer, so the closing delay counts from the click rather than from
            // the fade-in.
            if (timer > MonoSingleton<WhackMole_GameManager>.Instance.ClickWaitTime)
            {
                SetCloseColorImage();
                timer = 0;
                IsClickWait = false;
                GoList[0].SetActive(false);
            }
        }
    }

    /// <summary>
    /// 打开不同的图片
    /// </summary>
    private void SetOpenColorImage()
    {
        Id = UnityEngine.Random.Range(0, Asprites.Count);

        if (Id != 2 || Id != 5)
        {
            Id = UnityEngine.Random.Range(0, Asprites.Count);
        }


        // Id indexes both Asprites and Bsprites, so Bsprites needs at least as many entries as
        // Asprites.
        sr.sprite = Asprites[Id];

        // DOTween fades alpha to 1 over 0.5 s, and only then does the click window open.
        sr.DOColor(Color.white, 0.5f).OnComplete(() =>
        {
            IsClickWait = true;
            box.enabled = true;
        });
    }


    private void SetCloseColorImage()
    {
        box.enabled = false;
        // Init is called only when the 0.5 s fade-out ends, so the next random delay starts after
        // the item is invisible.
        sr.DOColor(new Color(1, 1, 1, 0), 0.5f).OnComplete(() =>
        {
            Init();
        });
    }

    private void Init()
    {
        // The delay is a float between 0.5 and RandTimeRange seconds.
        randTime = UnityEngine.Random.Range(0.5f, MonoSingleton<WhackMole_GameManager>.Instance.RandTimeRange);
        IsRandStart = true;
    }

    private void OnMouseDown()
    {
        if (!MonoSingleton<WhackMole_GameManager>.Instance.IsStartGame || Time.timeScale == 0)
        {
            return;
        }

        // Scoring uses the Id chosen at fade-in, and turning the collider off means one appearance
        // can score only once.
        IsJudgment(Id);
        sr.sprite = Bsprites[Id];
        timer = 0;
        box.enabled = false;
        GoList[1].SetActive(true);
        GoList[1].transform.localPosition = hammerInitPos;
        // Child 1 drops to local y 0 in 0.15 s, then gives way to child 0, which stays visible
        // until the click window ends.
        GoList[1].transform.DOLocalMoveY(0, 0.15f).OnComplete(() =>
        {
            GoList[1].SetActive(false);
            GoList[0].SetActive(true);
        });
    }

    /// <summary>
    /// 判断加减分数
    /// </summary>
    /// <param name="id"></param>
    private void IsJudgment(int id)
    {
        if (id == 0 || id == 1 || id == 2)
        {
            MonoSingleton<WhackMole_GameManager>.Instance.UpdateScore(true);
            // When SoundIndex is 7, hits add score silently; Random.Range(1, 6) with ints gives 1
            // to 5, the hit clips.
            if (MonoSingleton<WhackMole_GameManager>.Instance.SoundIndex == 7)
            {
                return;
            }
            MonoSingleton<WhackMole_GameManager>.Instance.SoundIndex = UnityEngine.Random.Range(1, 6);
            audioSource.clip = MonoSingleton<WhackMole_GameManager>.Instance.GetAudioClip();
            audioSource.Play();
        }
        else
        {
            // Any other Id loses 10 points and plays clip 0.
            MonoSingleton<WhackMole_GameManager>.Instance.UpdateScore(false);
            MonoSingleton<WhackMole_GameManager>.Instance.SoundIndex = 0;
            audioSource.clip = MonoSingleton<WhackMole_GameManager>.Instance.GetAudioClip();
            audioSource.Play();
        }
    }
}
