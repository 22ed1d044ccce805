/*
 * Moves training back one course. On success it decrements SetMealMessageConfig.CurrentIndex and
 * opens the video or game scene for the course at the new index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//上一节
public class UpCheckPointConfig
{
public static string URL = "/user/up_checkPoint";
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
        /// The index is decremented before the course is inspected, so the earlier course decides
        /// the scene; for example, index 3 loads the course at 2. The VideoPlay branch keeps the
        /// decrement.
        /// </summary>
        public void Success(string str)
        {
            Debug.Log(str);
            SetMealMessageConfig.CurrentIndex--;

            if (SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].gameDifficutly == null)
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
            else
            {
                // When the game data is not received, the index is restored, leaving the position
                // where it was before this reply.
                SetMealMessageConfig.CurrentIndex++;
            }
        }
    }
}
