using System.Collections.Generic;
using PopTheBubble;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WelroNo.Modules.ColorSwitch;

namespace UnityPlayer
{
    /// <summary>
    /// The scenes of ColorSwitch (the split game CS_GameSplit, which CS_Game also is, as the only mode;
    /// the start menu, the mode choice, the level list and the character shop), PopTheBubble's stage
    /// (PTB_StartMenu: its stage menu is not in the first commit) and FindHole (menu and game).
    /// </summary>
    public static partial class Scenes
    {
        /// <summary>How many FindHole levels there are (level buttons and level prefabs).</summary>
        private const int FindHoleLevels = 3;

        static partial void RegisterColorSwitchPopTheBubbleFindHoleGames()
        {
            EngineHost.RegisterScene("CS_GameSplit", ColorSwitchGame);
            EngineHost.RegisterScene("CS_Game", ColorSwitchGame);
            EngineHost.RegisterScene("CS_StartMenu", ColorSwitchStartMenu);
            EngineHost.RegisterScene("CS_SelectGameMode", ColorSwitchSelectMode);
            EngineHost.RegisterScene("CS_SelectGameLevel", ColorSwitchSelectLevel);
            EngineHost.RegisterScene("CS_SelectCharacter", ColorSwitchSelectCharacter);
            EngineHost.RegisterScene("PTB_StartMenu", PopTheBubbleStage);
            EngineHost.RegisterScene("FindHoleMenu", () => FindHole(false));
            EngineHost.RegisterScene("FindHoleGame", () => FindHole(true));
        }

        #region ColorSwitch
        /// <summary>
        /// What every ColorSwitch scene holds: the character manager (it loads the save in its Awake;
        /// 20 character pictures, as the save has 20 characters) and the canvas with the GUI manager
        /// (its levelName is where LoadLevel goes from this scene).
        /// </summary>
        private static CS_GUIManager ColorSwitchCommon(string levelName)
        {
            Add<CS_CharacterManager>(null, "CharacterManager").characterSprites = Blanks<Sprite>("cs_char_", 20);
            CS_GUIManager gui = Add<CS_GUIManager>(new GameObject("CSCanvas", typeof(Canvas)), "GUIManager");
            gui.gameObject.AddComponent<AudioSource>();
            if (levelName != null) gui.levelName = levelName;
            return gui;
        }

