/*
 * Plays the SuperiorTrial lesson through App: menu, tutorial, character select and matches,
 * checking scene swaps, saved settings, combat numbers and the end-screen score. The helpers send
 * the animation clips' events themselves. Match sends the countdown events to the game manager.
 * Fire clears an aim's Shoot or RefreshedShoot trigger and, when asked, sends the Shoot event.
 * Open keeps one copy of the store's "rounds" plan and gives each run a fresh clone with
 * courseTime "600" in its first round. It also seeds Unity's random generator with 14, so matches
 * repeat from run to run. Tests navigate only through these helpers, and NoExceptions checks for
 * exceptions at the end.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using ST = SuperiorTrialPlayer;
using Object = UnityEngine.Object;
using Fighter = SuperiorTrialPlayerPlayer;
using Foe = SuperiorTrialPlayerEnemy;
using Bullet = SuperiorTrialPlayerBullet;

namespace Program.Tests
{
    /// <summary>
    /// SuperiorTrial as a lesson; its loader swaps the pseudo-scenes Menu, Tutorial,
    /// CharacterSelect and Gameplay. The clips' events (countdown, shots) are sent as a clip would.
    /// </summary>
    public class SuperiorTrialTests : IDisposable
    {
        /// <summary>
        /// Path prefixes; End lies under Hud, the game manager object.
        /// </summary>
        const string Menu = "Menu/Canvas/", Select = "CharacterSelect/Canvas/", Hud = "Gameplay/GameManager", End = Hud + "/EndScreen";
        /// <summary>
        /// The ten mode toggles; passing this to Modes clicks every one of them.
        /// </summary>
        static readonly string[] AllModes = { "noWalls", "randomWalls", "bouncyBullets", "randomExplosions", "volcano", "increasedDamage", "healthRegen", "cooldownReduction", "tripleBullet", "shield" };
        /// <summary>
        /// The unedited "rounds" plan, taken from the first Open and shared by all tests in the
        /// class.
        /// </summary>
        static System.Text.Json.Nodes.JsonNode rounds;

        /// <summary>The lesson, help dialog closed; played: by someone who has run the game before.</summary>
        static App Open(bool played = true, App app = null)
        {
            // Reusing an App reopens the lesson in the same session, as a later visit would.
            app = app ?? new App(scene: null);
            // Only the first call copies the plan, so the edit below never compounds.
            rounds = rounds ?? app.Store.Plan["rounds"].DeepClone();
            // Each run gets its own clone, with the course-time edit applied on top.
            app.Store.Plan["rounds"] = rounds.DeepClone();
            app.Store.Plan["rounds"][0][1]["courseTime"] = "600";
            // A fixed seed makes walls, events and the enemy's choices repeat from run to run.
            UnityEngine.Random.InitState(14);
            // With played false, HasPlayed keeps whatever value it already has.
            if (played) PlayerPrefs.SetInt("HasPlayed", 1);
            app.OpenLesson("SuperiorTrial");
            app.Run("click LessonCanvas/TipFramePanel/GameControl/Button_Close");
            // One second for the lesson to settle before its errors are cleared.
            app.Run("wait 1");
            app.Errors.Clear();   // the home page's own, before the lesson
            return app;
        }

        /// <summary>
        /// CurIndex is static, so it is reset for the next test.
        /// </summary>
        public void Dispose() => GameControlPanel.CurIndex = -1;

        /// <summary>
        /// Each lookup finds the current object, so it follows a respawn after Replay.
        /// </summary>
        static Fighter Player => Object.FindObjectOfType<Fighter>();
        static Foe Enemy => Object.FindObjectOfType<Foe>();
        /// <summary>
        /// True once the game manager has finished the match.
        /// </summary>
        static bool Ended => Object.FindObjectOfType<SuperiorTrialPlayerGameManager>().gameEnded;

        static void Modes(App app, params string[] off)
        {
            // Opens the modes panel, clicks each named toggle and saves; a toggle that starts on
            // ends off.
            app.Run("click " + Menu + "MainPanel/Buttons/Button_GameModes");
            foreach (string mode in off) app.Run("click " + Menu + "GameModesPanel/" + mode);
            app.Run("click " + Menu + "GameModesPanel/Button_Save");
        }

        /// <summary>Menu to character select (its intro done) with a difficulty.</summary>
        static void Play(App app, string level)
        {
            app.Run("click " + Menu + "MainPanel/Buttons/Button_Play");
            app.Run("click " + Menu + "ChooseDifficultyPanel/Button_" + level);
            // Waits out the character-select intro.
            app.Run("wait 2.5");
        }

        /// <summary>To a match: difficulty, character (left clicks from the first), choose, the countdown clip's events.</summary>
        static void Match(App app, string level, int left = 0)
        {
            Play(app, level);
            // Each Left click moves one character back, wrapping around; for example, left: 1 from
            // character 0 picks character 2.
            for (int i = 0; i < left; i++) app.Run("click " + Select + "ChangeButtons/Button_Left");
            app.Run("click " + Select + "Button_Select");
            app.Run("wait 1");
            // The countdown clip's events in order: two DecreaseCountdown (3 to 2 to 1), then
            // StartingGame, which starts play.
            foreach (string e in new[] { "DecreaseCountdown", "DecreaseCountdown", "StartingGame" }) app.Run("send " + Hud + " " + e);
        }

        /// <summary>The end screen's Menu button, also before the match has ended (where the screen is hidden).</summary>
        static void ToMenu(App app)
        {
            // Sends ExitToMenu to the game manager directly, so it works while the end screen is
            // still hidden.
            app.Run("send " + Hud + " ExitToMenu");
            app.Run("wait 0.3");
        }

        static void Click(App app, Vector2 world)
        {
            // Converts the world point to screen pixels for the mouse events.
            Vector3 s = Camera.main.WorldToScreenPoint(world);
            app.Session.Mouse(s.x, s.y, "down");
            // A mouse press and release, each held for about one frame at 60 frames per second.
            app.Run("wait 0.017");
            app.Session.Mouse(s.x, s.y, "up");
            app.Run("wait 0.017");
        }

        /// <summary>
        /// The fighter has an aim pending while either trigger is set on its animator.
        /// </summary>
        static bool Aiming(Component c) => c.GetComponent<Animator>().GetBool("Shoot") || c.GetComponent<Animator>().GetBool("RefreshedShoot");

        /// <summary>The shot clip as the animator plays it: the trigger consumed; played: its Shoot event, else held fire.</summary>
        static bool Fire(App app, Component c, bool played = true)
        {
            // No pending aim means nothing to fire.
            if (!Aiming(c)) return false;
            // Clearing both triggers consumes the aim, so the same aim is never fired twice.
            c.GetComponent<Animator>().ResetTrigger("Shoot");
            c.GetComponent<Animator>().ResetTrigger("RefreshedShoot");
            // Only the Shoot event creates the bullet; with played false, the aim is dropped
            // without a shot.
            if (played) app.Session.Send(c.gameObject, "Shoot");
            return true;
        }

        static bool Aims(App app, Component c, float seconds = 3f)
        {
            // Polls one frame at a time, up to seconds × 60 frames, until the fighter aims.
            for (int i = 0; i < seconds * 60 && !Aiming(c); i++) app.Run("wait 0.017");
            return Aiming(c);
        }

        /// <summary>Clicks at the enemy and fires until the match ends; enemy: its shots are played too.</summary>
        static void Fight(App app, bool enemy)
        {
            // Each round aims at the enemy, fires the player's pending shot, and either fires or
            // drops the enemy's; t counts 0.1 s of game time per round.
            for (float t = 0; !Ended; t += 0.1f)
            {
                // 90 s without an end fails the test instead of looping forever.
                Assert.True(t < 90f, "the match did not end");
                // The player is clicked only while it is enabled.
                if (Player.isEnabled) Click(app, Enemy.transform.position);
                Fire(app, Player);
                Fire(app, Enemy, enemy);
                app.Run("wait 0.066");
            }
            // Leaves time for the end screen to appear.
            app.Run("wait 1");
        }

        /// <summary>
        /// Bullets are told apart by their tag, "Player" or "Enemy".
        /// </summary>
        static Bullet[] Bullets(string tag) => System.Array.FindAll(Object.FindObjectsOfType<Bullet>(), b => b.tag == tag);

        static void Proceed(App app)
        {
            // Waits up to 3 s for the tutorial's Proceed button.
            for (int i = 0; i < 30 && !app.Show("Tutorial/Canvas").Contains("Button_Proceed"); i++) app.Run("wait 0.1");
            // An empty reply from Run means the click went through.
            Assert.Equal("", app.Run("click Tutorial/Canvas/TutorialManager/Button_Proceed"));
        }

        /// <summary>
        /// Matches a whole line of the tree; top-level objects have no indent, so "  BorderWalls"
        /// with two leading spaces names a child one level down.
        /// </summary>
        static bool Root(App app, string name) => System.Array.IndexOf(app.Show().Split('\n'), name) >= 0;

        /// <summary>The end screen's time (mm:ss:hundredths) in seconds; its score.</summary>
        static float Played(App app)
        {
            // For example, "01:05:50" gives 60 + 5 + 50/100 = 65.5 s.
            string[] t = Regex.Match(app.Show(End), "TimeText \"([0-9:]+)\"").Groups[1].Value.Split(':');
            return int.Parse(t[0]) * 60 + int.Parse(t[1]) + int.Parse(t[2]) / 100f;
        }

        static float Score(App app) => float.Parse(Regex.Match(app.Show(End), "ScoreText \"([0-9]+)\"").Groups[1].Value);

        static void Sees(App app, string path, params string[] texts)
        {
            string shown = app.Show(path);
            foreach (string text in texts) Assert.Contains(text, shown);
        }

        /// <summary>
        /// Only exceptions fail the test; other logged errors are allowed.
        /// </summary>
        static void NoExceptions(App app) => Assert.Empty(app.Errors.FindAll(e => e.Contains("Exception")));

        [Fact]
        public void MenuFirstRunGoesToTheTutorialLaterOnesKeepDifficultyAndGameModes()
        {
            using (App app = Open(played: false))
            {
                // On a first run the lesson opens in the tutorial instead of the menu.
                Assert.True(Root(app, "Tutorial") && !Root(app, "Menu"));
                Open(played: false, app: app);   // the lesson again, later
                Assert.Contains("Button_Play [button]", app.Show("Menu"));
                Assert.False(Root(app, "Tutorial") || app.Show("Menu").Contains("ChooseDifficultyPanel"));
                // Turns noWalls and shield off; the other modes stay on.
                Modes(app, "noWalls", "shield");
                app.Run("click " + Menu + "MainPanel/Buttons/Button_GameModes");
                string modes = app.Show(Menu + "GameModesPanel");
                Assert.Contains("noWalls [ ]", modes);
                Assert.Contains("randomWalls [x]", modes);
                app.Run("click " + Menu + "GameModesPanel/Button_Back");
                // The saved panel updates the MenuSettings singleton.
                Assert.False(ST.MenuSettings.instance.noWalls || ST.MenuSettings.instance.shield);
                Assert.True(ST.MenuSettings.instance.volcano);

                app.Run("click " + Menu + "MainPanel/Buttons/Button_Play");
                // Play shows the difficulty panel in place of the main buttons.
                Assert.Contains("Button_Medium", app.Show(Menu + "ChooseDifficultyPanel"));
                Assert.DoesNotContain("Buttons", app.Show(Menu + "MainPanel"));
                app.Run("click " + Menu + "ChooseDifficultyPanel/Button_Back");
                Assert.Contains("Button_Play", app.Show(Menu + "MainPanel"));
                // Hard takes the game on to character select.
                Play(app, "Hard");
                Assert.Equal("Hard", ST.MenuSettings.instance.difficulty);
                Assert.True(Root(app, "CharacterSelect") && !Root(app, "Menu"));
                ST.LoadingManager loader = Object.FindObjectOfType<ST.LoadingManager>();
                // A second Load while the first is pending must still end on the menu alone, with
                // no exceptions.
                loader.Load("Menu");
                app.Run("wait 0.3");
                loader.Load("Menu");   // again while the first spawn is pending
                app.Run("wait 1");
                Assert.True(Root(app, "Menu") && !Root(app, "CharacterSelect"));
                NoExceptions(app);
            }
        }

        [Fact]
        public void TutorialStepsRunInOrderThenBackToTheMenu()
        {
            using (App app = Open(played: false))
            {
                // The tutorial opens at step 1.
                Sees(app, "Tutorial", "Text_Instruction \"第1步\"");
                Proceed(app);
                Assert.DoesNotContain("Button_Proceed", app.Show("Tutorial"));
                app.Run("wait 0.3");
                Click(app, new Vector2(0f, 3f));   // the shot the step asks for
                // The click made the player aim, so the shot fires.
                Assert.True(Fire(app, Player));
                Assert.Single(Bullets("Player"));
                app.Run("wait 2");
                // The shot moves the tutorial on to step 3.
                Assert.Contains("第3步", app.Show("Tutorial"));
                Proceed(app);
                Assert.Contains("随机墙壁!", app.Show("Tutorial"));
                // The random-walls step spawns three to five walls.
                Assert.InRange(GameObject.FindGameObjectsWithTag("SpawnedWalls").Length, 3, 5);
                Proceed(app);
                // The next step removes them, and the border walls go too.
                Assert.Empty(GameObject.FindGameObjectsWithTag("SpawnedWalls"));
                Assert.Contains("没有墙壁!", app.Show("Tutorial"));
                Assert.False(Root(app, "  BorderWalls"));
                Proceed(app);
                Assert.Contains("弹性子弹!", app.Show("Tutorial"));
                // The bouncy-bullets step brings the border walls back.
                Assert.True(Root(app, "  BorderWalls"));
                Proceed(app);
                // The explosions step marks three spots.
                Assert.Equal(3, GameObject.FindGameObjectsWithTag("PreExplosion").Length);
                Proceed(app);
                Assert.Contains("火山喷发!", app.Show("Tutorial/RandomEventText"));
                var zone = Object.FindObjectOfType<SuperiorTrialPlayerPowerUpManager>();
                // The power-up zone stays on through steps 9 to 13 and goes off at step 14.
                for (int i = 9; i <= 13; i++)
                {
                    Proceed(app);
                    Assert.Contains("第" + i + "步", app.Show("Tutorial"));
                    Assert.True(zone.powerUpIsOn);
                }
                Proceed(app);
                Assert.Contains("第14步", app.Show("Tutorial"));
                Assert.False(zone.powerUpIsOn);
                Proceed(app);
                app.Run("wait 0.5");
                // The final Proceed leaves the tutorial for the menu.
                Assert.False(Root(app, "Tutorial"));
                Assert.Contains("Button_Play [button]", app.Show("Menu"));
                NoExceptions(app);
            }
        }

        [Fact]
        public void CharacterSelectChangesBySideOrSwipeShowsStatsAndKeepsTheChoice()
        {
            using (App app = Open())
            {
                Play(app, "Easy");
                // Character 0 with 100 health shows first.
                Sees(app, Select, "Name0", "HealthText \"100\"");
                Assert.DoesNotContain("Name1", app.Show(Select));
                app.Run("click " + Select + "ChangeButtons/Button_Right");
                Sees(app, Select, "Name1", "SpeedText \"400\"");
                // A swipe to the left goes back; a short one does nothing.
                foreach (var (from, to) in new[] { (600, 300), (300, 290) })
                {
                    // A drag across the select canvas from the first x to the second: 300 px left
                    // goes back to Name0, while 10 px leaves it as is.
                    foreach (string step in new[] { "mouse " + from + " 300", "click " + Select + " down", "mouse " + to + " 300", "click " + Select + " up" })
                        Assert.Equal("", app.Run(step));
                    Assert.Contains("Name0", app.Show(Select + "Names"));
                }
                // Left from character 0 wraps to character 2.
                app.Run("click " + Select + "ChangeButtons/Button_Left");
                Sees(app, Select, "Name2", "DamageText \"20\"");
                app.Run("click " + Select + "Button_QuestionMark");
                Assert.DoesNotContain("Button_QuestionMark", app.Show(Select));
                app.Run("click " + Select + "StatsExplainWindow/Button_Close");
                Assert.DoesNotContain("StatsExplainWindow", app.Show(Select));
                // The demo fighter aims by itself; its shots end at the walls.
                Assert.True(Fire(app, GameObject.Find("DemoCharacter").transform));
                Assert.Single(Bullets("Player"));
                app.Run("wait 2");
                // The demo's bullet is gone within 2 s.
                Assert.Empty(Bullets("Player"));

                app.Run("click " + Select + "Button_Select");
                // The choice is saved as CharacterIndex.
                Assert.Equal(2, PlayerPrefs.GetInt("CharacterIndex"));
                app.Run("wait 1");
                Assert.Equal("character_2", Player.GetComponent<Animator>().runtimeAnimatorController.name);
                // Character 2 has 150 health in the match.
                Assert.Equal(150f, Player.health);
                NoExceptions(app);
            }
        }

        [Fact]
        public void MatchSpawnsCountsDownShootsWithRecoilAndEndsWithThePictureScoreAndReplay()
        {
            using (App app = Open())
            {
                Play(app, "Easy");
                app.Run("click " + Select + "Button_Select");
                app.Run("wait 1");
                // The fighters spawn at x = -7 and x = 7.
                Assert.Equal(new Vector3(-7f, 0f, 0f), Player.transform.position);
                Assert.Equal(new Vector3(7f, 0f, 0f), Enemy.transform.position);
                Assert.InRange(Camera.main.WorldToViewportPoint(new Vector3(11f, 6f, 0f)).x, 0.99f, 1f);   // the camera shows the arena
                Assert.Equal("character_0", Player.GetComponent<Animator>().runtimeAnimatorController.name);
                // The enemy's character index is not 0, the player's index, and its animator
                // matches that index.
                Assert.NotEqual(0, ST.MenuSettings.instance.enemyIndex);
                Assert.Equal("character_" + ST.MenuSettings.instance.enemyIndex, Enemy.GetComponent<Animator>().runtimeAnimatorController.name);
                Sees(app, Hud, "HowToText \"准备开始！\"", "CountdownText \"3\"");
                Click(app, new Vector2(7f, 0f));   // no shot before the countdown ends
                // The click during the countdown did not make the player aim.
                Assert.False(Aiming(Player));
                app.Run("send " + Hud + " DecreaseCountdown");
                Sees(app, Hud, "CountdownText \"2\"");
                app.Run("send " + Hud + " DecreaseCountdown");
                app.Run("send " + Hud + " StartingGame");
                // The countdown shows 1, the how-to text is empty, and the difficulty label
                // appears.
                Sees(app, Hud, "CountdownText \"1\"", "HowToText\n", "DifficultyText \"EASY\"");
                // Once the match starts, the enemy aims by itself.
                Assert.True(Aiming(Enemy));

                // A click aims from the fire point; the shot goes there, the recoil the other way.
                Vector2 aim = new Vector2(-3f, 4f) - (Vector2)Player.transform.Find("FirePoint").position;
                Click(app, new Vector2(-3f, 4f));
                // The player turns toward the click, to within one decimal place of the angle.
                Assert.Equal(Mathf.Atan2(aim.y, aim.x) * Mathf.Rad2Deg, Player.transform.eulerAngles.z, 1);
                Assert.True(Fire(app, Player));
                Vector2 v = Bullets("Player")[0].GetComponent<Rigidbody2D>().velocity;
                // The bullet flies at speed 12, in the aim's direction.
                Assert.Equal(12f, v.magnitude, 2);
                Assert.Equal(aim.normalized.x, v.normalized.x, 2);
                app.Run("wait 0.1");
                Vector2 recoil = Player.GetComponent<Rigidbody2D>().velocity;
                // The aim points right and up, so the recoil pushes left and down.
                Assert.True(recoil.x < 0 && recoil.y < 0);

                Fight(app, enemy: true);
                // Whichever fighter still has health won.
                bool won = Enemy.health <= 0;
                Assert.True(won ? Player.health > 0 : Player.health <= 0);
                Sees(app, End, won ? "EndScreen <win>" : "EndScreen <lose>", "ScoreText \"", "TimeText \"");
                // Both the score and the time are positive.
                Assert.True(Score(app) > 0 && Played(app) > 0);
                // Both fighters are disabled after the end.
                Assert.False(Player.isEnabled || Enemy.isEnabled);

                // Replay restarts the match: the countdown is back at 3, the end screen is gone
                // and health is restored.
                app.Run("click " + End + "/Button_Replay");
                app.Run("wait 1");
                Sees(app, Hud, "CountdownText \"3\"");
                Assert.DoesNotContain("EndScreen", app.Show(Hud));
                Assert.Equal(100f, Player.health);
                ToMenu(app);
                Assert.False(Root(app, "Gameplay"));
                Assert.Contains("Button_Play", app.Show("Menu"));
                NoExceptions(app);
            }
        }

        [Fact]
        public void MatchRandomEventsAndPowerUpZonesComeAndGo()
        {
            using (App app = Open())
            {
                // Polls every 0.25 s for up to 40 s, or until both conditions have been met.
                Match(app, "Medium");
                var zone = Object.FindObjectOfType<SuperiorTrialPlayerPowerUpManager>();
                string[] events = { "没有墙壁!", "随机墙壁!", "弹性子弹!", "随机爆炸!", "火山喷发!" };
                bool seen = false, gone = false, zoneSeen = false;
                for (float t = 0; t < 40f && !(gone && zoneSeen); t += 0.25f)
                {
                    string text = app.Show("Gameplay/RandomEventText");
                    bool on = System.Array.Exists(events, e => text.Contains(e));
                    // gone turns true once an event text has appeared and then cleared.
                    gone |= seen && !on;
                    seen |= on;
                    // The zone counts once it is on and its Icons subtree lists more than three
                    // lines.
                    zoneSeen |= zone.powerUpIsOn && app.Show("Gameplay/PowerUpManager/Icons").Split('\n').Length > 3;
                    app.Run("wait 0.25");
                }
                Assert.True(gone && zoneSeen);
                NoExceptions(app);
            }
        }

        [Fact]
        public void HitsTakeTheShootersDamageFromHealthAndItsBar()
        {
            using (App app = Open())
            {
                // Every mode is clicked off; left: 1 picks character 2, whose shots deal 20.
                Modes(app, AllModes);
                Match(app, "Easy", left: 1);
                Foe enemy = Enemy;
                float max = enemy.health;
                // Drops any aim the enemy already has, so it does not shoot first.
                Fire(app, enemy, false);
                Click(app, enemy.transform.position);
                Fire(app, Player);
                Bullet shot = Bullets("Player")[0];
                Assert.Equal(20f, shot.damage);
                Assert.Contains(shot.gameObject, enemy.playerBullets);
                app.Run("wait 1.5");
                Assert.Empty(Bullets("Player"));
                Assert.Empty(enemy.playerBullets);
                // One hit costs exactly the shooter's 20.
                Assert.Equal(max - 20f, enemy.health);
                // The bar's x scale is the remaining fraction times -0.25; for example, from 100
                // health a hit of 20 gives 80/100 × -0.25 = -0.2.
                Assert.Equal((max - 20f) / max * -0.25f, enemy.transform.Find("HealthBar/HealthSlider").localScale.x, 4);
                // Lets the enemy shoot until the player is hit once, at most 40 times.
                for (int i = 0; i < 40 && Player.health == 150f; i++)
                {
                    if (Aims(app, enemy)) Fire(app, enemy);
                    app.Run("wait 0.3");
                }
                // The player loses exactly the enemy character's bulletDamage.
                float left = 150f - ST.MenuSettings.instance.scriptableCharacters[ST.MenuSettings.instance.enemyIndex].bulletDamage;
                Assert.Equal(left, Player.health);
                Assert.Equal(left / 150f * -0.25f, Player.transform.Find("HealthBar/HealthSlider").localScale.x, 4);
                Assert.True(GameObject.Find("DamageOverlay").GetComponent<Animator>().GetBool("DamageOverlayTrigger"));
                Assert.False(Ended);
                NoExceptions(app);
            }
        }

        [Fact]
        public void ScoreAddsTimeAndDamageRatiosAndIsHalvedOnALoss()
        {
            using (App app = Open())
            {
                Modes(app, AllModes);
                Match(app, "Easy", left: 1);
                // The enemy's aims are dropped, so only the player deals damage.
                Fight(app, enemy: false);
                Assert.True(Enemy.health <= 0 && Player.health == 150f);
                Assert.Contains("EndScreen <win>", app.Show(Hud));
                // The beaten enemy's sprite is hidden.
                Assert.False(Enemy.GetComponent<SpriteRenderer>().enabled);
                float t = Played(app);
                Assert.InRange(t, 2f, 30f);
                // With all damage dealt and none taken, the score is 50000/(minutes + 1) + 25000 +
                // 12500, to within 10; for example, 30 s gives 33333 + 37500 = 70833.
                Assert.Equal(50000f / (t / 60f + 1f) + 25000f + 12500f, Score(app), 10f);

                // Lost on Hard with the first character, holding fire: nothing dealt, all health lost.
                ToMenu(app);
                // No Left clicks, so the player has the first character.
                Match(app, "Hard");
                for (float s = 0; !Ended; s += 0.1f)
                {
                    Assert.True(s < 60f, "the match did not end");
                    // Only the enemy shoots; the player never fires.
                    Fire(app, Enemy);
                    app.Run("wait 0.1");
                }
                Assert.True(Player.health <= 0 && Enemy.health > 0);
                app.Run("wait 1");
                Assert.Contains("EndScreen <lose>", app.Show(Hud));
                t = Played(app);
                // A loss with no damage dealt scores half of the time term alone; for example, 60
                // s gives 0.5 × 50000/2 = 12500.
                Assert.Equal(0.5f * 50000f / (t / 60f + 1f), Score(app), 10f);
                NoExceptions(app);
            }
        }

        /// <summary>The player shoots at the enemy after the countdown; the direction of the enemy's next shot, fired at once.</summary>
        static Vector2 Answer(App app, string level)
        {
            // Runs a match and returns the direction of the enemy's first shot fired while the
            // player's bullet is in flight.
            Match(app, level);
            Foe enemy = Enemy;
            // Clears any aim the enemy took before the player fires.
            Fire(app, enemy, false);
            for (int tries = 0; tries < 5; tries++)
            {
                Click(app, enemy.transform.position);
                Assert.True(Fire(app, Player));
                Fire(app, enemy, false);   // an aim taken before the bullet left
                // Counts only if the enemy aims again within 3 s while the player's bullet is
                // still flying.
                if (Aims(app, enemy) && Bullets("Player").Length > 0)
                {
                    Assert.True(Fire(app, enemy));
                    // The enemy's new bullet's direction.
                    return Bullets("Enemy")[0].GetComponent<Rigidbody2D>().velocity.normalized;
                }
                // Otherwise waits 1 s and tries again, up to five shots.
                app.Run("wait 1");
            }
            // None of the five tries drew a reply.
            throw new Xunit.Sdk.XunitException("the enemy never answered a shot");
        }

        [Fact]
        public void EnemyDodgesAnIncomingBulletOnEasyAndShootsItDownOnMediumAndHard()
        {
            using (App app = Open())
            {
                Modes(app, AllModes);
                // Easy fires across the bullet's path (up, the right wall being near): the recoil takes it aside.
                Assert.InRange(Answer(app, "Easy").y, 0.99f, 1f);
                float health = Enemy.health;
                app.Run("wait 1.5");
                // The recoil from the upward shot pushed the enemy below y = -1.
                Assert.True(Enemy.transform.position.y < -1f);
                // The player's bullet missed, and it is gone from the arena.
                Assert.Equal(health, Enemy.health);
                Assert.Empty(Bullets("Player"));
                ToMenu(app);
                // Medium shoots the bullet down, head on.
                Assert.InRange(Answer(app, "Medium").x, -1f, -0.99f);
                health = Enemy.health;
                app.Run("wait 0.5");
                // After 0.5 s no bullets remain, and the enemy took no damage.
                Assert.Empty(Object.FindObjectsOfType<Bullet>());
                Assert.Equal(health, Enemy.health);
                ToMenu(app);
                // Hard too, and having seen it coming it aims again 0.1 s later.
                Answer(app, "Hard");
                // On Hard the enemy aims again within 0.2 s.
                Assert.True(Aims(app, Enemy, 0.2f));
                NoExceptions(app);
            }
        }

        [Fact]
        public void TeleportWallsSendAFighterAcrossWhileTheBordersAreDown()
        {
            using (App app = Open())
            {
                // Every mode but noWalls is clicked off, so noWalls stays on.
                Modes(app, System.Array.FindAll(AllModes, m => m != "noWalls"));
                Match(app, "Easy");
                Fighter player = Player;
                float least = 0f, most = 0f;
                // At least three shots; after that, the loop goes on while the borders stand or
                // the right side has not been reached (x below 9), up to eight shots.
                for (int i = 0; i < 8 && (i < 3 || GameObject.Find("BorderWalls") != null || most < 9f); i++)
                {
                    // Shots to the right: the recoil pushes the player left, to the wall or through the far side.
                    Click(app, player.transform.position + new Vector3(5f, 0f, 0f));
                    Fire(app, player);
                    bool borders = GameObject.Find("BorderWalls") != null;
                    // Follows the player for 60 frames after each shot: the lowest x while the
                    // borders stand, the highest x once they are down.
                    for (int f = 0; f < 60; f++, app.Run("wait 0.017"))
                    {
                        if (borders) least = Mathf.Min(least, player.transform.position.x);
                        else most = Mathf.Max(most, player.transform.position.x);
                    }
                    // After the third shot, waits up to 800 frames for the borders to drop.
                    if (i == 2) for (int f = 0; f < 800 && GameObject.Find("BorderWalls") != null; f++) app.Run("wait 0.017");
                }
                // With the borders up, the player reached the left edge area.
                Assert.InRange(least, -11f, -8f);
                // The borders came down with the no-walls event.
                Assert.Contains("没有墙壁!", app.Show("Gameplay/RandomEventText"));
                Assert.False(Root(app, "  PostTeleportWalls"));
                // With the borders down, the player came out on the far right while still moving
                // left.
                Assert.InRange(most, 10f, 13f);
                Assert.True(player.GetComponent<Rigidbody2D>().velocity.x < 0);
                NoExceptions(app);
            }
        }
    }
}
