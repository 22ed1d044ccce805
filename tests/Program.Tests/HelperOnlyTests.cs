/*
 * Drives the scenes and helper scripts of several mini-games through the App host and checks what
 * they leave behind: UI text, animator flags, shader globals, captured textures and the error
 * list. Open builds an App, sets the lesson length, runs an optional setup hook, opens the named
 * game as a lesson, closes its tip dialog and clears the errors, so each test sees only the
 * lesson's own. xUnit makes a new instance per test and calls Dispose after each one, which resets
 * two static fields so the next test starts from the same values. Some tests use reflection to
 * reach private static fields.
 */
using System.Reflection;
using TeldaVel.DrawingAndColoring.Logic;
using UnityEngine;
using UnityEngine.UI;
using WellaZo;
using Object = UnityEngine.Object;

namespace Program.Tests
{
    /// <summary>The scenes whose only code is helpers, each opened as a lesson, and the loose helpers where a game starts them.</summary>
    public class HelperOnlyTests : IDisposable
    {
        /// <summary>The game's lesson (10 minutes), its help dialog (which pauses the game) closed; before runs after the prefs are cleared.</summary>
        static App Open(string game, Action before = null)
        {
            // IsMain is static, so it is set here and not inherited from whatever ran before.
            UGUICommonControl.IsMain = true;
            App app = new App(scene: null);
            // The plan's first round, second entry, gets courseTime "600" seconds. It is written
            // before OpenLesson so the lesson reads it when it starts.
            app.Store.Plan["rounds"][0][1]["courseTime"] = "600";
            // The hook runs after the App is fresh but before the lesson opens, so prefs it writes
            // (saved stars, coins) are the ones the game reads on start.
            before?.Invoke();
            app.OpenLesson(game);
            // Without this click, every later wait would run against a paused game.
            app.Run("click LessonCanvas/TipFramePanel/GameControl/Button_Close");
            app.Errors.Clear();   // the home page's own, before the lesson
            return app;
        }

        /// <summary>
        /// Puts both statics back to the values Open and a new lesson expect, so test order does
        /// not matter.
        /// </summary>
        public void Dispose()
        {
            UGUICommonControl.IsMain = true;
            GameControlPanel.CurIndex = -1;
        }

        /// <summary>A global shader float as the engine stand-in keeps it.</summary>
        static float Global(string name) => ((Dictionary<string, float>)typeof(Shader).GetField("globalFloats", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))[name];

        /// <summary>
        /// Each InlineData runs as its own test. A scene with no components of its own passes when
        /// its name matches after trimming, a GameControlPanel sits under LessonCanvas, and one
        /// second of play logs no error.
        /// </summary>
        [Theory]
        [InlineData("OneLineSelection")]
        [InlineData("bl_Menu")]
        public void SceneWithNoComponentsOpensAsALessonWithItsControlBar(string game)
        {
            using (App app = Open(game))
            {
                Assert.Equal(game, app.Scene.Trim());
                Assert.Contains("GameControlPanel", app.Show("LessonCanvas"));
                app.Run("wait 1");
                Assert.Empty(app.Errors);
            }
        }

        /// <summary>
        /// Needs no App. GetGridManger must return the same instance on both calls.
        /// </summary>
        [Fact]
        public void OneLineGridPlacesTenCellsARowFromTheTopLeft()
        {
            OneLine_GridManager grid = OneLine_GridManager.GetGridManger();
            Assert.Same(grid, OneLine_GridManager.GetGridManger());
            // Column 1 sits at x -2 and column 0 at -3 + 1/3 ≈ -2.667, so columns are 2/3 apart
            // and cell 10 lands left of cell 1.
            Vector3 first = grid.GetPosForGrid(1), tenth = grid.GetPosForGrid(10), next = grid.GetPosForGrid(11);
            Assert.Equal(-2f, first.x, 4);
            Assert.Equal(3.7f, first.y, 4);
            Assert.Equal(-3f + 1f / 3f, tenth.x, 4);   // 10 % 10 is column 0, still the first row
            Assert.Equal(3.7f, tenth.y, 4);
            Assert.Equal(first.x, next.x, 4);
            // The row step is 0.7 * 6 / 9 ≈ 0.467. Cell 11 shares cell 1's x one row lower (y ≈
            // 3.233), so cells 1 to 10 form the top row.
            Assert.Equal(3.7f - 0.7f * 6f / 9f, next.y, 4);
        }

