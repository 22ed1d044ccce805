/*
 * Posts a phone number and a type to the code-sending endpoint. Success only logs the reply, and
 * failure shows the message as an error tip.
 */
using UnityEngine;

public class CodeConfig
{
    public static string URL = "/user/send/code";
    public class UserInfo
    {
    }

    public static WWWForm CallWWWForm(string phone, string type)
    {
        WWWForm wWWForm = new WWWForm();
        wWWForm.AddField("phone", phone);
        wWWForm.AddField("type", type);
        return wWWForm;
    }

    public class LogInCallBack : HttpCallBack
    {
        public void Failed(string msg)
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError(msg);
        }

        public void Success(string str)
        {
            Debug.Log(str);
        }
    }
}
