/*
 * Tests for ColorSwitch across its menu, level, shop and game scenes, for PopTheBubble, and for
 * FindHole's menu and game. Open runs an optional callback between building the App and opening
 * the lesson; tests use it to seed PlayerPrefs. WaitFor polls game time so that assertions follow
 * moving objects rather than fixed delays. Has strips carriage returns from the Show dump, so
 * multi-line expectations written with \n match. For FindHole, the tests send the ball's messages
 * to the canvas themselves.
 */
using PopTheBubble;
using UnityEngine;
using UnityEngine.UI;
using WelroNo.Modules.ColorSwitch;
using Object = UnityEngine.Object;

namespace Program.Tests
{
    /// <summary>ColorSwitch (CS_GameSplit and its menus), PopTheBubble (PTB_StartMenu) and FindHole (FindHoleMenu, FindHoleGame), each opened as a lesson.</summary>
    public class ColorSwitchPopTheBubbleFindHoleTests
    {
        /// <summary>
        /// Roots of the three games' canvases, each ending in a slash so child paths can be
        /// appended.
        /// </summary>
        const string Cs = "CSCanvas/", Ptb = "PTBCanvas/", Fh = "FindHoleCanvas/";

        /// <summary>The game's lesson, its help dialog closed; before runs after the prefs are cleared.</summary>
        static App Open(string game, Action before = null)
        {
            App app = new App(scene: null);
            before?.Invoke();
            app.OpenLesson(game);
            app.Run("click LessonCanvas/TipFramePanel/GameControl/Button_Close");
            return app;
        }

        static void WaitFor(App app, Func<bool> done)
        {
            // The condition is checked before each 0.05 s step, so one that is already true costs
            // no time. Game time is capped at 30 s, about 600 steps, before the test fails.
            for (float t = 0; !done(); t += 0.05f)
            {
                Assert.True(t < 30f, "timed out");
                app.Run("wait 0.05");
            }
        }

        /// <summary>
        /// GameObject.Find returns only active objects, so an inactive canvas counts as not shown.
        /// </summary>
        static bool Shown(string path) => GameObject.Find(path) != null;

        static void Has(App app, string path, params string[] parts)
        {
            string screen = app.Show(path).Replace("\r", "");
            foreach (string part in parts) Assert.Contains(part, screen);
        }

        // ---- ColorSwitch ----

        static Transform Block(string section) => GameObject.Find("ObstacleBG/" + section + "(Clone)/Block")?.transform;

        /// <summary>Taps once the section's middle block is one unit above the balls (at y -2).</summary>
        static void JumpAt(App app, string section)
        {
            // Block returns null until the section's clone exists, so the null check comes first.
            // The tap is sent as soon as the block's middle passes below y -1.
            WaitFor(app, () => Block(section) != null && Block(section).position.y < -1f);
            app.Run("key Space");
        }

        /// <summary>A ColorSwitch button that loads a scene (after its 1 s delay).</summary>
        static void Go(App app, string path, string scene)
        {
            app.Run("click " + Cs + path);
            // The 1.2 s wait covers the button's 1 s delay before the scene is compared.
            app.Run("wait 1.2");
            Assert.Equal(scene, app.Scene);
        }

        /// <summary>
        /// Level buttons are addressed 1-based with #n.
        /// </summary>
        static string Lv(int n) => Cs + "LevelGrid/LevelButton(Clone)#" + n;

