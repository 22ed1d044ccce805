/*
 * Tests for three games opened as lessons: ColorChoice, Merrypuzzle and AlphabetBoard. Open writes
 * the course time into the App's stored plan before the lesson opens. Menu choices are sent as
 * built choose commands, and pointer input as mouse commands at screen points projected from world
 * positions through Camera.main. The tests reach into the game singletons
 * ColorChoice_Manager.Instance and Merrypuzzle_Grid.Instance to find the right tile, or to set a
 * board up directly before clicking.
 */
using System.Reflection;
using UnityEngine;

namespace Program.Tests
{
    /// <summary>ColorChoice, Merrypuzzle and AlphabetBoard, each opened as a lesson.</summary>
    public class ColorChoiceMerrypuzzleAlphabetTests
    {
        /// <summary>
        /// Unlike the card test file, End has no trailing slash here; it is only passed whole to
        /// Show.
        /// </summary>
        const string Menu = "UGUICommonControl/MainPanel/MainPanelSet/";
        const string Hud = "UGUICommonControl/GamePanel/LeftControl";
        const string End = "UGUICommonControl/EndPanel/EndPanelSet";
        const string Start = "click " + Menu + "Button_StartGame";

        /// <summary>The game's lesson (of courseTime seconds), with the lesson bar's help dialog closed.</summary>
        static App Open(string game, string courseTime = "180")
        {
            UGUICommonControl.IsMain = true;
            App app = new App(scene: null);
            // The course time goes into the first round's second plan entry before OpenLesson. The
            // default is 180, and the ColorChoice timeout test passes 600.
            app.Store.Plan["rounds"][0][1]["courseTime"] = courseTime;
            app.OpenLesson(game);
            app.Run("click LessonCanvas/TipFramePanel/GameControl/Button_Close");
            return app;
        }

        /// <summary>
        /// Builds the command text only; the caller passes it to app.Run.
        /// </summary>
        static string Choose(string dropdown, int index) => "choose " + Menu + "ChooseManager/" + dropdown + " " + index;

        static string Mouse(Vector3 world, string state = "")
        {
            // FormattableString.Invariant formats the float coordinates with a dot whatever the
            // culture. An empty state sends a plain pointer move.
            Vector3 s = Camera.main.WorldToScreenPoint(world);
            return FormattableString.Invariant($"mouse {s.x} {s.y} {state}");
        }

        #region ColorChoice
        static List<ColorChoice_Item> Tiles => ColorChoice_Manager.Instance.Items;

        /// <summary>Clicks the odd tile (or, when right is false, the first other one).</summary>
        static void Pick(App app, bool right)
        {
            // Tile clones are addressed 1-based with #n. A right pick clicks the odd tile's slot
            // (odd + 1); a wrong pick clicks #2 when the odd tile is first, else #1.
            int odd = Tiles.FindIndex(t => t.IsColor);
            app.Run("click ColorChoice/Grid/Item(Clone)#" + (right ? odd + 1 : odd == 0 ? 2 : 1));
        }

        /// <summary>
        /// In this game the score is shown in the HUD's Time/Text_Time object.
        /// </summary>
        static string Score(App app) => app.Show(Hud + "/Time/Text_Time");

        [Fact]
        public void ColorChoiceScoresTheOddTileCostsAWrongOneAndLosesAtZero()
        {
            using (App app = Open("ColorChoice"))
            {
                app.Run(Choose("LevelDropdown", 1));
                app.Run(Choose("DifficultyDropdown", 2));
                app.Run(Start);
                // 4 x 4 tiles, one of them off by at most 0.1 a channel; a step is 4 x 3 points, a pick 2 s.
                Assert.Equal(16, Tiles.Count);
                Assert.Single(Tiles, t => t.IsColor);
                Color common = Tiles.First(t => !t.IsColor).Color, odd = Tiles.First(t => t.IsColor).Color;
                Assert.All(Tiles.Where(t => !t.IsColor), t => Assert.Equal(common, t.Image.color));
                Assert.InRange(Math.Max(Math.Abs(odd.r - common.r), Math.Max(Math.Abs(odd.g - common.g), Math.Abs(odd.b - common.b))), 0f, 0.1f);
                Assert.Equal(4, ColorChoice_Manager.Instance.GridLayoutGroup.constraintCount);
                Assert.Contains("Text_Level \"2\"", app.Show(Hud));
                // A right pick adds 12 (100 to 112) and a wrong one takes 12 (back to 100). Nine
                // more wrong picks would total 108 against 100, and the end panel reports 0 as a
                // loss.
                Pick(app, true);
                Assert.Contains("112", Score(app));
                Pick(app, false);
                Assert.Contains("100", Score(app));
                for (int i = 0; i < 9; i++) Pick(app, false);
                string end = app.Show(End);
                Assert.Contains("Image_FaillLevel", end);
                Assert.Contains("SetCurrentScore \"0\"", end);
                Assert.Equal("Lose", AudioSource.LastClipAtPoint.name);
                // Beyond the score, the run must also log no NullReferenceException into
                // app.Errors.
                Assert.DoesNotContain(app.Errors, e => e.Contains("NullReferenceException"));
            }
        }

