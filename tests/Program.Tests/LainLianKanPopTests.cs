using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;
using Sweets = Pop_GameManager.SweetsType;
using C = Pop_ColorSweet.ColorType;

namespace Program.Tests
{
    /// <summary>LainLianKan (pair linking) and Pop (match-3), each opened as a lesson.</summary>
    public class LainLianKanPopTests : IDisposable
    {
        const string Menu = "UGUICommonControl/MainPanel/MainPanelSet/";
        const string End = "UGUICommonControl/EndPanel/EndPanelSet/";
        const string Hud = "UGUICommonControl/GamePanel/LeftControl";
        const string Board = "GameManager/Canvas/LainLianKan/TilePrefabSpown/";

        /// <summary>The game's lesson with the help dialog closed, started from the menu with these choices.</summary>
        static App Open(string game, int skin = 0, int difficulty = 0, int level = 0)
        {
            App app = new App(scene: null);
            app.OpenLesson(game);
            app.Run("click LessonCanvas/TipFramePanel/GameControl/Button_Close");
            Begin(app, skin, difficulty, level);
            return app;
        }

        static void Begin(App app, int skin, int difficulty, int level)
        {
            foreach (var (name, n) in new[] { ("Skins", skin), ("Difficulty", difficulty), ("Level", level) })
                if (n > 0) app.Run("choose " + Menu + "ChooseManager/" + name + "Dropdown " + n);
            app.Run("click " + Menu + "Button_StartGame");
            app.Run("wait 3");
            Settle(app);
        }

        /// <summary>Pop: until a fill and its cascades are over.</summary>
        static void Settle(App app)
        {
            for (int i = 0; i < 20 && Gm != null && (bool)Field("needFill"); i++) app.Run("wait 0.5");
        }

        public void Dispose()
        {
            UGUICommonControl.IsMain = true;
            GameControlPanel.CurIndex = -1;
        }

        #region LainLianKan
        /// <summary>The board's tiles by id (row * columns + column).</summary>
        static LainLianKan_Tile[] Tiles() => GameObject.Find(Board.TrimEnd('/')).GetComponentsInChildren<LainLianKan_Tile>().OrderBy(t => t.id).ToArray();

        /// <summary>On the 6 x 5 board (ring included): every picture tile a picture of its own, then each given pair one alike.</summary>
        static LainLianKan_Tile[] Pairs(params int[] ids)
        {
            LainLianKan_Tile[] t = Tiles();
            foreach (LainLianKan_Tile tile in t) if (tile.type) tile.idTex = 1000 + tile.id;
            for (int i = 0; i < ids.Length; i += 2) t[ids[i]].idTex = t[ids[i + 1]].idTex = i;
            return t;
        }

        static int Path() => GameObject.Find("GameManager/Canvas/LainLianKan/Capsule").GetComponent<LainLianKan_DrawLine>().waypoints.Count;
        static string Voice() => GameObject.Find("GameManager").GetComponent<AudioSource>().clip?.name;

        /// <summary>Clicks two tiles; the score and the path length as the second click leaves them (the marker then walks it).</summary>
        static (int score, int path) Link(App app, int a, int b)
        {
            app.Run("click " + Board + a);
            app.Session.Click(app.Session.Find(Board + b));
            (int, int) linked = (LainLianKan_GameManager.Instance.Score, Path());
            app.Run("wait 0.25");
            return linked;
        }

        [Fact]
        public void LainLianKanFillsTheBoardWithPairsOfTheSkinPerDifficulty()
        {
            using (App app = Open("LainLianKan", skin: 1))
            {
                LainLianKan_Tile[] t = Tiles();
                Assert.Equal(30, t.Length);   // Pixel 80: 6 x 5 with the empty ring
                LainLianKan_Tile[] pictured = t.Where(x => x.type).ToArray();
                Assert.Equal(12, pictured.Length);
                Assert.All(pictured, x => Assert.True(x.pos.x > 0 && x.pos.x < 5 && x.pos.y > 0 && x.pos.y < 4));
                Assert.All(pictured.GroupBy(x => x.idTex), g => Assert.Equal(0, g.Count() % 2));
                Assert.Contains("Icon <flower_", app.Show(Board + pictured[0].id + "/Icon"));
                Assert.Contains("Text_Time \"30\"", app.Show(Hud));
                app.Run("click UGUICommonControl/GamePanel/RightControl/Button_SetMain");
                Begin(app, 0, 2, 0);
                t = Tiles();
                Assert.Equal(108, t.Length);   // Pixel 56: 12 x 9
                Assert.Equal(70, t.Count(x => x.type));
                Assert.Contains("Icon <flower_", app.Show(Board + t.First(x => x.type).id + "/Icon"));   // the kept skin
            }
        }

