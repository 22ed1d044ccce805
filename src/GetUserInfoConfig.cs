/*
 * Fetches the user's account, package and training status, parses it into UserInfo, and passes the
 * record to whichever of the home page and curriculum managers exists.
 */
using UnityEngine;

public class GetUserInfoConfig
{
    public static string URL = "/user/getUserInfo";
    public class UserInfo
    {
        public string userStatus;
        public string gender;
        public string todayBeginTime;
        public string surplusSecond;
        public string comboStatus;
        public string surplusDay;
        public string expireEndTime;
        public string todayIsBegin;
        public string remainingTime;
        public string phone;
        public string integral;
        public string name;

        public string todayTrainStatus;
        public string setmealName;
        public string age;
        public string expireBeginTime;
    }

    public static WWWForm CallWWWForm(string uid, string token)
    {
        WWWForm wWWForm = new WWWForm();
        wWWForm.AddField("uid", uid);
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
        /// Every field is a string, so counts, times and flags arrive as text, and the receiving
        /// managers have to interpret them.
        /// </summary>
        public void Success(string str)
        {
            Debug.Log("wdad " + str);


            UserInfo userInfo = JsonUtility.FromJson<UserInfo>(str);

            // Each manager is checked for null separately. If both exist, both receive the same
            // record; if neither exists, the reply is dropped.
            if (MonoSingleton<HomePageManager>.Instance != null)
            {
                MonoSingleton<HomePageManager>.Instance.GetUserInfo(userInfo);


            }
            if (MonoSingleton<CurriculumManager>.Instance != null)
            {
                MonoSingleton<CurriculumManager>.Instance.GetUserInfo(userInfo);
            }

        }
    }

}
