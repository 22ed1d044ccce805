/*
 * Tests the FlyingBird and HelicopterMaster mini-games, each opened as a lesson through Open. Open
 * resets two static menu flags, builds an App, lets a caller seed state such as banked coins,
 * loads the lesson and closes its help panel. The tests drive the kit menu with Choose and Start,
 * then read the HUD with Rows and the end screen with Result. The bird is steered with Fly or by
 * setting its Rigidbody2D directly. Helicopter tests activate pooled projectiles and coins with
 * Fire, read hangar upgrades through Trail, and also use the older HelicopterUI panels and their
 * own PlayerPrefs keys.
 */
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Program.Tests
{
    /// <summary>FlyingBird and HelicopterMaster, each opened as a lesson; HelicopterMaster also through the older kit's panels.</summary>
    public class FlyingBirdHelicopterTests
    {
        /// <summary>
        /// Menu, End and Old are path prefixes; Start and Home are complete commands.
        /// </summary>
        const string Menu = "UGUICommonControl/MainPanel/MainPanelSet/";
        const string Hud = "UGUICommonControl/GamePanel/LeftControl";
        const string End = "UGUICommonControl/EndPanel/EndPanelSet/";
        const string Start = "click " + Menu + "Button_StartGame";
        const string Home = "click UGUICommonControl/GamePanel/RightControl/Button_SetMain";
        const string Old = "HelicopterUI/MainPanel/MainPanelSet/";

        static App Open(string game, Action<App> before = null)
        {
            // These statics outlive a test's App, so each Open puts them back to these values
            // before building a new one.
            UGUICommonControl.IsMain = true;
            Helicopter_MainPanel.IsRestLoad = false;
            App app = new App(scene: null);
            // The hook runs before OpenLesson, so values it seeds, such as PlayerPrefs coins, are
            // in place when the lesson loads.
            before?.Invoke(app);
            app.OpenLesson(game);
            // The lesson opens behind its help panel with the game paused; closing it lets time
            // run.
            app.Run("click LessonCanvas/TipFramePanel/GameControl/Button_Close");
            return app;
        }

        /// <summary>
        /// Builds a command that picks option n of the named dropdown under the menu's
        /// ChooseManager.
        /// </summary>
        static string Choose(string menu, string dropdown, int n) => "choose " + menu + "ChooseManager/" + dropdown + " " + n;

        /// <summary>The HUD's values, row by row.</summary>
        static string[] Rows() => Enumerable.Range(0, 5).Select(i => GameObject.Find(Hud).transform.GetChild(i).GetChild(1).GetComponent<Text>().text).ToArray();

        /// <summary>The end screen under root: its title picture, current/best score, and the coins if shown.</summary>
        static string Result(string root)
        {
            // Result reads the first end-screen title image that is active, plus both score texts
            // and the coins text when shown, into one string.
            Transform t = GameObject.Find(root).transform;
            Text text(string path) => t.Find("TextShowManager/" + path).GetComponent<Text>();
            // Single throws unless exactly one title image is active, so a bad end screen fails
            // here.
            string title = new[] { "NewRecord", "PassLevel", "FaillLevel", "Persevering" }.Single(n => t.Find("Image_" + n).gameObject.activeSelf);
            bool coin = t.Find("TextShowManager/Image_Coin").gameObject.activeSelf;
            // The coin part is appended only while the coin image is active, for example
            // "FaillLevel 0/0 coins 3".
            return title + " " + text("CurrentScore/SetCurrentScore").text + "/" + text("HighestScore/SetHighestScore").text + (coin ? " coins " + text("Image_Coin/Text_Coin/Text_SetCoin").text : "");
        }

        /// <summary>
        /// Each access looks the bird up again through GameObject.Find.
        /// </summary>
        static Transform Bird => GameObject.Find("Bird").transform;
        static Rigidbody2D Body => Bird.GetComponent<Rigidbody2D>();
        static Bird_GameState State => Bird_GameManager.Instance.GameState;
        static int Score => Bird_GameManager.Instance.Score;

        /// <summary>Plays: holds the mouse while the bird is below the middle of the next gap, until it is past x.</summary>
        static void Fly(App app, float x)
        {
            while (Bird.position.x < x && State == Bird_GameState.GAMESTATE_PLAYING)
            {
                // A pipe counts as next until the bird is 0.9 past its centre. First throws if no
                // pipe qualifies.
                Transform next = Object.FindObjectsOfType<Bird_Pipe>().Select(p => p.transform).Where(p => p.position.x + 0.9f > Bird.position.x).OrderBy(p => p.position.x).First();
                // Holding the mouse only while the bird is more than 0.2 below the gap centre
                // keeps it near the middle of the gap.
                Input.SetMouseButton(0, Bird.position.y < next.position.y - 0.2f);
                app.Run("wait 0.05");
            }
            // Releasing the button at the end keeps the held input from reaching later steps.
            Input.SetMouseButton(0, false);
        }

        /// <summary>Gap between the halves of a pipe pair, and its score trigger's height (local units).</summary>
        static (float, float) Gap(string pipe)
        {
            Transform t = GameObject.Find(pipe).transform;
            // Both values are rounded to 3 decimals so tests can compare floats exactly; in the
            // tests the trigger height is the gap minus 1.
            return ((float)Math.Round(t.Find("pipe_up").localPosition.y - t.Find("pipe_down").localPosition.y, 3), (float)Math.Round(t.GetComponent<BoxCollider2D>().size.y, 3));
        }

        [Fact]
        public void BirdStartsWithTheChosenSkinAndDifficulty()
        {
            using App app = Open("FlyingBird");
            // Both dropdowns start at option 0.
            Assert.Contains("SkinsDropdown [dropdown 0: 小鸡 | 蜜蜂 | 海鸥 | 孙悟空 | 独角兽]", app.Show(Menu));
            Assert.Contains("DifficultyDropdown [dropdown 0: 简单 | 一般 | 困难 | 竞技]", app.Show(Menu));
            app.Run(Choose(Menu, "SkinsDropdown", 3));
            app.Run(Choose(Menu, "DifficultyDropdown", 1));
            app.Run(Start);
            Bird_GameManager gm = Bird_GameManager.Instance;
            // The expected texture names after choosing skin 3 and difficulty 1.
            Assert.Equal(("bird_1", "bg_0", "pillar_0"), (gm.PlayerMaterial.mainTexture.name, gm.BackMaterial.mainTexture.name, gm.PipeMaterial.mainTexture.name));
            // Start alone leaves the game in the menu state; play begins with the first click.
            Assert.Equal(Bird_GameState.GAMESTATE_MENU, State);
            Assert.Equal("0", Rows()[1]);
            // Difficulty 1 gives a gap of 1.3, matching the table in the gap test.
            Assert.Equal(1.3f, Gap("Background2/pipe2").Item1);
        }

        [Fact]
        public void BirdFliesOnTheMouseScoresEachPipeAndRunsOnEndlessly()
        {
            using App app = Open("FlyingBird");
            app.Run(Start);
            app.Run("wait 0.5");
            Assert.Equal(1f, Bird.position.y);   // still until the first click
            app.Run("mouse 500 400 down");
            // The first press switches to play, makes the body dynamic and sets velocity (3, 3).
            Assert.Equal((Bird_GameState.GAMESTATE_PLAYING, RigidbodyType2D.Dynamic, new Vector2(3, 3)), (State, Body.bodyType, Body.velocity));
            app.Run("mouse 500 400 up");
            app.Run("wait 0.3");
            // Once released, gravity turns the velocity downward.
            Assert.True(Body.velocity.y < 0f);
            Fly(app, 34f);
            Assert.Equal(Bird_GameState.GAMESTATE_PLAYING, State);
            // Pipes at -2, 3, ... 33 passed; each background moved 10 past the front one as the bird left it.
            Assert.Equal((8, "8"), (Score, Rows()[1]));
            // firstBg is the background last moved to the front, here the one at 50.
            Assert.Equal(new[] { 30f, 40f, 50f }, new[] { 0, 1, 2 }.Select(i => GameObject.Find("Background" + i).transform.position.x));
            Assert.Equal("Background2", Bird_GameManager.Instance.firstBg.name);
        }

        [Fact]
        public void BirdEndsOnTheGroundOrAPipeWithTheSoundsAndTheEndScreen()
        {
            using App app = Open("FlyingBird");
            app.Run(Start);
            app.Run("mouse 500 400 down");
            app.Run("mouse 500 400 up");
            app.Run("wait 1.2");   // through the first gap, then down to the ground
            Assert.Equal(Bird_GameState.GAMESTATE_END, State);
            AudioSource hit = GameObject.Find("Sounds/hit").GetComponent<AudioSource>(), die = GameObject.Find("Sounds/die").GetComponent<AudioSource>();
            // The hit sound starts at once and the die sound later, while the end panel stays at
            // scale zero.
            Assert.True(hit.isPlaying && !die.isPlaying);
            Assert.Equal(Vector3.zero, GameObject.Find("UGUICommonControl/EndPanel").transform.localScale);
            app.Run("wait 1");
            Assert.True(die.isPlaying);
            app.Run("wait 1.5");
            // Best and current are both 1 after the first run.
            Assert.Equal("NewRecord 1/1", Result(End));
            app.Run("mouse 500 400 down");
            // Clicks after the end no longer set the flap velocity.
            Assert.NotEqual(new Vector2(3, 3), Body.velocity);   // no flying after the end
            app.Run("mouse 500 400 up");

            app.Run("click " + End + "Button_ContinueGame");
            app.Run(Start);
            app.Run("mouse 500 400 down");   // held all the way, it climbs into the first upper pipe
            app.Run("wait 0.6");
            Assert.Equal(Bird_GameState.GAMESTATE_END, State);
            // The position places the bird at the upper half of the first pipe pair, the one near
            // x = -2.
            Assert.True(Bird.position.x < -1.5f && Bird.position.y > 2f);
            app.Run("mouse 500 400 up");
            app.Run("wait 2");
            // The best of 1 from the first run is kept while the current score is 0.
            Assert.Equal("FaillLevel 0/1", Result(End));
            Assert.Contains("Text_ContinueGame \"再试一次\"", app.Show(End));
        }

        [Fact]
        public void PipeGapWidensWithEasierDifficultyAndTheHardestBobs()
        {
            using App app = Open("FlyingBird");
            for (int d = 0; d < 4; d++)
            {
                app.Run(Choose(Menu, "DifficultyDropdown", d));
                app.Run(Start);
                // Expected gap per difficulty; with trigger height gap minus 1, difficulty 0 gives
                // (1.4, 0.4).
                float gap = new[] { 1.4f, 1.3f, 1.2f, 1.2f }[d];
                Assert.Equal((gap, (float)Math.Round(gap - 1f, 3)), Gap("Background0/pipe1"));
                Assert.Equal(Gap("Background0/pipe1"), Gap("Background1/pipe2"));
                Transform pipe = GameObject.Find("Background1/pipe1").transform;
                float y = pipe.localPosition.y;
                app.Run("wait 2");
                // Below the hardest level the pipe stays at -0.25. At the hardest it starts under
                // -0.35 and rises by more than 0.02 in 2 s without passing -0.1.
                if (d < 3) Assert.Equal(-0.25f, pipe.localPosition.y);
                else Assert.True(y < -0.35f && pipe.localPosition.y > y + 0.02f && pipe.localPosition.y <= -0.1f);   // up from the bottom of the band
                // Returning home between difficulties lets the next Start rebuild the pipes.
                app.Run(Home);
            }
        }

        [Fact]
        public void ScoreCountsOnLeavingTheGapAndTheMoveTriggerReplacesTheBackground()
        {
            using App app = Open("FlyingBird");
            app.Run(Start);
            app.Run("mouse 500 400 down");
            app.Run("mouse 500 400 up");
            // With gravity off, the bird moves only by the velocity set below.
            Body.gravityScale = 0f;
            int score = Score;
            Transform pipe = GameObject.Find("Background1/pipe1").transform;
            Body.position = new Vector2(pipe.position.x - 0.15f, pipe.position.y);
            Body.velocity = new Vector2(0.5f, 0f);
            app.Run("wait 0.1");
            // After 0.1 s at 0.5 per second the bird has moved 0.05 and is still inside the gap,
            // so nothing is scored yet.
            Assert.Equal(score, Score);   // inside the gap: not yet
            app.Run("wait 1");
            Assert.Equal((score + 1).ToString(), Rows()[1]);
            // Moving the bird back in front of the same pipe and passing it again scores a second
            // time.
            Body.position = new Vector2(pipe.position.x - 0.5f, pipe.position.y);
            app.Run("wait 2");
            Assert.Equal(score + 2, Score);   // every pass counts

            Transform bg = GameObject.Find("Background1").transform;
            // 4.9 past Background1's origin is where its move trigger sits; the background jumps
            // from 20 to 30.
            Body.position = new Vector2(bg.position.x + 4.9f, 0f);
            app.Run("wait 0.1");
            Assert.Equal(30f, bg.position.x);   // 10 past Background2
            Assert.Equal(bg, Bird_GameManager.Instance.firstBg);
            // The moved background's pipes are placed again within the -0.4 to -0.1 band.
            foreach (Transform p in new[] { pipe, bg.Find("pipe2") }) Assert.InRange(p.localPosition.y, -0.4f, -0.1f);
        }

        static GameObject Fire(string name, Vector3 at)
        {
            // GameObject.Find skips inactive objects, so the pooled object is found by
            // Transform.Find under the Pool.
            GameObject go = GameObject.Find("Pool").transform.Find(name).gameObject;
            go.transform.position = at;
            go.SetActive(true);
            return go;
        }

        static Vector3 Heli => GameObject.Find("Helicopter").transform.position;

        /// <summary>A hangar trail as u (upgraded) and e (empty) per picture.</summary>
        static string Trail(string name) => string.Concat(Enumerable.Range(0, 10).Select(i => GameObject.Find("UIManager/hangar/" + name + "/" + i).GetComponent<Image>().sprite.name[0]));

        [Fact]
        public void HelicopterStartsWithThePilotAndLevelFromTheKitMenuOrTheOlderMenu()
        {
            using App app = Open("HelicopterMaster");
            // The kit menu and the older menu must offer the same choices.
            foreach (string menu in new[] { app.Show(Menu), app.Show(Old) })
            {
                Assert.Contains("SkinsDropdown [dropdown 0: 男孩 | 女孩]", menu);
                Assert.Contains("LevelDropdown [dropdown 0: 第一关 | 第二关 | 第三关 | 第四关 | 第五关 | 第六关]", menu);
                Assert.DoesNotContain("DifficultyDropdown", menu);
            }
            app.Run(Choose(Menu, "SkinsDropdown", 1));
            // Level index 2 is level 3, so the next level is 4.
            app.Run(Choose(Menu, "LevelDropdown", 2));
            app.Run(Start);
            string ui = app.Show("UIManager");
            Assert.Contains("Helicoptergirl3D", ui);
            Assert.DoesNotContain("Helicopterboy", ui);
            // The hangar's coin total shows 0 while the hangar is up; it is gone a second later.
            Assert.Contains("Text_TotalCoin \"0\"", ui);   // the hangar, for a second
            Assert.Equal(new[] { "100", "0", "0", "第 3 关", "第 4 关" }, Rows());   // hit points, coins, score, level, next
            Assert.Equal((3, true), (Helicopter_HGameController.Instance.mapLevel, Helicopter_HGameController.Instance.helicopteCanTouch));
            Assert.True(Helicopter_SoundManager.Instance.readygo.isPlaying);
            app.Run("wait 1");
            Assert.DoesNotContain("hangar", app.Show("UIManager"));

            app.Run(Home);
            app.Run(Choose(Old, "SkinsDropdown", 1));
            app.Run(Choose(Old, "LevelDropdown", 4));
            // On the older menu, level index 4 makes the next level 6, yet the HUD's next-level
            // row shows "无".
            Assert.Equal(6, Helicopter_HGameController.Instance.mapLevelNext);
            app.Run("click " + Old + "Button_StartGame");
            Assert.DoesNotContain("Helicopterboy", app.Show("UIManager"));
            Assert.Equal(new[] { "第 5 关", "无" }, Rows().Skip(3));
            // Starting from the older menu hides its main panel.
            Assert.DoesNotContain("MainPanel", app.Show("HelicopterUI"));
        }

        [Fact]
        public void HangarSpendsTheBankedCoinsOnUpgrades()
        {
            using App app = Open("HelicopterMaster", a => PlayerPrefs.SetFloat("Helicopter_coin", 1000));
            app.Run(Start);
            // The banked 1000 coins go on upgrades until 0 are left; the drones' first level costs
            // nothing.
            Assert.Equal(("uueeeeeeee", "ueeeeeeeee", "ueeeeeeeee"), (Trail("Armor"), Trail("Gun"), Trail("Drones")));   // the first drone is free
            Assert.Contains("Text_TotalCoin \"0\"", app.Show("UIManager/hangar"));
            Assert.Contains("drones1", app.Show("UIManager"));
        }

        [Fact]
        public void UpgradesCostTheirLevelTimesAThousandUpToTheMaximum()
        {
            using App app = Open("HelicopterMaster");
            string[] keys = { "armorLvl", "playerGunLvl", "dronesLvl" };
            // Coins, armour, gun and drones levels before, then after the start's hangar (also as its trails show them).
            foreach (int[] c in new[] { new[] { 3500, 3, 3, 0, 500, 4, 3, 1 }, new[] { 1500, 2, 1, 1, 500, 2, 2, 1 },
                new[] { 9000, 9, 10, 10, 0, 10, 10, 10 }, new[] { 99999, 10, 10, 10, 99999, 10, 10, 10 } })
            {
                PlayerPrefs.SetFloat("Helicopter_coin", c[0]);
                for (int k = 0; k < 3; k++) PlayerPrefs.SetInt(keys[k], c[k + 1]);
                app.Run(Start);
                // The banked coins are put in front of the three levels to match c[4..7].
                Assert.Equal(c.Skip(4), keys.Select(PlayerPrefs.GetInt).Prepend((int)PlayerPrefs.GetFloat("Helicopter_coin")));
                Assert.Equal(c.Skip(5), new[] { "Armor", "Gun", "Drones" }.Select(t => Trail(t).Count(u => u == 'u')));
                // The second drone model appears only at drone level 10.
                Assert.Equal(c[7] == 10, app.Show("UIManager").Contains("drones2"));
                app.Run(Home);
            }
        }

        [Fact]
        public void HelicopterHitPointsFallUnderAimedShotsAndCoinsAreCollected()
        {
            using App app = Open("HelicopterMaster");
            app.Run(Start);
            foreach (var (name, slope) in new[] { ("EBullet", 0.14f), ("ERocket", 0.5f) })
            {
                // Each shot starts 10 units to the right of the helicopter and level with it.
                Vector3 from = Heli + new Vector3(10, 0, 0);
                GameObject shot = Fire(name, from);
                app.Run("wait 1");
                Vector3 d = shot.transform.position - from;
                // After 1 s the shot has moved at least 0.8 to the left, and its vertical drift
                // stays within its slope times the distance covered, plus 0.01.
                Assert.True(d.x < -0.8f && Mathf.Abs(d.y) <= slope * -d.x + 0.01f, name + " moved " + d);
                shot.SetActive(false);
            }
            GameObject bullet = Fire("EBullet", Heli);
            app.Run("wait 0.1");
            Assert.False(bullet.activeSelf);
            // One bullet hit takes hit points from 100 to 90 and deactivates the bullet.
            Assert.Equal("90", Rows()[0]);
            Assert.True(Helicopter_SoundManager.Instance.takeDamage.isPlaying);

            GameObject coin = Fire("Coin", new Vector3(3, 0, 0));
            app.Run("wait 0.2");
            Assert.True(coin.transform.position.x < 2.5f && coin.transform.position.y > 0.5f);   // thrown up and back
            app.Run("wait 3");
            Assert.False(coin.activeSelf);   // fell out of the view (its random throw may have crossed the helicopter)
            // Fire returns the same pooled Coin object, so coin below is the collected one, which
            // ends at the origin.
            int coins = Helicopter_HGameController.Instance.Coin + 1;
            Fire("Coin", Heli);
            app.Run("wait 0.1");
            Assert.Equal((coins, coins.ToString()), (Helicopter_HGameController.Instance.Coin, Rows()[1]));
            Assert.Equal(Vector3.zero, coin.transform.position);
        }

        [Fact]
        public void GameOverBanksTheCoinsAndShowsLossOrWinAndTheOlderPanelsWork()
        {
            using App app = Open("HelicopterMaster", a => PlayerPrefs.SetFloat("Helicopter_coin", 200));
            app.Run(Start);
            for (int i = 0; i < 3; i++) { Fire("Coin", Heli); app.Run("wait 0.1"); }
            // Ten hits of 10 take the 100 hit points to 0; the helicopter dies and stops taking
            // input.
            for (int i = 0; i < 10; i++) { Fire("EBullet", Heli); app.Run("wait 0.1"); }
            Assert.Equal((true, false), (Helicopter_PlayerController.Instance.Dead, Helicopter_HGameController.Instance.helicopteCanTouch));
            // The 3 collected coins are added to the 200 banked, giving 203.
            Assert.Equal(203f, PlayerPrefs.GetFloat("Helicopter_coin"));
            Assert.Equal("FaillLevel 0/0 coins 3", Result(End));
            Fire("EBullet", Heli);
            app.Run("wait 0.1");
            // Further hits leave the hit points at 0.
            Assert.Equal("0", Rows()[0]);

            app.Run("click " + End + "Button_ContinueGame");
            app.Run(Start);
            Fire("Coin", Heli);
            app.Run("wait 0.1");
            // Ending the game while still alive counts as a win and banks the one coin: 203 + 1 =
            // 204.
            app.Run("send UIManager GameOver");   // alive: a win
            Assert.Equal(204f, PlayerPrefs.GetFloat("Helicopter_coin"));
            Assert.Equal("NewRecord 0/0 coins 1", Result(End));

            // The older end panel keeps its own best.
            app.Run(Home);
            const string oldEnd = "HelicopterUI/EndPanel/EndPanelSet";
            Helicopter_EndPanel panel = Object.FindObjectOfType<Helicopter_EndPanel>();
            // The older panel shows these figures after its scale-up, which takes under half a
            // second, and saves 50 as its best.
            panel.SetEndDate(1, 50, true, 7);
            app.Run("wait 0.5");
            Assert.Equal("NewRecord 50/50 coins 7", Result(oldEnd));
            Assert.Equal((Vector3.one, 50), (panel.transform.localScale, PlayerPrefs.GetInt("Bird_HighestScorePlayer")));
            panel.SetEndDate(1, 30);
            // The two-argument call shows no coins and keeps the best of 50.
            Assert.Equal("FaillLevel 30/50", Result(oldEnd));
            app.Run("click " + oldEnd + "/Button_ContinueGame");
            Assert.Contains("Button_StartGame", app.Show(Old));

            // The older game panel (hidden by its Start; shown here as the game would): refresh reloads and starts at once.
            app.Run(Choose(Old, "LevelDropdown", 1));
            // After each reload the older game panel is hidden again, so it is shown before each
            // click on it.
            Action shown = () => GameObject.Find("HelicopterUI").transform.Find("GamePanel").gameObject.SetActive(true);
            shown();
            app.Run("click HelicopterUI/GamePanel/RightControl/Button_Refresh");
            Assert.DoesNotContain("MainPanel", app.Show("HelicopterUI"));
            // Refresh restarts at once at the chosen level index 1, which is level 2.
            Assert.Equal("第 2 关", Rows()[3]);
            shown();
            app.Run("click HelicopterUI/GamePanel/RightControl/Button_SetMain");
            Assert.Contains("Button_StartGame", app.Show(Old));
        }

        [Fact]
        public void OlderMenuKeepsItsChoicesUnderItsOwnKeys()
        {
            using App app = Open("HelicopterMaster");
            // The -1 default tells a missing key apart from a stored 0.
            Assert.Equal(0, PlayerPrefs.GetInt("Helicopter_Difficulty", -1));   // written on the first run
            app.Run(Choose(Old, "SkinsDropdown", 1));
            app.Run(Choose(Old, "LevelDropdown", 3));
            // The older menu saves its choices under its own keys and leaves the kit menu's keys
            // alone.
            Assert.Equal((1, 3), (PlayerPrefs.GetInt("Helicopter_Skin"), PlayerPrefs.GetInt("Helicopter_Level")));
            Assert.False(PlayerPrefs.HasKey("HelicopterMasterSkinsDropdown"));
            app.Run(Start);   // the kit menu reads its own keys
            Assert.Contains("Helicopterboy", app.Show("UIManager"));
            // The kit menu ignores the older keys and starts with the boy pilot at level 1.
            Assert.Equal("第 1 关", Rows()[3]);
            app.Run(Home);
            // After going home, each menu shows its own saved choices again.
            Assert.Contains("LevelDropdown [dropdown 3:", app.Show(Old));
            Assert.Contains("SkinsDropdown [dropdown 1:", app.Show(Old));
            Assert.Contains("SkinsDropdown [dropdown 0:", app.Show(Menu));
        }
    }
}