        [Fact]
        public void ColorChoicePickTimeoutCostsAndTheRoundEndsWithTheScore()
        {
            using (App app = Open("ColorChoice", "600"))
            {
                // With no dropdowns changed, the game uses its defaults.
                app.Run(Start);   // 3 x 3, difficulty 1: a step is 3 points, a pick 4 s
                app.Run("wait 3.5");
                // At 3.5 s the first pick time has not run out; by 4 s it has cost 3 points (100
                // to 97).
                Assert.Contains("100", Score(app));
                app.Run("wait 0.5");
                Assert.Contains("97", Score(app));
                Assert.Contains("Text_Level \"4\"", app.Show(Hud));
                // Right picks every 3 s keep the round going to its end at 180 s.
                for (int i = 0; i < 58; i++)
                {
                    Pick(app, true);
                    app.Run("wait 2.75");
                }
                // In this game the HUD's Text_Score object holds the round clock, so "00:0" means
                // under ten seconds are left.
                Assert.Contains("Text_Score \"00:0", app.Show(Hud));
                Assert.DoesNotContain("Image_", app.Show(End));
                Pick(app, true);
                app.Run("wait 2");
                string end = app.Show(End);
                Assert.Contains("Image_NewRecord", end);
                // The sum counts one timeout and 59 right picks: the 58 in the loop plus this last
                // one.
                Assert.Contains("SetCurrentScore \"274\"", end);   // 100 - 3 + 59 x 3
                Assert.Equal("Win", AudioSource.LastClipAtPoint.name);
                Assert.DoesNotContain(app.Errors, e => e.Contains("NullReferenceException"));
            }
        }
        #endregion

        #region Merrypuzzle
        static Merrypuzzle_Grid Grid => Merrypuzzle_Grid.Instance;

        /// <summary>Solvable: the parity of the 16-place permutation equals that of the gap's distance from its home.</summary>
        static bool Solvable(int[] places)
        {
            // Counts the inversions of all 16 places, including the gap's place at entry 15. The
            // gap's distance from home is 3 - row plus 3 - column, with row = gap / 4 and column =
            // gap % 4. The board is solvable when the sum is even. Worked case: the solved board
            // has 0 inversions and gap 15, so 0 + 0 + 0 is even; swapping any two tiles adds one
            // inversion and makes it odd.
            int inversions = 0;
            for (int i = 0; i < 16; i++)
                for (int j = i + 1; j < 16; j++)
                    if (places[i] > places[j]) inversions++;
            int gap = places[15];
            return (inversions + 3 - gap / 4 + 3 - gap % 4) % 2 == 0;
        }

        static void ClickTile(App app, int tile)
        {
            // Sends a press then a release at the tile's world position, converted to screen
            // coordinates by Mouse.
            app.Run(Mouse(Grid.tiles[tile].transform.position, "down"));
            app.Run(Mouse(Grid.tiles[tile].transform.position, "up"));
        }

