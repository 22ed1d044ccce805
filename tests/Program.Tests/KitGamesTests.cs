/*
 * Tests drive each mini-game through the App harness. Each test opens a lesson by name, closes its
 * help dialog, and then sends text commands such as click, choose, key, mouse, wait and send. It
 * then looks for fragments in the text dumps that Show returns. For 2048, reflection reaches the
 * manager's private board and each tile's private level, so Lay can set up an exact board and
 * Levels and Tiles can read it back as a string. These helpers need Two_GameManager.Instance, so
 * they run only after the game has started. DoodleJump tests move the player's Rigidbody2D
 * directly, and Land sets up a single tile to land on. PlayerPrefs and the store are seeded or
 * checked for the values the kit keeps.
 */
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Program.Tests
{
    /// <summary>The mini-game kit (menu, HUD, end and settlement screens) and its games 2048, DoodleJump and BallBlaster, each opened as a lesson.</summary>
    public class KitGamesTests
    {
        const string Menu = "UGUICommonControl/MainPanel/MainPanelSet/";
        const string Hud = "UGUICommonControl/GamePanel/";
        const string End = "UGUICommonControl/EndPanel/EndPanelSet/";
        /// <summary>
        /// A whole command, passed straight to app.Run; it starts the game from the menu.
        /// </summary>
        const string Start = "click " + Menu + "Button_StartGame";

        /// <summary>The game's lesson, with the lesson bar's help dialog (which pauses the game) closed.</summary>
        static App Open(string game, Action<App> before = null)
        {
            App app = new App(scene: null);
            // The hook runs before the lesson opens, so seeded prefs or store records are already
            // there when the game's scene loads.
            before?.Invoke(app);
            app.OpenLesson(game);
            // Without this click the game stays paused, so waits and key presses would not move it
            // on.
            app.Run("click LessonCanvas/TipFramePanel/GameControl/Button_Close");
            return app;
        }

        /// <summary>
        /// Returns the game's own array, so the writes in Lay change the board the game plays on,
        /// indexed [column,row].
        /// </summary>
        static GameObject[,] Grid() => (GameObject[,])typeof(Two_GameManager).GetField("gameLIst", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Two_GameManager.Instance);

        /// <summary>Lays out the 2048 board (levels by [column,row], -1 empty) with copies of the scene's tile.</summary>
        static void Lay(int[,] levels)
        {
            GameObject[,] grid = Grid();
            // The scene's template tile; each copy is placed under the same parent so it sits on
            // the board.
            GameObject item = Two_GameManager.Instance.transform.Find("Canvas/2048Panel/SqureBG/Item").gameObject;
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    // Destroy takes effect later in the frame, so the cell is also nulled at once
                    // and the game sees the new layout immediately.
                    if (grid[i, j] != null) Object.Destroy(grid[i, j]);
                    grid[i, j] = null;
                    // A negative level leaves the cell empty.
                    if (levels[i, j] < 0) continue;
                    GameObject go = Object.Instantiate(item, item.transform.parent);
                    go.SetActive(true);
                    // The name is set to the same number as the private level, because Levels
                    // reads names; the merge assertions show the game names merged tiles the same
                    // way.
                    typeof(Two_Trellis).GetField("level", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(go.GetComponent<Two_Trellis>(), levels[i, j]);
                    go.name = levels[i, j].ToString();
                    grid[i, j] = go;
                }
        }

        /// <summary>The board as rows of levels, "." for an empty cell.</summary>
        static string Levels()
        {
            string s = "";
            // Rows are the outer loop and columns the inner one, so each "/" ends a row. For
            // example, a 0 at column 0 and a 2 at column 1, both in row 0, give "02../" first.
            for (int j = 0; j < 4; j++)
            {
                for (int i = 0; i < 4; i++) s += Grid()[i, j] == null ? "." : Grid()[i, j].name;
                s += "/";
            }
            return s;
        }

        /// <summary>
        /// Counts characters, so it equals the number of tiles only while every level is a single
        /// digit.
        /// </summary>
        static int Tiles() => Levels().Replace("/", "").Replace(".", "").Length;

        [Fact]
        public void MenuFillsDropdownsFromGameInitDataAndKeepsTheChoice()
        {
            using (App app = Open("DoodleJump"))
            {
                string menu = app.Show(Menu);
                // The option lists come from the game's init data, and the 2048 menu has no level
                // dropdown either.
                Assert.Contains("SkinsDropdown [dropdown 0: 普通 | 公主 | 王子 | 超人]", menu);
                Assert.Contains("DifficultyDropdown [dropdown 0: 简单 | 普通 | 困难]", menu);
                Assert.DoesNotContain("LevelDropdown", menu);
                app.Run("choose " + Menu + "ChooseManager/SkinsDropdown 3");
                app.Run("choose " + Menu + "ChooseManager/DifficultyDropdown 2");
                // The choice is stored under the game's name followed by the dropdown's name.
                Assert.Equal(3, PlayerPrefs.GetInt("DoodleJumpSkinsDropdown"));
                // After home (a reload) the menu shows the kept choices, and the start uses them.
                app.Run("click " + Hud + "RightControl/Button_SetMain");
                Assert.Contains("SkinsDropdown [dropdown 3: 普通 | 公主 | 王子 | 超人]", app.Show(Menu));
                Assert.Contains("Label \"困难\"", app.Show(Menu + "ChooseManager/DifficultyDropdown"));
                app.Run(Start);
                // Skin index 3 selects the doodle_3_a sprite.
                Assert.Contains("Player <doodle_3_a>", app.Show("Player"));
                // Find throws ArgumentException for a path it cannot reach, so this checks that
                // the menu is hidden once the game runs.
                Assert.Throws<ArgumentException>(() => app.Session.Find("UGUICommonControl/MainPanel"));
            }
        }

        [Fact]
        public void HudRowsMusicRefreshAndHome()
        {
            using (App app = Open("2048"))
            {
                // The background music plays from the menu on, before the game starts.
                AudioSource music = GameObject.Find("UGUICommonControl/GamePanel").GetComponent<AudioSource>();
                Assert.True(music.isPlaying);
                Assert.StartsWith("BGM_", music.clip.name);
                app.Run(Start);
                string hud = app.Show(Hud + "LeftControl");
                Assert.Contains("Text_Title \"分数\"", hud);
                Assert.Contains("Text_Time \"0\"", hud);
                Assert.DoesNotContain("Score", hud);   // rows past the config's list stay hidden
                app.Run("click " + Hud + "RightControl/Button_Music");
                Assert.True(music.isPlaying);
                // Refresh restarts at once: a new board of two tiles, no menu.
                app.Run("key D");
                app.Run("click " + Hud + "RightControl/Button_Refresh");
                app.Run("wait 0.3");
                Assert.Equal(2, Tiles());
                Assert.Throws<ArgumentException>(() => app.Session.Find("UGUICommonControl/MainPanel"));
                app.Run("click " + Hud + "RightControl/Button_SetMain");
                app.Run("wait 0.3");
                Assert.Contains("Button_StartGame [button]", app.Show(Menu));
                // Going home leaves the board empty.
                Assert.Equal(0, Tiles());
            }
        }

        [Fact]
        public void EndScreenKeepsTheBestScorePerSceneAndContinueReturnsToTheMenu()
        {
            using (App app = Open("2048"))
            {
                app.Run(Start);
                // The score is set directly; EndGame is then sent to the GameManager object.
                Two_GameManager.Instance.Score = 100;
                app.Run("send GameManager EndGame 1");
                // The wait lets the end panel finish opening, which is checked below through its
                // full scale.
                app.Run("wait 0.6");
                string end = app.Show(End);
                Assert.Contains("Image_NewRecord", end);   // better than the kept best
                Assert.Contains("SetCurrentScore \"100\"", end);
                Assert.Contains("SetHighestScore \"100\"", end);
                Assert.DoesNotContain("Image_Coin", end);
                Assert.Equal(Vector3.one, GameObject.Find("UGUICommonControl/EndPanel").transform.localScale);
                app.Run("click " + End + "Button_ContinueGame");
                Assert.Contains("Button_StartGame [button]", app.Show(Menu));

                app.Run(Start);
                Two_GameManager.Instance.Score = 60;
                app.Run("send GameManager EndGame 1");
                end = app.Show(End);
                Assert.Contains("Image_FaillLevel", end);
                Assert.DoesNotContain("Image_NewRecord", end);
                Assert.Contains("Text_ContinueGame \"再试一次\"", end);
                Assert.Contains("SetCurrentScore \"60\"", end);
                // The best from the first round stays, and nothing is written under DoodleJump's
                // key, so the best is kept per scene.
                Assert.Contains("SetHighestScore \"100\"", end);
                Assert.Equal(0, PlayerPrefs.GetInt("DoodleJumpHighestScorePlayerPrefs"));
            }
        }

        [Fact]
        public void SettlementShowsTheLessonRankingAndKeepsTheBest()
        {
            using (App app = Open("2048", a =>
            {
                // Another user with a logged best of 1500 in curriculum 21 fills the ranking that
                // the settlement screen shows.
                Server.User other = a.Store.AddUser("13400000009", "secret1");
                other.Name = "小明";
                a.Store.GameLogs.Add(new Dictionary<string, string> { ["curriculumId"] = "21", ["uid"] = other.Uid, ["gameHighestScore"] = "1500" });
            }))
            {
                // Built under the kit as the games that use it build it; a game shows it at its end.
                UGUI_Settlement settlement = UnityPlayer.Scenes.Settlement(GameObject.Find("UGUICommonControl"));
                settlement.gameObject.SetActive(true);
                // Score 250 with five coins; the ranking row below shows 1500 shortened to "1.5K".
                settlement.SetEndDate(250, "2048", true, UGUI_Settlement.GameType.PassLevel, 5);
                string shown = app.Show("UGUICommonControl/Settlement");
                Assert.Contains("Text_Title \"2048排行榜\"", shown);
                Assert.Contains("0\n      Name \"小明\"\n      Score \"1.5K\"", shown);
                Assert.Contains("Current_Text \"250\"", shown);
                Assert.Contains("Highest_Text \"250\"", shown);
                Assert.Contains("Coin_Text \"5\"", shown);
                Assert.Contains("NewRecord", shown);
                // A lower score on a failed level leaves the kept best at 250.
                settlement.SetEndDate(100, "2048", false, UGUI_Settlement.GameType.FaillLevel);
                shown = app.Show("UGUICommonControl/Settlement");
                Assert.Contains("FaillLevel", shown);
                Assert.DoesNotContain("NewRecord", shown);
                Assert.Contains("Highest_Text \"250\"", shown);
                app.Run("click UGUICommonControl/Settlement/Button_ContinueGame");   // not reloading: it only hides
                Assert.Throws<ArgumentException>(() => app.Session.Find("UGUICommonControl/Settlement"));
            }
        }

        [Fact]
        public void Game2048MovesMergesScoresAndSpawns()
        {
            using (App app = Open("2048"))
            {
                // Skin 1 makes the tiles use the two_1_0 sprite.
                app.Run("choose " + Menu + "ChooseManager/SkinsDropdown 1");
                app.Run(Start);
                Assert.Contains("<two_1_0>", app.Show("GameManager/Canvas/2048Panel/SqureBG"));   // the chosen skin
                // Column 0 holds two level-0 tiles in rows 0 and 1; column 1 holds a 2 in row 0.
                Lay(new int[,] { { 0, 0, -1, -1 }, { 2, -1, -1, -1 }, { -1, -1, -1, -1 }, { -1, -1, -1, -1 } });
                app.Run("key W");
                Assert.StartsWith("12", Levels());   // the two 0s merged up; the 2 stayed
                Assert.Equal(3, Tiles());            // and a new tile came
                // One merge of two level-0 tiles adds 4 to the score, which the HUD shows in
                // Text_Time.
                Assert.Contains("Text_Time \"4\"", app.Show(Hud + "LeftControl"));
                // A mouse drag to the right moves right.
                Lay(new int[,] { { 1, -1, -1, -1 }, { -1, -1, -1, -1 }, { -1, -1, -1, -1 }, { -1, -1, -1, -1 } });
                // The drag is 200 pixels across and 10 down, so the horizontal direction wins.
                app.Run("mouse 300 400 down");
                app.Run("mouse 500 410");
                app.Run("mouse 500 410 up");
                // Index 3 is row 0, column 3: the lone tile slid to the right edge.
                Assert.Equal('1', Levels()[3]);
                // Reorder keeps the tiles and their levels.
                Lay(new int[,] { { 1, 2, 3, 4 }, { -1, -1, -1, -1 }, { -1, -1, -1, -1 }, { -1, -1, -1, -1 } });
                app.Run("click GameManager/Canvas/2048Panel/Button_Reorder");
                Assert.Equal(4, Tiles());
                // Only checks that each digit is still present somewhere; the positions are not
                // checked.
                foreach (char c in "1234") Assert.Contains(c, Levels());
            }
        }

        [Fact]
        public void Game2048UpAndDownMergeOnePairOfThreeEqualTilesAndKeepTheThird()
        {
            using (App app = Open("2048"))
            {
                app.Run(Start);
                // Column 0 holds 2, gap, 2, 2: up merges the first two and the third slides after them.
                Lay(new int[,] { { 0, -1, 0, 0 }, { -1, -1, -1, -1 }, { -1, -1, -1, -1 }, { -1, -1, -1, -1 } });
                app.Run("key W");
                Assert.Equal("1", Grid()[0, 0].name);
                Assert.Equal("0", Grid()[0, 1].name);
                Assert.Equal(3, Tiles());   // two left and a new one
                Assert.Contains("Text_Time \"4\"", app.Show(Hud + "LeftControl"));
                // Column 0 holds level 0 in rows 0, 1 and 3; down merges the two nearest the
                // bottom into row 3, and the one in row 0 slides to row 2.
                Lay(new int[,] { { 0, 0, -1, 0 }, { -1, -1, -1, -1 }, { -1, -1, -1, -1 }, { -1, -1, -1, -1 } });
                app.Run("key S");
                Assert.Equal("1", Grid()[0, 3].name);
                Assert.Equal("0", Grid()[0, 2].name);
                Assert.Equal(3, Tiles());
            }
        }

        [Fact]
        public void Game2048EndsWonOnTheTopTileAndLostOnAFullBoardWithoutMerges()
        {
            using (App app = Open("2048"))
            {
                app.Run(Start);
                // Two level-10 tiles merge into the tile worth 4096, which ends the game as a win.
                Lay(new int[,] { { 10, 10, -1, -1 }, { -1, -1, -1, -1 }, { -1, -1, -1, -1 }, { -1, -1, -1, -1 } });
                app.Run("key W");
                Assert.Contains("Image_NewRecord", app.Show(End));
                Assert.Contains("SetCurrentScore \"4096\"", app.Show(End));
                // A move after the end changes nothing, so the score stays at 4096.
                app.Run("key A");   // the game has stopped
                Assert.Equal(4096, Two_GameManager.Instance.Score);
                app.Run("click " + End + "Button_ContinueGame");

                app.Run(Start);
                // The new tile lands in the last cell beside another 0: full but not lost.
                Lay(new int[,] { { -1, 1, 2, 0 }, { 3, 4, 5, 6 }, { 7, 8, 9, 7 }, { 6, 5, 4, 3 } });
                app.Run("key W");
                Assert.DoesNotContain("Image_", app.Show(End));
                Assert.Equal(16, Tiles());
                // The 0s merge, a new 0 fills the freed cell: no equal neighbours are left.
                app.Run("key W");
                Assert.Equal(16, Tiles());
                Assert.Contains("Image_FaillLevel", app.Show(End));
                // One merge of two 0s scores 4. After it, the board's rows read 1 3 7 6, 2 4 8 5,
                // 1 5 9 4 and 0 6 7 3, with no equal neighbours.
                Assert.Contains("SetCurrentScore \"4\"", app.Show(End));
            }
        }

        [Fact]
        public void DoodleJumpMovesWrapsShootsPicksCoinsAndEndsOnTheFloor()
        {
            using (App app = Open("DoodleJump"))
            {
                app.Run("choose " + Menu + "ChooseManager/SkinsDropdown 1");
                app.Run(Start);
                Assert.Contains("<doodle_1_a>", app.Show("Player"));
                Transform player = GameObject.Find("Player").transform;
                Rigidbody2D body = player.GetComponent<Rigidbody2D>();
                // Held mid-view before each step, so it does not fall out meanwhile.
                Action center = () => { body.position = new Vector2(player.position.x, Camera.main.transform.position.y); body.velocity = Vector2.zero; };
                center();
                float x = player.position.x;
                // The key is held through a 0.2 s wait; a single key command would be too short to
                // move the player more than a unit.
                Input.SetKey(KeyCode.D, true);
                app.Run("wait 0.2");
                Input.SetKey(KeyCode.D, false);
                Assert.True(player.position.x > x + 1f);
                center();
                x = player.position.x;
                Input.SetMouseButton(1, true);   // right button on the left half
                app.Run("mouse 100 300");
                Input.SetMouseButton(1, false);
                Assert.True(player.position.x < x);
                // Moving left mirrors the sprite, setting its x scale to -1.
                Assert.Equal(-1f, player.localScale.x);
                center();
                // 6.6 is past the right edge; one step right wraps the player to beyond -6 on the
                // left.
                player.position = new Vector3(6.6f, player.position.y, 0);
                app.Run("key D");
                Assert.True(player.position.x < -6f);   // in again at the left edge
                center();
                app.Run("key Space");
                // The bullet is fired upward, faster than 5 units a second.
                Assert.True(GameObject.Find("Bullet(Clone)").GetComponent<Rigidbody2D>().velocity.y > 5f);
                // A coin touched counts in the HUD's second row.
                DoodleJump_GameManager gm = DoodleJump_GameManager.Instance;
                int coins = gm.Coin;
                // The coin is taken through the manager's GetInactiveObject; the player is moved
                // onto its position only after a short wait.
                GameObject coin = gm.GetInactiveObject(DoodleJump_ObjectType.Coin);
                app.Run("wait 0.05");
                body.position = coin.transform.position;
                // Velocity is cleared so the player is still overlapping the coin during the 0.1 s
                // wait.
                body.velocity = Vector2.zero;
                app.Run("wait 0.1");
                Assert.True(gm.Coin > coins);
                Assert.Contains("Text_Score \"" + gm.Coin + "\"", app.Show(Hud + "LeftControl"));
                // The floor at the foot of the view ends the game with the score and the coins.
                body.position = (Vector2)Camera.main.transform.position + new Vector2(0, -5.3f);
                body.velocity = Vector2.zero;
                app.Run("wait 0.3");
                string end = app.Show(End);
                Assert.Matches("Text_SetCoin \"[1-9]", end);   // coins touched after the end still count, not here
                // The current score on the end screen must equal the HUD's Text_Time text, taken
                // from between the first pair of quotes.
                Assert.Contains("SetCurrentScore \"" + app.Show(Hud + "LeftControl/Time/Text_Time").Split('"')[1] + "\"", end);
            }
        }

        /// <summary>One tile of a kind alone under the falling player: the player's speed after it, and the tile.</summary>
        static (float vy, DoodleJump_Tile tile) Land(App app, string kind)
        {
            DoodleJump_Tile[] tiles = Object.FindObjectsOfType<DoodleJump_Tile>();
            // Every tile is disabled, so the one reused below is the only thing the player can
            // land on.
            foreach (DoodleJump_Tile t in tiles) t.gameObject.SetActive(false);
            DoodleJump_Tile tile = tiles[0];
            // The tile's kind is read from its name, so renaming the reused tile chooses its
            // behaviour.
            tile.name = kind;
            tile.transform.position = Camera.main.transform.position + new Vector3(0, 0, 10);
            // With no gravity and no velocity the tile stays put until the player touches it;
            // breaking kinds are expected to get a gravity of 1.5 afterwards.
            tile.GetComponent<Rigidbody2D>().gravityScale = 0f;
            tile.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            tile.gameObject.SetActive(true);
            Rigidbody2D body = GameObject.Find("Player").GetComponent<Rigidbody2D>();
            // 0.7 above the tile and falling at 3, the player lands within the 0.1 s wait.
            body.position = (Vector2)tile.transform.position + new Vector2(0, 0.7f);
            body.velocity = new Vector2(0, -3);
            app.Run("wait 0.1");
            // A positive vy means the player bounced; a negative one means it fell through.
            return (body.velocity.y, tile);
        }

        [Fact]
        public void DoodleJumpTileKindsByName()
        {
            using (App app = Open("DoodleJump"))
            {
                app.Run(Start);
                var (vy, tile) = Land(app, "0");
                // A plain tile gives the usual bounce of 7 to 10 and keeps its zero gravity.
                Assert.InRange(vy, 7f, 10f);
                Assert.Equal(0f, tile.GetComponent<Rigidbody2D>().gravityScale);
                (vy, tile) = Land(app, "1");   // breaks, no bounce
                Assert.True(vy < 0f);
                Assert.Equal(1.5f, tile.GetComponent<Rigidbody2D>().gravityScale);
                (vy, tile) = Land(app, "2");   // breaks and bounces
                Assert.InRange(vy, 7f, 10f);
                Assert.Equal(1.5f, tile.GetComponent<Rigidbody2D>().gravityScale);
                (vy, tile) = Land(app, "3");   // springs half as high again
                Assert.InRange(vy, 12f, 15f);
                // The spring tile also changes its sprite to tile_3.
                Assert.Equal("tile_3", tile.GetComponent<SpriteRenderer>().sprite.name);
                foreach (string kind in new[] { "4", "5" })
                {
                    (vy, tile) = Land(app, kind);
                    Assert.InRange(vy, 7f, 10f);
                    Vector3 p = tile.transform.position;
                    app.Run("wait 0.5");
                    Vector3 d = tile.transform.position - p;
                    // Within 0.5 s, kind 4 moves only sideways and kind 5 only up or down, each by
                    // more than half a unit.
                    Assert.True(kind == "4" ? Mathf.Abs(d.x) > 0.5f && d.y == 0f : Mathf.Abs(d.y) > 0.5f && d.x == 0f, kind + " moved " + d);
                }
            }
        }

        [Fact]
        public void BallBlasterStartsFollowingHidesTheStartTextAndShowsKeptCoins()
        {
            // Coins are kept in PlayerPrefs under BallBlaster_CoinsCount and seeded before the
            // scene loads.
            using (App app = Open("BallBlaster", a => PlayerPrefs.SetInt("BallBlaster_CoinsCount", 7)))
            {
                Assert.Contains("Text_Coins \"7\"", app.Show("BallCanvas"));
                Assert.Contains("Text_TapToStart", app.Show("BallCanvas"));
                // Before the start, only the two side walls carry BoxCollider2D.
                Assert.Equal(2, Object.FindObjectsOfType<BoxCollider2D>().Length);   // the side walls
                app.Run(Start);
                app.Run("wait 1");
                Assert.DoesNotContain("Text_TapToStart", app.Show("BallCanvas"));
                // A second after the start, the camera sits at (0, 3, -10).
                Assert.True(Vector3.Distance(new Vector3(0, 3, -10), Camera.main.transform.position) < 0.01f);
                // The HUD's score row shows the kept coin count, 7.
                Assert.Contains("Text_Score \"7\"", app.Show(Hud + "LeftControl"));
            }
        }
    }
}
