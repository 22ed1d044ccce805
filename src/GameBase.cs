/*
 * Base for an in-game HUD. Awake finds five text fields under LeftControl and three buttons under
 * RightControl, and wires each button to an empty virtual handler that subclasses override.
 * OnDestroy removes those same listeners. The texts are protected so subclasses can write time,
 * score, level and target values into them.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameBase : MonoBehaviour
{

    Transform LeftControl;
    Transform RightControl;
    Button Button_Refresh;
    Button Button_SetMain;
    Button Button_Music;

    /// <summary>
    /// Only assigned in Awake; nothing here writes their text.
    /// </summary>
    protected Text Text_Time;
    protected Text Text_Score;
    protected Text Text_Level;
    protected Text Text_PassScore;
    protected Text Text_NextLevel;

    /// <summary>
    /// Subclasses that override Awake must call base.Awake, or the texts and buttons stay null and
    /// OnDestroy throws.
    /// </summary>
    public virtual void Awake()
    {
        LeftControl = transform.Find("LeftControl");
        RightControl = transform.Find("RightControl");

        Text_Time = LeftControl.Find("Time/Text_Time").GetComponent<Text>();
        Text_Score = LeftControl.Find("Score/Text_Score").GetComponent<Text>();
        Text_Level= LeftControl.Find("Level/Text_Level").GetComponent<Text>();
        Text_PassScore = LeftControl.Find("PassScore/Text_PassScore").GetComponent<Text>();
        Text_NextLevel = LeftControl.Find("NextLevel/Text_NextLevel").GetComponent<Text>();

        Button_Refresh = RightControl.Find("Button_Refresh").GetComponent<Button>();
        Button_Refresh.onClick.AddListener(Button_RefreshOnClick);

        Button_SetMain = RightControl.Find("Button_SetMain").GetComponent<Button>();
        Button_SetMain.onClick.AddListener(Button_SetMainOnClick);

        Button_Music = RightControl.Find("Button_Music").GetComponent<Button>();
        Button_Music.onClick.AddListener(Button_MusicOnClick);
    }


   


    public virtual void Start()
    {

    }

    public virtual void OnDestroy()
    {
        Button_Refresh.onClick.RemoveListener(Button_RefreshOnClick);
        Button_SetMain.onClick.RemoveListener(Button_SetMainOnClick);
        Button_Music.onClick.RemoveListener(Button_MusicOnClick);
    }

    public virtual void Button_RefreshOnClick()
    {

    }

    public virtual void Button_SetMainOnClick()
    {
        
    }

    public virtual void Button_MusicOnClick()
    {
        
    }



}