        [Fact]
        public void MerrypuzzleShowsThePictureShufflesAndSlidesATileIntoTheGap()
        {
            using (App app = Open("Merrypuzzle"))
            {
                app.Run(Choose("SkinsDropdown", 2));
                app.Run(Start);
                string shown = app.Show("Merrypuzzle");
                // At start, the title shows the whole chosen picture and each tile shows its
                // piece; skin 2 gives puzzle_2 and puzzle_2_14 for tile 14.
                Assert.Contains("tile_Title <puzzle_2>", shown);
                Assert.Contains("14 <puzzle_2_14>", shown);
                app.Run("wait 4");
                Assert.Contains("tile_Title", app.Show("Merrypuzzle"));
                app.Run("wait 2.5");
                // The title is still up at 4 s and gone by 6.5 s; the tip then shows the picture
                // and the clock reads mm:ss.
                Assert.DoesNotContain("tile_Title", app.Show("Merrypuzzle"));
                Assert.Contains("tile_tip <puzzle_2>", app.Show("Merrypuzzle"));
                Assert.Matches("Text_Time \"\\d\\d:\\d\\d\"", app.Show(Hud));
                // The places are cloned because the grid rewrites indexes in place as tiles move.
                // Tile i must stand at posistions[places[i]].
                int[] places = (int[])Grid.indexes.Clone();
                Assert.True(Solvable(places));
                for (int i = 0; i < 15; i++) Assert.True(Grid.posistions[places[i]].position == Grid.tiles[i].transform.position);
                // A tile away from the gap stays; one beside it slides into it, and the gap takes its place.
                int away = Enumerable.Range(0, 15).First(i => Grid.tiles[i].moveable == Vector2.zero);
                ClickTile(app, away);
                Assert.Equal(places, Grid.indexes);
                int beside = Enumerable.Range(0, 15).First(i => Grid.tiles[i].moveable != Vector2.zero);
                ClickTile(app, beside);
                // Clicking a tile beside the gap swaps their places: the tile takes the gap's old
                // place, both in indexes and in its own index, and the gap takes the tile's.
                Assert.True(Grid.posistions[places[15]].position == Grid.tiles[beside].transform.position);
                Assert.Equal(places[15], Grid.indexes[beside]);
                Assert.Equal(places[beside], Grid.indexes[15]);
                Assert.Equal(places[15], Grid.tiles[beside].index);
                Assert.DoesNotContain("Image_", app.Show(End));
            }
        }

        [Fact]
        public void MerrypuzzleShufflesOnlySolvableLayoutsAndWinsWhenInOrder()
        {
            using (App app = Open("Merrypuzzle"))
            {
                app.Run(Start);
                app.Run("wait 6.5");
                // ShuffleTiles is private, so it is reached by reflection. Each of the 40 runs
                // must give a solvable layout with at least one of the 15 tiles off its home.
                MethodInfo shuffle = typeof(Merrypuzzle_Grid).GetMethod("ShuffleTiles", BindingFlags.Instance | BindingFlags.NonPublic);
                for (int n = 0; n < 40; n++)
                {
                    shuffle.Invoke(Grid, null);
                    Assert.True(Solvable(Grid.indexes), string.Join(",", Grid.indexes));
                    Assert.Contains(Enumerable.Range(0, 15), i => Grid.tiles[i].index != i);
                }
                app.Run("wait 0.6");
                Assert.DoesNotContain("Image_", app.Show(End));
                // One move from the picture: tile 14 on the last place, the gap before it.
                for (int i = 0; i < 16; i++) Grid.indexes[i] = i < 14 ? i : 29 - i;
                // The layout is written directly into indexes, then tile indexes and positions are
                // set to match. UpdateInverIndexes and UpdateStatus are called around that, and no
                // end image may appear yet.
                Grid.UpdateInverIndexes();
                for (int i = 0; i < 15; i++)
                {
                    Grid.tiles[i].index = Grid.indexes[i];
                    Grid.tiles[i].transform.position = Grid.posistions[Grid.indexes[i]].position;
                }
                Grid.UpdateStatus();
                Assert.DoesNotContain("Image_", app.Show(End));
                // Tile 11 is on place 11, the right end of row 2, while the gap is on place 14 in
                // row 3, column 2; they are not neighbours, so nothing moves.
                ClickTile(app, 11);   // not beside the gap
                ClickTile(app, 14);
                Assert.True(Grid.posistions[14].position == Grid.tiles[14].transform.position);
                app.Run("wait 0.5");
                string end = app.Show(End);
                // Sliding tile 14 home completes the picture. The end panel shows the pass image
                // and no score.
                Assert.Contains("Image_PassLevel", end);
                Assert.DoesNotContain("CurrentScore", end);
            }
        }
        #endregion