        [Fact]
        public void ColorSwitchPassesTheGateJumpsTheWallFinishesAndOpensTheNextLevel()
        {
            using (App app = Open("CS_GameSplit"))
            {
                Transform ball = GameObject.Find("Ball").transform, ball2 = GameObject.Find("Ball2").transform;
                // Both balls start with the first colour of colorList.
                Assert.Equal(CS_GameController.Instance.colorList[0], ball.GetComponent<SpriteRenderer>().color);
                // The gate's block has the balls' colour: passed without a tap; the wall is jumped.
                WaitFor(app, () => Block("Section_Gate").position.y < -2.5f);
                JumpAt(app, "Section_Wall");
                // During the jump the two balls spread apart on x; 1 s later both are back at x =
                // 0.
                Assert.True(ball.position.x > 0.45f && ball2.position.x < -0.45f);
                app.Run("wait 1");
                Assert.True(ball.position.x == 0f && ball2.position.x == 0f);
                WaitFor(app, () => Shown(Cs + "FinishCanvas"));
                // Reaching the finish removes the gate section and records 2 coins, current level
                // 1 and active level 2, and the ranking shows 2.
                Assert.False(Shown("ObstacleBG/Section_Gate(Clone)"));   // dropped once far behind
                Assert.Equal(2, PlayerPrefs.GetInt("Coin"));
                Assert.Equal(1, PlayerPrefs.GetInt("Split_CurrentLevel"));
                Assert.Equal(2, PlayerPrefs.GetInt("ActiveLevel"));
                app.Run("click " + Cs + "FinishCanvas/Button_Ranking");
                Has(app, "Settlement", "Text_Title \"彩虹双子球排行榜\"", "Current_Text \"2\"");

                // Next: level 2 starts with the wall.
                Go(app, "FinishCanvas/Button_Next", "CS_GameSplit");
                // The first child of ObstacleBG in level 2 is the wall section.
                Assert.StartsWith("scene CS_GameSplit\nObstacleBG\n  Section_Wall(Clone)", app.Show("ObstacleBG").Replace("\r", ""));

                // The level list, loaded from the save: level 1 done, level 2 playable, the rest locked.
                Go(app, "HUD/Button_Levels", "CS_SelectGameLevel");
                // From the save, the level list marks level 1 as finished, level 2 as active and
                // level 3 as locked and not interactable; the counter reads 1/100.
                Has(app, Lv(1), "<unlockSprite> [button]\n  Text \"1\"\n  Checked");
                Has(app, Lv(2), "<activeSprite> [button]\n  Text \"2\"");
                Has(app, Lv(3), "<lockSprite> [button, off]");
                Has(app, Cs + "Text_Level", "\"1/100\"");
                Assert.Contains("not interactable", app.Run("click " + Lv(3)));
                // Choosing level 1 again sets ActiveLevel back to 1, and that level begins with
                // the gate.
                Go(app, "LevelGrid/LevelButton(Clone)#1", "CS_GameSplit");
                Assert.Equal(1, PlayerPrefs.GetInt("ActiveLevel"));
                Has(app, "ObstacleBG", "Section_Gate(Clone)");
            }
        }

        [Fact]
        public void ColorSwitchCameraFollowsUpAndAWrongColourOrAnObstacleKillsBothBallsThenRankingAndRestart()
        {
            using (App app = Open("CS_GameSplit"))
            {
                Transform camera = GameObject.Find("Main Camera").transform, ball = GameObject.Find("Ball").transform;
                // The ball is moved by hand: raised to y 1, the camera climbs to between 0.3 and
                // 1; lowered to -2, it stays put.
                ball.position = new Vector3(0f, 1f, 0f);
                app.Run("wait 2");
                float y = camera.position.y;
                Assert.InRange(y, 0.3f, 1f);
                ball.position = new Vector3(0f, -2f, 0f);
                app.Run("wait 0.5");
                Assert.Equal(y, camera.position.y);   // up only
                // No tap at the wall: its colour is not the balls'.
                WaitFor(app, () => Shown(Cs + "GameOverCanvas"));
                Assert.False(Shown("Ball") || Shown("Ball2"));
                Assert.True(Block("Section_Wall").position.y > -2.6f);
                Assert.Equal(1, PlayerPrefs.GetInt("DieTimes"));
                app.Run("click " + Cs + "GameOverCanvas/Button_Ranking");
                Has(app, "Settlement", "Current_Text \"1\"");

                // Restart: the same level; a tap at the gate throws the balls into its obstacles.
                Go(app, "GameOverCanvas/Button_Restart", "CS_GameSplit");
                Assert.False(Shown(Cs + "GameOverCanvas"));
                // A tap at the gate throws the balls into its obstacles, which ends the run and
                // raises DieTimes to 2.
                JumpAt(app, "Section_Gate");
                app.Run("wait 0.6");
                Assert.True(Shown(Cs + "GameOverCanvas") && Block("Section_Gate").position.y > -2.6f);
                Assert.Equal(2, PlayerPrefs.GetInt("DieTimes"));
            }
        }

