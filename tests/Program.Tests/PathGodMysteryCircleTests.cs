using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Program.Tests
{
    /// <summary>PathGod (path, falling platforms, score bands) and MysteryCircle (tutorial, drag, clears, end, settings), each opened as a lesson.</summary>
    public class PathGodMysteryCircleTests
    {
        const string Start = "click UGUICommonControl/MainPanel/MainPanelSet/Button_StartGame";
        const string Popup = "ScreenManager/PopupObjs/Inbox/";
        const string Hud = "UGUICommonControl/GamePanel/LeftControl";

        static App Open(string game)
        {
            UGUICommonControl.IsMain = true;
            MysteryCircle_Entity.BestScore = 0;
            MysteryCircle_Entity.IsTutorial = 100;
            MysteryCircle_Entity.IsSoundSave = 1f;
            App app = new App(scene: null);
            app.OpenLesson(game);
            app.Run("click LessonCanvas/TipFramePanel/GameControl/Button_Close");
            return app;
        }

        // ---- PathGod ----

        static Transform Pool => GameObject.Find("ObjectPool").transform;

        static bool Platform(Transform t) => !t.name.StartsWith("Diamond");

        /// <summary>The platforms in the order they were made (the pool's children): name, position.</summary>
        static List<(string kind, Vector3 p)> Path() => Pool.Cast<Transform>().Where(Platform).Select(t => (t.name.Replace("(Clone)", ""), t.position)).ToList();

        static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.01f, expected + " != " + actual);

        static Vector3 Step(int dir) => new Vector3(dir * 0.554f, 0.645f, 0f);

        /// <summary>What the missing player controller would raise: the event's listener, on its object.</summary>
        static void Raise(string obj, string listener, int times = 1)
        {
            for (int i = 0; i < times; i++) GameObject.Find(obj).SendMessage(listener);
        }

        [Fact]
        public void PathGodStartsWithTheSkinHudAndPathAndTheCameraFollowsUp()
        {
            using (App app = Open("PathGod"))
            {
                app.Run("choose UGUICommonControl/MainPanel/MainPanelSet/ChooseManager/SkinsDropdown 2");
                app.Run(Start);
                Assert.Contains("Player(Clone) <pathGodSkin_2>", app.Show("Player(Clone)"));
                foreach (string row in new[] { "Time \"0\"", "Score \"0\"", "Level \"500\"", "PassScore \"第一关\"", "NextLevel \"第二关\"" })
                    Assert.Contains("Text_" + row, app.Show(Hud));
                // Five steps laid out from under the player, the first run going left.
                var path = Path();
                Assert.InRange(path.Count, 5, 9);
                Near(new Vector3(0f, -3.2f, 0f), path[0].p);
                Near(path[0].p + Step(-1), path[1].p);
                Transform camera = GameObject.Find("Main Camera").transform, player = GameObject.Find("Player(Clone)").transform;
                player.position = new Vector3(1f, 3f, 0f);
                app.Run("wait 1");
                Near(new Vector3(1f, 5.5f, -10f), camera.position);
                player.position = new Vector3(0f, -6f, 0f);
                app.Run("wait 1");
                Near(new Vector3(1f, 5.5f, -10f), camera.position);   // never down
            }
        }

        [Fact]
        public void PathGodPlatformsFallAfterTheirTimeAndSoonerInHigherScoreBands()
        {
            using (App app = Open("PathGod"))
            {
                Raise("GameManager", "AddGameScore");   // before the start: dropped
                app.Run(Start);
                Assert.Equal(0, PathGod_GameManager.Instance.GameScore);
                Rigidbody2D first = Pool.GetChild(0).GetComponent<Rigidbody2D>();
                app.Run("wait 8");
                Assert.Equal(RigidbodyType2D.Static, first.bodyType);   // the time runs only once the player moves
                Raise("GameManager", "PlayerMove");
                app.Run("wait 6.8");
                Assert.Equal(RigidbodyType2D.Static, first.bodyType);
                app.Run("wait 0.4");
                Assert.Equal(RigidbodyType2D.Dynamic, first.bodyType);
                app.Run("wait 1.1");
                Assert.False(first.gameObject.activeSelf);
                // Hidden platforms are used again, static at the next spots.
                var hidden = Pool.Cast<Transform>().Where(t => !t.gameObject.activeSelf).ToList();
                Raise("PlatformSpawner", "DecidePath", 5);
                Assert.Contains(hidden, t => t.gameObject.activeSelf);
                var placed = Pool.Cast<Transform>().Where(t => t.gameObject.activeSelf && Platform(t)).ToList();
                Assert.All(placed, t => Assert.Equal(RigidbodyType2D.Static, t.GetComponent<Rigidbody2D>().bodyType));
                // 501 points: the second band, 5 s for platforms placed from now on.
                Raise("GameManager", "AddGameScore", 501);
                Assert.Contains("Text_Time \"501\"", app.Show(Hud));
                Raise("PlatformSpawner", "DecidePath");
                Rigidbody2D late = Pool.Cast<Transform>().First(t => t.gameObject.activeSelf && Platform(t) && !placed.Contains(t)).GetComponent<Rigidbody2D>();
                app.Run("wait 4.8");
                Assert.Equal(RigidbodyType2D.Static, late.bodyType);
                app.Run("wait 0.4");
                Assert.Equal(RigidbodyType2D.Dynamic, late.bodyType);
            }
        }

        [Fact]
        public void PathGodScoreBandsSetFallTimeAndTheSpawnerMakesRunsTurnsForksAndDiamonds()
        {
            using (App app = Open("PathGod"))
            {
                app.Run(Start);
                var bands = new (int, float, string)[] { (499, 6f, "500"), (501, 5f, "1000"), (1001, 4f, "2000"), (2001, 3f, "3000"), (3001, 2f, "4000"), (4001, 1f, "5000"), (5001, 0.5f, "超越自我") };
                foreach (var (score, fall, next) in bands)
                {
                    Raise("GameManager", "AddGameScore", score - PathGod_GameManager.Instance.GameScore);
                    Assert.Equal(fall, PathGod_GameManager.Instance.FallTime);
                    Assert.Contains("Text_Level \"" + next + "\"", app.Show(Hud));
                }
                Assert.Contains("Text_NextLevel \"无\"", app.Show(Hud));

                Raise("PlatformSpawner", "DecidePath", 300);
                var path = Path();
                string theme = Pool.GetChild(0).GetComponent<SpriteRenderer>().sprite.name;
                Assert.DoesNotContain(path, s => s.kind == (theme == "platformTheme_2" ? "GrassPlatform" : "WinterPlatform"));
                // Each platform is a diagonal step on from the last, in its direction; a run is 1 to 3 normal platforms
                // and a special one, then the direction turns; a spike (on the side the run comes from) is followed by
                // 4 pairs: the path going on and a branch spreading away on the spike's side.
                int dir = -1, run = 1, spikes = 0;
                bool turn = false;
                Vector3 prev = path[0].p;
                for (int i = 1; i < path.Count - 9; i++)
                {
                    Near(prev + Step(dir), path[i].p);
                    if (turn) { dir = -dir; run = 0; turn = false; }
                    string kind = path[i].kind;
                    prev = path[i].p;
                    if (kind == "NormalPlatform") { Assert.InRange(++run, 1, 3); continue; }
                    Assert.InRange(run, 1, 3);
                    turn = true;
                    if (!kind.StartsWith("Spike")) continue;
                    spikes++;
                    Assert.Equal(dir < 0 ? "SpikePlatformRight" : "SpikePlatformLeft", kind);
                    Vector3 branch = prev + new Vector3(-dir * 1.65f, 0.645f, 0f);
                    for (int k = 0; k < 4; k++, i += 2, branch += Step(-dir))
                    {
                        Assert.True(path[i + 1].kind == "NormalPlatform" && path[i + 2].kind == "NormalPlatform");
                        Near(prev + Step(dir), path[i + 1].p);
                        Near(branch, path[i + 2].p);
                        prev = path[i + 1].p;
                    }
                }
                Assert.True(spikes > 0);
                // Once the player moves, about one step in four gets a diamond half a unit above its platform.
                Raise("GameManager", "PlayerMove");
                Raise("PlatformSpawner", "DecidePath", 40);
                var diamonds = Pool.Cast<Transform>().Where(t => !Platform(t) && t.gameObject.activeSelf).ToList();
                Assert.NotEmpty(diamonds);
                Assert.All(diamonds, d => Assert.Contains(Path(), s => (s.p + new Vector3(0f, 0.5f, 0f) - d.position).magnitude < 0.01f));
            }
        }

        // ---- MysteryCircle ----

        static MysteryCircle_GameController Game => Object.FindObjectOfType<MysteryCircle_GameController>();

        static Transform[,] Grid => MysteryCircle_GameController.grid;

        /// <summary>The board, top row first, rows joined by '/': a digit is a plain block of that width, a..d a bomb, A..D a hard block.</summary>
        static string Board()
        {
            var rows = new List<string>();
            for (int y = 11; y >= 0; y--)
            {
                string r = "";
                for (int x = 0; x < 8; x++)
                {
                    MysteryCircle_BrokenEffect e = Grid[x, y] == null ? null : Grid[x, y].parent.parent.GetComponent<MysteryCircle_BrokenEffect>();
                    r += e == null ? '.' : (char)((e.bomb_block ? 'a' - 1 : e.hard_block ? 'A' - 1 : '0') + e.block_type);
                }
                if (rows.Count > 0 || r != "........") rows.Add(r);
            }
            return string.Join("/", rows);
        }

        /// <summary>Lays blocks (as Board writes them, top row first) from the block prefabs; fresh: on a cleared board with no rows waiting below.</summary>
        static void Lay(App app, bool fresh, params string[] rows)
        {
            if (fresh) Game.ReSetGame(false);
            app.Run("wait 0.1");
            for (int r = 0; r < rows.Length; r++)
                for (int x = 0, y = rows.Length - 1 - r; x < 8;)
                {
                    char c = rows[r][x];
                    if (c == '.') { x++; continue; }
                    GameObject b = Object.Instantiate((GameObject)Resources.Load("Prefabs/Block_Bar" + (char.IsDigit(c) ? c - '1' : char.ToLower(c) - 'a'), typeof(GameObject)), new Vector3(x, y, 0f), Quaternion.identity);
                    b.GetComponent<MysteryCircle_BrokenEffect>().bomb_block = char.IsLower(c);
                    b.GetComponent<MysteryCircle_BrokenEffect>().hard_block = char.IsUpper(c);
                    foreach (Transform cell in b.transform.Find("Blocks")) Grid[x++, y] = cell;
                }
            Game.CURRENT_STATE = MysteryCircle_GAME_STATE.PLAY;
        }

        static string At(float x, float y)
        {
            Vector3 s = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0f));
            return s.x.ToString(CultureInfo.InvariantCulture) + " " + s.y.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>Presses on the cell (x, y), moves sideways through the columns given, lets go and waits for the turn.</summary>
        static void Drag(App app, float x, float y, params float[] to)
        {
            app.Run("mouse " + At(x, y));
            app.Run("mouse " + At(x, y) + " down");
            foreach (float t in to) app.Run("mouse " + At(t, y));
            app.Run("mouse " + At(to.Last(), y) + " up");
            app.Run("wait 4");
        }

        static void Play(App app)
        {
            app.Run(Start);
            app.Run("wait 4");
        }

        static string Score(App app) => app.Show("GameController/UI_CurrentScore");

        [Fact]
        public void MysteryCircleFirstStartRunsTheTutorialLaterStartsLevelRows()
        {
            using (App app = Open("MysteryCircle"))
            {
                MysteryCircle_Entity.IsTutorial = 0;
                Play(app);
                Assert.Equal("22...221/333..221", Board());
                Assert.Equal(100, PlayerPrefs.GetInt("IsTutorial"));
                Assert.True(Grid[5, 1].parent.parent.Find("Tuto_light").gameObject.activeSelf);
                // The first turn takes that block only to column 3, where it drops and clears the bottom row.
                Drag(app, 5f, 1f, 2f);
                Assert.Equal("22...221/333..221", Board());
                Drag(app, 5f, 1f, 3f);
                Assert.Contains("\"8\"", Score(app));
                // A restart (the settings' button) plays four rows from the level tables: two reach the board, none full.
                app.Run("click ScreenManager/Button_Setting");
                app.Run("click " + Popup + "Button_ReStart");
                app.Run("wait 6");
                string[] rows = Board().Split('/');
                Assert.InRange(rows.Length, 2, 3);
                Assert.All(rows, r => Assert.Contains(".", r));
                Assert.DoesNotContain(Grid.Cast<Transform>(), c => c != null && c.parent.parent.Find("Tuto_light").gameObject.activeSelf);
                Assert.Equal(MysteryCircle_GAME_STATE.PLAY, Game.CURRENT_STATE);
            }
        }

        [Fact]
        public void MysteryCircleDragStaysWithinNeighboursAndDropsIntoAFullRow()
        {
            using (App app = Open("MysteryCircle"))
            {
                Play(app);
                Lay(app, true, "...1..22", "4444.333", "4444333.");
                Transform block = Grid[3, 2].parent.parent;
                app.Run("mouse " + At(3f, 2f));
                app.Run("mouse " + At(3f, 2f) + " down");
                app.Run("mouse " + At(7.4f, 2f));
                Assert.Equal(5f, block.position.x, 3);   // the block at 6 stops it
                app.Run("mouse " + At(4f, 2f));
                app.Run("mouse " + At(4f, 2f) + " up");
                app.Run("wait 4");
                Assert.Equal("......22/4444333.", Board());
                Assert.Contains("\"8\"", Score(app));   // widths 4 + 1 + 3 at combo 1
            }
        }

        [Fact]
        public void MysteryCircleComboOfFiveGivesAMagnetThatTakesBlocks()
        {
            using (App app = Open("MysteryCircle"))
            {
                Play(app);
                var rows = Enumerable.Repeat("....1...", 4).Concat(new[] { "44441...", "444422.." }).Concat(Enumerable.Repeat("4444.333", 5));
                Lay(app, true, rows.ToArray());
                Drag(app, 4f, 5f, 6f);
                app.Run("wait 3");
                // The stack drops into the gap: five rows at once, combo 5, 40 widths x 5.
                Assert.Equal("4444..../4444..22", Board());
                Assert.Contains("\"200\"", Score(app));
                Assert.Contains("ItemCounter \"1\"", app.Show("GameController/UI_Magnetic_Item_Btn"));
                var left = Grid.Cast<Transform>().Where(c => c != null).Select(c => c.parent.parent.gameObject).Distinct().ToList();
                app.Run("click GameController/UI_Magnetic_Item_Btn");
                app.Run("wait 10");
                Assert.Contains("ItemCounter \"0\"", app.Show("GameController/UI_Magnetic_Item_Btn"));
                Assert.All(left, b => Assert.True(b == null));   // up to 5 blocks taken
                Assert.Equal(MysteryCircle_GAME_STATE.PLAY, Game.CURRENT_STATE);
            }
        }

        [Fact]
        public void MysteryCircleBombsChainAndHardBlocksTakeTwoClearsWithComboScore()
        {
            using (App app = Open("MysteryCircle"))
            {
                Play(app);
                // The bomb in the full row sets off the bomb above it, which takes its four neighbours; the rest fall.
                Lay(app, true, "4444.1..", ".11.1a1.", ".4444a22");
                Drag(app, 1f, 1f, 0f);
                Assert.Equal("4444..../..1.....", Board());
                Assert.Contains("\"10\"", Score(app));   // row 1 + 4 + 2, blast 1 + 1 + 1; bombs score nothing

                Lay(app, true, ".4444...", ".4444.1.", "A4444.22");
                Drag(app, 6f, 1f, 5f);
                Assert.Equal(".4444.../A4444...", Board());
                Assert.Equal("hardCracked_0", Grid[0, 0].parent.parent.Find("BlockImage").GetComponent<SpriteRenderer>().sprite.name);
                Assert.Contains("\"7\"", Score(app));
                // The second clear takes it; the combo goes on from the last move: (1 + 4 + 3) x 2.
                Lay(app, false, "..333...", "........", "........");
                Drag(app, 2f, 2f, 5f);
                Assert.DoesNotContain("A", Board());
                Assert.StartsWith(".4444.../", Board());
                Assert.Contains("\"23\"", Score(app));
            }
        }

        [Fact]
        public void MysteryCircleTopRowEndsTheGameOnceContinueThenFinalAndHome()
        {
            using (App app = Open("MysteryCircle"))
            {
                Play(app);
                Lay(app, true, Enumerable.Repeat("4444....", 9).Concat(new[] { "4444...1", "4444.333" }).ToArray());
                Drag(app, 7f, 1f, 4f);   // clears the bottom row, the tower falls into row 9
                Assert.Equal(MysteryCircle_GAME_STATE.FINISH, Game.CURRENT_STATE);
                string end = app.Show("Settlement");
                Assert.Contains("Current_Text \"8\"", end);
                Assert.Contains("Highest_Text \"8\"", end);
                Assert.Contains("NewRecord", end);
                Assert.Equal(8, PlayerPrefs.GetInt("BestScore"));
                // Continue once: blocks in rows 2 to 7 go, the rest fall.
                app.Run("send GameController DoContinue");
                app.Run("wait 3");
                Assert.Equal("4444..../4444..../4444..../4444....", Board());
                Assert.Equal(MysteryCircle_GAME_STATE.PLAY, Game.CURRENT_STATE);
                // The next end is final: the board scatters, the best score is kept.
                Lay(app, false, Enumerable.Repeat("4444....", 6).Concat(Enumerable.Repeat("........", 3)).Append(".....1..").ToArray());
                Drag(app, 5f, 0f, 6f);
                app.Run("wait 2");
                Assert.Equal(8, MysteryCircle_Entity.BestScore);
                Assert.Contains("PassLevel", app.Show("Settlement/Prompts"));
                app.Run("click Settlement/Button_ContinueGame");
                app.Run("wait 1");
                Assert.Contains("Button_StartGame [button]", app.Show("UGUICommonControl/MainPanel"));
                Assert.Contains("UI_BestScore \"8\"", app.Show("GameController"));
            }
        }

        [Fact]
        public void MysteryCircleSettingsKeepTheSoundLevelAndGoHome()
        {
            using (App app = Open("MysteryCircle"))
            {
                app.Run("click ScreenManager/Button_Setting");
                Assert.Contains("SoundSlider [slider 1]", app.Show(Popup));
                app.Run("choose " + Popup + "SoundSlider 0.3");
                Assert.Equal(0.3f, GameObject.Find("SoundManager/BGAudioSource").GetComponent<AudioSource>().volume);
                Assert.Equal(0.3f, PlayerPrefs.GetFloat("IsSoundSave"));
                app.Run("click " + Popup + "Button_Close");
                app.Run("click ScreenManager/Button_Setting");
                Assert.Contains("SoundSlider [slider 0.3]", app.Show(Popup));
                app.Run("click " + Popup + "Button_Home");
                app.Run("wait 1");
                Assert.Equal(0.3f, GameObject.Find("SoundManager/BGAudioSource").GetComponent<AudioSource>().volume);
                Assert.Contains("Button_StartGame [button]", app.Show("UGUICommonControl/MainPanel"));
            }
        }
    }
}