        /// <summary>
        /// The split game: the controller (tagged GameController) with the colours, the scrolling
        /// parent and the section prefabs (a gate: a block of the first colour in the middle with
        /// obstacles either side, so jumping there kills; a wall: a block of the third colour in the
        /// middle, to be jumped past, and an item spawner), the finish section; the two balls (tagged
        /// Player) in the middle below the camera, without gravity; the camera that follows upward; the
        /// HUD (home, levels, shop), the end canvases (restart or next, ranking, levels, home) and
        /// the settlement.
        /// </summary>
        private static void ColorSwitchGame()
        {
            Common();
            Lesson();
            CS_GUIManager gui = ColorSwitchCommon("CS_StartMenu");
            gui.Settlement = Settlement();
            Transform canvas = gui.transform.parent;

            GameObject root = new GameObject("GameController", typeof(AudioSource));
            root.tag = "GameController";
            CS_GameController game = root.AddComponent<CS_GameController>();
            game.obstacleBG = new GameObject("ObstacleBG").transform;
            GameObject item = EngineHost.NewPrefab("ColorItem");
            item.AddComponent<SpriteRenderer>();
            item.AddComponent<CS_DestroyAfterDistance>();
            GameObject gate = ColorSwitchSection("Section_Gate");
            ColorSwitchBlock(gate, "Block", 0, new Vector3(0f, 0f), new Vector2(0.5f, 0.3f));
            ColorSwitchBlock(gate, "ObstacleLeft", -1, new Vector3(-1f, 0f), new Vector2(0.5f, 0.3f));
            ColorSwitchBlock(gate, "ObstacleRight", -1, new Vector3(1f, 0f), new Vector2(0.5f, 0.3f));
            GameObject wall = ColorSwitchSection("Section_Wall");
            ColorSwitchBlock(wall, "Block", 2, new Vector3(0f, 0f), new Vector2(0.5f, 0.3f));
            Transform spawner = wall.transform.Find("ItemSpawner");
            spawner.localPosition = new Vector3(0f, 2f, 0f);
            spawner.gameObject.AddComponent<CS_ItemSpawner>().itemToSpawn = item.transform;
            game.sections = new[] { gate.transform, wall.transform };
            GameObject finish = ColorSwitchSection("Section_Finish");
            Transform line = finish.transform.Find("Finish");
            line.gameObject.AddComponent<SpriteRenderer>();
            line.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
            line.GetComponent<BoxCollider2D>().size = new Vector2(4f, 0.5f);
            line.gameObject.AddComponent<CS_FinishBlock>();
            game.finishSection = finish.transform;

            GameObject ball = ColorSwitchBall("Ball");
            CS_PlayerController first = ball.AddComponent<CS_PlayerController>();
            first.coloredObject = ball.GetComponent<SpriteRenderer>();
            first.velocityX = -10f;
            CS_PlayerController2 second = ColorSwitchBall("Ball2").AddComponent<CS_PlayerController2>();
            second.coloredObject = second.GetComponent<SpriteRenderer>();
            second.velocityX = -10f;
            GameObject.Find("Main Camera").AddComponent<CS_MoveCamera>().playerObject = ball;

            Wire(canvas, "HUD/Button_Home", gui.LoadLevel);
            Wire(canvas, "HUD/Button_Levels", gui.LoadGameLevelScene);
            Wire(canvas, "HUD/Button_Shop", gui.GoToShopScene);
            game.gameOverCanvas = canvas.Find("GameOverCanvas");
            game.finishCanvas = canvas.Find("FinishCanvas");
            canvas.Find("GameOverCanvas/Text_Title").GetComponent<Text>().text = "失败";
            canvas.Find("FinishCanvas/Text_Title").GetComponent<Text>().text = "过关";
            Wire(canvas, "GameOverCanvas/Button_Restart", gui.RestartLevel);
            Wire(canvas, "FinishCanvas/Button_Next", gui.RestartLevel);
            foreach (string end in new[] { "GameOverCanvas/", "FinishCanvas/" })
            {
                Wire(canvas, end + "Button_Ranking", gui.Button_Settlement);
                Wire(canvas, end + "Button_Levels", gui.LoadGameLevelScene);
                Wire(canvas, end + "Button_Home", gui.LoadLevel);
            }
        }

        /// <summary>A section prefab: it drops itself once far from the camera (checked each second).</summary>
        private static GameObject ColorSwitchSection(string name)
        {
            GameObject section = EngineHost.NewPrefab(name);
            section.AddComponent<CS_DestroyAfterDistance>().checkTime = 1f;
            return section;
        }

        /// <summary>A block of a colour (CS_Block) or, for colour -1, an obstacle, with its trigger.</summary>
        private static void ColorSwitchBlock(GameObject section, string name, int color, Vector3 at, Vector2 size)
        {
            GameObject block = section.transform.Find(name).gameObject;
            block.transform.localPosition = at;
            block.AddComponent<SpriteRenderer>();
            BoxCollider2D box = block.AddComponent<BoxCollider2D>();
            box.isTrigger = true;
            box.size = size;
            if (color < 0) block.AddComponent<CS_ObstacleBlock>();
            else block.AddComponent<CS_Block>().colorIndex = color;
        }

        /// <summary>A ball: tagged Player, at the middle below the camera, a body without gravity and a trigger.</summary>
        private static GameObject ColorSwitchBall(string name)
        {
            GameObject ball = new GameObject(name, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D));
            ball.tag = "Player";
            ball.transform.position = new Vector3(0f, -2f, 0f);
            ball.GetComponent<Rigidbody2D>().gravityScale = 0f;
            ball.GetComponent<CircleCollider2D>().radius = 0.2f;
            ball.GetComponent<CircleCollider2D>().isTrigger = true;
            return ball;
        }

