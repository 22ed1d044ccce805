/*
 * Drives the app end to end through scripted UI commands to check the curriculum list, starting
 * today's training, the lesson control bar, countdown-driven progress between lessons, the parent
 * controls and game lessons. Most tests use PaidUser to cut the store's plan down to one round of
 * two lessons, log in, start training, then send "click", "type" and "wait" commands through
 * App.Run. They check results through App.Show, App.Tips, App.Scene and the user record the store
 * returns. Prev wraps the four steps of the parent "previous lesson" dialog.
 */
using System.Text.Json.Nodes;
using UnityEngine;

namespace Program.Tests
{
    /// <summary>Curriculum, today's course, the lesson control bar and video lessons (behind the paid package).</summary>
    public class CurriculumTests
    {
        /// <summary>
        /// Hierarchy path prefixes; commands name objects by full path, so child names are appended
        /// to these.
        /// </summary>
        const string Bar = "LessonCanvas/GameControlPanel/";
        const string Tips = "LessonCanvas/TipFramePanel/";
        const string Panel = "CurriculumManager/CurriculumPanel/";

        /// <summary>A paid user (a test's own call into the store) whose plan is two video lessons.</summary>
        static Server.User PaidUser(App app, string phone)
        {
            // The first round of the store's plan; its first entry is the lesson that is copied
            // into a second lesson here.
            JsonArray round = app.Store.Plan["rounds"][0].AsArray();
            // A JsonNode can have only one parent, so the copy must be a clone before it can go
            // into another array.
            JsonNode video = round[0].DeepClone();
            video["cid"] = "1009";
            video["courseName"] = "第二讲";
            video["courseTime"] = "30";
            // Lesson times in seconds: 20 for the first and 30 for the second, which the tests
            // read back as a 00:20 countdown and a 00:00:50 total.
            round[0]["courseTime"] = "20";
            // round[0] still belongs to the old array, so it is cloned again before the plan is
            // replaced by one round of [first lesson, video copy].
            app.Store.Plan["rounds"] = new JsonArray(new JsonArray(round[0].DeepClone(), video));
            // The user is returned so tests can read or preset TrainStatus and Checkpoint
            // directly.
            Server.User user = app.Store.AddUser(phone, "secret1");
            app.Store.SetPaid(phone);
            return user;
        }

        /// <summary>The parent control's "previous lesson", confirmed with the phone's last digits.</summary>
        static void Prev(App app, string digits)
        {
            app.Run("click " + Bar + "Button_ParentsControl");
            app.Run("click " + Bar + "Button_ParentsControl/ParentsControlManager/Button_PREV");
            // The tests accept the phone's last six digits ("000005" for a number ending in
            // 000005) and reject other input.
            app.Run("type " + Tips + "PREV/InputField_PREV " + digits);
            app.Run("click " + Tips + "PREV/Button_Yes");
        }

        [Fact]
        public void CurriculumShowsRoundsAndStatus()
        {
            using (App app = new App(scene: null))
            {
                PaidUser(app, "13500000001");
                app.LogIn("13500000001");
                // The curriculum button on the home page's task box opens the Curriculum scene.
                app.Run("click HomePageManager/HomePagePanel/TaskBox/Image_Curriculum/YesCurriculum/Button_yesCurriculum");
                Assert.Equal("Curriculum", app.Scene);
                string shown = app.Show(Panel);
                Assert.Contains("今日未训练", shown);
                // 20 s + 30 s from PaidUser gives the 50 s total.
                Assert.Contains("总训练时间：00:00:50", shown);
                Assert.Contains("play [button]", shown);
                // Only the first lesson is playable; the second shows a lock.
                Assert.Contains("lock [button]", shown);
                app.Run("click " + Panel + "ScrollView/Viewport/Content/DemoCell(Clone)/Rounds/1/play");
                // Checkpoint 0 is shown as round 1, section 1.
                Assert.Contains("当前进度为：第1轮 第1节", app.Show(Panel + "TipError"));
            }
        }

        [Fact]
        public void StartingTodayOpensTheFirstLessonAndItsVideo()
        {
            using (App app = new App(scene: null))
            {
                Server.User user = PaidUser(app, "13500000002");
                app.LogIn("13500000002");
                app.StartTraining();
                // The first lesson of the store's plan opens the video scene, and starting sets
                // TrainStatus to 2.
                Assert.Equal("VideoPlay", app.Scene);
                Assert.Equal(2, user.TrainStatus);
                string shown = app.Show();
                Assert.Contains("正确用眼", shown);
                Assert.Contains("剩余时间：00:20", shown);
            }
        }
    