        [Fact]
        public void LainLianKanLinksStraightWithOneOrTwoTurnsAndChargesAMiss()
        {
            using (App app = Open("LainLianKan"))
            {
                LainLianKan_Tile[] t = Pairs(8, 9, 7, 14, 19, 21);
                Assert.Equal((40, 2), Link(app, 8, 9));   // side by side
                Assert.False(t[8].type);
                Assert.Equal("Good", Voice());
                app.Run("wait 3");
                Assert.Equal((50, 3), Link(app, 14, 7));   // one turn at the cleared 8 (the corner on the second tile's row)
                Assert.Equal("Great", Voice());
                app.Run("wait 3");
                Assert.Equal((60, 4), Link(app, 19, 21));   // two turns through the ring under them
                Assert.Equal("Excellent", Voice());
                app.Run("wait 4");
                Assert.Equal((50, 0), Link(app, 10, 13));   // different pictures
                Assert.Equal("Wrong1", Voice());
                Assert.Contains("Text_Time \"50\"", app.Show(Hud));
                app.Run("click " + Board + 13);   // the second tile stayed selected: clicking it again only deselects
                Assert.Equal((40, 0), Link(app, 16, 22));   // one miss, not two
            }
        }

        [Fact]
        public void LainLianKanEndsWonOnTheLastPairAndLostAtNoScore()
        {
            using (App app = Open("LainLianKan"))
            {
                int[] ids = { 7, 8, 9, 10, 13, 14, 15, 16, 19, 20, 21, 22 };
                Pairs(ids);
                for (int i = 0; i < ids.Length; i += 2)
                {
                    Assert.DoesNotContain("Image_", app.Show(End));
                    Link(app, ids[i], ids[i + 1]);
                }
                app.Run("wait 0.5");   // the marker walks the last link, a tenth of a second a leg
                Assert.Contains("Image_NewRecord", app.Show(End));
                Assert.Contains("SetCurrentScore \"90\"", app.Show(End));
                Assert.Equal("Win", Voice());
                app.Run("click " + End + "Button_ContinueGame");

                Begin(app, 0, 0, 0);
                Pairs();
                Link(app, 7, 8);
                Link(app, 9, 10);   // the third miss takes the 30 to 0
                Assert.Contains("Image_FaillLevel", app.Show(End));
                Assert.Contains("SetCurrentScore \"0\"", app.Show(End));
                Assert.Equal("Lose", Voice());
                app.Run("click " + Board + 13);   // over: no more selecting
                Assert.DoesNotContain("selectTexture", app.Show(Board + 13));
            }
        }

        [Fact]
        public void LainLianKanLinkChecksStopAtPicturesAndCrossClearedCellsInEitherOrder()
        {
            using (App app = Open("LainLianKan"))
            {
                Pairs(13, 15, 14, 8, 19, 22, 9, 21);
                Assert.Equal((20, 0), Link(app, 13, 15));   // same picture, walled in by pictures
                app.Run("click " + Board + 15);
                Assert.Equal((30, 2), Link(app, 14, 8));
                app.Run("wait 3");
                Assert.Equal((40, 2), Link(app, 13, 15));   // straight over the cleared 14
                app.Run("wait 3");
                Assert.Equal((50, 4), Link(app, 19, 22));   // pictures between: two turns through the ring below
                app.Run("wait 4");
                Assert.Equal((60, 2), Link(app, 9, 21));    // down across the cleared 15
            }
        }
        #endregion

        #region Pop
        static Pop_GameManager Gm => Pop_GameManager.Instance;
        static object Field(string name) => typeof(Pop_GameManager).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Gm);
        static float GameTime => (float)Field("gameTime");

        /// <summary>Every piece a plain one (a cascade may have left a rainbow) coloured (x + 2y) % 4: no line anywhere; then the given cells green.</summary>
        static void Paint(App app, params (int x, int y)[] green)
        {
            for (int x = 0; x < 5; x++)
                for (int y = 0; y < 5; y++)
                {
                    if (Gm.sweets[x, y].Type != Sweets.NORMAL) Put(app, x, y, Sweets.NORMAL, C.ANY);
                    Gm.sweets[x, y].ColorSweet.SetColor(green.Contains((x, y)) ? C.GREEN : (C)((x + 2 * y) % 4));
                }
        }

