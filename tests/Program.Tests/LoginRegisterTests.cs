/*
 * Tests the app's start-up, version check, registration, password reset, login and auto-login.
 * They drive the UI through App.Run text commands ("type", "click", "wait") aimed at scene object
 * paths, then read the result from App.Scene, App.Show, App.Tips, PlayerPrefs, LoginConfig and the
 * server-side App.Store. Each test makes its own App in a using block, so each starts from its own
 * setup and is disposed at the end. Most tests seed or inspect Store records directly and use the
 * LogIn helper to submit the login form.
 */
using System.IO;
using UnityEngine;

namespace Program.Tests
{
    /// <summary>Start, version check, register, reset, log in, auto-login, panel switching.</summary>
    public class LoginRegisterTests
    {
        /// <summary>
        /// Object-path prefixes for the three panels; they are concatenated with child names to
        /// form the targets of "type" and "click" commands.
        /// </summary>
        const string Login = "LoginRegisterManager/LoginPanel/Login/";
        const string Register = "LoginRegisterManager/RegisterPanel/Register/";
        /// <summary>
        /// Input fields sit one level deeper, under InputFieldManager, while buttons such as
        /// Button_Log hang directly under Register or Reset.
        /// </summary>
        const string RegisterFields = Register + "InputFieldManager/";
        const string Reset = "LoginRegisterManager/ResetPanel/Reset/";
        const string ResetFields = Reset + "InputFieldManager/";

        /// <summary>
        /// Fills both login fields and presses the button without waiting or asserting, so each
        /// caller checks the outcome itself.
        /// </summary>
        static void LogIn(App app, string phone, string password)
        {
            app.Run("type " + Login + "InputField_Account " + phone);
            app.Run("type " + Login + "InputField_Password " + password);
            app.Run("click " + Login + "Button_Log");
        }

        [Fact]
        public void StartChecksVersionThenFadesIntoLogin()
        {
            // Without arguments the App starts in MainScene, where the version check runs.
            using (App app = new App())
            {
                Assert.Equal("MainScene", app.Scene);
                // Two and a half seconds covers the version check and the fade into the
                // LoginRegister scene.
                app.Run("wait 2.5");
                Assert.Equal("LoginRegister", app.Scene);
                Assert.Contains("Button_Log [button]", app.Show());
            }
        }

        [Fact]
        public void NewerVersionShowsPanelAndNoGoesOnToLogin()
        {
            // The store version is set before Restart so that the start-up check sees a newer
            // version; the panel's text shows a current version beginning with 2.
            using (App app = new App(scene: null))
            {
                app.Store.Version = "7";
                app.Restart();
                Assert.Contains("当前版本: 2.", app.Show("MainSceneManager/VersionPanel"));
                app.Run("click MainSceneManager/VersionPanel/Image_bg/Text_No");
                app.Run("wait 2.5");
                Assert.Equal("LoginRegister", app.Scene);
            }
        }

        [Fact]
        public void YesDownloadsTheInstaller()
        {
            using (App app = new App(scene: null))
            {
                app.Store.Version = "7";
                // Removing any earlier installer means the byte comparison below can only pass if
                // this download wrote the file.
                if (File.Exists(ResourceConst.EnvironmentPath.PackageExe)) File.Delete(ResourceConst.EnvironmentPath.PackageExe);
                app.Restart();
                app.Run("click MainSceneManager/VersionPanel/Image_bg/Text_Yes");
                app.Run("click MainSceneManager/DownloadPanel/ProgressTip/Text_YesDownload");
                Assert.Equal(File.ReadAllBytes(app.Store.Installer), File.ReadAllBytes(ResourceConst.EnvironmentPath.PackageExe));
            }
        }

        [Fact]
        public void RegisterChecksTheFormThenShowsLogin()
        {
            using (App app = new App("LoginRegister"))
            {
                // Text_NoAccout opens the register panel.
                app.Run("click " + Login + "Text_NoAccout");
                // A seven-digit number is refused before any code is requested.
                app.Run("type " + RegisterFields + "InputField_Account 1380000");
                app.Run("click " + RegisterFields + "InputField_Code/Button_Code");
                Assert.Contains("手机号长度不够11位", app.Tips);
                app.Run("type " + RegisterFields + "InputField_Account 13800000001");
                app.Run("click " + RegisterFields + "InputField_Code/Button_Code");
                // With a valid number the code button is disabled and, after one second, shows the
                // countdown value 59.
                Assert.Contains("Button_Code [button, off]", app.Show(RegisterFields + "InputField_Code"));
                app.Run("wait 1");
                Assert.Contains("\"59\"", app.Show(RegisterFields + "InputField_Code/Button_Code"));
                // The second LastCode argument differs by flow: "0" here for registering, "1" in
                // the reset test.
                string code = app.Store.LastCode("13800000001", "0");
                // A three-digit code trips the six-digit check before the passwords are compared.
                app.Run("type " + RegisterFields + "InputField_Code/InputField_Code 123");
                app.Run("click " + Register + "Button_Log");
                Assert.Contains("验证码少于6位数", app.Tips);
                app.Run("type " + RegisterFields + "InputField_Code/InputField_Code " + code);
                app.Run("type " + RegisterFields + "InputField_Password1 secret1");
                app.Run("type " + RegisterFields + "InputField_Password2 secret2");
                app.Run("click " + Register + "Button_Log");
                Assert.Contains("两次密码不正确", app.Tips);
                app.Run("type " + RegisterFields + "InputField_Password2 secret1");
                // The agreement toggle starts checked; this first click unchecks it, so submitting
                // is refused and no user is created.
                app.Run("click " + Register + "Toggle");
                app.Run("click " + Register + "Button_Log");
                Assert.Contains("未同意思明堂用户协议", app.Tips);
                Assert.Null(app.Store.FindPhone("13800000001"));
                // Re-checking the toggle lets the same form go through; the user appears in the
                // store and the login panel is shown again.
                app.Run("click " + Register + "Toggle");
                app.Run("click " + Register + "Button_Log");
                Assert.NotNull(app.Store.FindPhone("13800000001"));
                Assert.Contains("Button_Log [button]", app.Show("LoginRegisterManager/LoginPanel"));
            }
        }