        [Fact]
        public void DrawingHelpersSwitchTheCanvasReadTheShapeIdAndShowSelections()
        {
            using (App app = Open("DrawingAndColoring"))
            {
                DrawingAndColoring_ShapesManager shapes = Object.FindObjectOfType<DrawingAndColoring_ShapesManager>();
                Assert.Same(shapes, DrawingAndColoring_ShapesManager.instance);
                Assert.Equal(0, shapes.lastSelectedShape);
                // The copy checks the singleton guard. Unity's overloaded == reports a destroyed
                // object as null, hence copy == null rather than Assert.Null, and the instance
                // stays the first manager.
                GameObject copy = Object.Instantiate(shapes.gameObject);
                app.Run("wait 0.1");
                Assert.True(copy == null, "a second manager removes itself");
                Assert.Same(shapes, DrawingAndColoring_ShapesManager.instance);

                GameObject canvas = GameObject.Find("DrawingCanvas");
                Assert.Equal(RenderMode.WorldSpace, canvas.GetComponent<Canvas>().renderMode);
                Assert.Equal(new Vector2(100, 100), ((RectTransform)canvas.transform).sizeDelta);
                // The table shape under the canvas carries ID 3.
                Assert.Equal(3, canvas.GetComponentInChildren<DrawingAndColoring_TableShape>().ID);

                const string Thickness = "send DrawingCanvas/Thickness/Thickness-0 ";
                Image brush = canvas.transform.Find("Thickness/Thickness-0").GetComponent<Image>();
                // On a thickness brush, EnableSelection leaves its Image alpha at 0.5 and
                // DisableSelection puts it back to 1.
                app.Run(Thickness + "EnableSelection");
                Assert.Equal(0.5f, brush.color.a);
                app.Run(Thickness + "DisableSelection");
                Assert.Equal(1f, brush.color.a);

                Animator tool = canvas.transform.Find("Tools/Pencil").GetComponent<Animator>();
                // On a tool, the same two messages toggle the animator's RunScale bool instead of
                // the colour.
                app.Run("send DrawingCanvas/Tools/Pencil EnableSelection");
                Assert.True(tool.GetBool("RunScale"));
                app.Run("send DrawingCanvas/Tools/Pencil DisableSelection");
                Assert.False(tool.GetBool("RunScale"));

                GameObject white = canvas.transform.Find("WhiteArea").gameObject;
                Animator area = white.GetComponent<Animator>();
                Assert.False(area.GetBool("Running"));
                // Show is static and sets Running on the WhiteArea animator. Turning the object
                // off and on clears it again.
                DrawingAndColoring_WhiteArea.Show();
                Assert.True(area.GetBool("Running"));
                white.SetActive(false);
                white.SetActive(true);
                Assert.False(area.GetBool("Running"));   // hidden again each time it is enabled
                Assert.Empty(app.Errors);
            }
        }

        [Fact]
        public void CurveControllerEasesTheShaderCurvatureTowardTargetsThatFlipOnTimersAndRollsTheCamera()
        {
            using (App app = Open("NeonDrift"))
            {
                CurveController curve = CurveController.Static;
                // Read straight after opening: _Dist is 5 and both curvatures are still near their
                // start values.
                Assert.Equal(5f, Global("_Dist"));
                Assert.InRange(Global("_CurvatureX"), 0.002f, 0.0025f);   // from startX
                Assert.InRange(Global("_CurvatureY"), -0.0015f, -0.001f);   // from startY
                app.Run("wait 5");
                Assert.InRange(Global("_CurvatureX"), 0.0036f, 0.004f);   // most of the way to EndX
                Assert.InRange(Global("_CurvatureY"), -0.003f, -0.0026f);   // and to -EndY
                // The camera's roll follows the curvature: z in degrees equals _CurvatureX * 2000,
                // compared at zero decimals. DeltaAngle maps eulerAngles from 0..360 into
                // -180..180 so a negative roll compares correctly. For example, 0.0038 gives 7.6
                // degrees, and both round to 8.
                Assert.Equal(Global("_CurvatureX") * 2000f, Mathf.DeltaAngle(0f, Camera.main.transform.eulerAngles.z), 0);
                app.Run("wait 5.1");
                Assert.Equal(0.003f, curve.TargetY);   // flipped after TimeToChange
                Assert.Equal(0.004f, curve.TargetX);
                // Thirty more seconds bring the total to about 40.1 s, and TargetX is now
                // negative. Five seconds later the eased _CurvatureX has crossed below zero.
                app.Run("wait 30");
                Assert.Equal(-0.004f, curve.TargetX);   // after four times that
                app.Run("wait 5");
                Assert.True(Global("_CurvatureX") < 0f);
                Assert.Empty(app.Errors);
            }
        }

