/*
 * Drives the BrainGames lesson through the App harness by clicking UI paths, waiting, and reading
 * the text tree that Show renders. It checks the menus, the level locks and stars saved in
 * PlayerPrefs, the training, countdown and time-bar flow, and how each game checks answers.
 * Helpers look up the game manager and read the button labels and the task text. They pick an
 * answer either by solving the shown arithmetic or by reading the manager's own correct answer.
 * Each test starts from Open, and Dispose resets GameControlPanel.CurIndex afterwards. The last
 * test skips the UI: it builds each game's level and task-creator objects by reflection and
 * recomputes every task's result from their fields.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Program.Tests
{
    /// <summary>BrainGames: thirteen quizzes with levels, stars and saved progress, opened as a lesson.</summary>
    public class BrainGamesTests : IDisposable
    {
        /// <summary>
        /// Path prefixes; Game and Levels sit under G, and Back is the level list's back button,
        /// shared by several navigations.
        /// </summary>
        const string G = "BrainGames/", Game = G + "GameScreen/", Levels = G + "LevelSelect/LevelsList/", Back = G + "LevelSelect/Button_Back";
        /// <summary>
        /// Button suffixes in the order Labels reads them; Press scans them to find which button
        /// carries a given label.
        /// </summary>
        static readonly string[] Sides = { "Left", "Right", "Up", "Down" };
        /// <summary>
        /// Display names in menu order; Key turns each into the button suffix, the PlayerPrefs key
        /// part and the type-name part used by reflection.
        /// </summary>
        static readonly string[] Names = { "Calculation", "Choose a symbol", "Choose a number", "Counting pictures", "Moving numbers", "Flashing numbers",
            "Colorful numbers", "Shining numbers", "Min and Max", "Group counting", "Three numbers", "Equation", "Choose 2 symbols" };
        /// <summary>
        /// Games whose task appears on a screen other than SimpleScreen; games not listed fall back
        /// to SimpleScreen at the GetValueOrDefault call below.
        /// </summary>
        static readonly Dictionary<string, string> Screens = new() { ["CountingPictures"] = "TwoMatrix3x4AndTextSymbolScreen", ["MovingNumbers"] = "MovingNumberScreen",
            ["ColorfulNumbers"] = "Matrix_6x4_Txt", ["ShiningNumbers"] = "Matrix3x3", ["MinAndMax"] = "Cross", ["GroupCounting"] = "Matrix6x6" };

        /// <summary>"Choose a symbol" -> "ChooseASymbol": the buttons' and saved keys' name.</summary>
        static string Key(string name) => string.Concat(name.Split(' ').Select(w => char.ToUpper(w[0]) + w.Substring(1)));

        /// <summary>
        /// CurIndex is static, so it outlives each App; resetting it to -1 keeps one test's lesson
        /// state out of the next.
        /// </summary>
        public void Dispose() { GameControlPanel.CurIndex = -1; }

        /// <summary>The lesson, with the lesson bar's help dialog (which pauses the game) closed.</summary>
        static App Open()
        {
            // No scene is given; OpenLesson loads the BrainGames lesson itself.
            App app = new App(scene: null);
            app.OpenLesson("BrainGames");
            // Closes the lesson bar's help dialog so the game is not left paused.
            app.Run("click LessonCanvas/TipFramePanel/GameControl/Button_Close");
            // Drops errors logged while opening, so a test's Assert.Empty(app.Errors) sees only
            // errors from its own steps.
            app.Errors.Clear();
            return app;
        }

        /// <summary>
        /// Each path runs as its own click command, in the given order, so multi-step navigations
        /// happen one screen at a time.
        /// </summary>
        static void Click(App app, params string[] paths) { foreach (string p in paths) app.Run("click " + p); }
        /// <summary>
        /// Looked up fresh on each use, so it follows a new manager after Session.Start reloads the
        /// lesson.
        /// </summary>
        static BrainGamesGameManager Gm => UnityEngine.Object.FindObjectOfType<BrainGamesGameManager>();
        /// <summary>
        /// The label is the Text found among the button's children.
        /// </summary>
        static string Label(App app, string side) => app.Session.Find(Game + "Buttons/Button_" + side).GetComponentInChildren<Text>().text;
        static string[] Labels(App app) => Sides.Select(s => Label(app, s)).ToArray();
        static string Task(App app) => app.Session.Find(Game + "Screens/SimpleScreen/Text").GetComponent<Text>().text;
        /// <summary>
        /// Turns the "[ ]" blank into "_" so it stays one word; for example "[ ] + [ ] = 9" becomes
        /// "_", "+", "_", "=", "9", putting the operator at index 1 and the result at index 4.
        /// </summary>
        static string[] Words(App app) => Task(app).Replace("[ ]", "_").Split(' ');
        static string Counter(App app) => app.Session.Find(Game + "TopBar/Text_LevelNumber").GetComponent<Text>().text;
        /// <summary>
        /// Splitting on the marker gives one more piece than there are markers; for example
        /// "a&lt;star_on&gt;b&lt;star_on&gt;c" gives 3 pieces and so 2 stars.
        /// </summary>
        static int On(App app, string path) => app.Show(path).Split("<star_on>").Length - 1;
        static int Stars(App app) => On(app, Game + "TopBar/Stars");
        /// <summary>
        /// The lock icon's alpha: 0 on an unlocked level and 1 on a locked one, as the level-list
        /// test expects.
        /// </summary>
        static float Lock(App app, int level) => app.Session.Find(Levels + "Level_" + level + "/image_lock_icon").GetComponent<Image>().color.a;
        /// <summary>
        /// Find throws ArgumentException for an absent path, so this asserts that the object is not
        /// in the scene.
        /// </summary>
        static void Gone(App app, string path) => Assert.Throws<ArgumentException>(() => app.Session.Find(path));
        static void Press(App app, string label)
        {
            // First throws if no button shows the label, which fails the test at once.
            Click(app, Game + "Buttons/Button_" + Sides.First(s => Label(app, s) == label));
            // Gives the game time to score the answer and show the next task before anything is
            // read again.
            app.Run("wait 0.3");
        }

        /// <summary>From the main menu: the game, the level, the training confirmation and the countdown.</summary>
        static void Play(App app, string key)
        {
            // Menu, game, level 1 and the training panel's Start, in that order.
            Click(app, G + "MainMenu/Button_Play", G + "GameTypeSelect/Button_" + key, Levels + "Level_1", Game + "PanelTraining/Button_Start");
            // Covers the countdown, which starts at 3.
            app.Run("wait 3");
        }

        /// <summary>From a game back to the main menu.</summary>
        static void Leave(App app) => Click(app, Game + "TopBar/Button_Back", Back, G + "GameTypeSelect/Button_Back");

        /// <summary>
        /// Integer arithmetic for '+', '-' and 'x'; any other sign is treated as division. Division
        /// yields a result only when the divisor is non-zero and divides exactly; otherwise it
        /// returns long.MinValue, so the comparisons here never match. For example, 8 / 2 gives 4,
        /// but 7 / 2 gives long.MinValue.
        /// </summary>
        static long Op(long a, char op, long b) => op == '+' ? a + b : op == '-' ? a - b : op == 'x' ? a * b : b != 0 && a % b == 0 ? a / b : long.MinValue;

        /// <summary>The right label for "a op b = ?", worked out from the screen.</summary>
        static string Solve(App app) => Op(long.Parse(Words(app)[0]), Words(app)[1][0], long.Parse(Words(app)[2])).ToString();

        /// <summary>The label the game counts as right (its own answer, in the form its buttons show).</summary>
        static string Right(App app)
        {
            // The manager's answer is a number, or a run of operator codes 1 to 4.
            string code = Gm.correctAnswerForTask.ToString();
            // For non-integer answers each digit maps to its sign: for example "13" becomes
            // '1'-'1'=0 → '+' and '3'-'1'=2 → 'x', giving "+x".
            return Gm.currentResponseDataType == "integerType" ? code : string.Concat(code.Select(d => "+-x/"[d - '1']));
        }

        /// <summary>Answers a task right or wrong; Equation takes two labels that make (or miss) its result.</summary>
        static void Answer(App app, bool right)
        {
            string[] labels = Labels(app);
            // Two correct answers per task marks the Equation game, which takes two presses.
            if (Gm.numberOfCorrectAnswers == 2)
            {
                string[] w = Words(app);
                // Tries every ordered pair of labels, the same label twice included, and takes the
                // first pair whose result matches w[4] when right is true, or misses it when right
                // is false; First throws if no such pair exists.
                var pair = (from a in labels from b in labels where (Op(long.Parse(a), w[1][0], long.Parse(b)) == long.Parse(w[4])) == right select new[] { a, b }).First();
                Press(app, pair[0]);
                Press(app, pair[1]);
            }
            else Press(app, right ? Right(app) : labels.First(l => l != Right(app)));
        }

        static void Finish(App app, int wrong)
        {
            // Answers until the level-completed panel shows, at most 20 tasks, with the first
            // `wrong` answers wrong; for example, wrong: 1 on a ten-task level gives 4 stars.
            for (int i = 0; !Gm.panelLevelCompleted.activeSelf && i < 20; i++) Answer(app, i >= wrong);
        }

        [Fact]
        public void MainMenuListsTheThirteenGamesAndEachOpensItsLevelList()
        {
            using (App app = Open())
            {
                Click(app, G + "MainMenu/Button_Play");
                string list = app.Show(G + "GameTypeSelect");
                // Strips carriage returns so the expected "\n" layout matches: a button line
                // followed by its indented Text line.
                foreach (string name in Names) Assert.Contains("Button_" + Key(name) + " [button]\n    Text \"" + name + "\"", list.Replace("\r", ""));
                // Opening the game list removes the main menu from the scene.
                Gone(app, G + "MainMenu");
                Click(app, G + "GameTypeSelect/Button_MinAndMax");
                string levels = app.Show(G + "LevelSelect");
                // Min and Max's own title text on its level list.
                Assert.Contains("Text_ShowName \"最大和最小\"", levels);
                Assert.Contains("Icon <icon_MinAndMax>", levels);
                Assert.Contains("Level_6 [button]", levels);
                Assert.DoesNotContain("Level_7", levels);   // Min and Max has six levels
                // Back out through the level list and the game list to the main menu.
                Click(app, Back, G + "GameTypeSelect/Button_Back");
                Assert.Contains("Button_Play [button]", app.Show(G + "MainMenu"));
                Assert.Empty(app.Errors);
            }
        }

        [Fact]
        public void LevelListShowsSavedLocksAndStarsAndALockedLevelDoesNotOpen()
        {
            using (App app = Open())
            {
                Assert.Equal("yes", PlayerPrefs.GetString("Key_Equation.Level_1_Availability"));   // the first start opens level 1 of each game
                // Seeds saved progress before the list is built, with keys of the form "Key_" +
                // game key + ".Level_n_…": level 1 has 3 stars, and level 2 is unlocked with 1
                // star.
                PlayerPrefs.SetInt("Key_Equation.Level_1_TotalPoints", 3);
                PlayerPrefs.SetString("Key_Equation.Level_2_Availability", "yes");
                PlayerPrefs.SetInt("Key_Equation.Level_2_TotalPoints", 1);
                Click(app, G + "MainMenu/Button_Play", G + "GameTypeSelect/Button_Equation");
                // Star counts read from each level button; level 3 has no saved points.
                Assert.Equal(new[] { 3, 1, 0 }, new[] { 1, 2, 3 }.Select(n => On(app, Levels + "Level_" + n)));
                Assert.Equal(new[] { 0f, 0f, 1f }, new[] { 1, 2, 3 }.Select(n => Lock(app, n)));
                // A click on the locked level 3 does not open the game screen.
                Click(app, Levels + "Level_3");
                Gone(app, Game);
                Click(app, Levels + "Level_2");
                Assert.Contains("Button_Start [button]", app.Show(Game + "PanelTraining"));
                Assert.EndsWith("_ = " + Gm.correctAnswerForTask, string.Join(" ", Words(app)));   // level 2's practice task
            }
        }

        [Fact]
        public void PlayingALevelTrainsCountsDownThenRightMovesOnAndWrongCostsAStar()
        {
            using (App app = Open())
            {
                // No Play helper here, so the training panel can be checked before Start.
                Click(app, G + "MainMenu/Button_Play", G + "GameTypeSelect/Button_Calculation", Levels + "Level_1");
                // The practice task is already on screen, and its answer is among the buttons.
                Assert.Contains(Solve(app), Labels(app));   // the practice task
                Assert.Contains("Text_Help", app.Show(Game + "PanelTraining"));
                Click(app, Game + "PanelTraining/Button_Start");
                Assert.Contains("Text \"3\"", app.Show(Game + "Countdown"));
                // The time bar is absent during the countdown.
                Gone(app, Game + "TopBar/TimeBarHolder");
                app.Run("wait 3");
                Gone(app, Game + "Countdown");
                Assert.Equal("1/10", Counter(app));
                // Find throws if the path is absent, so this line asserts that the time bar exists
                // once play starts.
                app.Session.Find(Game + "TopBar/TimeBarHolder/TimeBar");
                Press(app, Solve(app));
                // A right answer advances the counter and keeps all 5 stars.
                Assert.Equal(("2/10", 5), (Counter(app), Stars(app)));
                // A wrong answer also advances the counter, but costs a star.
                Press(app, Labels(app).First(l => l != Solve(app)));
                Assert.Equal(("3/10", 4), (Counter(app), Stars(app)));
                Assert.Empty(app.Errors);
            }
        }

        [Fact]
        public void LevelEndShowsTheStarsUnlocksTheNextLevelAndKeepsTheBest()
        {
            using (App app = Open())
            {
                Play(app, "Calculation");
                // One wrong answer out of the level yields 4 stars; the next lines check they are
                // saved and that level 2 is unlocked.
                Finish(app, wrong: 1);
                Assert.Equal(4, On(app, Game + "PanelLevelCompleted/Stars"));
                Assert.Equal(("yes", 4), (PlayerPrefs.GetString("Key_Calculation.Level_2_Availability"), PlayerPrefs.GetInt("Key_Calculation.Level_1_TotalPoints")));
                Click(app, Game + "PanelLevelCompleted/Button_Continue");
                Assert.Equal((4, 0f), (On(app, Levels + "Level_1"), Lock(app, 2)));
                // Replays level 1 with no wrong answers (5 stars) and then three wrong answers (2
                // stars).
                foreach (int wrong in new[] { 0, 3 })
                {
                    Click(app, Levels + "Level_1", Game + "PanelTraining/Button_Start");
                    app.Run("wait 3");
                    Finish(app, wrong);
                    Assert.Equal(5 - wrong, On(app, Game + "PanelLevelCompleted/Stars"));
                    Click(app, Game + "PanelLevelCompleted/Button_Continue");
                }
                // The later 2-star run does not lower the saved 5, and the list shows 5.
                Assert.Equal((5, 5), (PlayerPrefs.GetInt("Key_Calculation.Level_1_TotalPoints"), On(app, Levels + "Level_1")));
                Click(app, Levels + "Level_2");
                Assert.Contains("Button_Start [button]", app.Show(Game + "PanelTraining"));
            }
        }

        [Fact]
        public void HelpPausesAndResumesBackLeadsOutAndSoundTogglesAreKept()
        {
            using (App app = Open())
            {
                Play(app, "Calculation");
                Answer(app, true);
                // Lets the time bar shrink for 10 s before its size is recorded.
                app.Run("wait 10");
                Scrollbar bar = Gm.timeBar.GetComponent<Scrollbar>();
                float size = bar.size;
                // Help reopens the training panel and hides the time bar, as during the countdown.
                Click(app, Game + "TopBar/Button_Help");
                Assert.Contains("Text_Help", app.Show(Game + "PanelTraining"));
                Gone(app, Game + "TopBar/TimeBarHolder");
                app.Run("wait 5");
                // Start runs the countdown again, so the wait of 3 is needed before play resumes.
                Click(app, Game + "PanelTraining/Button_Start");
                app.Run("wait 3");
                // Still on task 2: the help pause did not skip or count a task.
                Assert.Equal("2/10", Counter(app));
                Assert.InRange(bar.size, size - 0.005f, size);   // the bar waited while help was open (5 s would cost 0.03)
                Click(app, Game + "TopBar/Button_Back");
                Gone(app, Game);
                // Back to the main menu, then toggle music and sound there.
                Click(app, Back, G + "GameTypeSelect/Button_Back", G + "MainMenu/Button_Music", G + "MainMenu/Button_Sound");
                Assert.False(Gm.soundManager.audioSource_Music.isPlaying);
                // Both toggles are saved as 0.
                Assert.Equal((0, 0), (PlayerPrefs.GetInt("musicEnable"), PlayerPrefs.GetInt("fxEnable")));
                app.Session.Start(app.Url, "BrainGames");   // the next start keeps them off
                Assert.False(Gm.soundManager.audioSource_Music.isPlaying || Gm.soundManager.fxEnable);
                // Toggling music again restarts playback.
                Click(app, G + "MainMenu/Button_Music");
                Assert.True(Gm.soundManager.audioSource_Music.isPlaying);
            }
        }

        [Fact]
        public void EveryGameBuildsItsTasksOnItsScreenAndTakesItsRightAnswer()
        {
            using (App app = Open())
            {
                // Every game in menu order, each checked and then left back to the main menu.
                foreach (string key in Names.Select(Key))
                {
                    Play(app, key);
                    for (int i = 0; i < 20 && Label(app, "Left") == ""; i++) app.Run("wait 1");   // Flashing numbers flashes its numbers first
                    // The screen's name followed by a newline, so it matches the whole name on its
                    // line rather than a prefix of a longer one.
                    Assert.Contains(Screens.GetValueOrDefault(key, "SimpleScreen") + "\n", app.Show(Game + "Screens").Replace("\r", ""));
                    Answer(app, true);
                    // The key is part of the tuple so that a failure names the game.
                    Assert.Equal((key, "2/10", 5), (key, Counter(app), Stars(app)));
                    Leave(app);
                }
                Assert.Empty(app.Errors);
            }
        }

        [Fact]
        public void AnswersAreComparedAsNumbersOperatorsAndOperatorPairsAndEquationTakesTwoPresses()
        {
            using (App app = Open())
            {
                Play(app, "ChooseASymbol");
                // The task has the form "a?b=c"; splitting on '?' and '=' gives a, b and c.
                string[] w = Task(app).Split('?', '=');
                // Applying Right's sign to a and b must give c, so the label form and the task
                // agree.
                Assert.Equal(long.Parse(w[2]), Op(long.Parse(w[0]), Right(app)[0], long.Parse(w[1])));
                Answer(app, true);
                Answer(app, false);
                Assert.Equal(("3/10", 4), (Counter(app), Stars(app)));
                Leave(app);

                Play(app, "Choose2Symbols");   // one press of a two-symbol button, worked left to right
                w = Words(app);
                string pair = Right(app);
                // The words are "a _ b _ c = r"; the pair's two signs are applied left to right,
                // (a s1 b) s2 c, which must equal r.
                Assert.Equal(long.Parse(w[6]), Op(Op(long.Parse(w[0]), pair[0], long.Parse(w[2])), pair[1], long.Parse(w[4])));
                Answer(app, true);
                Assert.Equal(("2/10", 5), (Counter(app), Stars(app)));
                Leave(app);

                Play(app, "Equation");
                w = Words(app);
                // The Up button's label serves as the first operand.
                string first = Label(app, "Up");
                Press(app, first);
                Assert.Equal(first + " " + w[1] + " [ ] = " + w[4], Task(app));   // the first press only fills the first box
                Assert.Equal(("1/10", 5), (Counter(app), Stars(app)));
                // Looks for a second label that completes the equation; if none does, pressing the
                // first label again gives a wrong answer and one star fewer.
                string second = Labels(app).FirstOrDefault(l => Op(long.Parse(first), w[1][0], long.Parse(l)) == long.Parse(w[4]));
                Press(app, second ?? first);
                int stars = second == null ? 4 : 5;
                Assert.Equal(("2/10", stars), (Counter(app), Stars(app)));
                Answer(app, false);
                Assert.Equal(("3/10", stars - 1), (Counter(app), Stars(app)));
                Assert.Empty(app.Errors);
            }
        }

        [Fact]
        public void TheTimeBarTakesAStarPerBandAndLeavingALevelForgetsItsLostStars()
        {
            using (App app = Open())
            {
                Play(app, "Calculation");
                // Two wrong answers leave 3 stars.
                Answer(app, false);
                Answer(app, false);
                Assert.Equal(3, Stars(app));
                // Back out and restart level 1; the new run starts from 5 stars again.
                Click(app, Game + "TopBar/Button_Back", Levels + "Level_1", Game + "PanelTraining/Button_Start");
                app.Run("wait 3");
                Assert.Equal(5, Stars(app));
                app.Run("wait 32");
                Assert.Equal(5, Stars(app));   // the first band ends at 0.8 of the bar: 33 s at level 1's step
                app.Run("wait 2");
                Assert.Equal(4, Stars(app));
                // After 61 s in all, a second band has been lost.
                app.Run("wait 27");
                Assert.Equal(3, Stars(app));
                // Right answers do not restore stars lost to the time bar, so the level ends, and
                // is saved, with 3.
                Finish(app, wrong: 0);
                Assert.Equal((3, 3), (On(app, Game + "PanelLevelCompleted/Stars"), PlayerPrefs.GetInt("Key_Calculation.Level_1_TotalPoints")));
            }
        }

        [Fact]
        public void FlashingNumbersShowsEveryNumberItAddsAfterAnInterruptedPractice()
        {
            using (App app = Open())
            {
                // Opens level 1 directly, so the practice starts running before Start is pressed.
                Click(app, G + "MainMenu/Button_Play", G + "GameTypeSelect/Button_FlashingNumbers", Levels + "Level_1");
                app.Run("wait 6");   // the practice is at its third number
                Click(app, Game + "PanelTraining/Button_Start");
                // Stops just before the 3 s countdown ends, so the polling below catches the first
                // flash.
                app.Run("wait 2.6");
                var shown = new List<string>();
                // Polls every 0.1 s, up to 20 s, until the Left button shows a label, which means
                // the numbers have all been shown.
                for (int i = 0; i < 200 && Label(app, "Left") == ""; i++, app.Run("wait 0.1"))
                {
                    // Records each non-empty text once, skipping a repeat of the text just
                    // recorded.
                    if (Task(app) != "" && (shown.Count == 0 || shown[^1] != Task(app))) shown.Add(Task(app));
                }
                Assert.Equal(3, shown.Count);   // level 1 flashes its three numbers
                // The flashed numbers add up to the game's answer.
                Assert.Equal(Gm.correctAnswerForTask, shown.Sum(int.Parse));
            }
        }

        /// <summary>
        /// Reads a public or non-public instance field by name; a missing field gives null.
        /// </summary>
        static object F(object o, string n) => o.GetType().GetField(n, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(o);
        /// <summary>
        /// The cast throws if the field is missing or not an int.
        /// </summary>
        static int I(object o, string n) => (int)F(o, n);

        /// <summary>Each level's operator codes: up to maxOperatorCode, or the level's use*Operator flags.</summary>
        static int[] Enabled(object level) => F(level, "maxOperatorCode") is int max ? Enumerable.Range(1, max).ToArray()
            : new[] { "Plus", "Minus", "Multiply", "Divide" }.Select((n, i) => (bool)F(level, "use" + n + "Operator") ? i + 1 : 0).Where(c => c > 0).ToArray();

        [Fact]
        public void EachTaskCreatorMakesTasksWhoseAnswerIsRightWithEveryOperatorItsLevelAllows()
        {
            // The assembly that holds the game's level and task-creator types.
            Assembly src = typeof(BrainGamesGameManager).Assembly;
            foreach (string game in Names.Select(Key))
            {
                // Each game's level type is named "BrainGames" + key + "Levels"; the task creator
                // is built the same way, with "TaskCreator".
                Type levelType = src.GetType("BrainGames" + game + "Levels");
                // The stage count is read from a level-1 instance, and each level n is built from
                // it.
                for (int n = 1; n <= I(Activator.CreateInstance(levelType, 1), "totalStagesInGame"); n++)
                {
                    object level = Activator.CreateInstance(levelType, n);
                    var ops = new HashSet<int>();
                    // 300 tasks per level, enough to meet each operator the level allows.
                    for (int k = 0; k < 300; k++)
                    {
                        object t = Activator.CreateInstance(src.GetType("BrainGames" + game + "TaskCreator"), level);
                        // For Choose2Symbols, operatorsCodes holds two codes, tens then units; for
                        // example, 24 gives '-' then '/'.
                        int c = I(t, "correctResult"), two = F(t, "operatorsCodes") as int? ?? 0;
                        // Games keep their operands either in numbers or in Answers.
                        int[] nums = F(t, "numbers") as int[] ?? F(t, "Answers") as int[];
                        char Sign(string field) => "+-x/"[I(t, field) - 1];
                        long Pair(string a, string op, string b) => Op(I(t, a), Sign(op), I(t, b));
                        string code = game == "ThreeNumbers" ? "currentFirstOperatorCode" : "currentOperatorCode";
                        // Collects the operator codes seen, for games that have such a field.
                        if (F(t, code) is int op) ops.Add(op);
                        // The expected result per game: CountingPictures combines the left and
                        // right counts; MinAndMax combines the largest and smallest number;
                        // Equation uses its first two numbers; FlashingNumbers sums its operands;
                        // ShiningNumbers sums the distinct lit cells; ColorfulNumbers sums the
                        // array named after the selected colour. ThreeNumbers evaluates the second
                        // pair first when its sign is x or / and the first sign is + or -; for
                        // example, 2 + 3 x 4 = 14. GroupCounting is checked only for being
                        // non-negative.
                        long e = game switch
                        {
                            "CountingPictures" => Pair("numberOfObjectsOnLeft", code, "numberOfObjectsOnRight"),
                            "MinAndMax" => Op(nums.Max(), Sign(code), nums.Min()),
                            "Equation" => Op(nums[0], Sign(code), nums[1]),
                            "FlashingNumbers" => ((int[])F(t, "operands")).Sum(),
                            "ShiningNumbers" => ((int[])F(t, "selectedNumbers")).Distinct().Sum(),   // the lit cells
                            "ColorfulNumbers" => ((int[])F(t, F(t, "selectedColorForCountingName") + "Numbers")).Sum(),
                            "Choose2Symbols" => Op(Op(I(t, "firstOperand"), "+-x/"[two / 10 - 1], I(t, "secondOperand")), "+-x/"[two % 10 - 1], I(t, "thirdOperand")),
                            "ThreeNumbers" => I(t, "currentSecondOperatorCode") > 2 && I(t, code) <= 2   // x and / first
                                ? Op(I(t, "firstOperand"), Sign(code), Pair("secondOperand", "currentSecondOperatorCode", "thirdOperand"))
                                : Op(Pair("firstOperand", code, "secondOperand"), Sign("currentSecondOperatorCode"), I(t, "thirdOperand")),
                            "GroupCounting" => c,
                            _ => Pair("firstOperand", code, "secondOperand"),
                        };
                        Assert.True(c >= 0 && e == c, game + " level " + n + ": " + e + " != " + c);
                        if (game == "Equation") Assert.DoesNotContain(nums[1], nums.Skip(2));   // no wrong answer repeats the second operand
                        // In ChooseANumber the answer is the hidden operand: operandIndexForHide 1
                        // means the first operand, and any other value the second.
                        int hidden = game == "ChooseANumber" ? I(t, I(t, "operandIndexForHide") == 1 ? "firstOperand" : "secondOperand") : c;
                        // ChooseASymbol's wrong answers are not compared with its correct code.
                        if (F(t, "incorrectAnswers") is int[] wrong && game != "ChooseASymbol")
                        {
                            Assert.DoesNotContain(hidden, wrong);
                            // Exactly three different wrong answers.
                            Assert.Equal(3, wrong.Distinct().Count());
                        }
                    }
                    // Across the 300 tasks, the operators seen equal the set the level enables, so
                    // an enabled operator that never appears fails too.
                    if (ops.Count > 0) Assert.Equal(Enabled(level).OrderBy(x => x), ops.OrderBy(x => x));
                }
            }
        }
    }
}
