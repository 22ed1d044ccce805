/*
 * Singleton holding the round's state and score, wired to the shared UI control. Awake sets the
 * state to None and caches the resources manager, the Player object and the UI singleton. Init
 * must come after Awake: it switches to the menu state, applies one texture set to the pipe,
 * player and background materials, shows a zero score and passes the difficulty to every Bird_Pipe
 * in the scene. A click in the menu state starts play and sends getLife to the player.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bird_GameManager : MonoSingleton<Bird_GameManager>
{
    public Transform firstBg;
    public Text ScoreUIText;

    GameObject Player;
    /// <summary>
    /// Bird_Bird and Bird_PipeUpOrDown act only when this is PLAYING, so setting it to END stops
    /// both flapping and further collisions.
    /// </summary>
    public Bird_GameState GameState { get; set; }
    public int Score
    {
        get { return score; }
        // Every assignment, including Score++ from Bird_Pipe, pushes the new value to the score
        // panel, so write through the property rather than the score field.
        set
        {
            score = value;
            FGUI.SetGameValue((int)UGUIGameValuePanelType.GameScore, value.ToString(), true);
        }
    }

    public Material BackMaterial;
    public Material PlayerMaterial;
    public Material PipeMaterial;
    public Canvas Canvas;

    Bird_ResourcesManager manager;
    private int score;
    public UGUICommonControl FGUI;

    #region System
    protected  override void Awake()
    {
        base.Awake();
        GameState = Bird_GameState.GAMESTATE_None;
        manager = MonoSingleton<Bird_ResourcesManager>.Instance;
        Player = GameObject.FindGameObjectWithTag("Player");
        FGUI = MonoSingleton<UGUICommonControl>.Instance;
    }

    public void Init(string SkinFilePath,int Difficulty)
    {
        Canvas.sortingOrder = 0;
        GameState = Bird_GameState.GAMESTATE_MENU;
        // An unlisted skin string takes the default branch, which uses the same indexes as the
        // first case; the indexes need SkinList to hold at least five sprites, BGList four and
        // PillarList two.
        switch(SkinFilePath)
        {
            case "xiaoji":
                PipeMaterial.mainTexture = manager.PillarList[1].texture;
                PlayerMaterial.mainTexture = manager.SkinList[4].texture;
                BackMaterial.mainTexture = manager.BGList[1].texture;
                break;
            case "mifeng":
                PipeMaterial.mainTexture = manager.PillarList[1].texture;
                PlayerMaterial.mainTexture = manager.SkinList[0].texture;
                BackMaterial.mainTexture = manager.BGList[1].texture;
                break;
            case "haiou":
                PipeMaterial.mainTexture = manager.PillarList[1].texture;
                PlayerMaterial.mainTexture = manager.SkinList[2].texture;
                BackMaterial.mainTexture = manager.BGList[3].texture;
                break;
            case "suwukong":
                PipeMaterial.mainTexture = manager.PillarList[0].texture;
                PlayerMaterial.mainTexture = manager.SkinList[1].texture;
                BackMaterial.mainTexture = manager.BGList[0].texture;
                break;
            case "dujiaoshou":
                PipeMaterial.mainTexture = manager.PillarList[1].texture;
                PlayerMaterial.mainTexture = manager.SkinList[3].texture;
                BackMaterial.mainTexture = manager.BGList[2].texture;
                break;
            default:
                PipeMaterial.mainTexture = manager.PillarList[1].texture;
                PlayerMaterial.mainTexture = manager.SkinList[4].texture;
                BackMaterial.mainTexture = manager.BGList[1].texture;
                break;
        }
        FGUI.SetGameValue((int)UGUIGameValuePanelType.GameScore, "0", false);

        // Only pipes present in the scene at this moment are adjusted, and SetUpOrDown shifts
        // relative to current positions, so each call adds to the previous one.
        Bird_Pipe[] PipeArray = FindObjectsOfType<Bird_Pipe>();
        foreach (var item in PipeArray)
        {
            item.SetUpOrDown(Difficulty);
        }

    }

    void Update()
    {
        if (GameState == Bird_GameState.GAMESTATE_MENU && Input.GetMouseButtonDown(0))
        {
            GameState = Bird_GameState.GAMESTATE_PLAYING;
            // SendMessage calls getLife by name on the Player object's components, which switches
            // the bird's body to dynamic.
            Player.SendMessage("getLife");//Bird_Bird : getLife方法
        }
    }
    #endregion
}
