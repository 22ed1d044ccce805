/*
 * Runs one memory-card round. Init reads the difficulty settings and hands StartGame to the sprite
 * loader as a callback, and StartGame deals paired faces onto the chosen level's cards. Update
 * counts down a preview phase, closes every card, then counts down the play phase and ends in a
 * loss when it runs out. Cards report each reveal through CardRevealed, which pairs them, adds 10
 * for a match, takes 10 for a miss, and ends the round when every pair is found, the score reaches
 * PassScore or it falls to zero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CardGame_GameManager : MonoSingleton<CardGame_GameManager>
{
    private List<CardGame_Card> cards = new List<CardGame_Card>();
    private CardGame_GameLevel _GameLevel;

    private UGUICommonControl CardGame;

    public bool IsStartGame { get; set; }
    private AudioSource[] bgmSource;

    public int Score { get; set; }
    public int Level { get; set; }
    public int PassScore { get; set; }

    public float CountDownTime { get; set; }
    public float GamePlayTime { get; set; }

    protected override void Awake()
    {
        base.Awake();
        bgmSource = gameObject.GetComponents<AudioSource>();
        _GameLevel = transform.Find("GameManager/GameLevel").GetComponent<CardGame_GameLevel>();
        CardGame = MonoSingleton<UGUICommonControl>.Instance;
    }
    CardGame_Card firstPick;
    CardGame_Card secondPick;

    public void Init(string SkinFilePath,int Difficulty,int Level)
    {
        
        CardGameConfig CardGameConfig = Singleton<DifficultyManager>.GetInstance().LoadDifficultyConfigDate<CardGameConfig>(ResourceConst.JSONCONFIG.CardGameConfig, Difficulty, StreamingAssetsTextType.Json);
        CountDownTime = CardGameConfig.CountDownTime;
        GamePlayTime = CardGameConfig.GamePlayTime;
        PassScore = CardGameConfig.PassScore;
        // TotalTime starts as the preview length; Update replaces it with GamePlayTime when the
        // preview ends.
        TotalTime = CountDownTime;
        Score = CardGameConfig.Score;
        isStart = true;
        this.Level = Level;
        CardGame.SetGameValue(1, Score.ToString(), false);
        StartCoroutine(StreamingAssets_Tool.LoadSprite(SkinFilePath, CardGame_Tool.CharSpriteList, StartGame));
    }

    /// <summary>
    /// index picks one of this object's AudioSource components to receive the clip loaded by name;
    /// the match and miss handlers use 1 and 2.
    /// </summary>
    public void PlaySoundMusic(int index,string name)
    {
        StartCoroutine(StreamingAssets_Tool.LoadAudioClip(ResourceConst.StreamingAssetsPath.SOUDMUSIC + name, bgmSource[index]));
    }
    public void StartGame()
    {
        IsStartGame = true;
        // Levels 0 to 4 deal 18 to 42 cards in steps of six; any other value deals 18.
        switch (Level)
        {
            case 0:
                RandomCards(18);
                break;
            case 1:
                RandomCards(24);
                break;
            case 2:
                RandomCards(30);
                break;
            case 3:
                RandomCards(36);
                break;
            case 4:
                RandomCards(42);
                break;
            default:
                RandomCards(18);
                break;
        }
    }
    /// <summary>
    /// The first reveal is only stored and the second is compared by Id. Both picks are cleared
    /// afterwards so the next click starts a new pair, and on a miss both cards shrink back and
    /// become clickable again.
    /// </summary>
    public void CardRevealed(CardGame_Card card)
    {
        if (firstPick == null)
        {
            firstPick = card;
        }
        else 
        {
            secondPick = card;
            if (firstPick.Id == secondPick.Id)
            {
                /*成功匹配*/
                YesCardMatching();
            }
            else
            {
                firstPick.CloseCard();
                secondPick.CloseCard();
                /*匹配错误*/
                NoCardMatching();
            }
            firstPick = null;
            secondPick = null;
        }
    }

    /*成功匹配*/
    private void YesCardMatching()
    {
        PlaySoundMusic(1, "Good");
        Score += 10;
        CardGame.SetGameValue(1, Score.ToString(), true);
        // Matched cards leave the live list, so an empty list means every pair is found and the
        // round is won. The score check is separate: reaching PassScore also wins, resets the
        // carried score and advances CardGame_Tool.Level, wrapping from 4 back to 0.
        cards.Remove(firstPick);
        cards.Remove(secondPick);
        if (cards.Count <= 0)
        {
            GameOver(true);
            CardGame_Tool.Score = Score;
        }
        if (Score >= PassScore)
        {
            CardGame_Tool.Score = 0;
            CardGame_Tool.Level++;
            if (CardGame_Tool.Level > 4)
            {
                CardGame_Tool.Level = 0;
            }
            GameOver(true);
        }
    }
    /*匹配错误作罚*/
    private void NoCardMatching()
    {
        PlaySoundMusic(2, "Wrong1");
        // A miss costs 10 and a result of zero or below loses, e.g. a score of 10 drops to 0 and
        // ends the round.
        Score -= 10;
        CardGame.SetGameValue(1, Score.ToString(), true);
        if (Score <= 0)
        {
            /*游戏失败*/
            GameOver(false);
        }
    }
    private void RandomCards(int cardCount)
    {
        List<Sprite> NewCards = CardGame_Tool.ListRandom();
        List<int> spriteOrder = new List<int>();/*决定显示先后顺序*/
        cards = _GameLevel.GetCurrentLevelLists(Level);
        // With fewer shuffled sprites than cards, each pair takes a random sprite index, so one
        // face can appear in several pairs; otherwise i/2 gives 0,0,1,1,2,2 and so on over the
        // first cardCount/2 sprites. After shuffling, each card gets the index as its Id and the
        // matching sprite.
        if (NewCards.Count < cardCount)
        {
            for (int i = 0; i < cardCount / 2; i++)
            {
                int IndexOf = Random.Range(0, NewCards.Count);
                spriteOrder.Add(IndexOf);
                spriteOrder.Add(IndexOf);

            }
        }
        else
        {
            for (int i = 0; i < cardCount; i++)
            {
                int IndexOf = Mathf.FloorToInt(i / 2);
                spriteOrder.Add(IndexOf);
            }
        }
        spriteOrder = CardGame_Tool.ArrayRandom(spriteOrder);
        for (int i = 0; i < cardCount; i++)
        {
            // Needs the level object to have at least cardCount cards.
            cards[i].SetSpriteOrIndex(spriteOrder[i], NewCards[spriteOrder[i]]);
        }
    }

    private void StartGaming()
    {
        for (int i = 0; i < cards.Count; i++)
        {
            cards[i].CloseCard();
        }

    }

    private void GameOver(bool isWin)
    {
        // A win maps to state 2 and a loss to 1; the remaining cards are turned face up before the
        // end is reported.
        int State = isWin ? 2 : 1;
        IsStartGame = false;
        for (int i = 0; i < cards.Count; i++)
        {
            cards[i].ShowCard();
        }
        CardGame.GameEnd(State,Score,-1);
    }

    private float TotalTime;
    private float timer;
    private int mumite;
    private int second;
    private bool isStart = false;
    private bool isEnd = false;
    // Update is called once per frame
    void Update()
    {
        if (!IsStartGame)
        {
            return;
        }
        if (isStart || isEnd)
        {
            timer += Time.deltaTime;
            // The remaining seconds are rounded up, so with TotalTime 30 and timer 29.2 the
            // display shows 1, and 0 appears only once the full time has passed.
            int totalime = Mathf.CeilToInt(TotalTime - timer);
            {
                mumite = totalime / 60;
                second = totalime % 60;
                CardGame.SetGameValue(0, totalime.ToString(), false);
                if (totalime <= 0)
                {
                    // isEnd is tested before isStart, so switching from the preview into the play
                    // phase does not also end the game in that same frame.
                    if (isEnd)
                    {
                        isEnd = false;
                        GameOver(false);
                    }
                    if (isStart)
                    {
                        StartGaming();
                        TotalTime = GamePlayTime;
                        timer = 0;
                        isStart = false;
                        isEnd = true;
                    }
                }
            }
        }
        
    }
}
