/*
 * Plays three kit games end to end through the scripted App. Each test opens a game as a lesson,
 * closes the help dialog, sets the skin, difficulty and level dropdowns, and starts from the main
 * menu. It then sends click, wait and mouse commands and checks the outcome in two ways: in the
 * text dump from app.Show, and on scene objects found by path. The helpers work out their targets
 * from live state (card Ids, the target sprite, raised holes), so the random layouts do not
 * matter. Dispose puts the two statics back after each test, so every test starts from the same
 * globals that Open sets.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Program.Tests
{
    /// <summary>The kit games CardGame, ClickHappy and WhackMole, each opened as a lesson and played through its menu.</summary>
    public class CardClickHappyWhackMoleTests : IDisposable
    {
        /// <summary>
        /// Menu and End end in a slash so child names can be appended; Hud does not, because Row
        /// adds the slash itself. Start and Continue are complete click commands for the main menu
        /// and the end panel.
        /// </summary>
        const string Menu = "UGUICommonControl/MainPanel/MainPanelSet/";
        const string Hud = "UGUICommonControl/GamePanel/LeftControl";
        const string End = "UGUICommonControl/EndPanel/EndPanelSet/";
        const string Start = "click " + Menu + "Button_StartGame";
        const string Continue = "click " + End + "Button_ContinueGame";

        /// <summary>The game's lesson with the help dialog closed, and the menu's choices made.</summary>
        static App Open(string game, int skin = 0, int difficulty = 0, int level = 0)
        {
            // The flag is static, so it is set before the App is built and set again in Dispose; a
            // test that changed it cannot leak that into the next one.
            UGUICommonControl.IsMain = true;
            App app = new App(scene: null);
            app.OpenLesson(game);
            // The lesson opens with its help dialog up, and it is closed before any dropdown is
            // touched, so Choose always runs on an uncovered menu.
            app.Run("click LessonCanvas/TipFramePanel/GameControl/Button_Close");
            Choose(app, skin, difficulty, level);
            return app;
        }

        /// <summary>
        /// The three values are zero-based dropdown indexes, set in the order skin, difficulty,
        /// level; the second card test calls this again after Continue to switch difficulty between
        /// rounds.
        /// </summary>
        static void Choose(App app, int skin, int difficulty, int level)
        {
            app.Run("choose " + Menu + "ChooseManager/SkinsDropdown " + skin);
            app.Run("choose " + Menu + "ChooseManager/DifficultyDropdown " + difficulty);
            app.Run("choose " + Menu + "ChooseManager/LevelDropdown " + level);
        }

        /// <summary>
        /// xUnit calls this after each test, because the class is IDisposable; it restores IsMain
        /// and resets CurIndex to -1.
        /// </summary>
        public void Dispose()
        {
            UGUICommonControl.IsMain = true;
            GameControlPanel.CurIndex = -1;
        }

        /// <summary>A HUD row's value (the text after its title).</summary>
        static string Row(App app, string row) => app.Show(Hud + "/" + row).Split('"')[3];

        #region CardGame
        /// <summary>
        /// Cards are children named by their index under Level&lt;level&gt;; level is the dropdown
        /// index, so index 1 addresses Level1 (24 cards) and index 0 addresses Level0 (18 cards).
        /// </summary>
        static string CardPath(int level, int i) => "CardGame/GameManager/GameLevel/Level" + level + "/" + i;
        static CardGame_Card Card(int level, int i) => GameObject.Find(CardPath(level, i)).GetComponent<CardGame_Card>();
        /// <summary>
        /// A card counts as face up when its caed_main child has x scale above 0.99, not exactly 1,
        /// so a scale that settles just under 1 still counts.
        /// </summary>
        static bool Shown(CardGame_Card card) => card.transform.Find("caed_main").localScale.x > 0.99f;
        static int CardCount(int level) => GameObject.Find("CardGame/GameManager/GameLevel/Level" + level).transform.childCount;

        /// <summary>Turns two cards and waits out the reveal.</summary>
        static void Turn(App app, int level, int a, int b)
        {
            app.Run("click " + CardPath(level, a));
            app.Run("click " + CardPath(level, b));
            // The 1 s wait lets a mismatched pair turn back and a matched pair settle before the
            // caller reads the score or the scales.
            app.Run("wait 1");
        }

        /// <summary>Two closed cards of one picture, or of two pictures.</summary>
        static (int, int) Pick(int level, bool pair)
        {
            // Walks every unordered pair a < b of face-down cards and returns the first whose Id
            // equality matches pair. For example, pair false returns the first two closed cards
            // with different Ids. It throws once no such pair is left, e.g. pair true when every
            // pair is already open.
            int n = CardCount(level);
            for (int a = 0; a < n; a++)
                for (int b = a + 1; b < n; b++)
                    if (!Shown(Card(level, a)) && !Shown(Card(level, b)) && (Card(level, a).Id == Card(level, b).Id) == pair) return (a, b);
            throw new InvalidOperationException("no such cards");
        }

        [Fact]
        public void CardGamePreviewsThenPairsScoreAndThePassScoreWins()
        {
            using (App app = Open("CardGame", skin: 1, level: 1))
            {
                app.Run(Start);
                app.Run("wait 2");   // the skin's pictures load
                // With level index 1, only Level1 is in the scene; Find on Level0 throws
                // ArgumentException, which is how this harness reports an absent object.
                Assert.Equal(24, CardCount(1));
                Assert.Throws<ArgumentException>(() => app.Session.Find("CardGame/GameManager/GameLevel/Level0"));
                Assert.Contains("caed_main <fruit_", app.Show(CardPath(1, 0)));
                Assert.True(Shown(Card(1, 0)));
                // At the start the score is 50 and all cards are shown face up as a preview while
                // the Time row counts down from 5; once that ends, the cards close and the clock
                // shows about 120.
                Assert.Equal("50", Row(app, "Score"));
                Assert.InRange(int.Parse(Row(app, "Time")), 1, 5);   // the preview counts down from 5
                app.Run("wait 5");
                Assert.False(Shown(Card(1, 0)));
                Assert.InRange(int.Parse(Row(app, "Time")), 115, 120);

                // A mismatch costs 10 (50 to 40), turns both cards back and makes them clickable
                // again; a match then adds 10 (back to 50) and leaves both cards open and not
                // interactable.
                var (a, b) = Pick(1, false);
                Turn(app, 1, a, b);
                Assert.Equal("40", Row(app, "Score"));
                Assert.False(Shown(Card(1, a)) || Shown(Card(1, b)));
                Assert.True(Card(1, a).GetComponent<Button>().interactable);   // clickable again
                var (c, d) = Pick(1, true);
                Turn(app, 1, c, d);
                Assert.Equal("50", Row(app, "Score"));
                Assert.True(Shown(Card(1, c)) && Shown(Card(1, d)));
                Assert.Contains("is not interactable", app.Run("click " + CardPath(1, c)));
                // After one match, ten more pairs take the score from 50 to 150 with one of the 12
                // pairs still closed; each loop first checks that no end image is up yet.
                for (int pairs = 0; pairs < 10; pairs++)
                {
                    Assert.DoesNotContain("Image_", app.Show(End));
                    (c, d) = Pick(1, true);
                    Turn(app, 1, c, d);
                }
                Assert.Equal("150", Row(app, "Score"));   // the pass score, with a pair left
                string end = app.Show(End);
                Assert.Contains("Image_NewRecord", end);
                Assert.Contains("SetCurrentScore \"150\"", end);
                // When the game ends, every one of the 24 cards is turned face up.
                for (int i = 0; i < 24; i++) Assert.True(Shown(Card(1, i)));
            }
        }

        [Fact]
        public void CardGamePairsByPictureAClearBoardWinsAndZeroOrTimeUpLoses()
        {
            // Default choices: level 0, with 18 cards in 9 pictures, each on exactly two cards
            // that share both Id and sprite name.
            using (App app = Open("CardGame"))
            {
                app.Run(Start);
                // The 7 s wait takes the test past the face-up preview before any card is clicked.
                app.Run("wait 7");
                var groups = Enumerable.Range(0, 18).Select(i => Card(0, i)).GroupBy(c => c.Id).ToList();
                Assert.Equal(9, groups.Count);
                foreach (var g in groups)
                {
                    Assert.Equal(2, g.Count());
                    Assert.Single(g.Select(c => c.transform.Find("caed_main").GetComponent<Image>().sprite.name).Distinct());
                }
                // Nine matches take 50 to 140, below the 150 pass score; clearing the board still
                // ends the game with a record.
                for (int pairs = 0; pairs < 9; pairs++)
                {
                    var (a, b) = Pick(0, true);
                    Turn(app, 0, a, b);
                }
                Assert.Contains("SetCurrentScore \"140\"", app.Show(End));   // under the pass score: the clear board won
                Assert.Contains("Image_NewRecord", app.Show(End));
                app.Run(Continue);

                Choose(app, 0, 2, 0);   // starts at 30
                app.Run(Start);
                // At difficulty index 2 the preview lasts 3 s, so 3.5 s is enough. Three misses
                // then go 30, 20, 10, 0, and zero loses.
                app.Run("wait 3.5");
                for (int miss = 0; miss < 3; miss++)
                {
                    var (a, b) = Pick(0, false);
                    Turn(app, 0, a, b);
                }
                string end = app.Show(End);
                Assert.Contains("Image_FaillLevel", end);
                Assert.Contains("SetCurrentScore \"0\"", end);
                for (int i = 0; i < 18; i++) Assert.True(Shown(Card(0, i)));
                app.Run(Continue);

                app.Run(Start);
                // At 62 s the round is still running; by 64 s time is up at 30. That is below the
                // best of 140, so the end panel shows the fail image, not a record.
                app.Run("wait 62");   // 3 s preview, then 60 s of play run out at 30 (under the best, 140)
                Assert.DoesNotContain("Image_", app.Show(End));
                app.Run("wait 2");
                Assert.Contains("Image_FaillLevel", app.Show(End));
                Assert.Contains("SetCurrentScore \"30\"", app.Show(End));
                Assert.Equal("0", Row(app, "Time"));
            }
        }
        #endregion

        #region ClickHappy
        static string Tiles(int level) => "ClickHappy/Canvas/ClickHappyObj/Level" + level;
        /// <summary>
        /// Uses sprite?.name, so a tile without a sprite yields a null name instead of throwing.
        /// </summary>
        static string Sprite(Component c) => c.GetComponent<Image>().sprite?.name;
        static string Target() => Sprite(GameObject.Find("ClickHappy/Canvas/ChooseImg/img_only").transform);
        /// <summary>
        /// Hit uses the list index as the child name in its click path, so this relies on the
        /// components coming back in the same order as the tile children named 0, 1, 2 and so on.
        /// </summary>
        static List<string> Pictures(int level) => GameObject.Find(Tiles(level)).GetComponentsInChildren<ClickHappy_ItemVo>().Select(Sprite).ToList();

        /// <summary>Clicks the target's tile, or another one.</summary>
        static void Hit(App app, int level, bool right)
        {
            // With right true, this takes the first tile whose picture equals the target; with
            // right false, the first tile whose picture differs from it.
            int i = Pictures(level).FindIndex(p => (p == Target()) == right);
            app.Run("click " + Tiles(level) + "/" + i);
        }

        [Fact]
        public void ClickHappyFindsTheTargetScoresAndWinsAtThePassScore()
        {
            using (App app = Open("ClickHappy", level: 1))
            {
                app.Run(Start);
                app.Run("wait 2");
                // Level index 1 builds a 4 by 4 grid in Level1 only; Level0 is absent.
                Assert.Equal(16, GameObject.Find(Tiles(1)).transform.childCount);
                Assert.Throws<ArgumentException>(() => app.Session.Find(Tiles(0)));
                Assert.StartsWith("animal_", Target());
                string hud = app.Show(Hud);
                // Before play starts, the HUD shows time 10 and score 50; the 150 and the two
                // level captions sit on the Text_Level, Text_PassScore and Text_NextLevel objects
                // as asserted here.
                foreach (string row in new[] { "Text_Time \"10\"", "Text_Score \"50\"", "Text_Level \"150\"", "Text_PassScore \"第4关\"", "Text_NextLevel \"第5关\"" })
                    Assert.Contains(row, hud);
                // The tiles are read only after btu_start is clicked: the 16 pictures are then all
                // different, and one of them is the target.
                app.Run("click ClickHappy/Canvas/ChooseImg/btu_start");
                List<string> pictures = Pictures(1);
                Assert.Equal(16, pictures.Distinct().Count());
                Assert.Contains(Target(), pictures);

                // A right pick adds 10 (50 to 60) and plays one of the praise clips on GoodTips
                // with a child scaled up; a wrong pick takes 10 back and plays Wrong1 on the
                // ClickHappy object.
                Hit(app, 1, true);
                Assert.Equal("60", Row(app, "Score"));
                AudioSource voice = GameObject.Find("ClickHappy/Canvas/GoodTips").GetComponent<AudioSource>();
                Assert.True(voice.isPlaying);
                // Assert.Contains with two strings checks that the clip's name is a substring of
                // the praise list.
                Assert.Contains(voice.clip.name, "Good Great Excellent Amazing");
                Assert.Contains(GameObject.Find("ClickHappy/Canvas/GoodTips").transform.Cast<Transform>(), t => t.localScale.x > 0f);
                Hit(app, 1, false);
                Assert.Equal("50", Row(app, "Score"));
                Assert.Equal("Wrong1", GameObject.Find("ClickHappy").GetComponent<AudioSource>().clip.name);

                pictures = Pictures(1);
                app.Run("wait 5");   // the grid reshuffles every 5 s
                // After the reshuffle, the order differs but the set of pictures is the same, as
                // the sorted comparison shows.
                Assert.NotEqual(pictures, Pictures(1));
                Assert.Equal(pictures.OrderBy(p => p), Pictures(1).OrderBy(p => p));
                // From 50, ten right picks reach 150 and the pass score ends the game with a
                // record.
                for (int i = 0; i < 10; i++)
                {
                    Assert.DoesNotContain("Image_", app.Show(End));
                    Hit(app, 1, true);
                }
                Assert.Contains("Image_NewRecord", app.Show(End));
                Assert.Contains("SetCurrentScore \"150\"", app.Show(End));
            }
        }

        [Fact]
        public void ClickHappyWinStopsTheGameSoTheCountdownCannotTurnItIntoALoss()
        {
            using (App app = Open("ClickHappy"))
            {
                app.Run(Start);
                app.Run("wait 2");
                app.Run("click ClickHappy/Canvas/ChooseImg/btu_start");
                for (int i = 0; i < 10; i++) Hit(app, 0, true);
                Assert.Contains("Image_NewRecord", app.Show(End));
                // The win stops the game, so 155 s of waiting leaves the score and the record
                // image unchanged.
                app.Run("wait 155");   // 15 timeouts would take the 150 back to 0
                Assert.Contains("Image_NewRecord", app.Show(End));
                Assert.Contains("SetCurrentScore \"150\"", app.Show(End));
                Assert.Equal("150", Row(app, "Score"));
            }
        }

        [Fact]
        public void ClickHappyTimeoutsAndWrongPicksCostTenAndZeroLoses()
        {
            using (App app = Open("ClickHappy", difficulty: 2))
            {
                app.Run(Start);
                app.Run("wait 2");
                app.Run("click ClickHappy/Canvas/ChooseImg/btu_start");
                // Difficulty index 2 gives a 3 by 3 grid of 9 tiles.
                Assert.Equal(9, Pictures(0).Count);
                app.Run("wait 5.5");
                // The score here starts at 30; at 5.5 s no timeout has hit yet, and by 5.9 s one
                // has cost 10 and the Time row has reset to 6.
                Assert.Equal("30", Row(app, "Score"));
                app.Run("wait 0.4");   // 6 s without the target
                Assert.Equal("20", Row(app, "Score"));
                Assert.Equal("6", Row(app, "Time"));
                // Two wrong picks go 20, 10, 0; zero loses and the Lose clip plays.
                Hit(app, 0, false);
                Hit(app, 0, false);
                Assert.Contains("Image_FaillLevel", app.Show(End));
                Assert.Contains("SetCurrentScore \"0\"", app.Show(End));
                Assert.Equal("Lose", GameObject.Find("ClickHappy").GetComponent<AudioSource>().clip.name);
                // After the loss, neither a right pick nor 7 s of timeouts changes the score from
                // 0.
                Hit(app, 0, true);   // the game has stopped
                app.Run("wait 7");
                Assert.Equal("0", Row(app, "Score"));
            }
        }
        #endregion

        #region WhackMole
        /// <summary>
        /// Only the direct children of Map&lt;level&gt; count as holes.
        /// </summary>
        static Transform[] Holes(int level) => GameObject.Find("WhackMole/Map" + level).transform.Cast<Transform>().ToArray();
        /// <summary>
        /// Takes the last character of the sprite name as a digit; Up treats a value below 3 as a
        /// mole and anything else as another picture.
        /// </summary>
        static int Picture(Transform hole) => hole.GetComponent<SpriteRenderer>().sprite.name.Last() - '0';

        /// <summary>Waits for a picture of the kind to be up (faded in, clickable).</summary>
        static Transform Up(App app, int level, bool mole)
        {
            // Polls every 0.05 s of game time, up to 400 times (20 s). A hole counts as up once
            // its BoxCollider2D is enabled and its picture is of the kind asked for.
            for (int i = 0; i < 400; i++)
            {
                app.Run("wait 0.05");
                Transform hole = Holes(level).FirstOrDefault(h => h.GetComponent<BoxCollider2D>().enabled && Picture(h) < 3 == mole);
                if (hole != null) return hole;
            }
            throw new InvalidOperationException("nothing came up");
        }

        static void Whack(App app, Transform hole)
        {
            // Projects the hole's world position through the main camera into screen pixels,
            // truncates them to ints, and sends a press and a release there.
            Vector3 p = Camera.main.WorldToScreenPoint(hole.position);
            app.Run("mouse " + (int)p.x + " " + (int)p.y + " down");
            app.Run("mouse " + (int)p.x + " " + (int)p.y + " up");
        }

        [Fact]
        public void WhackMolePicturesFadeInAndMolesScoreToTheWin()
        {
            using (App app = Open("WhackMole", skin: 2, level: 1))
            {
                app.Run(Start);
                // Level index 1 gives 6 holes in Map1, with no Map0; every collider is off until a
                // picture comes up.
                Assert.Equal(6, Holes(1).Length);
                Assert.Throws<ArgumentException>(() => app.Session.Find("WhackMole/Map0"));
                Assert.All(Holes(1), h => Assert.False(h.GetComponent<BoxCollider2D>().enabled));
                Transform hole = Up(app, 1, true);
                // A raised mole is fully faded in (alpha 1) and uses a moleA3_ sprite under this
                // skin choice.
                Assert.Equal(1f, hole.GetComponent<SpriteRenderer>().color.a);
                Assert.StartsWith("moleA3_", hole.GetComponent<SpriteRenderer>().sprite.name);
                int picture = Picture(hole);
                Whack(app, hole);
                // In this game, the score is read from the HUD's Time row. One hit gives 10,
                // switches the sprite to moleB3_ with the same digit, disables the collider, turns
                // on child 0 and plays a praise clip.
                Assert.Equal("10", Row(app, "Time"));
                Assert.Equal("moleB3_" + picture, hole.GetComponent<SpriteRenderer>().sprite.name);
                Assert.False(hole.GetComponent<BoxCollider2D>().enabled);
                Assert.True(hole.GetChild(0).gameObject.activeSelf);   // the hit effect after the hammer
                Assert.Contains(hole.GetComponent<AudioSource>().clip.name, "Good Great Excellent Amazing Unbelievable");
                // Nine more hits take the score from 10 to 100, which ends the game with a record;
                // each loop first checks that no end image is up yet.
                for (int i = 0; i < 9; i++)
                {
                    Assert.DoesNotContain("Image_", app.Show(End));
                    Whack(app, Up(app, 1, true));
                }
                Assert.Contains("Image_NewRecord", app.Show(End));
                Assert.Contains("SetCurrentScore \"100\"", app.Show(End));
            }
        }

        [Fact]
        public void WhackMoleOthersCostTenHiddenOnesCannotBeHitAndZeroLoses()
        {
            using (App app = Open("WhackMole", difficulty: 2, level: 2))
            {
                app.Run(Start);
                // Level index 2 gives 9 holes.
                Assert.Equal(9, Holes(2).Length);
                Transform hole = Up(app, 2, true);
                // A mole that is not hit goes down again within 1.2 s, and its collider turns off.
                app.Run("wait 1.2");   // not hit: it goes down again
                Assert.False(hole.GetComponent<BoxCollider2D>().enabled);
                Transform hidden = Holes(2).First(h => !h.GetComponent<BoxCollider2D>().enabled);
                // A press on a lowered hole has no collider to hit, so the score stays 0.
                Whack(app, hidden);
                Assert.Equal("0", Row(app, "Time"));   // untouched since the start
                Whack(app, Up(app, 2, true));
                Assert.Equal("10", Row(app, "Time"));
                // A non-mole picture (digit 3 or more; moleA1_ under the default skin) costs 10,
                // taking 10 to 0. It plays Wrong1 and ends the game as a loss.
                hole = Up(app, 2, false);
                Assert.StartsWith("moleA1_", hole.GetComponent<SpriteRenderer>().sprite.name);
                Whack(app, hole);
                Assert.Equal("0", Row(app, "Time"));
                Assert.Equal("Wrong1", hole.GetComponent<AudioSource>().clip.name);
                Assert.Contains("Image_FaillLevel", app.Show(End));
                Assert.Contains("SetCurrentScore \"0\"", app.Show(End));
                // Once the game has stopped, whacking every hole leaves the score at 0.
                foreach (Transform h in Holes(2)) Whack(app, h);   // the game has stopped
                Assert.Equal("0", Row(app, "Time"));
            }
        }
        #endregion
    }
}
