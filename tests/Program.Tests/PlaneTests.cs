/*
 * Drives three plane games through the App harness with scripted commands ("click", "wait",
 * "mouse", "key", "choose", "send") and reads results back from app.Show text, PlayerPrefs and
 * live scene objects. Each test opens its lesson through Open, and because the class is
 * IDisposable, xUnit calls Dispose after each test to put shared statics back. WaitFor turns
 * open-ended waits into polling with a timeout. The tunnel tests share Lay, Hold and Crashed,
 * which clear the way, place one chosen segment ahead of the plane, hold controls and detect a
 * crash.
 */
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Program.Tests
{
    /// <summary>PlaneWars, PlaneAlliance and the plane tunnel (hangar Plane_main, flight Plane_game), each opened as a lesson.</summary>
    public class PlaneTests : IDisposable
    {
        /// <summary>
        /// Ends in a slash so the button and dropdown names can be appended directly.
        /// </summary>
        const string Menu = "UGUICommonControl/MainPanel/MainPanelSet/";
        const string Start = "click " + Menu + "Button_StartGame";
        const string Ui = "PlaneCanvas/";

        /// <summary>The game's lesson, its help dialog (which pauses the game) closed; before runs after the prefs are cleared.</summary>
        static App Open(string game, Action before = null)
        {
            UGUICommonControl.IsMain = true;
            App app = new App(scene: null);
            // Runs after the App exists but before the lesson opens, so any prefs it writes are
            // already set when the lesson starts.
            before?.Invoke();
            app.OpenLesson(game);
            app.Run("click LessonCanvas/TipFramePanel/GameControl/Button_Close");
            return app;
        }

        /// <summary>
        /// Puts two statics back to fixed values after each test so the next test does not inherit
        /// them.
        /// </summary>
        public void Dispose()
        {
            UGUICommonControl.IsMain = true;
            GameControlPanel.CurIndex = -1;
        }

        /// <summary>
        /// Polls in steps of 0.1 s of harness time, not Time.time. With seconds = 2 it allows about
        /// 20 waits and then fails with "timed out" if done is still false.
        /// </summary>
        static void WaitFor(App app, Func<bool> done, float seconds = 30f)
        {
            // done is checked before any wait, so a condition that already holds costs nothing.
            for (float t = 0; !done(); t += 0.1f)
            {
                Assert.True(t < seconds, "timed out");
                app.Run("wait 0.1");
            }
        }

        // ---- PlaneWars ----

        [Fact]
        public void PlaneWarsStartsFollowsTheMouseShootsScoresAndEndsOnContact()
        {
            using (App app = Open("PlaneWars"))
            {
                PlaneWars_GameManager game = Object.FindObjectOfType<PlaneWars_GameManager>();
                app.Run("wait 2");
                Assert.Empty(game.Enemy1List);   // nothing comes before the start
                app.Run(Start);
                Transform player = GameObject.Find("Player").transform;
                // Holds the mouse at screen x 900 for a second so the plane can follow it, and
                // firing happens while it is held.
                app.Run("mouse 900 100 down");
                app.Run("wait 1");
                app.Run("mouse 900 100 up");
                float x = player.position.x;
                app.Run("wait 0.3");
                // After release the plane stays where it is, so its x stays the same 0.3 s later.
                Assert.Equal(x, player.position.x);
                Assert.InRange(x, 4f, 5.1f);
                Assert.Contains(game.BulletList, b => b.name == "PlayerBullet");

                // The first enemy, put in the plane's line of fire (the others taken off), is shot down.
                WaitFor(app, () => game.Enemy1List.Any(e => e.activeSelf), 4.5f);
                foreach (GameObject e in game.Enemy2List.Concat(game.Enemy3List)) e.SetActive(false);
                // Puts the enemy at y 0 in the plane's column, where the player's bullets travel.
                game.Enemy1List.First(e => e.activeSelf).transform.position = new Vector3(x, 0f, 0f);
                app.Run("wait 1");
                // The HUD field named Text_Time shows the score here: 1 after one kill.
                Assert.Contains("Text_Time \"1\"", app.Show("UGUICommonControl/GamePanel/LeftControl"));

                // The next enemy to touch the plane ends the game on the settlement screen.
                WaitFor(app, () => game.Enemy1List.Concat(game.Enemy2List).Any(e => e.activeSelf), 8f);
                // Putting the enemy on the plane forces the contact instead of waiting for one.
                game.Enemy1List.Concat(game.Enemy2List).First(e => e.activeSelf).transform.position = player.position;
                app.Run("wait 0.6");
                string end = app.Show("Settlement");
                Assert.Contains("Text_Title \"飞机大战排行榜\"", end);
                Assert.Contains("Current_Text \"1\"", end);
                // The plane is hidden at the end, and the continue button brings it back for the
                // menu.
                Assert.False(player.gameObject.activeSelf);
                app.Run("click Settlement/Button_ContinueGame");
                app.Run("wait 0.5");
                Assert.Contains("Button_StartGame", app.Show(Menu));
                Assert.True(GameObject.Find("Player").activeSelf);
            }
        }

        [Fact]
        public void PlaneWarsBossesComeAtTheirTimesFromTheSceneStart()
        {
            using (App app = Open("PlaneWars"))
            {
                float t0 = Time.time;   // the scene started at most 1.5 s before
                PlaneWars_GameManager game = Object.FindObjectOfType<PlaneWars_GameManager>();
                app.Run(Start);
                GameObject.Find("Player").GetComponent<BoxCollider2D>().enabled = false;   // untouchable, so the game runs on
                Func<List<GameObject>, bool> any = list => list.Any(e => e.activeSelf);
                // Each pair of checks brackets a boss arrival. Boss1 is absent at 12.5 s and
                // present by 16 s. Boss2 is absent at 58 s and present by 61 s. The gaps leave
                // room for the scene's head start.
                WaitFor(app, () => Time.time >= t0 + 12.5f);
                Assert.True(any(game.Enemy1List));
                Assert.Empty(game.Boss1List);
                WaitFor(app, () => Time.time >= t0 + 16f);
                Assert.True(any(game.Boss1List));
                // The timeout is raised to 60 because this single wait covers about 42 s, which is
                // more than the default 30.
                WaitFor(app, () => Time.time >= t0 + 58f, 60f);
                Assert.Empty(game.Boss2List);
                WaitFor(app, () => Time.time >= t0 + 61f);
                Assert.True(any(game.Boss2List));
            }
        }

        // ---- PlaneAlliance ----

        static List<PlaneAlliance_Item> Items() => Object.FindObjectsOfType<PlaneAlliance_Item>().Where(i => i.gameObject.activeSelf).ToList();

        /// <summary>The item whose picture differs from the others', waited for until it has dropped in.</summary>
        static PlaneAlliance_Item Odd(App app)
        {
            PlaneAlliance_Item odd = null;
            // The lambda stores the match in odd as a side effect. It groups active items by
            // sprite name and takes a group of exactly one. The Count > 2 guard matters because
            // with only two items both groups hold one, which would give an arbitrary pick.
            WaitFor(app, () => (odd = Items().GroupBy(i => i.RedSprite.sprite.name).FirstOrDefault(g => g.Count() == 1 && Items().Count > 2)?.First()) != null);
            return odd;
        }

        static void Click(App app, PlaneAlliance_Item item)
        {
            // Addresses the item by its 1-based position among active siblings that share its
            // name. For example, the third active sibling named like it becomes "#3".
            int n = 1 + item.transform.parent.Cast<Transform>().Where(t => t.gameObject.activeSelf && t.name == item.name).ToList().IndexOf(item.transform);
            app.Run("click GameManager/PerfabManager/" + item.name + "#" + n);
        }

        [Fact]
        public void PlaneAllianceClickingTheOddItemWinsAndTheNextRoundHasMore()
        {
            using (App app = Open("PlaneAlliance"))
            {
                app.Run("choose " + Menu + "ChooseManager/SkinsDropdown 1");
                app.Run(Start);
                app.Run("wait 3.5");
                // The first round has 4 items. A win stores 5 as the next count, which the later
                // round then shows.
                Assert.Equal(4, Items().Count);
                Assert.All(Items(), i => Assert.StartsWith("allianceRed_1_", i.RedSprite.sprite.name));
                PlaneAlliance_Item odd = Odd(app);
                Assert.True(odd.IsPlaneAlliance);
                Click(app, odd);
                Click(app, Items().First(i => i != odd));   // a leftover after the round is over changes nothing
                string end = app.Show("Settlement");
                Assert.Contains("Current_Text \"2\"", end);
                Assert.Equal(5, PlayerPrefs.GetInt("PlaneAllianceCreatCount"));
                app.Run("click Settlement/Button_ContinueGame");
                app.Run("wait 0.5");
                Assert.Contains("Text_Time \"2\"", app.Show("UGUICommonControl/GamePanel/LeftControl"));
                app.Run(Start);
                app.Run("wait 4.5");
                Assert.Equal(5, Items().Count);
            }
        }

        [Fact]
        public void PlaneAllianceRoundsGrowThenSpeedUpThenChangeSetAndALossResetsAll()
        {
            using (App app = Open("PlaneAlliance", () => PlayerPrefs.SetInt("PlaneAllianceCreatCount", 12)))
            {
                // Builds "CreatCount Mass WriteIndex Score" as one string. Mass is read as a float
                // and the rest as ints, giving for example "4 9.5 0 10".
                Func<string> keys = () => string.Join(" ", new[] { "CreatCount", "Mass", "WriteIndex", "Score" }.Select(k =>
                    k == "Mass" ? PlayerPrefs.GetFloat("PlaneAlliance" + k).ToString() : PlayerPrefs.GetInt("PlaneAlliance" + k).ToString()));
                // Goes from the settlement back to the menu and starts a fresh round.
                Action next = () => { app.Run("click Settlement/Button_ContinueGame"); app.Run("wait 0.5"); app.Run(Start); };
                app.Run(Start);
                Click(app, Odd(app));   // past 12 items: back to 4, falling faster
                Assert.Contains("Current_Text \"10\"", app.Show("Settlement"));
                // The count is back to 4, Mass has gone to 9.5, the set index is still 0 and the
                // score is 10.
                Assert.Equal("4 9.5 0 10", keys());

                PlayerPrefs.SetInt("PlaneAllianceCreatCount", 12);
                // Seeding both prefs makes the next round 12 items at Mass 2.5, which then appears
                // as the items' drag.
                PlayerPrefs.SetFloat("PlaneAllianceMass", 2.5f);
                next();
                Assert.Equal(2.5f, Odd(app).Rigidbody2D.drag);
                Click(app, Odd(app));   // the fastest passed: a new set
                Assert.Contains("Current_Text \"145\"", app.Show("Settlement"));
                // Mass stops at 10 and WriteIndex moves to 1. The score runs on to 145.
                Assert.Equal("4 10 1 145", keys());

                next();
                PlaneAlliance_Item odd = Odd(app);
                Click(app, Items().First(i => i != odd));   // a wrong one
                Assert.Contains("FaillLevel", app.Show("Settlement"));
                // A loss resets the count, set index and score, but Mass stays at 10.
                Assert.Equal("4 10 0 0", keys());

                // A round of 6 with no click, so the test only waits for the odd item to fall out.
                PlayerPrefs.SetInt("PlaneAllianceCreatCount", 6);
                next();
                WaitFor(app, () => GameObject.Find("Settlement") != null);   // the odd one fell through
                Assert.Contains("FaillLevel", app.Show("Settlement"));
                Assert.Equal("4 10 0 0", keys());
            }
        }

        // ---- the plane tunnel ----

        static Transform Player => GameObject.FindWithTag("player").transform;

        /// <summary>Takes the obstacles the tunnel made off the way, then lays a segment ahead of the plane, turned about the axis.</summary>
        static GameObject Lay(GameObject segment, float ahead, float turn)
        {
            // Clears both obstacle tags so only the segment laid next can hit the plane. Lay(null,
            // ...) does just this clearing.
            foreach (string tag in new[] { "zhangai", "zhangaiDestroy" })
                foreach (GameObject go in GameObject.FindGameObjectsWithTag(tag)) Object.Destroy(go);
            // Places the segment on the tunnel axis, ahead of the plane by the given z distance,
            // rotated about z by turn degrees.
            return segment == null ? null : Object.Instantiate(segment, new Vector3(0f, 0f, Player.position.z + ahead), Quaternion.Euler(0f, 0f, turn));
        }

        /// <summary>Holds a key, or presses an on-screen hold button, for a quarter second more than the wait.</summary>
        static void Hold(App app, string control, string seconds)
        {
            app.Run(control + " down");
            app.Run("wait " + seconds);
            app.Run(control + " up");
        }

        /// <summary>
        /// A crash is detected when the plane's "plane" child is inactive.
        /// </summary>
        static bool Crashed => !Player.Find("plane").gameObject.activeSelf;

        [Fact]
        public void TunnelFliesBanksFiresBreaksPicksUpAndCrashes()
        {
            using (App app = Open("Plane_main"))
            {
                app.Run("click " + Ui + "Button_Play");
                create maker = Object.FindObjectOfType<create>();
                Assert.Contains("Text_Score \"0\"", app.Show(Ui));   // still behind z 0
                float z = Player.position.z;
                app.Run("wait 0.5");
                // 0.5 s moves the plane about 10 units along z, i.e. about 20 units a second. It
                // is compared to 0 decimals.
                Assert.Equal(z + 10f, Player.position.z, 0);
                Hold(app, "key A", "0.05");
                // DeltaAngle maps eulerAngles.z from 0..360 into -180..180, so a left bank reads
                // negative, for example 350 becomes -10.
                float roll = Mathf.DeltaAngle(0f, Player.eulerAngles.z);
                Assert.True(roll < -5f, "banked left: " + roll);
                Hold(app, "click " + Ui + "Button_Right", "0.05");
                Assert.InRange(Mathf.DeltaAngle(0f, Player.eulerAngles.z), roll + 10f, 5f);   // D banks back right
                Hold(app, "key Space", "0.25");
                Assert.Contains("Text_BulletCount \"98\"", app.Show(Ui));   // one round a shot, after the cool-down

                // Lays the breakable segment 40 units ahead, turned 90°, and keeps its
                // zhangaiDestroy to watch its HP.
                zhangaiDestroy block = Lay(maker.holeObj[1], 40f, 90f).GetComponentInChildren<zhangaiDestroy>();
                Input.SetKey(KeyCode.Space, true);
                // Holding fire for 1.45 s has worn the block down to between 1 and 9 HP. By 1.8 s
                // it is gone, and a destroyed Unity object compares equal to null.
                app.Run("wait 1.45");
                Assert.InRange(block.HP, 1f, 9f);
                app.Run("wait 0.35");
                Input.SetKey(KeyCode.Space, false);
                Assert.True(block == null, "broken");

                // The coin segment only 3 units ahead is reached within 1.2 s and brings the coins
                // to 5.
                Lay(maker.holeCoin, 3f, 0f);
                app.Run("wait 1.2");
                Assert.Contains("Text_Coin \"5\"", app.Show(Ui));
                Text rounds = Object.FindObjectOfType<gameManage>().bulletCountText;
                int left = int.Parse(rounds.text);
                Lay(maker.holeBullet, 3f, 0f);
                app.Run("wait 0.8");
                // A bullet pickup adds exactly 50 rounds to what was shown before it.
                Assert.Equal((left + 50).ToString(), rounds.text);

                // holeObj[0] turned 180° is laid as the blocking obstacle that causes the crash.
                Lay(maker.holeObj[0], 3f, 180f);
                Transform camera = GameObject.FindWithTag("camera").transform.Find("Main Camera");
                WaitFor(app, () => Crashed, 2f);
                Assert.NotEqual(new Vector3(0f, -1f, -8f), camera.localPosition);   // shaking
                z = Player.position.z;
                app.Run("wait 0.6");
                // 0.6 s after the crash the plane no longer advances and the camera is back at its
                // rest offset.
                Assert.Equal(z, Player.position.z);
                Assert.Equal(new Vector3(0f, -1f, -8f), camera.localPosition);
                Assert.Contains("GameOver", app.Show(Ui));
                // The coins from the run are saved to the "coin" pref.
                Assert.Equal(5, PlayerPrefs.GetInt("coin"));
            }
        }

        [Fact]
        public void TunnelScoreIsTheDistanceAndTheBestIsKeptAcrossRestarts()
        {
            using (App app = Open("Plane_main", () => PlayerPrefs.SetInt("bestScore", 3)))
            {
                app.Run("click " + Ui + "Button_Play");
                // Clears the way every 0.5 s until the plane passes z 57, so the run lasts, then
                // lays an obstacle to end it.
                while (Player.position.z < 57f)
                {
                    Lay(null, 0f, 0f);
                    app.Run("wait 0.5");
                }
                Lay(Object.FindObjectOfType<create>().holeObj[0], 3f, 180f);
                WaitFor(app, () => Crashed, 2f);
                app.Run("wait 0.6");
                // The shown score is the floor of z / 10, so z 63 gives 6.
                int score = Mathf.FloorToInt(Player.position.z / 10f);
                Assert.InRange(score, 6, 7);
                Assert.Contains("Text_Score \"" + score + "\"", app.Show(Ui));
                Assert.Contains("Text_BestScore \"3\"", app.Show(Ui + "GameOver"));   // the best before this run
                // The run beat the seeded best of 3, so the new best is saved.
                Assert.Equal(score, PlayerPrefs.GetInt("bestScore"));

                app.Run("click " + Ui + "GameOver/Button_Restart");
                Assert.InRange(Player.position.z, -40f, -30f);   // from the start again
                Lay(Object.FindObjectOfType<create>().holeObj[0], 3f, 180f);
                WaitFor(app, () => Crashed, 2f);
                app.Run("wait 0.6");
                string over = app.Show(Ui + "GameOver");
                // Crashing right after the restart, still behind z 0, scores 0 and leaves the
                // saved best unchanged.
                Assert.Contains("Text_Score \"0\"", over);
                Assert.Contains("Text_BestScore \"" + score + "\"", over);
                Assert.Equal(score, PlayerPrefs.GetInt("bestScore"));
            }
        }

        [Fact]
        public void HangarBuysWithEnoughCoinsPlaysOwnedPlanesAndTheGamePausesResumesAndGoesBack()
        {
            // 400 coins is enough for the 300 plane but not the 600 one.
            using (App app = Open("Plane_main", () => PlayerPrefs.SetInt("coin", 400)))
            {
                Assert.Contains("plane_0(Clone)", app.Show("PlanePoint"));
                Assert.DoesNotContain("Text_Piece", app.Show(Ui));   // owned from the start
                app.Run("click " + Ui + "Button_Previous");   // wraps to the last plane
                Assert.Contains("plane_2(Clone)", app.Show("PlanePoint"));
                Assert.Contains("Text_Piece \"600\"", app.Show(Ui));
                app.Run("click " + Ui + "Button_Play");
                // A failed purchase leaves coins at 400 and plane2's ownership pref at 0.
                Assert.Contains("Text \"金币不足\"", app.Show(Ui + "NoMoney"));
                Assert.Contains("Text_Coin \"400\"", app.Show(Ui));
                Assert.Equal(0, PlayerPrefs.GetInt("plane2"));
                app.Run("click " + Ui + "NoMoney/Button_Close");
                app.Run("click " + Ui + "Button_Previous");
                string hangar = app.Show(Ui);
                Assert.Contains("Text_Piece \"300\"", hangar);
                Assert.Contains("Text_BulletCount \"150\"", hangar);
                Assert.Contains("Text \"购 买\"", hangar);
                app.Run("click " + Ui + "Button_Play");
                hangar = app.Show(Ui);
                // The purchase takes 300 from 400, leaving 100, and the button changes from buy to
                // start.
                Assert.Contains("Text_Coin \"100\"", hangar);
                Assert.Contains("Text_Show \"购买成功\"", hangar);
                Assert.Contains("Text \"开 始\"", hangar);
                // On an owned plane the same button loads Plane_game with that plane and its 150
                // rounds.
                app.Run("click " + Ui + "Button_Play");
                Assert.Equal("Plane_game", app.Scene);
                Assert.Contains("plane_1(Clone)", app.Show("Player/plane"));
                Assert.Contains("Text_BulletCount \"150\"", app.Show(Ui));

                app.Run("click " + Ui + "Button_Pause");
                Assert.Contains("Button_Resume", app.Show(Ui + "PausePanel"));
                float z = Player.position.z;
                app.Run("wait 1");
                // While paused, a full second of waiting moves the plane by nothing.
                Assert.Equal(z, Player.position.z);
                app.Run("click " + Ui + "PausePanel/Button_Resume");
                // Right after resuming, the plane has already moved past the paused z.
                Assert.True(Player.position.z > z);
                app.Run("click " + Ui + "Button_Pause");
                app.Run("click " + Ui + "PausePanel/Button_Main");
                // Leaving through the pause menu restores timeScale to 1, so the hangar is not
                // frozen.
                Assert.Equal(1f, Time.timeScale);
                Assert.Contains("Text_Coin \"100\"", app.Show(Ui));
                app.Run("click " + Ui + "Button_Next");
                Assert.Contains("Text \"开 始\"", app.Show(Ui));   // the bought plane stays bought
            }
        }
    }
}