        [Fact]
        public void ControlBarListsCoursesAndPausesTheVideoWithTheCountdown()
        {
            using (App app = new App(scene: null))
            {
                PaidUser(app, "13500000003");
                app.LogIn("13500000003");
                app.StartTraining();
                app.Run("click " + Bar + "Dropdown");
                // Each dropdown entry is the course name followed by its time as mm:ss; "30"
                // becomes 00:30.
                Assert.Contains("第二讲00:30", app.Show(Bar + "Dropdown"));
                app.Run("click VideoPlayManager/VideoPlayPanel/Panel/Audio/Button_AudioPlaye");
                app.Run("wait 2");
                // After 2 s of playback the 20 s countdown shows 18, and the video's own clock
                // shows 00:02 of 01:00.
                Assert.Contains("剩余时间：00:18", app.Show(Bar));
                Assert.Contains("00:02/01:00", app.Show("VideoPlayManager"));
                app.Run("click " + Bar + "Button_ParentsControl");
                // With the parental control panel open, 3 s pass with neither clock moving.
                app.Run("click " + Bar + "Button_ParentsControl/ParentsControlManager/Button_ParentalControl");
                app.Run("wait 3");
                Assert.Contains("剩余时间：00:18", app.Show(Bar));
                Assert.Contains("00:02/01:00", app.Show("VideoPlayManager"));
                app.Run("click " + Tips + "ParentalControl/Button_Close");
                app.Run("wait 1");
                // Closing the panel resumes the countdown: one more second takes it from 18 to 17.
                Assert.Contains("剩余时间：00:17", app.Show(Bar));
            }
        }

        [Fact]
        public void CountdownEndOpensNextWhichMovesOnThenHomeAfterTheLast()
        {
            using (App app = new App(scene: null))
            {
                Server.User user = PaidUser(app, "13500000004");
                app.LogIn("13500000004");
                app.StartTraining();
                app.Run("click VideoPlayManager/VideoPlayPanel/Panel/Audio/Button_AudioPlaye");
                // Half a second past the 20 s countdown the next-lesson button is shown but
                // disabled.
                app.Run("wait 20.5");
                Assert.Contains("Button_NextPREV [button, off]", app.Show(Tips + "NextPREV"));
                // After 5 s more the button accepts the click.
                app.Run("wait 5");
                app.Run("click " + Tips + "NextPREV/Button_NextPREV");
                // Moving on raises Checkpoint from 0 to 1 and loads the second lesson.
                Assert.Equal(1, user.Checkpoint);
                Assert.Contains("第二讲", app.Show(Bar + "Dropdown"));
                app.Run("click VideoPlayManager/VideoPlayPanel/Panel/Audio/Button_AudioPlaye");
                app.Run("wait 30.5");
                // After the 30 s last lesson the tip reports that today's training is done instead
                // of offering a next lesson.
                Assert.Contains("你今天的训练都已经完成了", app.Show(Tips + "NextPREV"));
                app.Run("wait 5");
                app.Run("click " + Tips + "NextPREV/Button_NextPREV");
                Assert.Equal("HomePage", app.Scene);
                Assert.Contains("今日已训练", app.Show("HomePageManager/HomePagePanel/Taskbar"));
            }
        }

        [Fact]
        public void ParentGoesBackOrPausesTodayWithThePhoneDigits()
        {
            using (App app = new App(scene: null))
            {
                Server.User user = PaidUser(app, "13500000005");
                // Presetting Checkpoint before login makes training start at the second lesson.
                user.Checkpoint = 1;
                app.LogIn("13500000005");
                app.StartTraining();
                Assert.Contains("第二讲", app.Show(Bar + "Dropdown"));
                Prev(app, "123");
                // Too few digits gives an error tip.
                Assert.Contains("手机号尾数输入错误，请检查！", app.Tips);
                app.Run("type " + Tips + "PREV/InputField_PREV 111111");
                app.Run("click " + Tips + "PREV/Button_Yes");
                // Six wrong digits leave the checkpoint where it was.
                Assert.Equal(1, user.Checkpoint);
                Prev(app, "000005");
                // The correct digits step back one lesson, from checkpoint 1 to 0.
                Assert.Equal(0, user.Checkpoint);
                Assert.Contains("视功能训练讲解", app.Show(Bar + "Dropdown"));
                app.Run("click " + Bar + "Button_ParentsControl");
                app.Run("click " + Bar + "Button_ParentsControl/ParentsControlManager/Button_SuspensionTrainingToday");
                app.Run("type " + Tips + "SuspensionTrainingToday/InputField_SuspensionTrainingToday 000005");
                app.Run("click " + Tips + "SuspensionTrainingToday/Button_Yes");
                Assert.Equal("HomePage", app.Scene);
                // Suspending today returns home and sets TrainStatus to 4.
                Assert.Equal(4, user.TrainStatus);
                app.Run("click HomePageManager/HomePagePanel/TaskBox/Image_Curriculum/YesCurriculum/Button_yesCurriculum");
                app.Run("click " + Panel + "ScrollView/Viewport/Content/DemoCell(Clone)/Rounds/1/play");
                // After a suspension, the play tip offers to continue training.
                Assert.Contains("继续开始训练", app.Show(Panel + "TipError"));
            }
        }