        /// <summary>A piece of that kind in place of the one at (x, y), which is gone a frame later.</summary>
        static void Put(App app, int x, int y, Sweets type, C color)
        {
            Object.Destroy(Gm.sweets[x, y].gameObject);
            Pop_GameSweet s = Gm.CreateNewSweet(x, y, type);
            if (s.CanColor()) s.ColorSweet.SetColor(color);
            app.Run("wait 0.1");
        }

        static string At(int x, int y)
        {
            Vector3 p = Camera.main.WorldToScreenPoint(Gm.CorrectPositon(x, y));
            return FormattableString.Invariant($"{p.x} {p.y}");
        }

        /// <summary>Presses (x1, y1) and lets go over (x2, y2); a swipe holds the button there first.</summary>
        static void Swap(App app, int x1, int y1, int x2, int y2, bool swipe = false)
        {
            app.Run("mouse " + At(x1, y1) + " down");
            if (swipe) app.Run("mouse " + At(x2, y2));
            app.Run("mouse " + At(x2, y2) + " up");
        }

        static Pop_GameSweet[] Cells(params (int x, int y)[] cells) => cells.Select(c => Gm.sweets[c.x, c.y]).ToArray();

        [Fact]
        public void PopFillsTheLevelsGridWithTimeAndTargetRaisedByDifficulty()
        {
            using (App app = Open("Pop", difficulty: 2, level: 1))
            {
                string hud = app.Show(Hud);
                Assert.Contains("Text_Level \"400\"", hud);   // 200 + 200
                Assert.Contains("Text_PassScore \"第2关\"", hud);
                Assert.Contains("Text_NextLevel \"第3关\"", hud);
                Assert.InRange(GameTime, 195f, 207f);   // 90 + 120, 3 s and more gone
                Pop_GameSweet[] all = Gm.sweets.Cast<Pop_GameSweet>().ToArray();
                Assert.Equal(36, all.Length);
                Assert.All(all.Where(s => s.Type == Sweets.BARRIER), s => Assert.True(s.X % 2 == 0 && s.Y > 0));   // at most one an even column
                Assert.DoesNotContain(all, s => s.Type == Sweets.EMPTY);   // cells under barriers filled sideways
                Assert.All(all.Where(s => s.Type == Sweets.NORMAL), s => Assert.True(s.ColorSweet.Color < C.PINK));   // 5 colours on 6 x 6
                Assert.Equal(36, Object.FindObjectsOfType<Pop_GameSweet>().Length);
                app.Run("click UGUICommonControl/GamePanel/RightControl/Button_SetMain");
                Begin(app, 0, 0, 2);
                Assert.Contains("Text_NextLevel \"无\"", app.Show(Hud));
                Assert.Equal(6f, Camera.main.orthographicSize);
                Assert.Equal(64, Gm.sweets.Length);
            }
        }

        [Fact]
        public void PopSwapsByPressAndEnterOrSwipeOnlyWhenALineForms()
        {
            using (App app = Open("Pop"))
            {
                Assert.All(Gm.sweets.Cast<Pop_GameSweet>().Where(s => s.Type == Sweets.NORMAL), s => Assert.True(s.ColorSweet.Color < C.GREEN));   // 4 colours on 5 x 5
                Paint(app, (0, 0), (1, 0), (2, 1));
                Pop_GameSweet[] line = Cells((0, 0), (1, 0), (2, 1));
                int score = Gm.PlayerScore;
                Swap(app, 2, 1, 2, 0);
                Assert.All(line, s => Assert.True(s == null));
                Assert.True(Gm.PlayerScore >= score + 3);
                Settle(app);

                Paint(app, (0, 4), (1, 4), (2, 3));
                line = Cells((0, 4), (1, 4), (2, 3));
                Swap(app, 2, 3, 2, 4, swipe: true);   // dragged down
                Assert.All(line, s => Assert.True(s == null));
                Settle(app);

                Paint(app);
                Pop_GameSweet[] pair = Cells((3, 3), (4, 3));
                float time = GameTime;
                Swap(app, 3, 3, 4, 3, swipe: true);
                app.Run("wait 0.5");
                Assert.Same(pair[0], Gm.sweets[3, 3]);   // swapped back
                Assert.Same(pair[1], Gm.sweets[4, 3]);
                Assert.Equal(Gm.CorrectPositon(3, 3), pair[0].transform.position);
                Assert.InRange(time - GameTime, 2.2f, 2.3f);   // a second, and the 1.25 s it took
                Assert.DoesNotContain(app.Errors, e => e.Contains("NullReference"));   // the release after a swipe
            }
        }

