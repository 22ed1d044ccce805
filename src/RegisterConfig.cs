/*
 * Registers a phone number with a code and password. On success it shows a tip and switches back
 * to the login panel; the uid and phone in the reply are not parsed here.
 */
using UnityEngine;

//注册
public class RegisterConfig
{
    public static string URL = "/user/register";
    public class UserInfo
    {
        public string uid;
        public string phone;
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
        /// No user record is kept from this reply, so the user still has to log in through the
        /// login panel afterwards.
        /// </summary>
        public void Success(string str)
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("注册成功");
            MonoSingleton<LoginRegisterManager>.Instance.OpenLoginPanel();
        }
    }
}
