/*
 * Packs one finished game session's statistics into a form for the game-log endpoint and handles
 * the reply. CallWWWForm copies each string argument into a field under a fixed key. The caller
 * then posts the form to URL and passes a CallBack: Failed logs the error and shows it as a tip,
 * and Success only logs the reply.
 */
using UnityEngine;

public class AddUserGameLog
{
    public class UserInfo
    {
        public string userStatus;
        public string gender;
    }
    //客户端生成的当前时间2019-08-16 13:52:16
    //游戏开始的时间
    //当前训练的课程管理编号
    //游戏编号
    //获取的最高分数
    //获取的总分数    
    //当前游戏难度等级
    //每局的重试次数
    //玩家使用技能的数量
    //玩家暂停次数
    //玩家暂停总时长
    //游戏过程日志数据
    public static string URL = "/user/add_user_game_log";
    /// <summary>
    /// Every value is sent exactly as the caller formatted it, so numbers and times must already be
    /// strings, and each key must match what the server reads.
    /// </summary>
    public static WWWForm CallWWWForm(string uid, string token, string clientCreateTime, string gameBeginTime, string curriculumId, string gameResourceId, string gameHighestScore, string gameTotalScore,
        string gameFinalDifficult, string gameRetryCount, string gameUseSkinCount, string gameSuspendCount, string gamePauseDuration, string logData)
    {
        WWWForm form = new WWWForm();
        form.AddField("uid", uid);
        form.AddField("token", token);
        form.AddField("clientCreateTime", clientCreateTime);
        form.AddField("gameBeginTime", gameBeginTime);
        form.AddField("curriculumId", curriculumId);
        form.AddField("gameResourceId", gameResourceId);
        form.AddField("gameHighestScore", gameHighestScore);
        form.AddField("gameTotalScore", gameTotalScore);
        form.AddField("gameFinalDifficult", gameFinalDifficult);
        form.AddField("gameRetryCount", gameRetryCount);
        form.AddField("gameUseSkinCount", gameUseSkinCount);
        form.AddField("gameSuspendCount", gameSuspendCount);
        form.AddField("gamePauseDuration", gamePauseDuration);
        form.AddField("logData", logData);
        return form;
    }
    public class CallBack : HttpCallBack
    {
        public void Failed(string msg)
        {
            Debug.Log(msg);
            // Failures are shown to the player as well as logged, while a success needs no further
            // action.
            TipPerfabManager.Instance.TipError(msg);
        }
        public void Success(string str)
        {
            Debug.Log("游戏数据埋点"+str);
        }
    }

}
