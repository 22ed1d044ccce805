/*
 * Exercises the home page through the App host. Each test builds an App around a fresh server
 * store, seeds a user and its fields, logs in, then reads the page text with Show or drives it
 * with click and wait commands. Together the tests cover figures from the server, the package
 * block by combo status, training state, refresh and log out, a token that no longer matches,
 * navigation to the pet scene, window buttons and version labels, and the countdown and banner
 * helpers.
 */
using UnityEngine;

namespace Program.Tests
{
    /// <summary>HomePage: user info, package block, refresh, log out, forced log out, pet house, window and About.</summary>
    public class HomePageTests
    {
        /// <summary>
        /// Ends with a slash so child paths append directly.
        /// </summary>
        const string Panel = "HomePageManager/HomePagePanel/";

        [Fact]
        public void ShowsTheUsersFiguresFromTheServer()
        {
            using (App app = new App(scene: null))
            {
                // The user is seeded on the server side before login, so the page must fetch these
                // values rather than read local prefs.
                Server.User user = app.Store.AddUser("13700000001", "secret1");
                app.Store.SetPaid("13700000001", "弱视训练套餐");
                user.Integral = 42;
                user.Intimacy = 7;
                // The archive's examineTime must appear after the date label on the page.
                app.Store.NewArchive(user)["examineTime"] = "2026-11-30";
                app.LogIn("13700000001");
                Assert.Equal("HomePage", app.Scene);
                string shown = app.Show();
                Assert.Contains("Text_Integral \"42\"", shown);
                Assert.Contains("弱视训练套餐", shown);
                Assert.Contains("亲密度：7", shown);
                Assert.Contains("日期：2026-11-30", shown);
                // The doubled backslash makes the expected text contain a backslash followed by n,
                // not a newline.
                Assert.Contains("今日未训练\\n请开始今天训练", shown);
                Assert.Contains("每天坚持训练", shown);
                Assert.Contains("Button_yesCurriculum [button]", shown);
            }
        }

        /// <summary>
        /// Status "2" is reached through SetMatched, the others by setting ComboStatus directly. No
        /// case here shows the curriculum button.
        /// </summary>
        [Theory]
        [InlineData("1", "请提交人工匹配")]
        [InlineData("4", "已提交人工匹配")]
        [InlineData("2", "请联系老师进行付费购买")]
        public void PackageBlockFollowsComboStatus(string comboStatus, string expected)
        {
            using (App app = new App(scene: null))
            {
                Server.User user = app.Store.AddUser("13700000002", "secret1");
                if (comboStatus == "2") app.Store.SetMatched("13700000002", "弱视训练套餐");
                else user.ComboStatus = comboStatus;
                app.LogIn("13700000002");
                string shown = app.Show(Panel + "TaskBox");
                Assert.Contains(expected, shown);
                Assert.DoesNotContain("YesCurriculum", shown);
                // Comparing two bools ties the match button's presence to status "1" exactly, in
                // both directions.
                Assert.Equal(comboStatus == "1", shown.Contains("Button_Match [button]"));
            }
        }

        [Fact]
        public void TrainingDoneHidesTheWayToTraining()
        {
            using (App app = new App(scene: null))
            {
                Server.User user = app.Store.AddUser("13700000003", "secret1");
                app.Store.SetPaid("13700000003");
                // TrainStatus 3 shows the trained-today text and the next-training label, with no
                // start button.
                user.TrainStatus = 3;
                app.LogIn("13700000003");
                string shown = app.Show(Panel);
                Assert.Contains("今日已训练", shown);
                Assert.DoesNotContain("Button_yesCurriculum", shown);
                Assert.Contains("距离下次训练：", shown);
            }
        }

        [Fact]
        public void RefreshReloadsAndLogOutForgetsTheUser()
        {
            using (App app = new App(scene: null))
            {
                app.LogIn("13700000004");
                app.Run("click " + Panel + "Taskbar/Button_Refresh");
                // The refresh tip appears at once and is gone after 1.2 s, with the scene still
                // HomePage.
                Assert.Contains("刷新主页界界面", app.Tips);
                app.Run("wait 1.2");
                Assert.Equal("HomePage", app.Scene);
                Assert.DoesNotContain("刷新主页界界面", app.Tips);
                app.Run("click " + Panel + "Taskbar/Button_LogOut");
                Assert.Equal("LoginRegister", app.Scene);
                // Log out removes the userInfo pref. The one-second wait checks that nothing sends
                // the app back.
                Assert.False(PlayerPrefs.HasKey("userInfo"));
                app.Run("wait 1");
                Assert.Equal("LoginRegister", app.Scene);
            }
        }

