/*
 * Builds the BrainGames scene under the name "BrainGames". It creates one canvas with the sound,
 * graphics and placeholder managers and the game manager, then finds the main menu, game list,
 * level list and game screen under that canvas. All but the main menu start hidden, and each found
 * object is handed to a game manager or time bar field, with its buttons wired to the game
 * manager's handlers. BrainGamesList supplies both the game buttons' labels and the name each
 * click passes to SelectGameTypeHandler. Placeholder reads the game manager from its holder's
 * parent, so the placeholders are built only after the game manager sits on the root.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
    /// <summary>BrainGames: thirteen quick-thinking quizzes with their own menus (no kit screens).</summary>
    public static partial class Scenes
    {
        static partial void RegisterBrainGames()
        {
            // The builder is registered, not run; BrainGames only runs when the engine host loads
            // this scene name.
            EngineHost.RegisterScene("BrainGames", BrainGames);
        }

        /// <summary>The thirteen games: the name the handlers switch on, and the key part of the saved progress.</summary>
        private static readonly string[][] BrainGamesList =
        {
            new[] { "Calculation", "Calculation" }, new[] { "Choose a symbol", "ChooseASymbol" }, new[] { "Choose a number", "ChooseANumber" },
            new[] { "Counting pictures", "CountingPictures" }, new[] { "Moving numbers", "MovingNumbers" }, new[] { "Flashing numbers", "FlashingNumbers" },
            new[] { "Colorful numbers", "ColorfulNumbers" }, new[] { "Shining numbers", "ShiningNumbers" }, new[] { "Min and Max", "MinAndMax" },
            new[] { "Group counting", "GroupCounting" }, new[] { "Three numbers", "ThreeNumbers" }, new[] { "Equation", "Equation" },
            new[] { "Choose 2 symbols", "Choose2Symbols" },
        };

        /// <summary>
        /// BrainGames, one canvas "BrainGames" holding BrainGamesGameManager: MainMenu (play, sound and
        /// music buttons), GameTypeSelect (a button per game, back), LevelSelect (icon, names, description,
        /// LevelsList of 10 levels each with image_lock_icon and Image_star_1..5, back) and GameScreen
        /// (TopBar with the level counter, the time bar under its holder, the five-star bar, help and back;
        /// Assignment; Screens with the sixteen task screens named as the code switches on them; the four
        /// answer buttons; the training panel with the help text; countdown; blackout; the completion panel
        /// with its five stars). The thirteen placeholders sit, disabled until a game enables one, on the
        /// InterfacePlaceholders object. Every button is wired as in the editor.
        /// </summary>
        private static void BrainGames()
        {
            Common();
            Lesson();
            // Every later path, whether given to Find or Wire, is resolved from this canvas root.
            GameObject root = new GameObject("BrainGames", typeof(Canvas));
            Transform t = root.transform;
            Sprite starOn = Blank<Sprite>("star_on"), starOff = Blank<Sprite>("star_off");

            BrainGamesSoundManager sound = Add<BrainGamesSoundManager>(root, "SoundManager");
            BrainGamesGraphicsManager graphics = Add<BrainGamesGraphicsManager>(root, "GraphicsManager");
            BrainGamesInterfacePlaceholderManager placeholders = Add<BrainGamesInterfacePlaceholderManager>(root, "InterfacePlaceholders");
            // The manager is added to the root itself, so Wire's paths from gm and Placeholder's
            // parent lookup both reach the same object.
            BrainGamesGameManager gm = root.AddComponent<BrainGamesGameManager>();
            gm.soundManager = sound;
            gm.graphicsManager = graphics;
            gm.interfacePlaceholder_Manager = placeholders;
            gm.starImageOn = starOn;
            gm.starImageOff = starOff;

            // Main menu and the list of games.
            GameObject mainMenu = t.Find("MainMenu").gameObject;
            // Only GameTypeSelect is switched off here; MainMenu stays active and is the first
            // screen shown.
            GameObject types = t.Find("GameTypeSelect").gameObject;
            types.SetActive(false);
            BrainGamesMainMenuManager menu = Add<BrainGamesMainMenuManager>(root, "MainMenuManager");
            Set(menu, "screen_mainMenu", mainMenu);
            Set(menu, "screen_selectGameType", types);
            Set(menu, "soundManager", sound.gameObject);
            Wire(gm, "MainMenu/Button_Play", menu.callGameScreen);
            Wire(gm, "MainMenu/Button_Sound", sound.ToggleFx);
            Wire(gm, "MainMenu/Button_Music", sound.ToggleMusic);
            Wire(gm, "GameTypeSelect/Button_Back", menu.backToMainScreen);
            gm.gameTypeSelectScreen = types;
            // Each entry is a pair of label and key, for example {"Choose a symbol",
            // "ChooseASymbol"}, which labels Button_ChooseASymbol/Text "Choose a symbol".
            foreach (string[] entry in BrainGamesList)
            {
                string name = entry[0];
                types.transform.Find("Button_" + entry[1] + "/Text").GetComponent<Text>().text = name;
                // A click passes the label, not the key, so "Choose a symbol" reaches
                // SelectGameTypeHandler.
                Wire(gm, "GameTypeSelect/Button_" + entry[1], () => gm.SelectGameTypeHandler(name));
            }

            // Level list.
            GameObject levels = t.Find("LevelSelect").gameObject;
            // The level list is hidden at start, like the game list.
            levels.SetActive(false);
            gm.levelSelectScreen = levels;
            graphics.element_icon_Level = levels.transform.Find("Icon").gameObject;
            gm.txt_showNameGame = levels.transform.Find("Text_ShowName").gameObject;
            gm.txt_nameGame = levels.transform.Find("Text_Name").gameObject;
            gm.txt_Description = levels.transform.Find("Text_Description").gameObject;
            gm.levelsList = levels.transform.Find("LevelsList").gameObject;
            // Ten level entries, Level_1 through Level_10, are expected under LevelsList.
            for (int i = 1; i <= 10; i++)
            {
                // The copy is needed because the loop variable i is shared across iterations.
                // Without it, every level button's lambda would read i after the loop ended and
                // call selectLevelHandler(11).
                int level = i;
                Transform item = gm.levelsList.transform.Find("Level_" + i);
                // Every child's name is read as an "Image_star_" prefix, so none is shorter than 11.
                item.Find("Text_levelNumber").GetComponent<Text>().text = i.ToString();
                item.Find("image_lock_icon").GetComponent<Image>();
                // All five stars of every level begin as starOff.
                for (int s = 1; s <= 5; s++) item.Find("Image_star_" + s).GetComponent<Image>().sprite = starOff;
                Wire(gm, "LevelSelect/LevelsList/Level_" + i, () => gm.selectLevelHandler(level));
            }
            // The level list goes back with screen 1, while the game screen and completion panel
            // use 2.
            Wire(gm, "LevelSelect/Button_Back", () => gm.BackScreenHandler(1));

            // Game screen: top bar, time bar, stars.
            GameObject game = t.Find("GameScreen").gameObject;
            // The game screen starts hidden until a level is chosen.
            game.SetActive(false);
            gm.gameScreen = game;
            Transform top = game.transform.Find("TopBar");
            graphics.gameScreen_TopBar = top.gameObject;
            gm.txt_currenLevelNumberInGame = top.Find("Text_LevelNumber").gameObject;
            // The time bar's holder starts hidden, although the bar under it is still found and
            // given its components.
            top.Find("TimeBarHolder").gameObject.SetActive(false);
            GameObject bar = top.Find("TimeBarHolder/TimeBar").gameObject;
            bar.AddComponent<Scrollbar>();
            BrainGamesTimeBar timeBar = bar.AddComponent<BrainGamesTimeBar>();
            gm.timeBar = bar;
            gm.starParentObject = top.Find("Stars");
            // The top bar's five stars begin on; the completion panel's stars begin off.
            for (int s = 1; s <= 5; s++) gm.starParentObject.Find("Star_" + s).GetComponent<Image>().sprite = starOn;
            // The time bar gets the same star bar, both star sprites and the game manager, each
            // passed by member name.
            Set(timeBar, "starBar", gm.starParentObject.gameObject);
            Set(timeBar, "starImageOn", starOn);
            Set(timeBar, "starImageOff", starOff);
            Set(timeBar, "gameManager", gm);
            Wire(gm, "GameScreen/TopBar/Button_Help", gm.CallHelp);
            Wire(gm, "GameScreen/TopBar/Button_Back", () => gm.BackScreenHandler(2));
            gm.txt_Assignment = game.transform.Find("Assignment").gameObject;
            gm.txt_Assignment.GetComponent<Text>();

            // The task screens, named as ResetGameScreensAndButtons switches on them.
            Transform screens = game.transform.Find("Screens");
            gm.parentScreen = screens.gameObject;
            gm.screen_SimpleScreen = screens.Find("SimpleScreen").gameObject;
            gm.screen_SimpleScreen.transform.Find("Text").GetComponent<Text>();
            gm.screen_TwoMatrix3x4AndTextSymbolScreen = screens.Find("TwoMatrix3x4AndTextSymbolScreen").gameObject;
            gm.screen_TwoMatrix3x4AndTextSymbolScreen.transform.Find("Operator").GetComponent<Text>();
            // Each side of the screen is a 3 by 4 grid, so the loop covers 3 × 4 = 12 cells per
            // side.
            for (int i = 1; i <= 12; i++)
            {
                gm.screen_TwoMatrix3x4AndTextSymbolScreen.transform.Find("LeftGroup/Cell_" + i).GetComponent<Image>();
                gm.screen_TwoMatrix3x4AndTextSymbolScreen.transform.Find("RightGroup/Cell_" + i).GetComponent<Image>();
            }
            // Shining numbers lights the cells whose text is one of its numbers: the cells hold 1..9.
            gm.screen_Matrix3x3 = screens.Find("Matrix3x3").gameObject;
            for (int i = 1; i <= 9; i++)
            {
                Transform cell = gm.screen_Matrix3x3.transform.Find("Cell_" + i);
                cell.GetComponent<Image>();
                // The label matches the index, so Cell_5 shows "5".
                cell.Find("Text").GetComponent<Text>().text = i.ToString();
            }
            gm.screen_Cross = screens.Find("Cross").gameObject;
            foreach (string name in new[] { "UP_TXT", "LEFT_TXT", "CENTRE_TXT", "RIGHT_TXT", "DOWN_TXT" }) gm.screen_Cross.transform.Find(name).GetComponent<Text>();
            // The counts are the grid sizes: 5 × 5 = 25, 6 × 6 = 36 and 6 × 4 = 24 cells.
            gm.screen_Matrix5x5 = TextCells(screens, "Matrix5x5", 25);
            gm.screen_Matrix6x6 = TextCells(screens, "Matrix6x6", 36);
            gm.screen_Matrix6x4_Txt = TextCells(screens, "Matrix_6x4_Txt", 24);
            gm.screen_ImageTopSeparatorImageBottom = screens.Find("ImageTopSeparatorImageBottom").gameObject;
            gm.screen_FourImagesInRow = screens.Find("FourImagesInRow").gameObject;
            gm.screen_ThreeRowsFourCells = screens.Find("ThreeRowsFourCells").gameObject;
            gm.screen_Matrix_6x4_Image = screens.Find("Matrix_6x4_Image").gameObject;
            gm.screen_Cross_Image = screens.Find("Cross_Image").gameObject;
            gm.screen_Matrix_4x3_Image = screens.Find("Matrix_4x3_Image").gameObject;
            gm.screen_ThreeRowsFiveCell = screens.Find("ThreeRowsFiveCell").gameObject;
            gm.screen_Matrix_5x4_Image = screens.Find("Matrix_5x4_Image").gameObject;
            // Moving numbers bounces copies of TextOneSymbol inside the screen's rectangle.
            gm.screen_MovingNumber = screens.Find("MovingNumberScreen").gameObject;
            // The screen is 600 by 300 and each copied symbol is 60 by 60.
            gm.screen_MovingNumber.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 300);
            gm.screen_MovingNumber.transform.Find("Text").GetComponent<Text>();
            gm.screen_MovingNumber.transform.Find("TextOneSymbol").GetComponent<Text>();
            gm.screen_MovingNumber.transform.Find("TextOneSymbol").GetComponent<RectTransform>().sizeDelta = new Vector2(60, 60);

            // The four answer buttons, the training panel, countdown, blackout and completion panel.
            gm.btLeft = AnswerButton(gm, "Left");
            gm.btRight = AnswerButton(gm, "Right");
            gm.btUp = AnswerButton(gm, "Up");
            gm.btDown = AnswerButton(gm, "Down");
            gm.panelTraining = game.transform.Find("PanelTraining").gameObject;
            // The training panel, countdown, blackout and completion panel all start hidden.
            gm.panelTraining.SetActive(false);
            gm.txt_Help = gm.panelTraining.transform.Find("Text_Help").gameObject;
            Wire(gm, "GameScreen/PanelTraining/Button_Start", gm.TrainingConfirmationHandler);
            gm.countdown = game.transform.Find("Countdown").gameObject;
            gm.countdown.transform.Find("Text").GetComponent<Text>();
            gm.countdown.SetActive(false);
            gm.blackout = game.transform.Find("Blackout").gameObject;
            gm.blackout.SetActive(false);
            gm.panelLevelCompleted = game.transform.Find("PanelLevelCompleted").gameObject;
            gm.panelLevelCompleted.SetActive(false);
            gm.panelLevelCompletedStartParent = gm.panelLevelCompleted.transform.Find("Stars");
            for (int s = 1; s <= 5; s++) gm.panelLevelCompletedStartParent.Find("Star_" + s).GetComponent<Image>().sprite = starOff;
            gm.txt_levelCompleted = gm.panelLevelCompleted.transform.Find("Text").gameObject;
            // Continue returns with screen 2, the same as the game screen's back button.
            Wire(gm, "GameScreen/PanelLevelCompleted/Button_Continue", () => gm.BackScreenHandler(2));

            // The thirteen placeholders, off until CreateGame enables the chosen one.
            GameObject holder = placeholders.gameObject;
            // Each element is an assignment expression. It stores the sprite in gm's fruit field
            // and also yields it as an array element, so fruits and the seven fields hold the same
            // sprites in this order.
            Sprite[] fruits = { gm.fruit_pic_apple = Blank<Sprite>("fruit_apple"), gm.fruit_pic_bananas = Blank<Sprite>("fruit_bananas"),
                gm.fruit_pic_blackberry = Blank<Sprite>("fruit_blackberry"), gm.fruit_pic_cherry = Blank<Sprite>("fruit_cherry"),
                gm.fruit_pic_lemon = Blank<Sprite>("fruit_lemon"), gm.fruit_pic_orange = Blank<Sprite>("fruit_orange"),
                gm.fruit_pic_strawberries = Blank<Sprite>("fruit_strawberries") };
            // One text object, SimpleScreen's Text, serves the calculation, flashing numbers and
            // choose-2-symbols placeholders.
            GameObject taskText = gm.screen_SimpleScreen.transform.Find("Text").gameObject;
            Placeholder<BrainGamesCalculationInterfacePlaceholder>(holder).taskText = taskText;
            Placeholder<BrainGamesChooseASymbolInterfacePlaceholder>(holder);
            Placeholder<BrainGamesChooseANumberInterfacePlaceholder>(holder);
            Placeholder<BrainGamesCountingPicturesInterfacePlaceholder>(holder).fruitsSprites = fruits;
            // Moving numbers gets the 600 by 300 screen rectangle set earlier; colorful numbers
            // gets the 6 by 4 text grid's rectangle.
            Placeholder<BrainGamesMovingNumbersInterfacePlaceholder>(holder).mainScreen = gm.screen_MovingNumber.GetComponent<RectTransform>();
            Placeholder<BrainGamesFlashingNumbersInterfacePlaceholder>(holder).taskText = taskText;
            Placeholder<BrainGamesColorfulNumbersInterfacePlaceholder>(holder).mainScreen = gm.screen_Matrix6x4_Txt.GetComponent<RectTransform>();
            Placeholder<BrainGamesShiningNumbersInterfacePlaceholder>(holder);
            Placeholder<BrainGamesMinAndMaxInterfacePlaceholder>(holder);
            Placeholder<BrainGamesGroupCountingInterfacePlaceholder>(holder);
            Placeholder<BrainGamesThreeNumbersInterfacePlaceholder>(holder);
            Placeholder<BrainGamesEquationInterfacePlaceholder>(holder);
            // The thirteen placeholders match the thirteen BrainGamesList entries in the same
            // order, all on one holder object.
            Placeholder<BrainGamesChoose2SymbolsInterfacePlaceholder>(holder).taskText = taskText;
        }

        /// <summary>A task screen of count text cells (Cell_1..), in child order.</summary>
        private static GameObject TextCells(Transform screens, string name, int count)
        {
            Transform screen = screens.Find(name);
            // Cells are looked up by name, Cell_1 through Cell_count, so a count of 24 needs
            // Cell_1 to Cell_24 under the screen.
            for (int i = 1; i <= count; i++) screen.Find("Cell_" + i).GetComponent<Text>();
            return screen.gameObject;
        }

        /// <summary>An answer button under GameScreen/Buttons with its label, wired to ButtonSelectAnswerHandler(side).</summary>
        private static GameObject AnswerButton(BrainGamesGameManager gm, string side)
        {
            string path = "GameScreen/Buttons/Button_" + side;
            // The path is relative to gm's object, the canvas root, as in the main builder's Wire
            // calls.
            gm.transform.Find(path + "/Text").GetComponent<Text>();
            Wire(gm, path, () => gm.ButtonSelectAnswerHandler(side));
            // The returned object is the button itself, not its Text child.
            return gm.transform.Find(path).gameObject;
        }

        /// <summary>A game's placeholder on the placeholder manager's object, disabled, pointing at the game manager.</summary>
        private static T Placeholder<T>(GameObject holder) where T : MonoBehaviour
        {
            // Every placeholder is added to the same holder object and starts disabled.
            T placeholder = holder.AddComponent<T>();
            placeholder.enabled = false;
            // The game manager is taken from the holder's parent, so it must already be on that
            // parent when this runs.
            Set(placeholder, "gameManager", holder.transform.parent.GetComponent<BrainGamesGameManager>());
            // The placeholder is returned so callers can set game-specific fields such as taskText
            // or mainScreen.
            return placeholder;
        }
    }
}
