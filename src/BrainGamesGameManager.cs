using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// MonoBehaviour whose many public references are meant to be wired in the Inspector; Start only
/// logs, and does not stop, when any of the three top-level screens is missing.
/// </summary>
public class BrainGamesGameManager : MonoBehaviour
{

    /// <summary>
    /// Used for every click, answer, countdown and win sound and for switching music themes; each
    /// handler calls it before changing any state.
    /// </summary>
    public BrainGamesSoundManager soundManager;
    /// <summary>
    /// Supplies the per-game icons and the level-list icon element that SetIconInLevelListScreen
    /// writes to.
    /// </summary>
    public BrainGamesGraphicsManager graphicsManager;

    /// <summary>
    /// Created in code rather than assigned in the Inspector; it turns operator codes into display
    /// strings for WinCheckLevel and provides the random index for the completion message.
    /// </summary>
    [HideInInspector]
    public BrainGamesSecondaryFunctions secondaryFunctions = new BrainGamesSecondaryFunctions();

    /// <summary>
    /// CreateGame gets each game's component from this object with GetComponent, enables it and
    /// starts it; BackScreenHandler and TrainingConfirmationHandler ask it to stop work and to
    /// disable all placeholders.
    /// </summary>
    public BrainGamesInterfacePlaceholderManager interfacePlaceholder_Manager;

    /// <summary>
    /// Gate for ButtonSelectAnswerHandler: it becomes true when the countdown ends or a blink
    /// coroutine resumes, and false after a wrong answer, on level completion and when backing out
    /// of the game.
    /// </summary>
    [HideInInspector]
    public bool acceptAnswer;
    /// <summary>
    /// When true, CreateGame calls StartWork on the game's component so that a fresh task is filled
    /// in; this class only ever sets it to true, from WinCheckLevel, TrainingConfirmationHandler
    /// and BackScreenHandler.
    /// </summary>
    public bool needStartLevel = true;


    /// <summary>
    /// Holds saved progress per game and stage (unlock flag and stars) plus the counters for the
    /// current run; currentScoreLevel starts each run at 5 and loses one point per wrong answer.
    /// </summary>
    [HideInInspector]
    public BrainGamesPlayerDataManager playerDataManager = new BrainGamesPlayerDataManager();

    /// <summary>
    /// Source of each game's name, description and help text and of the messages shown on the
    /// completion panel.
    /// </summary>
    [HideInInspector]
    public BrainGamesStringsForTasks txtResourceForGame = new BrainGamesStringsForTasks();


    //элементы для вывода названия игры и описания, они же устанавливаются из класса InterfacePlaceholder
    public GameObject txt_nameGame;
    /// <summary>
    /// Receives a fixed title literal per game. The text set on txt_nameGame above is used in other
    /// ways: it is the key passed to GetGamesData and PlaceholderStopWork, and it is compared with
    /// "Equation" in WinCheckLevel.
    /// </summary>
    public GameObject txt_showNameGame;
    public GameObject txt_Description;
    /// <summary>
    /// Made active again by BackScreenHandler and CallHelp; nothing in this class hides it.
    /// </summary>
    public GameObject txt_Assignment;
    public GameObject txt_currenLevelNumberInGame;
    public GameObject txt_Help;
    /// <summary>
    /// Filled with the message chosen by GetTextForPanelLevelCompleted when a run ends.
    /// </summary>
    public GameObject txt_levelCompleted;

    [HideInInspector]
    public int levelNumberForInterPlaceholder;
    [HideInInspector]
    public int correctAnswerForTask; //целочисленный ответ для построения заданий (на выбор)

    /// <summary>
    /// Game-type key set by SelectGameTypeHandler. It picks the CreateGame branch and is the key
    /// the completion coroutines use when they save unlocks and stars.
    /// </summary>
    private string currentNameGameType = "";
    [HideInInspector]
    public string currentOperator = "";

    [HideInInspector]
    public int totalLevelsInSelectedGame;
    [HideInInspector]
    public int totalStagesInSelectedGame;
    [HideInInspector]
    public int currentLevelNumber;
    /// <summary>
    /// Stage chosen in the level list. selectLevelHandler stores it so that the countdown and each
    /// answer coroutine rebuild the same stage.
    /// </summary>
    private int currentStageNumber;
    [HideInInspector]
    public bool isTraining = true;

    [HideInInspector]
    public int[] answers; //ответы записаваются сюда

    [HideInInspector]
    public int numberOfCorrectAnswers = 1;//количество правильных ответов. Нужно для игры на равенство 1+3+3 может иметь 2 верных ответа.
    private int answersGiven;//ответы на вопросы. например 1+3 - первый ответ +     второй ответ 3. используется только в игре Equation(уравнение)

    /// <summary>
    /// WinCheckLevel recognises only "Left", "Up", "Right" and "Down"; the value stays set after
    /// each press until the next one.
    /// </summary>
    private string namePressedButton = "";//имя нажатой кнопки A-Left B-Right C-Up D-Down
    /// <summary>
    /// Index 0 holds the label of the first press and index 1 the label of the second; both are
    /// parsed with Int32.Parse, so they must be integer text.
    /// </summary>
    private string[] correctAnswerTwoValues = new string[2];

    /// <summary>
    /// Its parent object is shown and hidden as the bar's frame; its BrainGamesTimeBar component is
    /// started after the countdown, paused by CallHelp and reset and stopped on exit.
    /// </summary>
    public GameObject timeBar;

    [HideInInspector]
    public Dictionary<string, string> responseDataType = new Dictionary<string, string>();//тип ответа для сравнения
    [HideInInspector]
    public string currentResponseDataType;//текущий тип ответа для сравнения

    /// <summary>
    /// Set by CreateGame to the active layout's GameObject name; ResetGameScreensAndButtons
    /// compares it with literal names, so those layout objects must be named exactly as its cases.
    /// </summary>
    private string nameCurrentScreen = ""; //текущее прерключенное окно

    /// <summary>
    /// The three top-level screens switched by the handlers; Start logs an error for each one left
    /// unassigned.
    /// </summary>
    public GameObject gameScreen;
    public GameObject levelSelectScreen;
    public GameObject gameTypeSelectScreen;

    /// <summary>
    /// Its children are the level entries in hierarchy order: child index plus one is the stage
    /// number, and each entry needs an "image_lock_icon" child and star images named with the
    /// "Image_star_" prefix.
    /// </summary>
    public GameObject levelsList;
    /// <summary>
    /// The four answer buttons; the text of each button's child Text component is the value
    /// WinCheckLevel compares with the expected answer.
    /// </summary>
    public GameObject btLeft;
    public GameObject btRight;
    public GameObject btUp;
    public GameObject btDown;

    /// <summary>
    /// Its direct children are the game layouts; SetVisibilityGameScreens keeps active only the one
    /// whose name matches.
    /// </summary>
    public GameObject parentScreen;

    public GameObject screen_SimpleScreen;
    public GameObject screen_TwoMatrix3x4AndTextSymbolScreen;
    public GameObject screen_Matrix3x3;
    public GameObject screen_Cross;
    public GameObject screen_Matrix5x5;
    public GameObject screen_Matrix6x6;
    public GameObject screen_ImageTopSeparatorImageBottom;
    public GameObject screen_FourImagesInRow;
    public GameObject screen_ThreeRowsFourCells;
    public GameObject screen_Matrix_6x4_Image;
    public GameObject screen_Cross_Image;
    public GameObject screen_Matrix_4x3_Image;
    public GameObject screen_ThreeRowsFiveCell;
    public GameObject screen_Matrix_5x4_Image;
    public GameObject screen_Matrix6x4_Txt;
    public GameObject screen_MovingNumber;

    /// <summary>
    /// Shown together with panelLevelCompleted when a run ends, and hidden again when returning to
    /// the level list.
    /// </summary>
    public GameObject blackout;
    public GameObject panelLevelCompleted;
    /// <summary>
    /// Parent of the star images on the completion panel, which SetRaitingStarsInCompletedPanel
    /// fills from the final score.
    /// </summary>
    public Transform panelLevelCompletedStartParent;
    public GameObject panelTraining;

    /// <summary>
    /// Needs a child Text component, which Update writes the rounded seconds into.
    /// </summary>
    public GameObject countdown;
    /// <summary>
    /// Set by TrainingConfirmationHandler; while true, Update runs the countdown and then starts
    /// the game.
    /// </summary>
    private bool startCountdownIndicator = false;
    /// <summary>
    /// Seconds left in the countdown; it is put back to 3 both when the countdown finishes and when
    /// it is cancelled.
    /// </summary>
    private float countdownTime = 3;

