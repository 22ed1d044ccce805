/*
 * Fetches the pet's status for a user and passes the parsed record to the home page manager if one
 * exists.
 */
using UnityEngine;

public class PetStationConfig
{
    public static string URL = "/user/newPetStation";
    public class UserInfo
    {
        public string intimacy;
        public string survivalDays;
        public string satiationDegree;
        public string todayIsBegin;
        public string play;
        public string feed;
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
        /// Values such as intimacy and satiation degree arrive as strings. If no HomePageManager
        /// exists when the reply comes in, the parsed record is dropped.
        /// </summary>
        public void Success(string str)
        {
            UserInfo userInfo = JsonUtility.FromJson<UserInfo>(str);

            if (MonoSingleton<HomePageManager>.Instance != null)
            {
                MonoSingleton<HomePageManager>.Instance.GetPetInfo(userInfo);
            }
     
        }
    }
}
