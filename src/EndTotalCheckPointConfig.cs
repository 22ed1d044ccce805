/*
 * Reports course completion with the user id and course count. On success the reply is only logged
 * and is not parsed into UserInfo here.
 */
using UnityEngine;

//通关
public class EndTotalCheckPointConfig
{
    public static string URL = "/user/end_TotalCheckPoint";
    public class UserInfo
    {
        public string userStatus;
        public string gender;
    }

    /// <summary>
    /// courseCount is sent as the text it was given; no number check happens here.
    /// </summary>
    public static WWWForm CallWWWForm(string uid, string courseCount, string token)
    {
        WWWForm wWWForm = new WWWForm();
        wWWForm.AddField("uid", uid);
        wWWForm.AddField("courseCount", courseCount);
        wWWForm.AddField("token", token);
        return wWWForm;
    }

    public class CallBack : HttpCallBack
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
