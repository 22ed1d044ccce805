/*
 * Starts training at a course position. On success it opens either the video scene or the game
 * scene for the current course, based on the curriculum data.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
//开始
public class PlanBeginTrainConfig
{
    public static string URL = "/user/plan_begin_train";
    public class UserInfo
    {
        public string userStatus;
        public string gender;
    }

    public static WWWForm CallWWWForm(string uid, string cid,
        string token, string position)
    {
        WWWForm wWWForm = new WWWForm();
        wWWForm.AddField("uid", uid);
        wWWForm.AddField("cid", cid);
        wWWForm.AddField("token", token);
        wWWForm.AddField("position", position);
        return wWWForm;
    }

    public class CallBack : HttpCallBack
    {
        public void Failed(string msg)
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError(msg);
        }

        /// <summary>
        /// First, the text currentCheckpoint is parsed as an index into courseList, and a course
        /// without gameDifficutly loads VideoPlay. Otherwise, if GameConfigDate.ReceiveData returns
        /// true, the scene named by the course at SetMealMessageConfig.CurrentIndex is loaded. That
        /// scene's best score is initialised and the player data is set up with the course's gId.
        /// If ReceiveData returns false, nothing happens.
        /// </summary>
        public void Success(string str)
        {
            if (MonoSingleton<CurriculumManager>.Instance.setMealMessageConfig.courseList[int.Parse(MonoSingleton<CurriculumManager>.Instance.setMealMessageConfig.currentCheckpoint)].gameDifficutly == null)
            {
                SceneManager.LoadScene("VideoPlay");
                return;
            }
            if (GameConfigDate.ReceiveData())
            {
                string sceneName = SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].gameName;
                SceneManager.LoadScene(sceneName);

                PlayerPrefs_Tool.BestScoreInit(sceneName);
                Singleton<PlayerDatManager>.GetInstance().InitGameDate(SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].gId);
            }
        }
    }
}
