/*
 * Logs in with phone and password, keeps the returned user record in the static userInfo, and
 * saves the credentials to PlayerPrefs, where PCMainManager reads them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//登录
public class LoginConfig
{
    public static string URL = "/user/login";
    private static MyUserDate myUserDate = new MyUserDate();
    public static UserInfo userInfo = new UserInfo();
    /// <summary>
    /// When false, PCMainManager skips the automatic login on Awake.
    /// </summary>
    public static bool IsSelf = true;
    public class UserInfo
    {
        public string uid;
        public string score;
        public string titleImg;
        public string phone;
        public string nickName;
        public string sex;
        public string token;
    }

    public class MyUserDate
    {
        public string phone;
        public string password;
        public string deviceType;
    }

    /// <summary>
    /// Besides building the form, this copies phone and password into myUserDate with deviceType
    /// fixed to "3" whatever was passed, so the saved copy always logs in again as desktop.
    /// </summary>
    public static WWWForm CallWWWForm(string phone, string password, string deviceType)
    {
        WWWForm wWWForm = new WWWForm();
        wWWForm.AddField("phone", phone);
        wWWForm.AddField("password", password);
        //android -1   ios-2  desktop端-3
        wWWForm.AddField("deviceType", deviceType);

        myUserDate.phone = phone;
        myUserDate.password = password;
        myUserDate.deviceType = "3";

        return wWWForm;
    }

    public class LogInCallBack : HttpCallBack
    {
        public void Failed(string msg)
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError(msg);
        }

        /// <summary>
        /// myUserDate holds the values from the latest CallWWWForm call, so whatever was built last
        /// is what gets saved under the "userInfo" key.
        /// </summary>
        public void Success(string str)
        {
            LoginConfig.userInfo = JsonUtility.FromJson<UserInfo>(str);
            PlayerPrefs.SetString("userInfo", JsonUtility.ToJson(myUserDate));
            SceneManager.LoadScene("HomePage");
        }
    }
}