        /// <summary>The start menu: play (to the mode choice), shop, levels, more games, rate.</summary>
        private static void ColorSwitchStartMenu()
        {
            Common();
            Lesson();
            CS_GUIManager gui = ColorSwitchCommon("CS_SelectGameMode");
            Transform canvas = gui.transform.parent;
            Wire(canvas, "Button_Play", gui.LoadLevel);
            Wire(canvas, "Button_Shop", gui.GoToShopScene);
            Wire(canvas, "Button_Levels", gui.LoadGameLevelScene);
            Wire(canvas, "Button_MoreGames", gui.LoadURLMoreGames);
            Wire(canvas, "Button_Rate", gui.RateToUnlock);
        }

        /// <summary>The mode choice: the split mode (its game, CS_Game) or the level list.</summary>
        private static void ColorSwitchSelectMode()
        {
            Common();
            Lesson();
            CS_GUIManager gui = ColorSwitchCommon(null);
            Transform canvas = gui.transform.parent;
            Wire(canvas, "Button_SplitMode", gui.LoadSplitModeScene);
            Wire(canvas, "Button_Levels", gui.LoadGameLevelScene);
        }

        /// <summary>
        /// The level list: the grid (a level manager of the GamePlay kind) with its button prefab
        /// (number text and check mark hidden until shown), the progress and title texts, home.
        /// </summary>
        private static void ColorSwitchSelectLevel()
        {
            Common();
            Lesson();
            CS_GUIManager gui = ColorSwitchCommon("CS_StartMenu");
            Transform canvas = gui.transform.parent;
            GameObject button = EngineHost.NewPrefab("LevelButton");
            button.AddComponent<Image>();
            button.AddComponent<Button>();
            button.AddComponent<CS_LevelButton>();
            button.transform.Find("Text").gameObject.AddComponent<Text>();
            Hidden(button, "Text", "Checked");
            CS_LevelManager levels = Add<CS_LevelManager>(canvas.gameObject, "LevelGrid");
            levels.levelType = CS_LevelType.GamePlay;
            levels.uiLevelButton = button;
            levels.levelText = canvas.Find("Text_Level").GetComponent<Text>();
            levels.titleText = canvas.Find("Text_Title").GetComponent<Text>();
            Wire(canvas, "Button_Home", gui.LoadLevel);
        }

        /// <summary>
        /// The character shop: the coin text (found by name), the grid (a level manager of the
        /// Character kind) with its button prefab (picture, lock panel with the price), back to the game.
        /// </summary>
        private static void ColorSwitchSelectCharacter()
        {
            Common();
            Lesson();
            CS_GUIManager gui = ColorSwitchCommon("CS_GameSplit");
            Transform canvas = gui.transform.parent;
            canvas.Find("CoinText").GetComponent<Text>();
            GameObject button = EngineHost.NewPrefab("CharacterButton");
            button.AddComponent<Image>();
            button.AddComponent<Button>();
            button.AddComponent<CS_LevelButton>();
            button.transform.Find("PlayerImage").gameObject.AddComponent<Image>();
            button.transform.Find("LockPanel/Text").gameObject.AddComponent<Text>();
            CS_LevelManager shop = Add<CS_LevelManager>(canvas.gameObject, "CharacterGrid");
            shop.levelType = CS_LevelType.Character;
            shop.uiButton = button;
            Wire(canvas, "Button_Back", gui.LoadLevel);
        }
        #endregion

