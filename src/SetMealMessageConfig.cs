/*
 * Fetches the user's package and course plan and turns the JSON reply into shared static state.
 * CallWWWForm posts uid and token. CallBack.Success deserializes the reply with JsonUtility, sets
 * CurrentIndex from the current checkpoint and copies every course into CurrentCourseList. It also
 * flattens each course's rank list into name and score lists, then hands the parsed data to
 * CurriculumManager and HomePageManager when they exist. EndCheckPointConfig later advances
 * CurrentIndex through the same list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SetMealMessageConfig
{
    /// <summary>
    /// Field names must match the JSON keys exactly because JsonUtility maps by name, and the
    /// scalar values arrive as strings.
    /// </summary>
    [Serializable]
    public class UserInfo
    {
        public string surplusSecond;
        public string surplusDay;
        public string roundTime;
        public string sid;
        public string totalDay;
        public string uid;
        public string totalRound;
        public string todayIsBegin;
        public string currentSencod;
        public string currentCheckpoint;
        public string pasuseSecond;
        public string todayTrainStatus;
        public string setmealName;
        public List<CourseList> courseList = new List<CourseList>();
    }
    [Serializable]
    public class CourseList
    {
        public string gameDifficutly;
        public string bgMotionDirection;
        public string courseType;
        public string skilName;
        public string gId;
        public string skilId;
        public string gameStatus;
        public string setMealId;
        public string videoId;
        public string bgId;
        public string courseName;
        public string pauseTime;
        public string gameName;
        public string bgName;
        public string bgMotionSpeed;
        public string cid;
        public string courseTime;
        public GameRankInfo gameRankInfo;
        /// <summary>
        /// These lists are filled by Success, not by the JSON, and rank i's name and score share
        /// index i in both lists.
        /// </summary>
        public List<string> LeaderNameList = new List<string>();
        public List<int> LeaderScoreList = new List<int>();
    }

    [Serializable]
    public class GameRankInfo
    {

        public List<RankList> rankList;
    }

    [Serializable]
    public class RankList
    {
        public Attributes attributes;
    }

    [Serializable]
    public class Attributes
    {
        public int gameHighestScore;
        public string name;
    }
    public static string URL = "/user/setMeal_message";
    /// <summary>
    /// Position in CurrentCourseList of the course being played, shared with EndCheckPointConfig.
    /// </summary>
    public static int CurrentIndex = 0;
    public static List<CourseList> CurrentCourseList = new List<CourseList>();
    public static WWWForm CallWWWForm(string uid, string token)
    {
        WWWForm form = new WWWForm();
        form.AddField("uid", uid);
        form.AddField("token", token);
        return form;
    }
    public class CallBack : HttpCallBack
    {
        public void Failed(string msg)
        {
            TipPerfabManager.Instance.TipError(msg);
        }

        public void Success(string str)
        {

            // Cleared first, so an empty reply leaves no courses from an earlier response.
            CurrentCourseList.Clear();
            Debug.Log(str);
            if (str == "{}")
            {
                return;//没有記錄
            }
            UserInfo userInfo = JsonUtility.FromJson<UserInfo>(str);
            // Shifts the value up by one, so "4" becomes "5"; int.Parse throws if the field is
            // missing or not a number.
            userInfo.currentSencod = (int.Parse(userInfo.currentSencod)+1).ToString();//这里老师发给我的数据是错的，所以我+1,真实情况不用我加
            CurrentIndex = int.Parse(userInfo.currentCheckpoint);
            if (userInfo.courseList != null && userInfo.courseList.Count > 0)
            {
                for (int i = 0; i < userInfo.courseList.Count; i++)
                {
                    CourseList courseList = userInfo.courseList[i];
                    CurrentCourseList.Add(courseList);
                    // Example: ranks (A, 90) and (B, 80) give LeaderNameList [A, B] and
                    // LeaderScoreList [90, 80].
                    if (courseList.gameRankInfo.rankList != null && courseList.gameRankInfo.rankList.Count > 0)
                    {
                        for (int j = 0; j < courseList.gameRankInfo.rankList.Count; j++)
                        {
                            RankList rankList = courseList.gameRankInfo.rankList[j];
                            courseList.LeaderNameList.Add(rankList.attributes.name);
                            courseList.LeaderScoreList.Add(rankList.attributes.gameHighestScore);
                        }
                    }
                }
            }
            // Either manager may be absent from the current scene, so each is updated only when
            // its Instance is set.
            if (CurriculumManager.Instance != null)
            {
                CurriculumManager.Instance.SetCurriculumConfig(userInfo);
            }
            if (HomePageManager.Instance != null)
            {
                HomePageManager.Instance.SetMealMessage(userInfo);
            }
        }
    }
}
