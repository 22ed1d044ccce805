/*
 * Fetches a user's vision archive records, which arrive as a JSON array of exam entries, and hands
 * the parsed list to the home page and vision archives managers if they exist. The record fields
 * match those sent by AddArchivesConfig, plus identity, timestamps and a single strabismus field.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 视光档案
/// </summary>
public class VisualArchivesConfig
{
    public static string URL = "/user/visual_archives";
    /// <summary>
    /// Field names must match the reply's keys exactly, because JsonUtility maps fields by name and
    /// ignores any key it has no field for.
    /// </summary>
    public class UserInfo
    {
        public string id;
        /// <summary>
        /// 用户id
        /// </summary>
        public string uId;
        /// <summary>
        /// 姓名
        /// </summary>
        public string name;

        /// <summary>
        /// 性别
        /// </summary>
        public string gender;
        /// <summary>
        /// 年龄
        /// </summary>
        public string age;

        public string examineTime;
        public string imgUrl;
        public string dsRight;
        public string dsLeft;
        public string dcRight;
        public string dcLeft;
        public string daRight;
        public string daLeft;
        public string beforRight;
        public string beforLeft;
        public string nakedEyeRight;
        public string nakedEyeLeft;
        public string strabismusRight;
        public string strabismusLeft;
        public string other;
        public string strabismus;
        public string createTime;
        public string updateTime;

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
        /// The reply is a bare array, which JObject.Parse cannot read, so it is wrapped as {data:
        /// ...} first; Json.NET accepts the unquoted key. Each element is turned back into text and
        /// parsed by JsonUtility, so "[{...},{...}]" becomes a two-item list. An empty array yields
        /// an empty list.
        /// </summary>
        public void Success(string str)
        {
          
            JArray jArray = (JArray)JObject.Parse("{data:"+str+"}")["data"];
            List<VisualArchivesConfig.UserInfo> userList = new List<VisualArchivesConfig.UserInfo>();
            foreach (var item in jArray)
            {
                VisualArchivesConfig.UserInfo userInfo = JsonUtility.FromJson<UserInfo>(item.ToString());
                userList.Add(userInfo);

            }
            if (MonoSingleton<HomePageManager>.Instance != null)
            {
                MonoSingleton<HomePageManager>.Instance.SetVisualArchivesConfig(userList);


            }
            // The vision archives manager receives the raw reply string along with the parsed
            // list.
            if (MonoSingleton<VisionArchivesManager>.Instance != null)
            {
                MonoSingleton<VisionArchivesManager>.Instance.SetVisualArchivesConfig(userList, str);
            }

        }
    }
}