    public Sprite fruit_pic_apple;
    public Sprite fruit_pic_bananas;
    public Sprite fruit_pic_blackberry;
    public Sprite fruit_pic_cherry;
    public Sprite fruit_pic_lemon;
    public Sprite fruit_pic_orange;
    public Sprite fruit_pic_strawberries;

    /// <summary>
    /// DisableObjectVisibility and EnableObjectVisibility act on this object, so it must hold a
    /// value before either is called.
    /// </summary>
    private GameObject objectForHide;//сдесь записан старый экземпляр класса, выключившего видимость и должнен выводить видимость опять в дефолтное состояние

    /// <summary>
    /// Stars shown during play: RaitingStarsSetInitialValue turns them all on, and each wrong
    /// answer turns the last lit one off.
    /// </summary>
    public Transform starParentObject;
    public Sprite starImageOn;
    public Sprite starImageOff;

    // Use this for initialization
    void Start()
    {
        // GetString returns the default "no" when the key has never been saved, so InitPlayerData
        // runs on first launch.
        if (PlayerPrefs.GetString("PrimaryInitializationCompleted", "no") == "no")
        {
            playerDataManager.InitPlayerData();
        }

        // Copies the saved audio switches into soundManager before the menu music is first played.
        SetPlayerPrefAudioInGame();

        soundManager.PlayMusic(soundManager.music_mainMenuThem);

        // Add throws on a duplicate key, so these four entries can be added only once per
        // component instance.
        responseDataType.Add("integer type", "integerType");
        responseDataType.Add("float type", "floatType");
        responseDataType.Add("string type", "stringType");
        responseDataType.Add("double operator type", "doubleOperatorType");

        // These checks only log; later handlers still dereference the screens and would throw if
        // one is missing.
        if (gameScreen == null)
        {
            Debug.LogError("Warning! object gameScreen not set in GameManager!");
        }
        if (levelSelectScreen == null)
        {
            Debug.LogError("Warning! object levelSelectScreen not set in GameManager!");
        }
        if (gameTypeSelectScreen == null)
        {
            Debug.LogError("Warning! object gameTypeSelectScreen not set in GameManager!");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Runs only after TrainingConfirmationHandler; while the flag is off, Update does nothing.
        if (startCountdownIndicator)
        {
            // Stops above 0.5 so that a rounded 0 is never shown. For example, at 1.4 seconds the
            // label reads 1, and once the value drops to 0.5 or below the countdown ends, about
            // 2.5 seconds after it began.
            if (countdownTime > 0.5f)
            {
                countdown.SetActive(true);
                countdown.GetComponentInChildren<Text>().text = Mathf.Round(countdownTime).ToString();
                countdownTime -= Time.deltaTime;
            }
            else
            {
                // Clears the flag first so that this branch runs once. It resets the timer for the
                // next countdown, opens input, builds the stage stored by selectLevelHandler and
                // only then shows and starts the time bar.
                startCountdownIndicator = false;
                countdownTime = 3;
                countdown.SetActive(false);
                acceptAnswer = true;
                soundManager.PlaySound(soundManager.sound_startGame);
                CreateGame(currentStageNumber);
                timeBar.transform.parent.gameObject.SetActive(true);
                timeBar.GetComponent<BrainGamesTimeBar>().StartScrollBar();
            }
        }
    }

    /// <summary>
    /// Called from a game-type button with the game's key. Each case reads the stage count from a
    /// new levels object, clears the question counter, lights all in-game stars, paints locks and
    /// stars in the level list, sets texts, trims the list, picks the layout and sets the icon.
    /// </summary>
    public void SelectGameTypeHandler(string nameGameType)
    {
        soundManager.PlaySound(soundManager.sound_clickButton);

        // The key is stored and the screens switched before the switch, so even an unknown name
        // leaves the level-select screen open, with only an error logged.
        currentNameGameType = nameGameType;
        gameTypeSelectScreen.SetActive(false);
        levelSelectScreen.SetActive(true);

        switch (nameGameType)
        {
            case "Calculation":

                // The levels object is used here only to read totalStagesInGame for the level
                // list.
                BrainGamesCalculationLevels calculationLevels = new BrainGamesCalculationLevels(1);

                currentLevelNumber = 0;
                RaitingStarsSetInitialValue(starParentObject, starImageOn);
                // Uses the literal game key, the same string currentNameGameType holds, to read
                // unlock and star data for each stage.
                RaitingStarsSetInLevelsList("Calculation", calculationLevels.totalStagesInGame);

                // Fixed title literal; the other three texts come from txtResourceForGame.
                txt_showNameGame.GetComponent<Text>().text = "加减运算";
                txt_nameGame.GetComponent<Text>().text = txtResourceForGame.Calculate_Name;
                txt_Description.GetComponent<Text>().text = txtResourceForGame.Calculate_Description;
                txt_Help.GetComponent<Text>().text = txtResourceForGame.Calculate_Help;
                SetVisibleLevelsList(calculationLevels.totalStagesInGame);
                // The layout chosen here should be the same one CreateGame records in
                // nameCurrentScreen for this game, so that the visible screen and the screen later
                // cleared agree.
                SetVisibilityGameScreens(screen_SimpleScreen.name);
                SetIconInLevelListScreen(graphicsManager.element_icon_Level, graphicsManager.icon_Calculation);
                break;
            case "Choose a symbol":
                BrainGamesChooseASymbolLevels chooseSymbolLevels = new BrainGamesChooseASymbolLevels(1);

                currentLevelNumber = 0;
                RaitingStarsSetInitialValue(starParentObject, starImageOn);
                RaitingStarsSetInLevelsList("Choose a symbol", chooseSymbolLevels.totalStagesInGame);

                txt_showNameGame.GetComponent<Text>().text = "选择符号";
                txt_nameGame.GetComponent<Text>().text = txtResourceForGame.ChooseASymbol_Name;
                txt_Description.GetComponent<Text>().text = txtResourceForGame.ChooseASymbol_Description;
                txt_Help.GetComponent<Text>().text = txtResourceForGame.ChooseASymbol_Help;
                SetVisibleLevelsList(chooseSymbolLevels.totalStagesInGame);
                SetVisibilityGameScreens(screen_SimpleScreen.name);
                SetIconInLevelListScreen(graphicsManager.element_icon_Level, graphicsManager.icon_ChooseASymbol);
                break;
            case "Choose a number":
                BrainGamesChooseANumberLevels chooseANumberLevels = new BrainGamesChooseANumberLevels(1);

                currentLevelNumber = 0;
                RaitingStarsSetInitialValue(starParentObject, starImageOn);
                RaitingStarsSetInLevelsList("Choose a number", chooseANumberLevels.totalStagesInGame);

                txt_showNameGame.GetComponent<Text>().text = "选择数字";
                txt_nameGame.GetComponent<Text>().text = txtResourceForGame.ChooseANumber_Name;
                txt_Description.GetComponent<Text>().text = txtResourceForGame.ChooseANumber_Description;
                txt_Help.GetComponent<Text>().text = txtResourceForGame.ChooseANumber_Help;
                SetVisibleLevelsList(chooseANumberLevels.totalStagesInGame);
                SetVisibilityGameScreens(screen_SimpleScreen.name);
                SetIconInLevelListScreen(graphicsManager.element_icon_Level, graphicsManager.icon_ChooseANumber);
                break;
            case "Counting pictures":

                BrainGamesCountingPicturesLevels countingPicturesLevels = new BrainGamesCountingPicturesLevels(1);

                currentLevelNumber = 0;
                RaitingStarsSetInitialValue(starParentObject, starImageOn);
                RaitingStarsSetInLevelsList("Counting pictures", countingPicturesLevels.totalStagesInGame);

                txt_showNameGame.GetComponent<Text>().text = "图片计数";
                txt_nameGame.GetComponent<Text>().text = txtResourceForGame.CountingPictures_Name;
                txt_Description.GetComponent<Text>().text = txtResourceForGame.CountingPictures_Description;
                txt_Help.GetComponent<Text>().text = txtResourceForGame.CountingPictures_Help;
                SetVisibleLevelsList(countingPicturesLevels.totalStagesInGame);
                // Counting pictures uses the two-grid picture layout instead of the simple one.
                SetVisibilityGameScreens(screen_TwoMatrix3x4AndTextSymbolScreen.name);
                SetIconInLevelListScreen(graphicsManager.element_icon_Level, graphicsManager.icon_CountingPictures);
                break;
            case "Moving numbers":
                BrainGamesMovingNumbersLevels movingNumbersLevels = new BrainGamesMovingNumbersLevels(1);
                currentLevelNumber = 0;

                RaitingStarsSetInitialValue(starParentObject, starImageOn);
                RaitingStarsSetInLevelsList("Moving numbers", movingNumbersLevels.totalStagesInGame);

                txt_showNameGame.GetComponent<Text>().text = "移动数字";
                txt_nameGame.GetComponent<Text>().text = txtResourceForGame.MovingNumbers_Name;
                txt_Description.GetComponent<Text>().text = txtResourceForGame.MovingNumbers_Description;
                txt_Help.GetComponent<Text>().text = txtResourceForGame.MovingNumbers_Help;
                SetVisibleLevelsList(movingNumbersLevels.totalStagesInGame);
                // Moving numbers has a layout of its own, which CreateGame also records.
                SetVisibilityGameScreens(screen_MovingNumber.name);
                SetIconInLevelListScreen(graphicsManager.element_icon_Level, graphicsManager.icon_MovingNumbers);
                break;
            case "Flashing numbers":
                BrainGamesFlashingNumbersLevels flashingNumbersLevels = new BrainGamesFlashingNumbersLevels(1);
                currentLevelNumber = 0;

                RaitingStarsSetInitialValue(starParentObject, starImageOn);
                RaitingStarsSetInLevelsList("Flashing numbers", flashingNumbersLevels.totalStagesInGame);

                txt_showNameGame.GetComponent<Text>().text = "闪烁数字";
                txt_nameGame.GetComponent<Text>().text = txtResourceForGame.FlashingNumbers_Name;
                txt_Description.GetComponent<Text>().text = txtResourceForGame.FlashingNumbers_Description;
                txt_Help.GetComponent<Text>().text = txtResourceForGame.FlashingNumbers_Help;
                SetVisibleLevelsList(flashingNumbersLevels.totalStagesInGame);
                SetVisibilityGameScreens(screen_SimpleScreen.name);
                SetIconInLevelListScreen(graphicsManager.element_icon_Level, graphicsManager.icon_FlashingNumbers);
                break;
            case "Colorful numbers":
                BrainGamesColorfulNumbersLevels colorfulNumbersLevels = new BrainGamesColorfulNumbersLevels(1);
                currentLevelNumber = 0;

                RaitingStarsSetInitialValue(starParentObject, starImageOn);
                RaitingStarsSetInLevelsList("Colorful numbers", colorfulNumbersLevels.totalStagesInGame);

                txt_showNameGame.GetComponent<Text>().text = "彩色数字";
                txt_nameGame.GetComponent<Text>().text = txtResourceForGame.ColorfulNumbers_Name;
                txt_Description.GetComponent<Text>().text = txtResourceForGame.ColorfulNumbers_Description;
                txt_Help.GetComponent<Text>().text = txtResourceForGame.ColorfulNumbers_Help;
                SetVisibleLevelsList(colorfulNumbersLevels.totalStagesInGame);
                // Colorful numbers shows its numbers on the 6x4 text layout.
                SetVisibilityGameScreens(screen_Matrix6x4_Txt.name);
                SetIconInLevelListScreen(graphicsManager.element_icon_Level, graphicsManager.icon_ColorfulNumbers);
                break;
            case "Shining numbers":
                BrainGamesShiningNumbersLevels shiningNumbers = new BrainGamesShiningNumbersLevels(1);
                currentLevelNumber = 0;

                RaitingStarsSetInitialValue(starParentObject, starImageOn);
                RaitingStarsSetInLevelsList("Shining numbers", shiningNumbers.totalStagesInGame);

                txt_showNameGame.GetComponent<Text>().text = "高亮数字";
                txt_nameGame.GetComponent<Text>().text = txtResourceForGame.ShiningNumbers_Name;
                txt_Description.GetComponent<Text>().text = txtResourceForGame.ShiningNumbers_Description;
                txt_Help.GetComponent<Text>().text = txtResourceForGame.ShiningNumbers_Help;
                SetVisibleLevelsList(shiningNumbers.totalStagesInGame);
                // Shining numbers uses the 3x3 grid, which SetScreenMatrix3x3Values highlights.
                SetVisibilityGameScreens(screen_Matrix3x3.name);
                SetIconInLevelListScreen(graphicsManager.element_icon_Level, graphicsManager.icon_ShiningNumbers);

                break;
            case "Min and Max":
                BrainGamesMinAndMaxLevels minAndMaxLevels = new BrainGamesMinAndMaxLevels(1);
                currentLevelNumber = 0;

                RaitingStarsSetInitialValue(starParentObject, starImageOn);
                RaitingStarsSetInLevelsList("Min and Max", minAndMaxLevels.totalStagesInGame);

                txt_showNameGame.GetComponent<Text>().text = "最大和最小";
                txt_nameGame.GetComponent<Text>().text = txtResourceForGame.MinAndMax_Name;
                txt_Description.GetComponent<Text>().text = txtResourceForGame.MinAndMax_Description;
                txt_Help.GetComponent<Text>().text = txtResourceForGame.MinAndMax_Help;
                SetVisibleLevelsList(minAndMaxLevels.totalStagesInGame);
                // Min and Max uses the cross layout; its reset clears only the children that carry
                // Text.
                SetVisibilityGameScreens(screen_Cross.name);
                SetIconInLevelListScreen(graphicsManager.element_icon_Level, graphicsManager.icon_MinAndMax);

                break;
            case "Group counting":
                BrainGamesGroupCountingLevels groupCountingLevels = new BrainGamesGroupCountingLevels(1);
                currentLevelNumber = 0;

                RaitingStarsSetInitialValue(starParentObject, starImageOn);
                RaitingStarsSetInLevelsList("Group counting", groupCountingLevels.totalStagesInGame);

                txt_showNameGame.GetComponent<Text>().text = "组数运算";
                txt_nameGame.GetComponent<Text>().text = txtResourceForGame.GroupCounting_Name;
                txt_Description.GetComponent<Text>().text = txtResourceForGame.GroupCounting_Description;
                txt_Help.GetComponent<Text>().text = txtResourceForGame.GroupCounting_Help;
                SetVisibleLevelsList(groupCountingLevels.totalStagesInGame);
                // Group counting uses the 6x6 text layout.
                SetVisibilityGameScreens(screen_Matrix6x6.name);
                SetIconInLevelListScreen(graphicsManager.element_icon_Level, graphicsManager.icon_GroupCounting);
                break;
            case "Three numbers":
                BrainGamesThreeNumbersLevels threeNumbersLevels = new BrainGamesThreeNumbersLevels(1);
                currentLevelNumber = 0;

                RaitingStarsSetInitialValue(starParentObject, starImageOn);
                RaitingStarsSetInLevelsList("Three numbers", threeNumbersLevels.totalStagesInGame);

                txt_showNameGame.GetComponent<Text>().text = "三个数字";
                txt_nameGame.GetComponent<Text>().text = txtResourceForGame.ThreeNumbers_Name;
                txt_Description.GetComponent<Text>().text = txtResourceForGame.ThreeNumbers_Description;
                txt_Help.GetComponent<Text>().text = txtResourceForGame.ThreeNumbers_Help;
                SetVisibleLevelsList(threeNumbersLevels.totalStagesInGame);
                SetVisibilityGameScreens(screen_SimpleScreen.name);
                SetIconInLevelListScreen(graphicsManager.element_icon_Level, graphicsManager.icon_ThreeNumbers);
                break;
            case "Equation":
                BrainGamesEquationLevels equationLevels = new BrainGamesEquationLevels(1);
                currentLevelNumber = 0;

                RaitingStarsSetInitialValue(starParentObject, starImageOn);
                RaitingStarsSetInLevelsList("Equation", equationLevels.totalStagesInGame);

                txt_showNameGame.GetComponent<Text>().text = "方程式";
                txt_nameGame.GetComponent<Text>().text = txtResourceForGame.Equation_Name;
                txt_Description.GetComponent<Text>().text = txtResourceForGame.Equation_Description;
                txt_Help.GetComponent<Text>().text = txtResourceForGame.Equation_Help;
                SetVisibleLevelsList(equationLevels.totalStagesInGame);
                SetVisibilityGameScreens(screen_SimpleScreen.name);
                SetIconInLevelListScreen(graphicsManager.element_icon_Level, graphicsManager.icon_Equation);
                break;
            case "Choose 2 symbols":
                BrainGamesChoose2SymbolsLevels choose2SymbolsLevels = new BrainGamesChoose2SymbolsLevels(1);
                currentLevelNumber = 0;

                RaitingStarsSetInitialValue(starParentObject, starImageOn);
                RaitingStarsSetInLevelsList("Choose 2 symbols", choose2SymbolsLevels.totalStagesInGame);

                txt_showNameGame.GetComponent<Text>().text = "选择俩符号";
                txt_nameGame.GetComponent<Text>().text = txtResourceForGame.Choose2Symbols_Name;
                txt_Description.GetComponent<Text>().text = txtResourceForGame.Choose2Symbols_Description;
                txt_Help.GetComponent<Text>().text = txtResourceForGame.Choose2Symbols_Help;
                SetVisibleLevelsList(choose2SymbolsLevels.totalStagesInGame);
                SetVisibilityGameScreens(screen_SimpleScreen.name);
                SetIconInLevelListScreen(graphicsManager.element_icon_Level, graphicsManager.icon_Choose2Symbols);
                break;
            default:
                Debug.LogError("Warning! game indefined (in function SelectGameTypeHandler)");
                break;
        }
    }

    /// <summary>
    /// Shared teardown runs first for every target: input off, counter at 0, time bar hidden, reset
    /// and stopped, placeholders stopped and disabled, run counters cleared, score back to 5 and
    /// training mode restored. The switch then picks the screen: 1 and unknown values go to
    /// game-type select, 2 to the level list, and 3 shows the level list and game screen together.
    /// </summary>
    public void BackScreenHandler(int getScreenNumber)
    {
        soundManager.PlaySound(soundManager.sound_clickButton);

        acceptAnswer = false;
        currentLevelNumber = 0;
        txt_Assignment.SetActive(true);

        timeBar.transform.parent.gameObject.SetActive(false);
        timeBar.GetComponent<BrainGamesTimeBar>().ResetScrollBar();
        timeBar.GetComponent<BrainGamesTimeBar>().StopScrollBar();

        // Stopping work uses the displayed game name as the key, the same one selectLevelHandler
        // uses for data.
        interfacePlaceholder_Manager.PlaceholderStopWork(txt_nameGame.GetComponent<Text>().text);

        playerDataManager.numberCorrectAnswersForWholeLevel = 0;
        playerDataManager.numberWrongAnswersForWholeLevel = 0;
        playerDataManager.currentScoreLevel = 5;

        isTraining = true;

        interfacePlaceholder_Manager.DisableAllPlaceholders();

        // Only case 2 cancels a running countdown; without that, Update would call CreateGame
        // after the player had left the game screen.
        switch (getScreenNumber)
        {
            case 1:
                levelSelectScreen.SetActive(false);
                gameScreen.SetActive(false);
                gameTypeSelectScreen.SetActive(true);
                if (!soundManager.musicPlays)
                {
                    soundManager.PlayMusic(soundManager.music_mainMenuThem);
                }
                break;
            case 2:
                gameScreen.SetActive(false);
                gameTypeSelectScreen.SetActive(false);
                blackout.SetActive(false);

                // Makes sure the next CreateGame after returning to the level list fills a fresh
                // task.
                needStartLevel = true;

                startCountdownIndicator = false;
                countdownTime = 3;
                countdown.SetActive(false);

                levelSelectScreen.SetActive(true);
                RaitingStarsSetInitialValue(starParentObject, starImageOn);

                // Case 2 always plays the menu theme; the other cases start it only when no music
                // is playing.
                soundManager.PlayMusic(soundManager.music_mainMenuThem);
                break;
            case 3:
                gameTypeSelectScreen.SetActive(false);
                levelSelectScreen.SetActive(true);
                gameScreen.SetActive(true);
                if (!soundManager.musicPlays)
                {
                    soundManager.PlayMusic(soundManager.music_mainMenuThem);
                }
                break;
            default:
                levelSelectScreen.SetActive(false);
                gameScreen.SetActive(false);
                gameTypeSelectScreen.SetActive(true);
                if (!soundManager.musicPlays)
                {
                    soundManager.PlayMusic(soundManager.music_mainMenuThem);
                }
                break;
        }
    }

    /// <summary>
    /// Ends the training run: the panel closes, the countdown is armed, the current placeholder
    /// stops and the active layout is cleared. The real game is built by Update when the countdown
    /// expires, not here.
    /// </summary>
    public void TrainingConfirmationHandler()
    {
        soundManager.PlaySound(soundManager.sound_clickButton);

        panelTraining.SetActive(false);
        needStartLevel = true;
        startCountdownIndicator = true;
        interfacePlaceholder_Manager.PlaceholderStopWork(txt_nameGame.GetComponent<Text>().text);
        isTraining = false;
        // Relies on nameCurrentScreen, which the training CreateGame call set, to know which
        // layout to clear.
        ResetGameScreensAndButtons(nameCurrentScreen); //вермнуть к исходному состоянию отображение текста на  игровом экране
    }

    /// <summary>
    /// Called from a level-list entry with a one-based stage number. The run counters are reset
    /// even when the stage turns out to be locked.
    /// </summary>
    public void selectLevelHandler(int levelNumber)
    {
        playerDataManager.numberCorrectAnswersForWholeLevel = 0;
        playerDataManager.numberWrongAnswersForWholeLevel = 0;
        // Index 0 of the saved data is the unlock flag, the same flag RaitingStarsSetInLevelsList
        // reads to hide the lock icon; any value other than 1 plays the error sound and changes no
        // screen.
        if (playerDataManager.GetGamesData(txt_nameGame.GetComponent<Text>().text, levelNumber)[0] == 1)
        {
            soundManager.PlaySound(soundManager.sound_clickButton);

            panelLevelCompleted.SetActive(false);
            panelTraining.SetActive(true);
            levelSelectScreen.SetActive(false);
            gameScreen.SetActive(true);

            // Outside training mode, CreateGame is left to the countdown. The stage is stored
            // after the call, so Update and the blink coroutines rebuild the same stage.
            if (isTraining)
            {
                CreateGame(levelNumber);
                currentStageNumber = levelNumber;
            }
            // Skips PlayMusic when the in-game theme is already the current track.
            if (soundManager.currentMusic != soundManager.music_inGameTheme)
            {
                soundManager.PlayMusic(soundManager.music_inGameTheme);
            }
        }
        else
        {
            soundManager.PlaySound(soundManager.sound_incorrectAnswer);
        }
    }


    /// <summary>
    /// The click sound and button name are recorded even while input is blocked; the answer is
    /// checked only when acceptAnswer is true.
    /// </summary>
    public void ButtonSelectAnswerHandler(string nameButton)
    {
        soundManager.PlaySound(soundManager.sound_clickButton);
        namePressedButton = nameButton;
        if (acceptAnswer)
        {
            WinCheckLevel(correctAnswerForTask);
        }
    }

    /// <summary>
    /// Pauses rather than resets the time bar, returns to training mode, steps the question counter
    /// back one (3 becomes 2, while 0 stays 0) and reopens the same stage through
    /// selectLevelHandler, which builds a training task because isTraining is now true.
    /// </summary>
    public void CallHelp()
    {
        txt_Assignment.SetActive(true);

        timeBar.transform.parent.gameObject.SetActive(false);
        timeBar.GetComponent<BrainGamesTimeBar>().PauseBar();

        isTraining = true;

        if (currentLevelNumber > 0)
        {
            currentLevelNumber -= 1;
        }
        else
        {
            currentLevelNumber = 0;
        }
        selectLevelHandler(levelNumberForInterPlaceholder);
    }


    /// <summary>
    /// Button labels become a single space rather than empty, so WinCheckLevel's empty-label check
    /// does not catch them. The layout is matched by GameObject name; a name without a case only
    /// logs an error.
    /// </summary>
    private void ResetGameScreensAndButtons(string current_screen_name)
    {
        SetButtonsText(" ", " ", " ", " ");

        switch (current_screen_name)
        {
            case "SimpleScreen":
                // Every direct child of this layout must carry a Text component, or GetComponent
                // returns null and the assignment throws.
                foreach (Transform itemScreen in screen_SimpleScreen.transform)
                {
                    itemScreen.GetComponent<Text>().text = " ";
                }

                break;
            case "TwoMatrix3x4AndTextSymbolScreen":
                // Clears the first Text found under the layout, then makes every picture in
                // LeftGroup and RightGroup fully transparent and removes its sprite.
                screen_TwoMatrix3x4AndTextSymbolScreen.GetComponentInChildren<Text>().text = " ";

                Transform TwoMatrixLeftPartTwoMatrix3x4AndTextSymbolScreen = screen_TwoMatrix3x4AndTextSymbolScreen.transform.Find("LeftGroup");
                Transform TwoMatrixRightPartTwoMatrix3x4AndTextSymbolScreen = screen_TwoMatrix3x4AndTextSymbolScreen.transform.Find("RightGroup");

                foreach (Transform itemScreen in TwoMatrixLeftPartTwoMatrix3x4AndTextSymbolScreen)
                {
                    itemScreen.GetComponent<Image>().sprite = null;
                    itemScreen.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
                }
                foreach (Transform itemScreen in TwoMatrixRightPartTwoMatrix3x4AndTextSymbolScreen)
                {
                    itemScreen.GetComponent<Image>().sprite = null;
                    itemScreen.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
                }
                break;
            case "Matrix3x3":
                foreach (Transform itemScreen in screen_Matrix3x3.transform)
                {
                    // Alpha 80 of 255 dims both the cell and its number, undoing the full-alpha
                    // highlight made by SetScreenMatrix3x3Values.
                    itemScreen.GetComponent<Image>().color = new Color32(255, 255, 255, 80);
                    itemScreen.GetComponentInChildren<Text>().color = new Color32(0, 0, 0, 80);
                }

                break;
            case "Cross":
                foreach (Transform itemScreen in screen_Cross.transform)
                {
                    // The cross layout mixes Text and non-Text children, so only those with Text
                    // are cleared.
                    if (itemScreen.GetComponent<Text>())
                    {
                        itemScreen.GetComponent<Text>().text = " ";
                    }
                }
                break;
            case "Matrix5x5":
                foreach (Transform itemScreen in screen_Matrix5x5.transform)
                {
                    itemScreen.GetComponent<Text>().text = " ";
                }
                break;
            case "Matrix6x6":
                foreach (Transform itemScreen in screen_Matrix6x6.transform)
                {
                    itemScreen.GetComponent<Text>().text = " ";
                }
                break;
            case "Matrix_6x4_Txt":
                foreach (Transform itemScreen in screen_Matrix6x4_Txt.transform)
                {
                    itemScreen.GetComponent<Text>().text = " ";
                }
                break;
            case "MovingNumberScreen":
                foreach (Transform itemScreen in screen_MovingNumber.transform)
                {
                    itemScreen.GetComponent<Text>().text = " ";
                }
                break;
            default:
                Debug.LogError("Incorrect screen name");
                break;
        }
    }

    /// <summary>
    /// Compares the pressed button's label with the expected answer given as an integer. The true
    /// or false result is used only inside this method; the next step is carried by the coroutine
    /// it starts.
    /// </summary>
    private bool WinCheckLevel(int answer)
    {
        //отсюда идет проверка правильности вызова окна WIne с выводом победы

        string answerFromButton = "";//меняется
        string answerString = answer.ToString();//не меняется
        // Set on every check so that the next CreateGame, run from the blink coroutines, fills a
        // new task.
        needStartLevel = true;

        switch (numberOfCorrectAnswers)
        {
            case 1:
                // Turns the expected value into the text a button would show: for integerType, 12
                // stays "12", while string and double-operator types are translated from codes.
                switch (currentResponseDataType)
                {
                    case "integerType":
                        break;
                    case "stringType":
                        answerString = secondaryFunctions.TranslateOperatorCodeToOperatorString(answer);
                        break;
                    case "doubleOperatorType":
                        answerString = secondaryFunctions.TranslateDoubleOperatorCodeToString(answer);
                        break;
                    default:
                        Debug.LogError("WinCheckLevel: Variable currentResponseDataType not set!");
                        break;
                }

                // Reads the label of the recorded button; an unrecognised name leaves the label
                // empty.
                if (namePressedButton != "")
                {
                    switch (namePressedButton)
                    {
                        case "Left":
                            answerFromButton = btLeft.GetComponentInChildren<Text>().text;
                            break;
                        case "Up":
                            answerFromButton = btUp.GetComponentInChildren<Text>().text;
                            break;
                        case "Right":
                            answerFromButton = btRight.GetComponentInChildren<Text>().text;
                            break;
                        case "Down":
                            answerFromButton = btDown.GetComponentInChildren<Text>().text;
                            break;
                        default:
                            Debug.LogError("WinCheckLevel: value variable namePressedButton incorrect");
                            break;
                    }
                }
                else
                {
                    Debug.LogError("WinCheckLevel: Variable namePressedButton not set");
                }

                // An empty label only logs and returns false, with no star lost and no wrong
                // answer counted.
                if (answerFromButton != "")
                {
                    // The comparison is exact on strings, so "12" and " 12" do not match.
                    if (answerFromButton == answerString)
                    {
                        // On a correct answer, input stays open and BlinkForCorrect moves the run
                        // on after its delay.
                        StartCoroutine(BlinkForCorrect());
                        return true;
                    }
                    // On a wrong answer, input is blocked until BlinkForError resumes, one star
                    // and one score point are lost, and the wrong count, used later for
                    // {DCorrAnswers}, rises by one.
                    acceptAnswer = false;
                    soundManager.PlaySound(soundManager.sound_incorrectAnswer);
                    StartCoroutine(BlinkForError());
                    RaitingStarsMinusOne(starParentObject, starImageOn, starImageOff);
                    playerDataManager.numberWrongAnswersForWholeLevel += 1;
                    return false;
                }
                else
                {
                    Debug.LogError("Error in program logic");
                    return false;
                }
            case 2:
                // Counted before anything else, so the first press of a pair makes it 1 and the
                // second makes it 2.
                answersGiven += 1;
                switch (currentResponseDataType)
                {
                    case "integerType":
                        break;
                    case "stringType":
                        answerString = secondaryFunctions.TranslateOperatorCodeToOperatorString(answer);
                        break;
                    default:
                        Debug.LogError("WinCheckLevel: Variable currentResponseDataType not set!");
                        break;
                }

                if (namePressedButton != "")
                {
                    switch (namePressedButton)
                    {
                        case "Left":
                            answerFromButton = btLeft.GetComponentInChildren<Text>().text;
                            break;
                        case "Up":
                            answerFromButton = btUp.GetComponentInChildren<Text>().text;
                            break;
                        case "Right":
                            answerFromButton = btRight.GetComponentInChildren<Text>().text;
                            break;
                        case "Down":
                            answerFromButton = btDown.GetComponentInChildren<Text>().text;
                            break;
                        default:
                            Debug.LogError("WinCheckLevel: value variable namePressedButton incorrect");
                            break;
                    }
                }
                else
                {
                    Debug.LogError("WinCheckLevel: Variable namePressedButton not set");
                }

                // On the second press, the two labels are combined with currentOperator and
                // checked like a single answer. For example, "+" with presses "3" then "4" gives
                // "7", which passes when the answer is 7; "/" uses integer division, so "7" and
                // "2" give "3".
                if (answersGiven == 2)
                {
                    answersGiven = 0;
                    // Only when the displayed game name is literally "Equation" are the pressed
                    // values written into the task text.
                    if (txt_nameGame.GetComponent<Text>().text == "Equation")
                    {
                        ForEquationGame_SetValueOnScreen(2, answerFromButton);
                    }
                    correctAnswerTwoValues[1] = answerFromButton;
                    switch (currentOperator)
                    {
                        case "+":
                            answerFromButton = (Int32.Parse(correctAnswerTwoValues[0]) + Int32.Parse(correctAnswerTwoValues[1])).ToString();
                            break;
                        case "-":
                            answerFromButton = (Int32.Parse(correctAnswerTwoValues[0]) - Int32.Parse(correctAnswerTwoValues[1])).ToString();
                            break;
                        case "x":
                            answerFromButton = (Int32.Parse(correctAnswerTwoValues[0]) * Int32.Parse(correctAnswerTwoValues[1])).ToString();
                            break;
                        case "/":
                            answerFromButton = (Int32.Parse(correctAnswerTwoValues[0]) / Int32.Parse(correctAnswerTwoValues[1])).ToString();
                            break;
                        default:
                            answerFromButton = (Int32.Parse(correctAnswerTwoValues[0]) + Int32.Parse(correctAnswerTwoValues[1])).ToString();
                            break;
                    }

                    // The combined result is never empty here, since it is always set from an
                    // integer's ToString.
                    if (answerFromButton != "")
                    {
                        if (answerFromButton == answerString)
                        {
                            StartCoroutine(BlinkForCorrect());
                            return true;
                        }
                        acceptAnswer = false;
                        soundManager.PlaySound(soundManager.sound_incorrectAnswer);
                        StartCoroutine(BlinkForError());
                        RaitingStarsMinusOne(starParentObject, starImageOn, starImageOff);
                        playerDataManager.numberWrongAnswersForWholeLevel += 1;
                        return false;
                    }
                    else
                    {
                        Debug.LogError("Error in program logic");
                        return false;
                    }
                }
                else
                {
                    // A first press only stores its label and returns false, with no sound,
                    // feedback or penalty; input stays open for the second press.
                    if (txt_nameGame.GetComponent<Text>().text == "Equation")
                    {
                        ForEquationGame_SetValueOnScreen(1, answerFromButton);
                    }
                    correctAnswerTwoValues[0] = answerFromButton;
                    return false;
                }
            default:
                Debug.LogError("WinCheckLevel: incorrect numberOfCorrectAnswers value");
                return false;
        }
    }

    /// <summary>
    /// Paints the completion stars first, then the message, using the score before the coroutine
    /// resets it to 5.
    /// </summary>
    private void SetPanelLevelCompleted(int currentScoreLevel)
    {
        SetRaitingStarsInCompletedPanel(panelLevelCompletedStartParent, starImageOn, currentScoreLevel);
        txt_levelCompleted.GetComponent<Text>().text = GetTextForPanelLevelCompleted(currentScoreLevel, playerDataManager.numberWrongAnswersForWholeLevel, totalLevelsInSelectedGame);
    }



    /// <summary>
    /// Chooses a message by final star count. For 0 to 4 stars, one entry of the matching list is
    /// picked by the first value CreateRandomNumbers returns; 5 stars has a single message, and any
    /// other score yields "error". The placeholders are then filled: with 10 questions and 3 wrong
    /// answers, {DCorrAnswers} becomes "7" and {DQuestions} "10".
    /// </summary>
    private string GetTextForPanelLevelCompleted(int currentScoreLevel, int numberIncorrAnswers, int numberQuestions)
    {

        string outputString = "";

        switch (currentScoreLevel)
        {
            case 0:
                string[] msg0 =
                {
                    txtResourceForGame.GuideTextStar0Answer0,
                    txtResourceForGame.GuideTextStar0Answer2,
                    txtResourceForGame.GuideTextStar0Answer3,
                    txtResourceForGame.GuideTextStar0Answer4,
                    txtResourceForGame.GuideTextStar0Answer5,
                    txtResourceForGame.GuideTextStar0Answer5
                };
                outputString = msg0[secondaryFunctions.CreateRandomNumbers(1, msg0.Length - 1, false)[0]];
                break;
            case 1:
                string[] msg1 =
                {
                    txtResourceForGame.GuideTextStar1Answer1,
                    txtResourceForGame.GuideTextStar1Answer2,
                    txtResourceForGame.GuideTextStar1Answer3,
                    txtResourceForGame.GuideTextStar1Answer4,
                    txtResourceForGame.GuideTextStar1Answer5
                };
                outputString = msg1[secondaryFunctions.CreateRandomNumbers(1, msg1.Length - 1, false)[0]];
                break;
            case 2:
                string[] msg2 =
                {
                    txtResourceForGame.GuideTextStar2Answer2,
                    txtResourceForGame.GuideTextStar2Answer3,
                    txtResourceForGame.GuideTextStar2Answer4,
                    txtResourceForGame.GuideTextStar2Answer5
                };
                outputString = msg2[secondaryFunctions.CreateRandomNumbers(1, msg2.Length - 1, false)[0]];
                break;
            case 3:
                string[] msg3 =
                {
                    txtResourceForGame.GuideTextStar3Answer3,
                    txtResourceForGame.GuideTextStar3Answer4,
                    txtResourceForGame.GuideTextStar3Answer5
                };
                outputString = msg3[secondaryFunctions.CreateRandomNumbers(1, msg3.Length - 1, false)[0]];
                break;
            case 4:
                string[] msg4 =
                {
                    txtResourceForGame.GuideTextStar4Answer4,
                    txtResourceForGame.GuideTextStar4Answer5
                };
                outputString = msg4[secondaryFunctions.CreateRandomNumbers(1, msg4.Length - 1, false)[0]];
                break;
            case 5:
                outputString = txtResourceForGame.GuideTextStar5Answer5;
                break;
            default:
                outputString = "error";
                Debug.LogError("Incorrect currentScoreLevel value in GetTextForPanelLevelCompleted");
                break;
        }

        outputString = outputString.Replace("{DCorrAnswers}", (numberQuestions - numberIncorrAnswers).ToString());
        outputString = outputString.Replace("{DQuestions}", numberQuestions.ToString());

        return outputString;
    }

    /// <summary>
    /// The order of the values is Left, Right, Up, Down, not the Left, Up, Right, Down order
    /// WinCheckLevel checks.
    /// </summary>
    public void SetButtonsText(string value_1, string value_2, string value_3, string value_4)
    {
        btLeft.GetComponentInChildren<Text>().text = value_1;
        btRight.GetComponentInChildren<Text>().text = value_2;
        btUp.GetComponentInChildren<Text>().text = value_3;
        btDown.GetComponentInChildren<Text>().text = value_4;
    }

    /// <summary>
    /// Shows the first numberOfLevels children in hierarchy order and hides the rest; with 12
    /// entries and 8 stages, entries 1 to 8 are shown and 9 to 12 hidden.
    /// </summary>
    private void SetVisibleLevelsList(int numberOfLevels)
    {
        Transform allLevelsListItems = levelsList.transform;
        int loopCounter = 0;

        foreach (Transform itemLevelListElement in allLevelsListItems)
        {
            loopCounter += 1;

            if (loopCounter <= numberOfLevels)
            {
                itemLevelListElement.gameObject.SetActive(true);
            }
            else
            {
                loopCounter += 1;
                itemLevelListElement.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Exactly one child is activated when a name matches; if none matches, every layout ends up
    /// hidden.
    /// </summary>
    private void SetVisibilityGameScreens(string screenName)
    {
        foreach (Transform screen in parentScreen.transform)
        {
            if (screen.name == screenName)
            {
                screen.gameObject.SetActive(true);
            }
            else
            {
                screen.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Lights the first score children and dims the rest with the starImageOff field rather than a
    /// parameter; a score of 3 over five stars gives on, on, on, off, off.
    /// </summary>
    private void SetRaitingStarsInCompletedPanel(Transform parentObjectTransform, Sprite imageOn, int score)
    {
        int indexCounter = 0;
        foreach (Transform itemParentObject in parentObjectTransform)
        {
            indexCounter++;
            if (indexCounter <= score)
            {
                itemParentObject.GetComponent<Image>().sprite = imageOn;
            }
            else
            {
                itemParentObject.GetComponent<Image>().sprite = starImageOff;
            }
        }
    }

    private void RaitingStarsSetInitialValue(Transform parentObjectTransform, Sprite imageOn)
    {
        foreach (Transform itemParentObject in parentObjectTransform)
        {
            itemParentObject.GetComponent<Image>().sprite = imageOn;
        }
    }

    /// <summary>
    /// Lowers the score, not below 0, then copies the children into an array so it can scan from
    /// the last to the first and dim only the last star still showing the on sprite, matched by
    /// sprite name. Two wrong answers on five lit stars dim stars 5 and then 4; if none is lit,
    /// nothing changes.
    /// </summary>
    private void RaitingStarsMinusOne(Transform parentObjectTransform, Sprite imageOn, Sprite imageOff)
    {
        if (playerDataManager.currentScoreLevel > 0)
        {
            playerDataManager.currentScoreLevel -= 1;
        }
        Transform[] finalArrayTransform = new Transform[parentObjectTransform.childCount];
        int indexCounter = 0;
        foreach (Transform itemParentObject in parentObjectTransform)
        {
            finalArrayTransform[indexCounter] = itemParentObject;
            indexCounter++;
        }
        for (int i = finalArrayTransform.Length - 1; i >= 0; i--)
        {
            if (finalArrayTransform[i].GetComponent<Image>().sprite.name == imageOn.name)
            {
                finalArrayTransform[i].GetComponent<Image>().sprite = imageOff;
                return;
            }
        }
    }

    /// <summary>
    /// For each of the first numberLevels entries, it loads saved data for stage index plus one,
    /// hides the lock icon by zero alpha when index 0 is 1, and lights as many "Image_star_"
    /// children as index 1 says.
    /// </summary>
    private void RaitingStarsSetInLevelsList(string gameName, int numberLevels)
    {
        int loopCounter = 0;
        foreach (Transform LevelListItem in levelsList.transform)
        {
            if (loopCounter + 1 <= numberLevels)
            {
                // Entries beyond numberLevels are not touched but are still counted, so stage
                // numbers keep following hierarchy order.
                int[] gamesData = playerDataManager.GetGamesData(gameName, loopCounter + 1);

                Transform lockIcon = LevelListItem.Find("image_lock_icon").transform;
                if (gamesData[0] == 1)
                {
                    lockIcon.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
                }
                else
                {
                    lockIcon.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                }

                int indexCounter = 0;
                foreach (Transform itemListImage in LevelListItem.transform)
                {
                    // Substring(0, 11) throws ArgumentOutOfRangeException for any child name
                    // shorter than 11 characters, so every child of a level entry needs a name at
                    // least that long.
                    if (itemListImage.name.Substring(0, 11) == "Image_star_")
                    {
                        indexCounter++;
                        if (indexCounter <= gamesData[1])
                        {
                            itemListImage.GetComponent<Image>().sprite = starImageOn;
                        }
                        else
                        {
                            itemListImage.GetComponent<Image>().sprite = starImageOff;
                        }
                    }
                }

            }
            loopCounter++;
        }
    }

    //method for a Matrix3x3 Game
    internal void SetScreenMatrix3x3Values(int[] values)
    {
        // First sets every cell and its number to half alpha, then raises to full alpha each cell
        // whose text equals one of the values; with values {2, 7}, only the cells reading "2" and
        // "7" stand out. Colours keep their RGB and only alpha changes.
        Transform allItemsScreen = screen_Matrix3x3.transform;

        //make transparent screen
        foreach (Transform itemScreen in allItemsScreen)
        {
            itemScreen.GetComponent<Image>().color = new Color(
            itemScreen.GetComponent<Image>().color.r,
            itemScreen.GetComponent<Image>().color.g,
            itemScreen.GetComponent<Image>().color.b, 0.5f);

            itemScreen.GetComponentInChildren<Text>().color = new Color(
            itemScreen.GetComponentInChildren<Text>().color.r,
            itemScreen.GetComponentInChildren<Text>().color.g,
            itemScreen.GetComponentInChildren<Text>().color.b, 0.5f);
        }

        //make visibility for correct values
        string stringScreenValue;
        foreach (Transform itemScreen in allItemsScreen)
        {
            stringScreenValue = itemScreen.GetComponentInChildren<Text>().text;
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i].ToString() == stringScreenValue)
                {
                    itemScreen.GetComponent<Image>().color = new Color(
                    itemScreen.GetComponent<Image>().color.r,
                    itemScreen.GetComponent<Image>().color.g,
                    itemScreen.GetComponent<Image>().color.b, 1);

                    itemScreen.GetComponentInChildren<Text>().color = new Color(
                    itemScreen.GetComponentInChildren<Text>().color.r,
                    itemScreen.GetComponentInChildren<Text>().color.g,
                    itemScreen.GetComponentInChildren<Text>().color.b, 1);
                }
            }

        }
    }

    private void DisableObjectVisibility()
    {
        objectForHide.SetActive(false);
    }

    private void EnableObjectVisibility()
    {
        objectForHide.SetActive(true);
    }

    /// <summary>
    /// Replaces the sprite of the element's Image; the element must carry an Image component.
    /// </summary>
    private void SetIconInLevelListScreen(GameObject element, Sprite icon)
    {
        element.GetComponent<Image>().sprite = icon;
    }


    /// <summary>
    /// Builds one task for the chosen stage. Each branch records the stage for the game's
    /// component, records which layout is active, enables the component and, when needStartLevel is
    /// set, calls StartWork to fill in the task. An unknown game type only logs an error.
    /// </summary>
    private void CreateGame(int levelNumber)
    {
        switch (currentNameGameType)
        {
            case "Calculation":
                // The stage number and screen name are assigned before StartWork runs, so both are
                // already up to date when the task is filled.
                levelNumberForInterPlaceholder = levelNumber;
                nameCurrentScreen = screen_SimpleScreen.name;
                interfacePlaceholder_Manager.GetComponent<BrainGamesCalculationInterfacePlaceholder>().enabled = true;//запускаем класс
                if (needStartLevel)
                {
                    interfacePlaceholder_Manager.GetComponent<BrainGamesCalculationInterfacePlaceholder>().StartWork();//запуск заполнения уровня
                }
                break;
            case "Choose a symbol":
                levelNumberForInterPlaceholder = levelNumber;
                nameCurrentScreen = screen_SimpleScreen.name;
                interfacePlaceholder_Manager.GetComponent<BrainGamesChooseASymbolInterfacePlaceholder>().enabled = true;//запускаем класс
                if (needStartLevel)
                {
                    interfacePlaceholder_Manager.GetComponent<BrainGamesChooseASymbolInterfacePlaceholder>().StartWork();//запуск заполнения уровня
                }
                break;
            case "Choose a number":
                nameCurrentScreen = screen_SimpleScreen.name;
                levelNumberForInterPlaceholder = levelNumber;
                interfacePlaceholder_Manager.GetComponent<BrainGamesChooseANumberInterfacePlaceholder>().enabled = true;//запускаем класс
                if (needStartLevel)
                {
                    interfacePlaceholder_Manager.GetComponent<BrainGamesChooseANumberInterfacePlaceholder>().StartWork();//запуск заполнения уровня
                }
                break;
            case "Counting pictures":
                nameCurrentScreen = screen_TwoMatrix3x4AndTextSymbolScreen.name;
                levelNumberForInterPlaceholder = levelNumber;
                interfacePlaceholder_Manager.GetComponent<BrainGamesCountingPicturesInterfacePlaceholder>().enabled = true;//запускаем класс
                if (needStartLevel)
                {
                    interfacePlaceholder_Manager.GetComponent<BrainGamesCountingPicturesInterfacePlaceholder>().StartWork();//запуск заполнения уровня
                }
                break;
            case "Moving numbers":
                levelNumberForInterPlaceholder = levelNumber;
                nameCurrentScreen = screen_MovingNumber.name;
                // Moving numbers and Colorful numbers call DeleteTxtObjects on their component
                // before enabling it and starting a new task.
                interfacePlaceholder_Manager.GetComponent<BrainGamesMovingNumbersInterfacePlaceholder>().DeleteTxtObjects();
                interfacePlaceholder_Manager.GetComponent<BrainGamesMovingNumbersInterfacePlaceholder>().enabled = true;//запускаем класс
                if (needStartLevel)
                {
                    interfacePlaceholder_Manager.GetComponent<BrainGamesMovingNumbersInterfacePlaceholder>().StartWork();//запуск заполнения уровня
                }
                break;
            case "Flashing numbers":
                levelNumberForInterPlaceholder = levelNumber;
                nameCurrentScreen = screen_SimpleScreen.name;
                interfacePlaceholder_Manager.GetComponent<BrainGamesFlashingNumbersInterfacePlaceholder>().enabled = true;//запускаем класс
                if (needStartLevel)
                {
                    interfacePlaceholder_Manager.GetComponent<BrainGamesFlashingNumbersInterfacePlaceholder>().StartWork();//запуск заполнения уровня
                }
                break;
            case "Colorful numbers":
                levelNumberForInterPlaceholder = levelNumber;
                nameCurrentScreen = screen_Matrix6x4_Txt.name;
                interfacePlaceholder_Manager.GetComponent<BrainGamesColorfulNumbersInterfacePlaceholder>().DeleteTxtObjects();
                interfacePlaceholder_Manager.GetComponent<BrainGamesColorfulNumbersInterfacePlaceholder>().enabled = true;//запускаем класс
                if (needStartLevel)
                {
                    interfacePlaceholder_Manager.GetComponent<BrainGamesColorfulNumbersInterfacePlaceholder>().StartWork();//запуск заполнения уровня
                }
                break;
            case "Shining numbers":
                levelNumberForInterPlaceholder = levelNumber;
                nameCurrentScreen = screen_Matrix3x3.name;
                interfacePlaceholder_Manager.GetComponent<BrainGamesShiningNumbersInterfacePlaceholder>().enabled = true;//запускаем класс
                if (needStartLevel)
                {
                    interfacePlaceholder_Manager.GetComponent<BrainGamesShiningNumbersInterfacePlaceholder>().StartWork();//запуск заполнения уровня
                }
                break;
            case "Min and Max":
                levelNumberForInterPlaceholder = levelNumber;
                nameCurrentScreen = screen_Cross.name;
                interfacePlaceholder_Manager.GetComponent<BrainGamesMinAndMaxInterfacePlaceholder>().enabled = true;//запускаем класс
                if (needStartLevel)
                {
                    interfacePlaceholder_Manager.GetComponent<BrainGamesMinAndMaxInterfacePlaceholder>().StartWork();//запуск заполнения уровня
                }
                break;
            case "Group counting":
                levelNumberForInterPlaceholder = levelNumber;
                nameCurrentScreen = screen_Matrix6x6.name;
                interfacePlaceholder_Manager.GetComponent<BrainGamesGroupCountingInterfacePlaceholder>().enabled = true;//запускаем класс
                if (needStartLevel)
                {
                    interfacePlaceholder_Manager.GetComponent<BrainGamesGroupCountingInterfacePlaceholder>().StartWork();//запуск заполнения уровня
                }
                break;
            case "Three numbers":
                levelNumberForInterPlaceholder = levelNumber;
                nameCurrentScreen = screen_SimpleScreen.name;
                interfacePlaceholder_Manager.GetComponent<BrainGamesThreeNumbersInterfacePlaceholder>().enabled = true;//запускаем класс
                if (needStartLevel)
                {
                    interfacePlaceholder_Manager.GetComponent<BrainGamesThreeNumbersInterfacePlaceholder>().StartWork();//запуск заполнения уровня
                }
                break;
            case "Equation":
                levelNumberForInterPlaceholder = levelNumber;
                nameCurrentScreen = screen_SimpleScreen.name;
                interfacePlaceholder_Manager.GetComponent<BrainGamesEquationInterfacePlaceholder>().enabled = true;//запускаем класс
                if (needStartLevel)
                {
                    interfacePlaceholder_Manager.GetComponent<BrainGamesEquationInterfacePlaceholder>().StartWork();//запуск заполнения уровня
                }
                break;
            case "Choose 2 symbols":
                levelNumberForInterPlaceholder = levelNumber;
                nameCurrentScreen = screen_SimpleScreen.name;
                interfacePlaceholder_Manager.GetComponent<BrainGamesChoose2SymbolsInterfacePlaceholder>().enabled = true;//запускаем класс
                if (needStartLevel)
                {
                    interfacePlaceholder_Manager.GetComponent<BrainGamesChoose2SymbolsInterfacePlaceholder>().StartWork();//запуск заполнения уровня
                }
                break;
            default:
                Debug.LogError("Warning! game indefined (in function SelectGameTypeHandler)");
                break;
        }
    }

    /// <summary>
    /// Waits 0.4 seconds, then reopens input. While questions remain, it rebuilds the same stage
    /// and keeps the game screen up. Otherwise it ends the run: stops the bar, shows the completion
    /// panel, blocks input, plays the win theme, unlocks the next stage, saves the score, resets it
    /// to 5 and repaints the level list.
    /// </summary>
    private IEnumerator BlinkForError()
    {
        //ждем пол секунды
        yield return new WaitForSeconds(0.4f);
        //вновь принимаем данные от игрока
        acceptAnswer = true;
        if (currentLevelNumber < totalLevelsInSelectedGame)
        {
            CreateGame(currentStageNumber);
            levelSelectScreen.SetActive(false);
            gameScreen.SetActive(true);
            playerDataManager.numberCorrectAnswersForWholeLevel += 1;
        }
        else
        {
            timeBar.GetComponent<BrainGamesTimeBar>().StopScrollBar();
            playerDataManager.numberCorrectAnswersForWholeLevel += 1;

            soundManager.PlaySound(soundManager.sound_gameWin);
            blackout.SetActive(true);
            panelLevelCompleted.SetActive(true);

            // Must run before currentScoreLevel is reset to 5 further down, or the panel would
            // always show five stars.
            SetPanelLevelCompleted(playerDataManager.currentScoreLevel);

            acceptAnswer = false;
            soundManager.PlayMusic(soundManager.music_winTheme);

            // Unlocks the next stage only while it exists: after stage 3 of 10, stage 4 opens, and
            // after stage 10 of 10 nothing is unlocked.
            if (currentStageNumber + 1 <= totalStagesInSelectedGame)
            {
                playerDataManager.SetLevelOpening(currentNameGameType, currentStageNumber + 1);
            }

            playerDataManager.SetPointsPerLevel(currentNameGameType, currentStageNumber, playerDataManager.currentScoreLevel);

            playerDataManager.currentScoreLevel = 5;
            RaitingStarsSetInLevelsList(currentNameGameType, totalStagesInSelectedGame);
        }
    }

    /// <summary>
    /// Same flow as BlinkForError after the same 0.4-second wait: either the next task for the same
    /// stage, or the completion panel with progress saved under currentNameGameType.
    /// </summary>
    private IEnumerator BlinkForCorrect()
    {
        //ждем пол секунды
        yield return new WaitForSeconds(0.4f);
        //вновь принимаем данные от игрока
        acceptAnswer = true;
        if (currentLevelNumber < totalLevelsInSelectedGame)
        {
            CreateGame(currentStageNumber);
            levelSelectScreen.SetActive(false);
            gameScreen.SetActive(true);
            playerDataManager.numberCorrectAnswersForWholeLevel += 1;
        }
        else
        {
            timeBar.GetComponent<BrainGamesTimeBar>().StopScrollBar();
            playerDataManager.numberCorrectAnswersForWholeLevel += 1;

            soundManager.PlaySound(soundManager.sound_gameWin);
            blackout.SetActive(true);
            panelLevelCompleted.SetActive(true);
            SetPanelLevelCompleted(playerDataManager.currentScoreLevel);

            acceptAnswer = false;
            soundManager.PlayMusic(soundManager.music_winTheme);

            if (currentStageNumber + 1 <= totalStagesInSelectedGame)
            {
                playerDataManager.SetLevelOpening(currentNameGameType, currentStageNumber + 1);
            }

            // Saves the stars before the score is reset; the level list repainted right after
            // shows the newly saved value.
            playerDataManager.SetPointsPerLevel(currentNameGameType, currentStageNumber, playerDataManager.currentScoreLevel);

            playerDataManager.currentScoreLevel = 5;
            RaitingStarsSetInLevelsList(currentNameGameType, totalStagesInSelectedGame);
        }
    }

    /// <summary>
    /// Writes an Equation answer into the first Text under the simple layout. The first value
    /// replaces the first three characters, and the second replaces every "[ ]". If the text were
    /// "[ ] + [ ] = 7", presses "3" and "4" would give "3 + [ ] = 7" and then "3 + 4 = 7".
    /// Substring(3) throws when the text is shorter than three characters.
    /// </summary>
    private void ForEquationGame_SetValueOnScreen(int numberValue, string value)
    {
        if (numberValue == 1)
        {
            screen_SimpleScreen.GetComponentInChildren<Text>().text = value + screen_SimpleScreen.GetComponentInChildren<Text>().text.Substring(3);
        }
        else
        {
            screen_SimpleScreen.GetComponentInChildren<Text>().text = screen_SimpleScreen.GetComponentInChildren<Text>().text.Replace("[ ]", value);
        }
    }

    /// <summary>
    /// Both switches default to 1, so audio is on when nothing was saved; only a stored value of
    /// exactly 1 counts as enabled.
    /// </summary>
    private void SetPlayerPrefAudioInGame()
    {
        int fxEnable = PlayerPrefs.GetInt("fxEnable", 1);
        int musicEnable = PlayerPrefs.GetInt("musicEnable", 1);
        soundManager.musicEnable = musicEnable == 1;
        soundManager.fxEnable = fxEnable == 1;
    }
}
