/*
 * Posts the phone, code and new password to reset a password. On success it shows a tip and
 * returns to the login panel.
 */
using UnityEngine;

//重置密码
public class PasswordConfig
{
    public static string URL = "/user/update/password";
    public class UserInfo
    {
    }

    public static WWWForm CallWWWForm(string phone, string code, string password)
    {
        WWWForm wWWForm = new WWWForm();
        wWWForm.AddField("phone", phone);
        wWWForm.AddField("code", code);
        wWWForm.AddField("password", password);
        return wWWForm;
    }

    public class LogInCallBack : HttpCallBack
    {
        public void Failed(string msg)
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError(msg);
        }

        /// <summary>
        /// TipError is used for the success message as well, and OpenLoginPanel also hides the
        /// reset panel.
        /// </summary>
        public void Success(string str)
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("重置成功");
            MonoSingleton<LoginRegisterManager>.Instance.OpenLoginPanel();
        }
    }
}