        [Fact]
        public void ScreenshotSharerCapturesTheScreenWhenThePlayerDies()
        {
            using (App app = Open("NeonDrift"))
            {
                RAC_ScreenshotSharer sharer = RAC_ScreenshotSharer.Instance;
                Assert.Same(Object.FindObjectOfType<RAC_ScreenshotSharer>(), sharer);
                Assert.Null(sharer.CapturedScreenshot);
                // The racing player that raises the event is not in the first commit: raise it as it would.
                Action died = () => ((Action)typeof(RAC_PlayerController).GetField("PlayerDied", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))?.Invoke();
                // Reads the private static PlayerDied delegate by reflection and invokes it. The
                // ?. means nothing happens while no handler is attached.
                died();
                app.Run("wait 0.1");
                Texture2D shot = sharer.CapturedScreenshot;
                Assert.NotNull(shot);
                // The texture matches the screen size. Afterwards neither the main camera's target
                // texture nor RenderTexture.active is left set.
                Assert.Equal(Screen.width, shot.width);
                Assert.Equal(Screen.height, shot.height);
                Assert.Null(Camera.main.targetTexture);
                Assert.Null(RenderTexture.active);
                died();
                app.Run("wait 0.1");
                Assert.Same(shot, sharer.CapturedScreenshot);   // the first capture's texture is reused

                // Same singleton guard as the shapes manager: the copy is gone after one short
                // wait.
                GameObject copy = Object.Instantiate(sharer.gameObject);
                app.Run("wait 0.1");
                Assert.True(copy == null, "a second sharer removes itself");
                // Once deactivated, the sharer must not react, and the third call must log no
                // error.
                sharer.gameObject.SetActive(false);
                died();   // no longer listening
                app.Run("wait 0.1");
                Assert.Empty(app.Errors);
            }
        }

        [Fact]
        public void BasketballUiShowsTheSavedStarsAndTheModeTitle()
        {
            // Seven stars are written before the lesson starts, so the first render shows 7.
            using (App app = Open("BKBGame", () => PlayerPrefs.SetInt("BKBSavedStars", 7)))
            {
                Assert.Contains("stars \"7\"", app.Show("BKBCanvas"));
                Assert.Contains("gameMode \"开心篮球 · 标准模式\"", app.Show("BKBCanvas"));
                string[] titles = { "开心篮球 · 滑动模式", "开心篮球 · 挑战模式", "开心篮球" };
                // Modes 1 to 3, cast to BKBPlayMode, map to titles[mode - 1]. The standard-mode
                // title is what shows at start.
                for (int mode = 1; mode <= 3; mode++)
                {
                    BKBBasketManager.Instance.Mode = (BKBBasketManager.BKBPlayMode)mode;
                    app.Run("wait 0.05");
                    Assert.Contains("gameMode \"" + titles[mode - 1] + "\"", app.Show("BKBCanvas"));
                }
                // Changing the pref mid-lesson shows 12 after 0.05 s, so the UI picks up pref
                // changes while running.
                PlayerPrefs.SetInt("BKBSavedStars", 12);
                app.Run("wait 0.05");
                Assert.Contains("stars \"12\"", app.Show("BKBCanvas"));
                Assert.Empty(app.Errors);
            }
        }

        [Fact]
        public void BallBlasterCoinCounterShowsTheKeptCoinsInThousands()
        {
            // 2500 coins show as 2500 / 1000 = 2.5 with a K suffix.
            using (App app = Open("BallBlaster", () => PlayerPrefs.SetInt("BallBlaster_CoinsCount", 2500)))
            {
                Assert.Contains("Text_Coins \"2.5K\"", app.Show("BallCanvas"));
            }
        }

        [Fact]
        public void TunnelShotPlaysItsSoundAndItsFlashesGoAfterTheirTime()
        {
            using (App app = Open("Plane_main"))
            {
                // The Play button starts the game before any input counts.
                app.Run("click PlaneCanvas/Button_Play");
                AudioSource sound = GameObject.FindWithTag("gameManage").GetComponent<AudioSource>();
                // Space is held until the sound gets a clip, for at most 60 steps of 0.017 s
                // (about one second).
                Input.SetKey(KeyCode.Space, true);
                for (int i = 0; sound.clip == null && i < 60; i++) app.Run("wait 0.017");
                Input.SetKey(KeyCode.Space, false);
                Assert.Equal("fire", sound.clip.name);   // Resources sounds/fire
                Assert.True(sound.isPlaying);
                // Counts existTime objects whose name begins with "fire". One shot leaves two.
                int flashes() => Object.FindObjectsOfType<existTime>().Count(e => e.name.StartsWith("fire"));
                Assert.Equal(2, flashes());
                // The flashes survive 1.9 s and are gone by 2.1 s, which bounds their lifetime.
                app.Run("wait 1.9");
                Assert.Equal(2, flashes());
                app.Run("wait 0.2");
                Assert.Equal(0, flashes());
            }
        }
    }
}
