/*
 * Reports that today's training is paused at a position within a course. On success it resets the
 * game control panel's static data and returns to the HomePage scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//暂停
public class PauseTodayTrainConfig
{
    public static string URL = "/user/pause_today_train";
    public class UserInfo
    {
        public string userStatus;
        public string gender;
    }

    public static WWWForm CallWWWForm(string uid, string cid,
        string phone, string token, string position)
    {
        WWWForm wWWForm = new WWWForm();
        wWWForm.AddField("uid", uid);
        wWWForm.AddField("cid", cid);
        wWWForm.AddField("phone", phone);
        wWWForm.AddField("token", token);
        wWWForm.AddField("position",position);

        return wWWForm;
    }
    public class CallBack : HttpCallBack
    {
        public void Failed(string msg)
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError(msg);
        }

        /// <summary>
        /// The reply body is ignored. The static reset is called before the HomePage scene load is
        /// requested.
        /// </summary>
        public void Success(string str)
        {
            MonoSingleton<GameControlPanel>.Instance.StaticDateInit();
            SceneManager.LoadScene("HomePage");
        }
    }
}
