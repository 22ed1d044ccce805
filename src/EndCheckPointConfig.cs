/*
 * Reports a finished checkpoint, then moves play along the shared SetMealMessageConfig course
 * list. CallWWWForm builds the post fields, and CallBack.Success advances
 * SetMealMessageConfig.CurrentIndex and loads the home page, a video scene or the next game's
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndCheckPointConfig
{
    public class UserInfo
    {
        public string userStatus;
        public string gender;
    }
    public static string URL = "/user/end_checkPoint";
    public static WWWForm CallWWWForm(string uid,string cid, string currentScore, string token,string position)
    {
        WWWForm form = new WWWForm();
        form.AddField("uid", uid);
        form.AddField("cid", cid);
        form.AddField("currentScore", currentScore);
        form.AddField("position", position);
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

            //当游戏全部过完后转到主页面
            if (SetMealMessageConfig.CurrentCourseList.Count - 1 == SetMealMessageConfig.CurrentIndex)
            {
                // Example: with three courses and CurrentIndex 2, the last course has ended, so
                // play returns home and the index is left unchanged.
                SceneManager.LoadScene("HomePage");
                return;
            }
            SetMealMessageConfig.CurrentIndex++;
            // A course with no difficulty value is played as a video.
            if (SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].gameDifficutly == null)
            {
                SceneManager.LoadScene("VideoPlay");
            }
            else
            {
                if (GameConfigDate.ReceiveData())
                {
                    string name = SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].gameName;
                    SceneManager.LoadScene(name);
                    // LoadScene switches scenes on the next frame, so these set-ups run before the
                    // game scene starts.
                    PlayerPrefs_Tool.BestScoreInit(name);
                    Singleton<PlayerDatManager>.GetInstance().InitGameDate(SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].gId);
                }
                else
                {
                    // Undoes the advance when game configuration is not available, so the next
                    // success retries the same course.
                    SetMealMessageConfig.CurrentIndex--;
                }
            }
        }
    }

}