        [Fact]
        public void PopEndsAtTheTargetWithTheBestKeptAndWhenTimeRunsOut()
        {
            using (App app = Open("Pop"))
            {
                Gm.PlayerScore = 100;
                app.Run("wait 6");   // the shown score counts up to the target, 20 a second
                Assert.Contains("Image_NewRecord", app.Show(End));
                Assert.Contains("SetCurrentScore \"100\"", app.Show(End));
                Assert.Equal(5, Gm.CanvasUI.sortingOrder);
                Assert.Equal(100, PlayerPrefs_Tool.GetBestScoreInit());
                app.Run("click " + End + "Button_ContinueGame");

                Begin(app, 0, 0, 0);
                int score = Gm.PlayerScore;
                app.Run("wait " + ((int)GameTime - 1));
                Assert.DoesNotContain("Image_", app.Show(End));
                app.Run("wait 2");
                Assert.Contains("Image_FaillLevel", app.Show(End));
                Assert.Contains("SetCurrentScore \"" + score + "\"", app.Show(End));
                Assert.Contains("Text_Time \"0\"", app.Show(Hud));
            }
        }

        [Fact]
        public void PopLoadGameOpensPopGame()
        {
            using (App app = Open("Pop"))
            {
                app.Run("send LoadGame LoadTheGame");
                app.Run("wait 0.5");
                Assert.Contains("Pop_Game", app.Scene);
                Begin(app, 0, 0, 0);
                Assert.Equal(25, Gm.sweets.Cast<Pop_GameSweet>().Count(s => s.Type != Sweets.EMPTY));
                app.Run("click UGUICommonControl/GamePanel/RightControl/Button_SetMain");
                Begin(app, 0, 0, 1);   // the menu's choice is kept under the config's name, which the start reads
                Assert.Contains("Text_PassScore \"第2关\"", app.Show(Hud));
            }
        }

        [Fact]
        public void PopMatchesLinesAndLOrTShapes()
        {
            using (App app = Open("Pop"))
            {
                Paint(app, (0, 0), (1, 0), (2, 0), (0, 1), (0, 2), (4, 1), (4, 2), (4, 3), (4, 4), (2, 3), (3, 3));
                Assert.Equal(5, Gm.MatchSweets(Gm.sweets[0, 0], 0, 0).Count);   // L: the row, then the column under it
                Assert.Equal(5, Gm.MatchSweets(Gm.sweets[0, 2], 0, 2).Count);   // the column, then the row from its top
                Assert.Equal(6, Gm.MatchSweets(Gm.sweets[4, 3], 4, 3).Count);   // T: the row, then the column through its end
                Assert.Null(Gm.MatchSweets(Gm.sweets[1, 3], 1, 3));             // a lone colour
            }
        }

        [Fact]
        public void PopFiveMakeARainbowThatClearsTheSwappedColour()
        {
            using (App app = Open("Pop"))
            {
                Paint(app, (0, 0), (1, 0), (3, 0), (4, 0), (2, 1));
                Swap(app, 2, 1, 2, 0);
                Assert.Equal(1, Enumerable.Range(0, 4).Count(x => Gm.sweets[x, 0].Type == Sweets.RAINBOWCANDY));
                Settle(app);

                Paint(app);
                Put(app, 2, 2, Sweets.RAINBOWCANDY, C.ANY);
                Pop_GameSweet[] blue = Gm.sweets.Cast<Pop_GameSweet>().Where(s => s.ColorSweet.Color == C.BLUE).ToArray();   // (3, 2) among them
                int score = Gm.PlayerScore;
                Swap(app, 2, 2, 3, 2);
                app.Run("wait 0.1");
                Assert.All(blue, s => Assert.True(s == null));
                Assert.True(Gm.PlayerScore >= score + blue.Length + 1);
            }
        }

        [Fact]
        public void PopFillDropsTheColumnStraight()
        {
            using (App app = Open("Pop"))
            {
                Pop_GameSweet above = Gm.sweets[2, 1], side = Gm.sweets[1, 1];
                Gm.ClearSweet(2, 4);
                Gm.Fill();
                Assert.Same(above, Gm.sweets[2, 2]);   // the column falls; the neighbour stays
                Assert.Same(side, Gm.sweets[1, 1]);
                app.Run("wait 3");
                Assert.DoesNotContain(Gm.sweets.Cast<Pop_GameSweet>(), s => s.Type == Sweets.EMPTY);
            }
        }
        #endregion
    }
}