        [Fact]
        public void ColorSwitchShopBuysWithCoinsAtTwiceThePriceAndChoosesAnOwnedOne()
        {
            // The 60 coins are seeded before the lesson loads its save.
            using (App app = Open("CS_GameSplit", () => PlayerPrefs.SetInt("Coin", 60)))
            {
                Go(app, "HUD/Button_Shop", "CS_SelectCharacter");
                const string c = Cs + "CharacterGrid/CharacterButton(Clone)#";
                Has(app, Cs + "CoinText", "\"60\"");
                Has(app, c + 1, "PlayerImage <cs_char_0>");
                // The second character's lock panel shows 50, and buying it leaves 60 - 50 = 10.
                // The third character costs more than 10, so clicking it changes nothing and it
                // stays locked.
                Has(app, c + 2, "LockPanel\n    Text \"50\"");   // price 25, twice
                app.Run("click " + c + 2);
                Has(app, Cs + "CoinText", "\"10\"");
                Has(app, c + 2, "PlayerImage <cs_char_1>");
                app.Run("click " + c + 3);   // too few coins: nothing
                Has(app, Cs + "CoinText", "\"10\"");
                Assert.False(CS_SaveLoad.CheckIsCharacterUnlocked("3"));
                // An owned one is chosen: the game comes back with it on both balls.
                app.Run("click " + c + 2);
                Assert.Equal("CS_GameSplit", app.Scene);
                Has(app, null, "Ball <cs_char_1>", "Ball2 <cs_char_1>");
            }
        }

        [Fact]
        public void ColorSwitchMenusLeadFromHomeThroughTheModeToTheGame()
        {
            using (App app = Open("CS_GameSplit"))
            {
                Go(app, "HUD/Button_Home", "CS_StartMenu");
                // Rate stores IsRate = 1. Play, then SplitMode, leads through the mode scene to
                // CS_Game and records the mode scene as LastSceneName.
                app.Run("click " + Cs + "Button_Rate");
                Assert.Equal(1, PlayerPrefs.GetInt("IsRate"));
                Go(app, "Button_Play", "CS_SelectGameMode");
                Go(app, "Button_SplitMode", "CS_Game");
                Assert.Equal("CS_SelectGameMode", PlayerPrefs.GetString("LastSceneName"));
                // Left alone, CS_Game reaches its game over, and its Home button returns to the
                // start menu.
                WaitFor(app, () => Shown(Cs + "GameOverCanvas"));
                Go(app, "GameOverCanvas/Button_Home", "CS_StartMenu");
            }
        }

        [Fact]
        public void ColorSwitchBlocksCheckTheFirstBallsColourOnly()
        {
            using (App app = Open("CS_GameSplit"))
            {
                WaitFor(app, () => Block("Section_Gate").position.y < -2.5f);
                // What a colour item would do: the first ball takes the wall's colour, the second not.
                CS_PlayerController.Instance.SetColor(2);
                Assert.Equal(0, CS_PlayerController2.Instance.colorIndex);
                WaitFor(app, () => Shown(Cs + "FinishCanvas") || Shown(Cs + "GameOverCanvas"));
                Assert.True(Shown(Cs + "FinishCanvas"));
            }
        }

        [Fact]
        public void ColorSwitchSaveLoadsFromPrefsAndAnUnreadableSaveStartsAnew()
        {
            CS_GameInfo saved = new CS_GameInfo(20, 100);
            // The save unlocks levels 0 to 2 and character 4. The prefs also set
            // Split_CurrentLevel 3 and 7 coins.
            for (int i = 0; i < 3; i++) saved.splitLevels[i].IsLocked = false;
            saved.charInfos[4].isUnlocked = true;
            using (App app = Open("CS_GameSplit", () =>
            {
                PlayerPrefs.SetString("ColorSwitch", JsonUtility.ToJson(saved));
                PlayerPrefs.SetInt("Split_CurrentLevel", 3);
                PlayerPrefs.SetInt("Coin", 7);
            }))
            {
                // With no level picked, the active level is 4, the first one not finished; the
                // coins and the unlocked character come from the save.
                Assert.Equal(4, PlayerPrefs.GetInt("ActiveLevel"));   // none picked: the first not finished
                Assert.Equal(7, CS_SaveLoad.savedGame.coins);
                Assert.True(CS_SaveLoad.savedGame.charInfos[4].isUnlocked);
                Go(app, "HUD/Button_Levels", "CS_SelectGameLevel");
                Has(app, Cs + "Text_Level", "\"3/100\"");
                Has(app, Lv(4), "<activeSprite> [button]\n  Text \"4\"");

                // The save is overwritten with text that does not parse as JSON. On the next scene
                // load the save starts anew (level 0 locked, character 4 locked) and rewrites the
                // key with 100 split levels, while the coins keep their separate value of 7.
                PlayerPrefs.SetString("ColorSwitch", "{not json");
                Go(app, "Button_Home", "CS_StartMenu");
                Assert.True(CS_SaveLoad.savedGame.splitLevels[0].IsLocked);
                Assert.False(CS_SaveLoad.savedGame.charInfos[4].isUnlocked);
                Assert.Equal(7, CS_SaveLoad.savedGame.coins);   // coins have their own key
                Assert.Equal(100, JsonUtility.FromJson<CS_GameInfo>(PlayerPrefs.GetString("ColorSwitch")).splitLevels.Length);
            }
        }