        [Fact]
        public void ResetPasswordThenLogInWithTheNewOne()
        {
            using (App app = new App("LoginRegister"))
            {
                app.Store.AddUser("13800000002", "oldpass1");
                app.Run("click " + Login + "Text_NoPassword");
                app.Run("type " + ResetFields + "InputField_Account 13800000002");
                app.Run("click " + ResetFields + "InputField_Code/Button_Code");
                // The code is read from the store with the reset-flow argument "1".
                app.Run("type " + ResetFields + "InputField_Code/InputField_Code " + app.Store.LastCode("13800000002", "1"));
                app.Run("type " + ResetFields + "InputField_Password1 newpass1");
                app.Run("type " + ResetFields + "InputField_Password2 newpass1");
                app.Run("click " + Reset + "Button_Log");
                LogIn(app, "13800000002", "newpass1");
                // Stored login info holds the password used, so finding the new one proves the
                // reset took effect.
                Assert.Contains("newpass1", PlayerPrefs.GetString("userInfo"));
            }
        }

        [Fact]
        public void LogInChecksFieldsAndPasswordThenKeepsTheUser()
        {
            using (App app = new App("LoginRegister"))
            {
                app.Store.AddUser("13800000003", "secret3");
                // An empty phone field is reported first.
                app.Run("click " + Login + "Button_Log");
                Assert.Contains("手机号不能为空", app.Tips);
                // "123" is too short for the 6 to 16 character rule, so it fails before the server
                // checks the password.
                LogIn(app, "13800000003", "123");
                Assert.Contains("必须6—16位的英文字母或数字组成", app.Tips);
                LogIn(app, "13800000003", "wrongpass");
                // A wrong password must not leave saved login info behind.
                Assert.False(PlayerPrefs.HasKey("userInfo"));
                Assert.Contains("密码错误", app.Tips);
                LogIn(app, "13800000003", "secret3");
                // A successful login saves exactly this JSON, including deviceType "3", and moves
                // to HomePage with the server's current token.
                Assert.Equal("{\"phone\":\"13800000003\",\"password\":\"secret3\",\"deviceType\":\"3\"}", PlayerPrefs.GetString("userInfo"));
                Assert.Equal(app.Store.FindPhone("13800000003").Token, LoginConfig.userInfo.token);
                Assert.Equal("HomePage", app.Scene);
            }
        }

        [Fact]
        public void StartAgainLogsInFromTheStoredUser()
        {
            using (App app = new App("LoginRegister"))
            {
                app.Store.AddUser("13800000004", "secret4");
                LogIn(app, "13800000004", "secret4");
                string firstToken = LoginConfig.userInfo.token;
                // Restarting in LoginRegister with saved login info logs in again without the
                // form; the new token differs from the first, so each login gets a fresh token
                // from the store.
                app.Restart("LoginRegister");
                Assert.Equal("HomePage", app.Scene);
                Assert.NotEqual(firstToken, LoginConfig.userInfo.token);
                Assert.Equal(app.Store.FindPhone("13800000004").Token, LoginConfig.userInfo.token);
            }
        }

        [Fact]
        public void PanelsSwitch()
        {
            using (App app = new App("LoginRegister"))
            {
                app.Run("click " + Login + "Text_NoAccout");
                // Opening the register panel hides the login panel.
                Assert.DoesNotContain("LoginPanel", app.Show("LoginRegisterManager"));
                app.Run("click LoginRegisterManager/RegisterPanel/Button_Return");
                app.Run("click " + Login + "Text_NoPassword");
                Assert.Contains("ResetPanel", app.Show("LoginRegisterManager"));
                // Returning from the reset panel shows the login panel again and removes the reset
                // panel.
                app.Run("click LoginRegisterManager/ResetPanel/Button_Return");
                string shown = app.Show("LoginRegisterManager");
                Assert.Contains("LoginPanel", shown);
                Assert.DoesNotContain("ResetPanel", shown);
            }
        }
    }
}