        [Fact]
        public void AStaleTokenReturnsToLogin()
        {
            using (App app = new App(scene: null))
            {
                Server.User user = app.LogIn("13700000005");
                // Changing the server-side token leaves the client's saved one outdated. The
                // refresh then returns to login within 1.5 s and clears userInfo.
                user.Token = "stale";
                app.Run("click " + Panel + "Taskbar/Button_Refresh");
                app.Run("wait 1.5");
                Assert.Equal("LoginRegister", app.Scene);
                Assert.False(PlayerPrefs.HasKey("userInfo"));
            }
        }

        [Fact]
        public void PetAndRankingOpenPetParadise()
        {
            using (App app = new App(scene: null))
            {
                app.LogIn("13700000006");
                app.Run("click " + Panel + "Taskbar/Button_Ranking");
                Assert.Equal("PetParadise", app.Scene);
                Assert.True(PetParadiseManager.IsRanking);
                // Logging in again returns to the home page so the pet button can be clicked. The
                // same scene then opens with IsRanking false, so the static flag is set on each
                // entry.
                app.LogIn("13700000006");
                app.Run("click " + Panel + "TaskBox/Image_Pet/PetManager/Button_Pet");
                Assert.Equal("PetParadise", app.Scene);
                Assert.False(PetParadiseManager.IsRanking);
            }
        }

        [Fact]
        public void WindowButtonsVersionLabelsAndAbout()
        {
            using (App app = new App(scene: null))
            {
                // The server version is raised and the app restarted so the version check runs at
                // startup. Clicking No on the update panel and waiting 2.5 s lets the login
                // proceed.
                app.Store.Version = "6";
                app.Restart();
                app.Run("click MainSceneManager/VersionPanel/Image_bg/Text_No");
                app.Run("wait 2.5");
                app.LogInHere("13700000007");
                const string window = "Canvas/WindowManager/";
                string shown = app.Show(window);
                Assert.Contains("软件版本号:2.0.5", shown);
                Assert.Contains("有更新:点我更新最新版本2.0.6", shown);
                // Clicking the update label opens a URL ending in /download, and Maximize sets
                // full screen.
                app.Run("click " + window + "Text_NowVersions");
                Assert.EndsWith("/download", Application.LastOpenedUrl);
                app.Run("click " + window + "WindowButtonManager/Button_Maximize");
                Assert.True(Screen.fullScreen);
                // The current-version label opens a device info panel. Its Version button switches
                // it to the software version text.
                app.Run("click " + window + "Text_CurVersions");
                Assert.Contains("CPU处理核数", app.Show("Canvas/PCEquipmentOrVersion(Clone)"));
                app.Run("click Canvas/PCEquipmentOrVersion(Clone)/Button_Version");
                Assert.Contains("软件版本 2.05", app.Show("Canvas/PCEquipmentOrVersion(Clone)"));
                app.Run("click " + window + "WindowButtonManager/Button_Shutdown");
                Assert.True(EngineHost.QuitRequested);
            }
        }

        [Fact]
        public void HomeRulesCountdownAndBanner()
        {
            using (App app = new App(scene: null))
            {
                app.LogIn("13700000008");
                HomePageManager home = HomePageManager.Instance;
                var train = new GameObject("t").AddComponent<UnityEngine.UI.Text>();
                var title = new GameObject("u").AddComponent<UnityEngine.UI.Text>();
                // "65000" is read as milliseconds: 65 s shows as 00:01:05.
                home.SetDownTextList("训练进行中", "65000", train, title);
                app.Run("wait 0.1");
                Assert.Equal("剩余时间：00:01:05", train.text);
                // An empty duration still writes text that starts with the remaining-time label.
                home.SetDownTextList("距离下次训练 ", "", train, title);
                app.Run("wait 0.1");
                Assert.StartsWith("剩余时间：", train.text);
                // A 1000 ms countdown leaves the text empty after 1.1 s.
                home.SetDownTextList("距离下次训练 ", "1000", train, title);
                app.Run("wait 1.1");
                Assert.Equal("", train.text);
                // The banner callback gets JSON directly. The taskbar shows the two entries in
                // reverse order, separated by spaces.
                new BannerTextListConfig.CallBack().Success("{\"bannerTextList\":[{\"content\":\"一\"},{\"content\":\"二\"}]}");
                Assert.Contains("二                    一", app.Show(Panel + "Taskbar"));
            }
        }
    }
}