        // ---- PopTheBubble ----

        static PTBBubble Bubble(App app)
        {
            // Waits until the game has spawned a bubble, then returns it.
            WaitFor(app, () => Object.FindObjectOfType<PTBBubble>() != null);
            return Object.FindObjectOfType<PTBBubble>();
        }

        [Fact]
        public void PopTheBubbleStartsWithItsGravityAimsWithMouseOrKeysAndShoots()
        {
            using (App app = Open("PTB_StartMenu"))
            {
                // The game sets 2D gravity to (0, -7) when it starts.
                Assert.Equal(new Vector2(0f, -7f), Physics2D.gravity);
                Assert.InRange(Bubble(app).transform.position.y, 3.5f, 4f);   // from the spawn line
                Transform crosshair = GameObject.Find("Crosshair").transform;
                app.Run("mouse 768 576");
                // The crosshair follows the pointer: screen (768, 576) maps to world (10/3, 2.5).
                Assert.True((crosshair.position - new Vector3(10f / 3f, 2.5f, 0f)).magnitude < 0.001f);
                app.Run("mouse 768 576 down");
                app.Run("mouse 768 576 up");
                // A click spawns a Shot at the crosshair. RightArrow moves the crosshair 0.25 to
                // the right, and LeftControl fires a second shot.
                Assert.Equal(crosshair.position, GameObject.Find("Shot(Clone)").transform.position);
                app.Run("key RightArrow");
                Assert.Equal(10f / 3f + 0.25f, crosshair.position.x, 3);
                app.Run("key LeftControl");   // Fire1 from the keys
                Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.name == "Shot(Clone)"));
            }
        }

        [Fact]
        public void PopTheBubbleBouncesOffABlockThatBreaksThenFallsThroughToGameOverAndRanking()
        {
            using (App app = Open("PTB_StartMenu", () => PlayerPrefs.SetFloat("PTB_StageHighScore", 7f)))
            {
                PTBBubble bubble = Bubble(app);
                // The bubble is placed at rest over Block4. It falls onto the block, which breaks,
                // and the bubble bounces up at more than 10 with its Animator in the BubbleBounce
                // state.
                bubble.transform.position = new Vector3(0.75f, 4f, 0f);   // over Block4, straight down
                bubble.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                WaitFor(app, () => !Shown("Blocks/Block4"));
                Assert.True(bubble.GetComponent<Rigidbody2D>().velocity.y > 10f);
                Assert.Equal("BubbleBounce", bubble.GetComponent<Animator>().CurrentState);
                // The bubble then falls through to game over. It is destroyed, the game canvas
                // hides, and no new bubble spawns in the next 2 s.
                WaitFor(app, () => Shown(Ptb + "GameOverCanvas"));
                Assert.True(bubble == null && !Shown(Ptb + "GameCanvas"));
                app.Run("wait 2");
                Assert.Null(Object.FindObjectOfType<PTBBubble>());   // no level up after the game is over
                // The end screen shows score 0 and the seeded best of 7. The ranking shows 0, and
                // Return reloads the stage with the game canvas back.
                Has(app, Ptb + "GameOverCanvas", "TextScore \"分数： 0\"", "TextHighScore \"最佳分数：7\"");
                app.Run("click " + Ptb + "GameOverCanvas/Button_Ranking");
                Has(app, "Settlement", "Text_Title \"泡泡射击排行榜\"", "Current_Text \"0\"");
                app.Run("key Return");   // restarts the stage
                Assert.Equal("PTB_StartMenu", app.Scene);
                Assert.True(!Shown(Ptb + "GameOverCanvas") && Shown(Ptb + "GameCanvas"));
            }
        }

        [Fact]
        public void PopTheBubbleBubbleBouncesOffEveryBlockItTouchesOverSeveralLandings()
        {
            using (App app = Open("PTB_StartMenu"))
            {
                Rigidbody2D body = Bubble(app).GetComponent<Rigidbody2D>();
                // There are 7 blocks at the start. Each time one more breaks (7 to 6 down to 3,
                // four landings), the bubble must already be moving up at over 5.
                for (int left = 7; left > 3; left--)
                {
                    // The elastic bubble comes back to the very height it was pushed out to: a touch, no overlap.
                    WaitFor(app, () => Object.FindObjectsOfType<PTBBlock>().Length == left);
                    Assert.True(body.velocity.y > 5f, "landing " + (8 - left) + " broke the block without a bounce");
                }
            }
        }

        [Fact]
        public void PopTheBubblePausesByKeyResumesByButtonAndEscapeAfterTheEndGoesBack()
        {
            using (App app = Open("PTB_StartMenu"))
            {
                Transform bubble = Bubble(app).transform;
                app.Run("wait 0.2");
                // Escape shows the pause canvas and freezes the bubble for 1 s of waiting. Resume
                // restores timeScale 1 and the game canvas.
                app.Run("key Escape");
                Assert.True(Shown(Ptb + "PauseCanvas") && !Shown(Ptb + "GameCanvas"));
                Vector3 at = bubble.position;
                app.Run("wait 1");
                Assert.Equal(at, bubble.position);
                app.Run("click " + Ptb + "PauseCanvas/Button_Resume");
                Assert.True(Time.timeScale == 1f && Shown(Ptb + "GameCanvas"));
                // A bubble moved to y -7 ends the game within 0.6 s. Escape on the game-over
                // screen reloads PTB_StartMenu and hides that screen.
                bubble.position = new Vector3(0f, -7f, 0f);   // below the fall line
                app.Run("wait 0.6");
                Assert.True(Shown(Ptb + "GameOverCanvas"));
                app.Run("key Escape");
                Assert.Equal("PTB_StartMenu", app.Scene);
                Assert.False(Shown(Ptb + "GameOverCanvas"));
            }
        }

        // ---- FindHole ----

        static bool Earned(int level, int star) => GameObject.Find(Fh + "LevelSelectMenu/Levels/" + level + "/Star" + star).GetComponent<Image>().color == Color.white;

        /// <summary>
        /// Goes from the main menu through level select to the given level.
        /// </summary>
        static App OpenLevel(int level)
        {
            App app = Open("FindHoleMenu");
            app.Run("click " + Fh + "MainMenu/Button_Play");
            app.Run("click " + Fh + "LevelSelectMenu/Levels/" + level);
            return app;
        }

        /// <summary>What the absent ball script would call at the hole (or at a spike), then its dialog's delay.</summary>
        static void Ball(App app, string call)
        {
            // Sends the named message to the FindHoleCanvas object, then waits 1 s for the dialog
            // that follows.
            app.Run("send FindHoleCanvas " + call);
            app.Run("wait 1");
        }

        [Fact]
        public void FindHoleMenuShowsEachLevelsStarsAndLoadsTheChosenLevel()
        {
            // Seeding level1Stars with 2 lights stars 1 and 2 of level 1; level 2 has none.
            using (App app = Open("FindHoleMenu", () => PlayerPrefs.SetInt("level1Stars", 2)))
            {
                Assert.False(Shown(Fh + "LevelSelectMenu"));
                app.Run("click " + Fh + "MainMenu/Button_Play");
                Assert.False(Shown(Fh + "MainMenu"));
                Assert.True(Earned(1, 1) && Earned(1, 2) && !Earned(1, 3) && !Earned(2, 1));
                app.Run("click " + Fh + "LevelSelectMenu/Button_Back");
                app.Run("click " + Fh + "MainMenu/Button_Play");
                app.Run("click " + Fh + "LevelSelectMenu/Levels/2");
                Assert.Equal("FindHoleGame", app.Scene);
                // Choosing level 2 loads FindHoleGame and places the FindHoleLevel2 prefab at (0,
                // -1.5, 0).
                Assert.Equal(new Vector3(0f, -1.5f, 0f), GameObject.Find("FindHoleLevel2(Clone)").transform.position);
            }
        }

        [Fact]
        public void FindHoleTurningTheWheelByPointerTurnsTheLevel()
        {
            using (App app = OpenLevel(1))
            {
                Transform level = GameObject.Find("Level").transform;
                // The wheel is at screen (512, 268.8): grabbed to its right, dragged to above it.
                app.Run("mouse 712 268.8 down");
                app.Run("mouse 612 368.8");
                app.Run("mouse 512 468.8");
                app.Run("wait 2");
                app.Run("mouse 512 468.8 up");
                Assert.Equal(90f, level.eulerAngles.z, 1);
                // Grabbed again where it points: no snap.
                app.Run("mouse 512 468.8 down");
                app.Run("mouse 512 468.9");
                app.Run("wait 1");
                Assert.Equal(90f, level.eulerAngles.z, 1);
            }
        }

        [Fact]
        public void FindHolePausesResumesRetriesGoesToTheNextLevelAndBackToTheMenu()
        {
            using (App app = OpenLevel(2))
            {
                app.Run("click " + Fh + "PauseButton");
                // Pause sets timeScale to 0 and swaps the pause button for the pause menu. Resume
                // undoes both, and Retry reloads level 2 at normal speed.
                Assert.True(Shown(Fh + "PauseMenu") && !Shown(Fh + "PauseButton") && Time.timeScale == 0f);
                app.Run("click " + Fh + "PauseMenu/Button_Resume");
                Assert.True(Time.timeScale == 1f && Shown(Fh + "PauseButton"));
                app.Run("click " + Fh + "PauseButton");
                app.Run("click " + Fh + "PauseMenu/Button_Retry");
                Assert.True(Time.timeScale == 1f && Shown("FindHoleLevel2(Clone)") && !Shown(Fh + "PauseMenu"));

                Ball(app, "LevelCompleted");
                // Completing a level hides the timer and pause button and disables
                // FindHoleLevelRotate. Next loads level 3, and Next after that returns to the
                // menu.
                Assert.True(Shown(Fh + "LevelCompletedDialog") && !Shown(Fh + "Timer") && !Shown(Fh + "PauseButton"));
                Assert.False(GameObject.Find("Level").GetComponent<FindHoleLevelRotate>().enabled);
                app.Run("click " + Fh + "LevelCompletedDialog/Button_Next");
                Assert.True(Shown("FindHoleLevel3(Clone)"));
                Ball(app, "LevelCompleted");
                app.Run("click " + Fh + "LevelCompletedDialog/Button_Next");   // past the last level
                Assert.Equal("FindHoleMenu", app.Scene);

                app.Run("click " + Fh + "MainMenu/Button_Play");
                app.Run("click " + Fh + "LevelSelectMenu/Levels/1");
                // The GameOver message removes the ball, shows an explosion and opens the
                // game-over menu, whose Menu button loads FindHoleMenu.
                Ball(app, "GameOver");
                Assert.True(!Shown("Ball") && Shown("Explosion") && Shown(Fh + "GameOverMenu"));
                app.Run("click " + Fh + "GameOverMenu/Button_Menu");
                Assert.Equal("FindHoleMenu", app.Scene);
            }
        }

        [Fact]
        public void FindHoleStarsComeFromTheTimeLeftAndOnlyRise()
        {
            using (App app = OpenLevel(1))
            {
                // Each pair is a time left and the stars expected. The stars never go down: after
                // 6 s gives 2, 1 s still leaves 2, and after 10 s gives 3, 3 s still leaves 3.
                // Every completion sets levelUnlock to 2, and Retry resets the timer to 16.
                foreach ((float left, int stars) in new[] { (3f, 1), (6f, 2), (1f, 2), (10f, 3), (3f, 3) })
                {
                    FindHoleVars.levelTimer = left;
                    Ball(app, "LevelCompleted");
                    Assert.Equal(stars, PlayerPrefs.GetInt("level1Stars"));
                    Assert.Equal(2, PlayerPrefs.GetInt("levelUnlock"));
                    app.Run("click " + Fh + "LevelCompletedDialog/Button_Retry");
                    Assert.Equal(16f, FindHoleVars.levelTimer);
                }
                app.Run("click " + Fh + "PauseButton");
                app.Run("click " + Fh + "PauseMenu/Button_Menu");
                app.Run("click " + Fh + "MainMenu/Button_Play");
                // Going back through pause and menu shows all three stars of level 1 lit.
                Assert.True(Earned(1, 1) && Earned(1, 2) && Earned(1, 3));
            }
        }
    }
}
