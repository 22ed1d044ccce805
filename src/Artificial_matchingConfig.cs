/*
 * Posts a matching request made of the patient details, exam time, image URL and eye findings. On
 * success it reloads the active scene; on failure it shows an error tip.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Artificial_matchingConfig
{
    public static string URL = "/user/artificial_matching";
    public class UserInfo
    {
    }

    /// <summary>
    /// Every value, age included, is sent as a string field, and the token is added last.
    /// </summary>
    public static WWWForm CallWWWForm(string uid, string name,
        string gender, string age, string examine_time,string imgUrl,
    string amblyopiaType,string eyeLeftRight,string strabismus,string other
     , string token)
    {
        WWWForm wWWForm = new WWWForm();
        wWWForm.AddField("uid", uid);
        wWWForm.AddField("name", name);
        wWWForm.AddField("gender", gender);
        wWWForm.AddField("age", age);
        wWWForm.AddField("examine_time", examine_time);
        wWWForm.AddField("imgUrl", imgUrl);
        wWWForm.AddField("amblyopiaType", amblyopiaType);
        wWWForm.AddField("eyeLeftRight", eyeLeftRight);
        wWWForm.AddField("strabismus",strabismus);
        wWWForm.AddField("other", other);

        wWWForm.AddField("token", token);
        return wWWForm;
    }
    public class CallBack : HttpCallBack
    {
        public void Failed(string msg)
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError(msg);
        }

        /// <summary>
        /// Loading the active scene by its own name restarts that scene, which resets its objects
        /// instead of moving to another screen.
        /// </summary>
        public void Success(string str)
        {
            //切换场景
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }

}
}