        [Fact]
        public void PreviousLessonLogsTheReplayedGameUnderItsOwnId()
        {
            using (App app = new App(scene: null))
            {
                JsonArray round = app.Store.Plan["rounds"][0].AsArray();
                round[1]["courseTime"] = "5";
                // The plan becomes one round of the original second and third lessons, with the
                // second cut to 5 s so the test can run through it.
                app.Store.Plan["rounds"] = new JsonArray(new JsonArray(round[1].DeepClone(), round[2].DeepClone()));
                Server.User user = app.Store.AddUser("13500000008", "secret1");
                app.Store.SetPaid("13500000008");
                user.Checkpoint = 1;
                app.LogIn("13500000008");
                app.StartTraining();
                // Checkpoint 1 starts at the third lesson, a DoodleJump game; going back opens the
                // 2048 lesson.
                Assert.Equal("DoodleJump", app.Scene);
                Prev(app, "000008");
                Assert.Equal("2048", app.Scene);
                app.Run("click " + Tips + "GameControl/Button_Close");
                app.Run("wait 16");   // the 5 s lesson, then its 10 s rest
                app.Run("click " + Tips + "NextPREV/Button_NextPREV");
                // Exactly one game log is written, and it carries the replayed lesson's id, 21.
                Assert.Equal("21", app.Store.GameLogs.Single()["curriculumId"]);
            }
        }

        [Fact]
        public void QuitReturnsToCurriculumAndTheBackgroundRuns()
        {
            using (App app = new App(scene: null))
            {
                PaidUser(app, "13500000006");
                app.LogIn("13500000006");
                app.StartTraining();
                RectTransform bg = (RectTransform)GameObject.Find("BGCanvas/BackgroundRunning").transform;
                // The running background is turned 180° about z, and within a second its
                // offsetMax.y grows past 90.
                Assert.Equal(180, bg.eulerAngles.z, 1);
                app.Run("wait 1");
                Assert.True(bg.offsetMax.y > 90);
                app.Run("click " + Bar + "Button_return");
                app.Run("click " + Tips + "QuitTrian/Button_Yes");
                Assert.Equal("Curriculum", app.Scene);
                // Quitting to the curriculum leaves Time.timeScale at 1, which game lessons set to
                // 0 while paused.
                Assert.Equal(1, Time.timeScale);
            }
        }

        [Fact]
        public void CourseRulesStatusBranchesSceneCheckAndLogFields()
        {
            using (App app = new App(scene: null))
            {
                Server.User user = PaidUser(app, "13500000007");
                // TrainStatus 3 makes the start button report that today's training is over.
                user.TrainStatus = 3;
                app.LogIn("13500000007");
                // Opens the Curriculum scene directly instead of going through the home page.
                app.Session.Start(app.Url, "Curriculum");
                app.Run("click " + Panel + "ScrollView/Viewport/Content/DemoCell(Clone)/Rounds/2/lock");
                // Clicking a locked round names that round in the tip.
                Assert.Contains("关卡:2未解锁", app.Tips);
                app.Run("click " + Panel + "ScrollView/Viewport/Content/DemoCell(Clone)/Rounds/1/play");
                app.Run("click " + Panel + "TipError/Tip/Button_StartTrian");
                Assert.Contains("今日训练已结束,请明天再来!", app.Tips);
                SetMealMessageConfig.CurrentCourseList[0].gameName = "NoSuchGame";
                SetMealMessageConfig.CurrentIndex = 0;
                // With the current course pointed at an unknown game name, ReceiveData returns
                // false and shows the not-current-game error.
                Assert.False(GameConfigDate.ReceiveData());
                Assert.Contains(MessageConst.Error.NotCurrentGameError, app.Tips);
                TextDateManager.ReWriteMyTxtByFileStreamTxt("SceneTime", "12.5");
                Assert.Equal("12.5", TextDateManager.GetText("SceneTime"));
                PlayerDatManager log = Singleton<PlayerDatManager>.GetInstance();
                // The game log is first set up with a course id; scores added afterwards show up
                // in ReadGameDate's text.
                log.InitGameDate("21");
                log.AddScoresList("30");
                Assert.Contains("30", log.ReadGameDate());
            }
        }
    

        [Fact]
        public void GameLessonShowsHelpPausesAndKeepsItsCountdownAcrossAReload()
        {
            using (App app = new App(scene: null))
            {
                app.OpenLesson("2048");
                Assert.Contains("<2048>", app.Show(Tips + "GameControl"));
                // A game lesson opens with its help panel and the game paused at timeScale 0.
                Assert.Equal(0, Time.timeScale);
                app.Run("click " + Tips + "GameControl/Button_Close");
                app.Run("wait 2");
                // The 3-minute lesson shows 02:58 after 2 s.
                Assert.Contains("剩余时间：02:58", app.Show(Bar + "Text_Time"));
                app.Run("click " + Bar + "Button_PlayOrPaues");
                // Pause sets both timeScale and AudioListener.volume to 0, and resume sets both
                // back to 1.
                Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
                app.Run("click " + Bar + "Button_PlayOrPaues");
                Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
                app.Run("wait 5");
                app.Run("click UGUICommonControl/GamePanel/RightControl/Button_Refresh");
                Assert.Equal("2048", app.Scene);
                // About 7 s have passed, so the reloaded scene keeps counting from 02:53 or so;
                // the range allows for frame timing.
                Assert.Matches("剩余时间：02:5[0-4]", app.Show(Bar + "Text_Time"));   // not a new 03:00
            }
        }
    }
}