        #region AlphabetBoard
        /// <summary>One drag over the letter's points (names P1..P5, or "bg" for the background beside it).</summary>
        static void Drag(App app, Transform letter, params string[] points)
        {
            // The first point gets a press and the rest plain moves; the release goes where the
            // last point was. "bg" stands for the world point (4, 0, 0) beside the letter.
            Vector3 at = Vector3.zero;
            for (int i = 0; i < points.Length; i++)
            {
                at = points[i] == "bg" ? new Vector3(4f, 0f, 0f) : letter.Find(points[i]).position;
                app.Run(Mouse(at, i == 0 ? "down" : ""));
            }
            app.Run(Mouse(at, "up"));
        }

        static Alphabet_TracingPart[] Parts(Transform letter) => letter.GetComponents<Alphabet_TracingPart>();

        [Fact]
        public void AlphabetBoardTracesTheChosenNumberAndEndsWithTheWinTitle()
        {
            using (App app = Open("AlphabetBoard"))
            {
                // Difficulty index 1 offers only the number picker, with no Alphabet list, and
                // picking 9 removes the picker.
                app.Run(Choose("SkinsDropdown", 1));
                app.Run(Choose("DifficultyDropdown", 1));
                app.Run(Start);
                Assert.Throws<ArgumentException>(() => app.Session.Find("AlphabetBoard/Picker/Alphabet"));
                Assert.Contains("9 [button]", app.Show("AlphabetBoard/Picker/Number"));
                app.Run("click AlphabetBoard/Picker/Number/9");
                Assert.Throws<ArgumentException>(() => app.Session.Find("AlphabetBoard/Picker"));
                string board = app.Show("NumberObj");
                // Only the chosen number is placed on the board, with the picture of the chosen
                // skin.
                Assert.Contains("9 <general_1_9>", board);   // the second style's picture
                Assert.DoesNotContain("8 <", board);   // no other number on the board
                Transform nine = GameObject.Find("NumberObj").transform.Find("9");
                // P1 to P3 complete the first tracing part. P4 to P5 finish the number, which
                // shows the pass image.
                Drag(app, nine, "P1", "P2", "P3");
                Assert.True(Parts(nine)[0].succeded);
                Assert.DoesNotContain("Image_", app.Show(End));
                Drag(app, nine, "P4", "P5");
                Assert.Contains("Image_PassLevel", app.Show(End));
            }
        }

        [Fact]
        public void AlphabetTracingKeepsOnlyStrokesInOrderAndMovesToTheNextLetter()
        {
            using (App app = Open("AlphabetBoard"))
            {
                app.Run(Start);
                app.Run("click AlphabetBoard/Picker/Alphabet/Y");
                Transform y = GameObject.Find("AlphabetObj").transform.Find("Y");
                Assert.Contains("Y <letter_Y>", app.Show("AlphabetObj"));
                // A wrong start, the second stroke first, a skipped point, a stroke that leaves the letter: each is undone.
                foreach (string[] drag in new[] { new[] { "P2", "P3" }, new[] { "P4", "P5" }, new[] { "P1", "P3" }, new[] { "P1", "P2", "bg", "P3" } })
                {
                    Drag(app, y, drag);
                    Assert.DoesNotContain(Parts(y), p => p.succeded);
                    Assert.Null(GameObject.Find("Line(Clone)"));
                }
                // The right first stroke keeps its line, and the line holds more positions than
                // the three points dragged.
                Drag(app, y, "P1", "P2", "P3");
                Assert.True(Parts(y)[0].succeded);
                LineRenderer line = GameObject.Find("Line(Clone)").GetComponent<LineRenderer>();
                Assert.True(line.positionCount > 3);   // smoothed from the drawn points
                // Finishing Y disables the line and replaces Y on the board with the next letter,
                // Z, without ending the game.
                Drag(app, y, "P4", "P5");
                Assert.False(line.enabled);
                string board = app.Show("AlphabetObj");
                Assert.Contains("Z <letter_Z>", board);
                Assert.DoesNotContain("Y", board);
                Assert.DoesNotContain("Image_", app.Show(End));
            }
        }
        #endregion
    }
}