        #region PopTheBubble
        /// <summary>
        /// PopTheBubble's stage: the controller (tagged GameController, its sound source) with the
        /// bubble prefab (bouncy body, animator), the spawn line above and the fall line below the
        /// screen, the crosshair and the shot prefab, the row of blocks near the bottom, the walls at
        /// the screen's sides, the canvases (HUD with score and pause, pause with resume, game over
        /// with score, best and ranking) and the settlement.
        /// </summary>
        private static void PopTheBubbleStage()
        {
            Common();
            Lesson();
            GameObject root = new GameObject("GameController", typeof(AudioSource));
            root.tag = "GameController";
            PTBGameController game = root.AddComponent<PTBGameController>();
            game.Settlement = Settlement();

            GameObject bubble = EngineHost.NewPrefab("Bubble");
            SpriteRenderer look = bubble.AddComponent<SpriteRenderer>();
            bubble.AddComponent<Animator>();
            bubble.AddComponent<Rigidbody2D>();
            PhysicsMaterial2D bouncy = Blank<PhysicsMaterial2D>("Bouncy");
            bouncy.bounciness = 1f;
            bubble.AddComponent<CircleCollider2D>().sharedMaterial = bouncy;
            game.bubble = bubble.AddComponent<PTBBubble>();
            game.bubble.sprite = look;
            game.spawnArea = new GameObject("SpawnArea").transform;
            game.spawnArea.position = new Vector3(0f, 4f, 0f);
            game.fallArea = new GameObject("FallArea").transform;
            game.fallArea.position = new Vector3(0f, -6f, 0f);
            GameObject crosshair = new GameObject("Crosshair", typeof(SpriteRenderer), typeof(Animator));
            game.Crosshair = crosshair.transform;
            GameObject shot = EngineHost.NewPrefab("Shot");
            shot.AddComponent<SpriteRenderer>();
            game.shotObject = shot.transform;

            Transform blocks = new GameObject("Blocks").transform;
            for (int i = 0; i < 8; i++)
            {
                GameObject block = blocks.Find("Block" + i).gameObject;
                block.AddComponent<SpriteRenderer>();
                block.transform.position = new Vector3(-5.25f + 1.5f * i, -4f, 0f);
                block.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 0.5f);
                block.AddComponent<PTBBlock>();
            }
            foreach (string side in new[] { "Left", "Right" })
            {
                GameObject wall = new GameObject("Wall" + side, typeof(BoxCollider2D));
                wall.GetComponent<BoxCollider2D>().size = new Vector2(1f, 20f);
                wall.AddComponent<PTBAlignToScreen>().alignTo = side;
            }

