/*
 * Checks how UnityWebRequest_Tool.ReturnDataParsing turns a reply body into exactly one Success or
 * Failed call, and how PC_Tool's form checks judge input and raise tips. A code of 0 hands the
 * data, or a constant when it is missing, to Success, while other codes, missing fields and empty
 * bodies reach Failed. Code -1 also clears the stored login and switches the app to the
 * LoginRegister scene.
 */
using UnityEngine;

namespace Program.Tests
{
    /// <summary>The reply envelope rules (UnityWebRequest_Tool) and the client form checks (PC_Tool).</summary>
    public class ShellRulesTests
    {
        /// <summary>
        /// Keeps the last message each callback received, so a test can tell which of the two fired
        /// and with what.
        /// </summary>
        class Recorder : HttpCallBack
        {
            public string Succeeded, Failure;
            public void Failed(string msg) => Failure = msg;
            public void Success(string str) => Succeeded = str;
        }

        static Recorder Parse(string body)
        {
            Recorder recorder = new Recorder();
            UnityWebRequest_Tool.ReturnDataParsing(body, recorder);
            return recorder;
        }

        [Fact]
        public void CodeZeroHandsOnDataOrTheEmptyDataConstant()
        {
            // Spaces and line breaks are stripped so that only the JSON content of the data object
            // is compared, whatever formatting the parser gives it.
            Assert.Equal("{\"uid\":\"7\"}", Parse("{\"code\":0,\"msg\":\"\",\"data\":{\"uid\":\"7\"}}").Succeeded.Replace("\r", "").Replace("\n", "").Replace(" ", ""));
            // A code written as the string "0" also counts as success; with no data the success
            // callback gets the empty-data constant instead.
            Assert.Equal(MessageConst.Error.NetworkRequestSuccessful_DataEmptyError, Parse("{\"code\":\"0\"}").Succeeded);
        }

        [Fact]
        public void OtherCodesAndEmptyBodiesFail()
        {
            Assert.Equal("密码错误", Parse("{\"code\":1,\"msg\":\"密码错误\"}").Failure);
            // A non-zero code without msg fails with the msg-empty constant, and a body with msg
            // but no code fails with the code-empty constant.
            Assert.Equal(MessageConst.Error.NetworkRequestSuccessful_MsgEmptyError, Parse("{\"code\":2}").Failure);
            Assert.Equal(MessageConst.Error.NetworkRequestSuccessful_CodeEmptyError, Parse("{\"msg\":\"x\"}").Failure);
            Assert.Equal(MessageConst.Error.NetworkRequestSuccessful_EmptyError, Parse("").Failure);
        }

        [Fact]
        public void MinusOneLogsOutAndReturnsToLogin()
        {
            using (App app = new App("MainScene"))
            {
                // Stored user info is put in first so that its removal after code -1 can be
                // checked.
                PlayerPrefs.SetString("userInfo", "{}");
                Recorder recorder = Parse("{\"code\":-1,\"msg\":\"登录已过期\"}");
                // The scene change is checked only after the app has run a little.
                app.Run("wait 0.1");
                Assert.Equal("登录已过期", recorder.Failure);
                Assert.False(LoginConfig.IsSelf);
                Assert.False(PlayerPrefs.HasKey("userInfo"));
                Assert.Equal("LoginRegister", app.Scene);
            }
        }

        [Fact]
        public void FormChecksTipOnEachFailure()
        {
            using (App app = new App("LoginRegister"))
            {
                Assert.True(PC_Tool.IsPhoneNumber("13800000000"));
                // Twelve digits fail where eleven pass; likewise five characters fail the password
                // check and five digits the code check.
                Assert.False(PC_Tool.IsPhoneNumber("138000000001"));
                Assert.True(PC_Tool.IsPassword("abcdef"));
                Assert.False(PC_Tool.IsPassword("abcde"));
                Assert.True(PC_Tool.IsCode("123456"));
                Assert.False(PC_Tool.IsCode("12345"));
                // Each of the three failing checks leaves its own tip in the app's tip text.
                string tips = app.Tips;
                Assert.Contains("手机号长度不够11位", tips);
                Assert.Contains("必须6—16位的英文字母或数字组成", tips);
                Assert.Contains("验证码少于6位数", tips);
            }
        }
    }
}
