/*
 * Drives two games opened as lessons through the App harness and checks what the player sees. Open
 * sets the plan's course time, opens the lesson, closes the help dialog and clears earlier errors.
 * The Zootopia helpers feed screen-space mouse events, one frame apart, to drag the loose piece
 * onto the player piece until the manager's progress changes. The QuantitativeHyperopia helpers
 * pick dropdown options, confirm, and read the drill's tip text and optotype size. Dispose resets
 * a static lesson index so that tests don't share it.
 */
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Program.Tests
{
    /// <summary>Zootopia and QuantitativeHyperopia, each opened as a lesson.</summary>
    public class ZootopiaHyperopiaTests : IDisposable
    {
        const string Config = "QuantitativeHyperopia/ConfigPanel/BG/";
        const string Drill = "QuantitativeHyperopia/DrillPanel/";

        /// <summary>The game's lesson (10 minutes), with the lesson bar's help dialog closed.</summary>
        static App Open(string game)
        {
            App app = new App(scene: null);
            // Written into the first round's second entry of the stored plan before OpenLesson is
            // called.
            app.Store.Plan["rounds"][0][1]["courseTime"] = "600";
            app.OpenLesson(game);
            app.Run("click LessonCanvas/TipFramePanel/GameControl/Button_Close");
            app.Errors.Clear();   // the home page's own, before the lesson
            return app;
        }

        public void Dispose()
        {
            // CurIndex is static and outlives each App, so it goes back to -1 after every test.
            GameControlPanel.CurIndex = -1;
        }

        #region Zootopia
        /// <summary>
        /// Looked up anew on each use, so after the scene reloads it returns the new manager rather
        /// than the old one.
        /// </summary>
        static ZootopiaGameManager Zoo => Object.FindObjectOfType<ZootopiaGameManager>();

        static void Mouse(App app, Vector3 world, string state = null)
        {
            // The session takes mouse positions in screen pixels, so the world position goes
            // through the main camera, and each event gets its own frame of about 0.017 s.
            Vector3 s = Camera.main.WorldToScreenPoint(world);
            app.Session.Mouse(s.x, s.y, state);
            app.Run("wait 0.017");
        }

        /// <summary>Drags the piece onto the (maybe moving) player piece, following it, until the match counts.</summary>
        static void Match(App app)
        {
            ZootopiaGameManager zoo = Zoo;
            // Progress is the sprite index plus 100 per level count, so a match that changes
            // either one ends the loop.
            int before = zoo.spritesIndex + 100 * zoo.CurrentlevelCount;
            // The whole drag is retried because the player piece may move away during it; after 20
            // tries the test fails.
            for (int tries = 0; zoo.spritesIndex + 100 * zoo.CurrentlevelCount == before; tries++)
            {
                Assert.True(tries < 20, "no match");
                Mouse(app, zoo.zootopiaMove.transform.position, "down");
                // Three moves toward the player's current position keep up with it if it wanders.
                for (int i = 0; i < 3; i++) Mouse(app, zoo.zootopiaPlayer.transform.position);
                Mouse(app, zoo.zootopiaPlayer.transform.position, "up");
                // Gives the match up to three more frames to register before another drag is
                // tried.
                for (int i = 0; i < 3 && zoo.spritesIndex + 100 * zoo.CurrentlevelCount == before; i++) app.Run("wait 0.017");
            }
        }

        /// <summary>
        /// The pieces are apart when the world bounds of their box colliders don't overlap, which
        /// is how a fresh placement is checked not to start on a match.
        /// </summary>
        static bool Apart(ZootopiaGameManager zoo) => !zoo.zootopiaMove.GetComponent<BoxCollider>().bounds.Intersects(zoo.zootopiaPlayer.GetComponent<BoxCollider>().bounds);

        [Fact]
        public void ZootopiaDraggingThePieceOntoItsMatchShowsTheNextPicturePlaysASoundAndPlacesThemAnew()
        {
            using (App app = Open("Zootopia"))
            {
                ZootopiaGameManager zoo = Zoo;
                Assert.True(Apart(zoo));
                Assert.Contains("第1关", app.Show("ZootopiaCanvas"));
                // Dropping it beside the player piece counts nothing.
                Mouse(app, zoo.zootopiaMove.transform.position, "down");
                // Three world units to the right of the player piece, so the drop misses it.
                Mouse(app, zoo.zootopiaPlayer.transform.position + new Vector3(3, 0, 0));
                Mouse(app, zoo.zootopiaPlayer.transform.position + new Vector3(3, 0, 0), "up");
                app.Run("wait 0.2");
                // The sprite still has its starting name, so the miss showed no picture.
                Assert.Equal("animal", zoo.zootopiaPlayer.sprite.sprite.name);
                Vector3 player = zoo.zootopiaPlayer.transform.position;
                Match(app);
                Assert.Equal("animal_0", zoo.zootopiaPlayer.sprite.sprite.name);
                Assert.StartsWith("animal_sound_", AudioSource.LastClipAtPoint.name);
                // After a match the player piece sits somewhere new.
                Assert.NotEqual(player, zoo.zootopiaPlayer.transform.position);
                // The wait lets the new placement settle before the overlap check.
                app.Run("wait 0.2");
                Assert.True(Apart(zoo));
                Match(app);
                Assert.Equal("animal_1", zoo.zootopiaPlayer.sprite.sprite.name);
                Assert.DoesNotContain(app.Errors, e => e.Contains("Exception"));
            }
        }

        [Fact]
        public void ZootopiaShrinksEverySixMatchesRaisesTheStageEveryElevenShrinksAndRestartsAtTheThird()
        {
            using (App app = Open("Zootopia"))
            {
                ZootopiaGameManager zoo = Zoo;
                for (int i = 0; i < 5; i++) Match(app);
                // Five matches leave the scale unchanged, and the sixth scales both pieces to 0.9.
                Assert.Equal(Vector3.one, zoo.zootopiaPlayer.transform.localScale);
                Match(app);
                Assert.Equal(0.9f, zoo.zootopiaPlayer.transform.localScale.x, 3);
                Assert.Equal(0.9f, zoo.zootopiaMove.transform.localScale.x, 3);
                Assert.Contains("第2关", app.Show("ZootopiaCanvas"));
                // The picture count carries on across the shrink: the sixth match shows animal_5.
                Assert.Equal("animal_5", zoo.zootopiaPlayer.sprite.sprite.name);
                Match(app);
                Assert.Equal("animal_6", zoo.zootopiaPlayer.sprite.sprite.name);
                // Matches 8 to 65, making 65 in all: ten shrinks at matches 6, 12 ... 60, so the
                // scale is 0.9 to the tenth, about 0.349, and the stage is still 0.
                for (int i = 7; i < 65; i++) Match(app);
                Assert.Equal(0, zoo.Currentlevel);
                Assert.Equal(Mathf.Pow(0.9f, 10), zoo.zootopiaPlayer.transform.localScale.x, 3);
                // The 66th match: full size again, stage 1, the player piece starts to wander and the piece stays put.
                Match(app);
                Assert.Equal(1, zoo.Currentlevel);
                Assert.Equal(Vector3.one, zoo.zootopiaMove.transform.localScale);
                Assert.Contains("第12关", app.Show("ZootopiaCanvas"));
                Vector3 move = zoo.zootopiaMove.transform.position, player = zoo.zootopiaPlayer.transform.position;
                // A second of play shows the stage-1 behaviour: the loose piece stays still while
                // the player piece moves.
                app.Run("wait 1");
                Assert.Equal(move, zoo.zootopiaMove.transform.position);
                Assert.NotEqual(player, zoo.zootopiaPlayer.transform.position);
                // Another 66 matches reach stage 2, where the player piece's animator is on.
                for (int i = 0; i < 66; i++) Match(app);
                Assert.Equal(2, zoo.Currentlevel);
                Assert.True(zoo.zootopiaPlayer.animator.enabled);
                for (int i = 0; i < 65; i++) Match(app);
                // Until the last of stage 2's 66 matches the same manager is still in place.
                Assert.Same(zoo, Zoo);
                Match(app);
                // After the final match the scene reloads, which a second of play lets finish.
                app.Run("wait 1");
                Assert.Equal("Zootopia", app.Scene);
                Assert.NotSame(zoo, Zoo);
                Assert.Equal(0, Zoo.Currentlevel);
                Assert.Contains("第1关", app.Show("ZootopiaCanvas"));
                Assert.DoesNotContain(app.Errors, e => e.Contains("Exception"));
            }
        }
        #endregion

        #region QuantitativeHyperopia
        /// <summary>
        /// The drill's single optotype image, whose sizeDelta is its drawn size in pixels.
        /// </summary>
        static RectTransform Optotype => GameObject.Find(Drill + "OnlyImage").GetComponent<RectTransform>();

        static string Tip(App app) => app.Show(Drill + "Text_Tip");

        /// <summary>
        /// The numbers are dropdown option indexes, given in the order chart, distance, start
        /// level, end level, and then confirmed.
        /// </summary>
        static void Configure(App app, int chart, int distance, int start, int end)
        {
            app.Run("choose " + Config + "Dropdowns/VersionDropdown/Dropdown " + chart);
            app.Run("choose " + Config + "Dropdowns/DistanceDropdown/Dropdown " + distance);
            app.Run("choose " + Config + "Dropdowns/StartPlanDropdown/Dropdown " + start);
            app.Run("choose " + Config + "Dropdowns/EndPlanDropdown/Dropdown " + end);
            app.Run("click " + Config + "But_Affirm");
        }

        [Fact]
        public void QuantitativeHyperopiaDrillsTheChosenChartAtTheAcuitySizeStepsOnByItselfOrByHandAndGoesBack()
        {
            using (App app = Open("QuantitativeHyperopia"))
            {
                string config = app.Show("QuantitativeHyperopia/ConfigPanel");
                foreach (string chart in new[] { "标准", "图形", "水果", "字母数字", "C字表", "凹字表" }) Assert.Contains(chart, config);
                // The drill panel doesn't exist until the configuration is confirmed.
                Assert.Null(GameObject.Find(Drill.TrimEnd('/')));
                Configure(app, 4, 1, 10, 11);   // C chart, 2 m, 1.0 to 1.2
                Assert.Contains("请保持二米距离", app.Show(Drill + "Title"));
                Assert.Contains("图片序号：1   目前视力：1.0（5.0）", Tip(app));
                Assert.StartsWith("ctable_", Optotype.GetComponent<Image>().sprite.name);
                // 86.67 px is GetEyeSizeTexture(10, 1), the 1.0 size at 2 m checked in the next
                // test, and the optotype is square.
                Assert.Equal(86.67f, Optotype.sizeDelta.x, 1);
                Assert.Equal(Optotype.sizeDelta.x, Optotype.sizeDelta.y);
                // Not the standard chart: 5 s a picture.
                app.Run("wait 4.5");
                Assert.Contains("图片序号：1 ", Tip(app));
                app.Run("wait 0.5");
                Assert.Contains("图片序号：2 ", Tip(app));
                // By hand: the down button steps on, the up one back; time no longer does.
                app.Run("click " + Drill + "But_Self");
                Assert.Contains("手动", app.Show(Drill + "But_Self"));
                app.Run("click " + Drill + "But_Down");
                Assert.Contains("图片序号：3 ", Tip(app));
                // Six seconds is longer than the 5 s step, yet manual mode stays on picture 3.
                app.Run("wait 6");
                Assert.Contains("图片序号：3 ", Tip(app));
                app.Run("click " + Drill + "But_Top");
                Assert.Contains("图片序号：2 ", Tip(app));
                // Back removes the drill panel and brings the configuration's confirm button back.
                app.Run("click " + Drill + "But_Back");
                Assert.Null(GameObject.Find(Drill.TrimEnd('/')));
                Assert.NotNull(GameObject.Find(Config + "But_Affirm"));
                // The standard chart at 1 m: 3 s a picture, in automatic mode again.
                Configure(app, 0, 0, 0, 0);
                Assert.Contains("请保持一米距离", app.Show(Drill + "Title"));
                Assert.Contains("自动", app.Show(Drill + "But_Self"));
                Assert.StartsWith("standard_", Optotype.GetComponent<Image>().sprite.name);
                // Just over the 3 s step of the standard chart.
                app.Run("wait 3.1");
                Assert.Contains("图片序号：2 ", Tip(app));
                Assert.DoesNotContain(app.Errors, e => e.Contains("Exception"));
            }
        }

        [Fact]
        public void QuantitativeHyperopiaSizesByTheVisualAngleStepsThroughTheLevelsAndRefusesAStartAboveTheEnd()
        {
            // 1300 x (d tan(1'/V) 5) / (300 tan(10') 5): 1.0 at 2 m about 86.7 px, 0.1 ten times that, half at 1 m.
            Assert.Equal(86.67f, QuantitativeHyperopia_Tool.GetEyeSizeTexture(10, 1), 1);
            // Level 0, the 0.1 acuity, comes out ten times the size of level 10.
            Assert.Equal(866.7f, QuantitativeHyperopia_Tool.GetEyeSizeTexture(0, 1), 0);
            // Distance index 0 is 1 m, half of 2 m, and index 2 is 3 m, 1.5 times, giving 130 px.
            Assert.Equal(43.33f, QuantitativeHyperopia_Tool.GetEyeSizeTexture(10, 0), 1);
            Assert.Equal(130f, QuantitativeHyperopia_Tool.GetEyeSizeTexture(10, 2), 1);
            // At 3 m, level 12 comes out at the same 86.67 px as level 10 at 2 m.
            Assert.Equal(86.67f, QuantitativeHyperopia_Tool.GetEyeSizeTexture(12, 2), 1);
            using (App app = Open("QuantitativeHyperopia"))
            {
                // A start level above the end level is refused: no drill opens and a tip is shown
                // instead.
                Configure(app, 3, 2, 5, 4);
                Assert.Null(GameObject.Find(Drill.TrimEnd('/')));
                Assert.Contains("开始视力不能高于结束视力", app.Show(Config + "Text_Tip"));
                // The tip is gone again within a second.
                app.Run("wait 1");
                Assert.Null(GameObject.Find(Config + "Text_Tip"));
                // 0.8 to 1.0 at 3 m: five pictures at 0.8, then six at 1.0, then back to 0.8.
                Configure(app, 3, 2, 9, 10);
                app.Run("click " + Drill + "But_Self");
                float size = QuantitativeHyperopia_Tool.GetEyeSizeTexture(9, 2);
                Assert.Equal(size, Optotype.sizeDelta.x, 2);
                // Four clicks reach picture 5, the last one at 0.8.
                for (int i = 1; i < 5; i++) app.Run("click " + Drill + "But_Down");
                Assert.Contains("图片序号：5   目前视力：0.8（4.9）", Tip(app));
                app.Run("click " + Drill + "But_Down");
                Assert.Contains("图片序号：1   目前视力：1.0（5.0）", Tip(app));
                Assert.Equal(QuantitativeHyperopia_Tool.GetEyeSizeTexture(10, 2), Optotype.sizeDelta.x, 2);
                // Six different sprite names over the six pictures at 1.0, so no picture repeats
                // within the level.
                var shown = new HashSet<string> { Optotype.GetComponent<Image>().sprite.name };
                for (int i = 1; i < 6; i++)
                {
                    app.Run("click " + Drill + "But_Down");
                    shown.Add(Optotype.GetComponent<Image>().sprite.name);
                }
                Assert.Equal(6, shown.Count);
                Assert.Contains("图片序号：6   目前视力：1.0（5.0）", Tip(app));
                // One step past the end level's last picture wraps around to the start level at
                // its first picture and its size.
                app.Run("click " + Drill + "But_Down");
                Assert.Contains("图片序号：1   目前视力：0.8（4.9）", Tip(app));
                Assert.Equal(size, Optotype.sizeDelta.x, 2);
                // Back before the first picture: the level below wraps to the end one, on its last picture.
                app.Run("click " + Drill + "But_Top");
                Assert.Contains("图片序号：6   目前视力：1.0（5.0）", Tip(app));
                Assert.DoesNotContain(app.Errors, e => e.Contains("Exception"));
            }
        }
        #endregion
    }
}