            Transform canvas = new GameObject("PTBCanvas", typeof(Canvas)).transform;
            game.gameCanvas = canvas.Find("GameCanvas");
            game.scoreText = canvas.Find("GameCanvas/TextScore");
            game.scoreText.gameObject.AddComponent<Text>();
            game.progressCanvas = canvas.Find("ProgressCanvas");
            game.pauseCanvas = canvas.Find("PauseCanvas");
            game.gameOverCanvas = canvas.Find("GameOverCanvas");
            canvas.Find("GameOverCanvas/Base/TextScore").GetComponent<Text>();
            canvas.Find("GameOverCanvas/Base/TextHighScore").GetComponent<Text>();
            Wire(canvas, "GameCanvas/Button_Pause", () => game.Pause(true));
            Wire(canvas, "PauseCanvas/Button_Resume", game.Unpause);
            Wire(canvas, "GameOverCanvas/Button_Ranking", game.UnRanking);
        }
        #endregion

        #region FindHole
        /// <summary>
        /// FindHole's menu (main menu, then the level list: buttons named by level number with their
        /// three stars, greyed until earned) or game (the pause button, timer, pause menu, level-complete
        /// dialog and game-over menu, wired as in the editor; the level prefabs; the camera's 2-D
        /// raycaster for the wheel). Both have the menus script on the canvas and the sound objects
        /// the script finds by name.
        /// </summary>
        private static void FindHole(bool game)
        {
            Common();
            Lesson();
            foreach (string sound in new[] { "ballSplatSound", "buttonClickSound", "levelCompleteSound", "pauseSound" })
            {
                new GameObject(sound, typeof(AudioSource));
            }
            GameObject canvas = new GameObject("FindHoleCanvas", typeof(Canvas), typeof(AudioSource));
            FindHoleGameMenus menus = canvas.AddComponent<FindHoleGameMenus>();
            menus.audioSource = canvas.GetComponent<AudioSource>();
            if (!game)
            {
                menus.MainMenu = canvas.transform.Find("MainMenu").gameObject;
                menus.LevelSelectMenu = canvas.transform.Find("LevelSelectMenu").gameObject;
                menus.LevelSelectMenu.SetActive(false);
                Wire(menus, "MainMenu/Button_Play", menus.ShowLevelSelectMenu);
                Wire(menus, "LevelSelectMenu/Button_Back", menus.ShowMainMenu);
                for (int n = 1; n <= FindHoleLevels; n++)
                {
                    Transform button = canvas.transform.Find("LevelSelectMenu/Levels/" + n);
                    button.Find("Text").GetComponent<Text>().text = n.ToString();
                    FindHoleLevelSelectButtonStars stars = button.gameObject.AddComponent<FindHoleLevelSelectButtonStars>();
                    stars.star1 = FindHoleStar(button, "Star1");
                    stars.star2 = FindHoleStar(button, "Star2");
                    stars.star3 = FindHoleStar(button, "Star3");
                    Wire(menus, "LevelSelectMenu/Levels/" + n, menus.LoadLevel);
                }
                return;
            }
            GameObject.Find("Main Camera").AddComponent<Physics2DRaycaster>();
            menus.PauseButton = canvas.transform.Find("PauseButton").gameObject;
            menus.timer = canvas.transform.Find("Timer").gameObject;
            menus.timer.AddComponent<Text>().text = "16";
            menus.PauseMenu = canvas.transform.Find("PauseMenu").gameObject;
            menus.LevelCompletedDialog = canvas.transform.Find("LevelCompletedDialog").gameObject;
            menus.GameOverMenu = canvas.transform.Find("GameOverMenu").gameObject;
            Hidden(canvas, "PauseMenu", "LevelCompletedDialog", "GameOverMenu");
            Wire(menus, "PauseButton", menus.ShowPauseMenu);
            Wire(menus, "PauseMenu/Button_Resume", menus.HidePauseMenu);
            Wire(menus, "PauseMenu/Button_Retry", menus.Reply);
            Wire(menus, "PauseMenu/Button_Menu", menus.ExitToMainMenu);
            Wire(menus, "LevelCompletedDialog/Button_Next", menus.NextLevel);
            Wire(menus, "LevelCompletedDialog/Button_Retry", menus.Reply);
            Wire(menus, "LevelCompletedDialog/Button_Menu", menus.ExitToMainMenu);
            Wire(menus, "GameOverMenu/Button_Retry", menus.Reply);
            Wire(menus, "GameOverMenu/Button_Menu", menus.ExitToMainMenu);
            menus.LevelPrefab = new List<GameObject>();
            for (int n = 1; n <= FindHoleLevels; n++) menus.LevelPrefab.Add(FindHoleLevel(n));
        }

        private static GameObject FindHoleStar(Transform button, string name)
        {
            GameObject star = button.Find(name).gameObject;
            star.AddComponent<Image>().color = new Color(0.3f, 0.3f, 0.3f, 1f);
            return star;
        }

        /// <summary>
        /// A level prefab: the "Level" the wheel turns (a kinematic body, its collider under the
        /// pointer, the rotate script with its pointer-down and drag entries wired on an event
        /// trigger; its maze picture, the hole turned a little further each level) and the ball
        /// with its hidden explosion.
        /// </summary>
        private static GameObject FindHoleLevel(int n)
        {
            GameObject prefab = EngineHost.NewPrefab("FindHoleLevel" + n);
            GameObject level = prefab.transform.Find("Level").gameObject;
            level.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            CircleCollider2D wheel = level.AddComponent<CircleCollider2D>();
            wheel.isTrigger = true;
            wheel.radius = 3f;
            level.AddComponent<SpriteRenderer>().sprite = Blank<Sprite>("findHoleMaze_" + n);
            Transform hole = level.transform.Find("Hole");
            hole.localPosition = Quaternion.Euler(0f, 0f, 60f * n) * new Vector3(0f, -2.5f, 0f);
            FindHoleLevelRotate rotate = level.AddComponent<FindHoleLevelRotate>();
            rotate.steeringWheel = level;
            EventTrigger trigger = level.AddComponent<EventTrigger>();
            EventTrigger.Entry down = new EventTrigger.Entry { eventID = EventTriggerType.PointerDown };
            down.callback.AddListener(rotate.OnPointerDown);
            EventTrigger.Entry drag = new EventTrigger.Entry { eventID = EventTriggerType.Drag };
            drag.callback.AddListener(rotate.RotateWheel);
            trigger.triggers.Add(down);
            trigger.triggers.Add(drag);
            prefab.transform.Find("Ball").gameObject.AddComponent<SpriteRenderer>().sprite = Blank<Sprite>("findHoleBall");
            Hidden(prefab, "Ball/Explosion");
            return prefab;
        }
        #endregion
    }
}
