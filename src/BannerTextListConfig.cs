/*
 * Fetches the banner text list and merges the content of all items into one string, which is
 * passed to the home page manager.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public class BannerTextListConfig
{
    public static string URL = "/banner/bannerTextList";
    public class UserInfo
    {
        public string content;
        public string createTime;
        public string createTimeStr;
        public string createUserId;
        public string extTime;
        public string id;
        public string jumpPath;
        public string jumpType;
        public string sequenceNumber;
        public string startTime;
        public string status;
        public string updateTime;
    }

    public class CallBack : HttpCallBack
    {
        public void Failed(string msg)
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError(msg);
        }

        /// <summary>
        /// Reads the bannerTextList array and maps each item to UserInfo. Each item's content is
        /// put in front of the text so far, separated by a run of spaces, so the last item comes
        /// first: items A, B, C give "C    B    A". If the array is empty, GetContent receives
        /// null.
        /// </summary>
        public void Success(string str)
        {
            JArray jArray = (JArray)JObject.Parse(str)["bannerTextList"];
            string strConten = null;
            foreach (var item in jArray)
            {
                BannerTextListConfig.UserInfo userInfo = JsonUtility.FromJson<UserInfo>(item.ToString());
                if (strConten == null)
                {
                    strConten = userInfo.content;
                }
                else
                {
                    strConten = userInfo.content + "                    " + strConten;
                }
            }

            MonoSingleton<HomePageManager>.Instance.GetContent(strConten);


        }
    }
}
