/*
 * Collects one session's play events into a GamesSaveDataConfig: timestamps for starts, ends,
 * retries, pauses and resumes, plus scores and the level, skin and difficulty picks. InitGameDate
 * resets every list and stamps the creation time, and the Add methods append entries as gameplay
 * and UI call them. CallWWWForm derives summary figures and passes them, together with the full
 * JSON from ReadGameDate, to AddUserGameLog. Timestamps are Unix epoch milliseconds.
 */
using System;
using System.Linq;
using UnityEngine;

public class PlayerDatManager : Singleton<PlayerDatManager>
{
    private GamesSaveDataConfig dateConfig;
    public PlayerDatManager()
    {
        dateConfig = new GamesSaveDataConfig();
    }
    //初始化数据
    public void InitGameDate(string curriculumId)
    {
        Debug.Log("游戏初始化数据");
        // Every list is cleared so that the figures from a previous session do not carry into the
        // new curriculum.
        dateConfig.StartGameTimeList.Clear();
        dateConfig.EndGameTimeList.Clear();
        dateConfig.RetryGameList.Clear();
        dateConfig.ScoresList.Clear();
        dateConfig.LevelNameList.Clear();
        dateConfig.SkinNameList.Clear();
        dateConfig.DifficultyList.Clear();
        dateConfig.SuspendedList.Clear();
        dateConfig.PlayList.Clear();
        dateConfig.curriculumId = curriculumId;
        //游戏ID
        dateConfig.gameResourceId = "0";
        dateConfig.clientCreateTime = GetTimeStamp();
    }

    //添加开始时间戳 
    public void AddStartGameTimeList()
    {
        dateConfig.StartGameTimeList.Add(GetTimeStamp());
    }
    //添加结束时间戳 
    public void AddEndGameTimeList()
    {
        dateConfig.EndGameTimeList.Add(GetTimeStamp());
    }
    //添加重试时间戳
    public void AddRetryGameList()
    {
        dateConfig.RetryGameList.Add(GetTimeStamp());
    }
    //添加暂停时间戳
    public void AddSuspendedList()
    {
        Debug.Log("添加暂停集合");
        // Pause and play times are stored as numbers rather than text so that CallWWWForm can
        // subtract them.
        dateConfig.SuspendedList.Add(Int64.Parse(GetTimeStamp()));
    }

    //添加游戏播放时间戳
    public void AddPlayList()
    {
        Debug.Log("添加游戏播放集合");
        dateConfig.PlayList.Add(Int64.Parse(GetTimeStamp()));
    }

    //添加当局分数
    public void AddScoresList(string str)
    {
        // str must be integer text, because int.Parse throws on anything else.
        dateConfig.ScoresList.Add(int.Parse(str));
    }
    //添加关卡数据
    public void AddLevelNameList(string str)
    {
        dateConfig.LevelNameList.Add(str);
    }
    //添加皮肤信息
    public void AddSkinNameList(string str)
    {
        dateConfig.SkinNameList.Add(str);
    }
    //添加难易程度信息
    public void AddDifficultyList(string str)
    {
        dateConfig.DifficultyList.Add(str);
    }
    //得到json
    public string ReadGameDate()
    {
        return JsonUtility.ToJson(dateConfig);
    }

    //获取当前时间戳
    public string GetTimeStamp()
    {
        // Gives milliseconds since the Unix epoch in UTC as text; for example, 1.5 seconds after
        // the epoch gives "1500".
        return Convert.ToInt64(
            (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds
        ).ToString();
    }
    //调用添加游戏数据接口//这些参数请参考游戏日志文件.md文件
    public WWWForm CallWWWForm()
    {
        string gameStartTime = "0";
        string gameHighestScore = "0";
        string gameLevelsTotalScore = "0";
        string gameDifficultLevel = "0";
        float gameStopTime = 0;

        if (dateConfig.StartGameTimeList.Count > 0)
        {
            // The first start time is used, so later retries do not move it.
            gameStartTime = dateConfig.StartGameTimeList[0];//游戏开始时间
        }
        if (dateConfig.ScoresList.Count > 0)
        {
            // For example, scores 30, 50 and 20 give a highest score of "50" and a total of "100".
            gameHighestScore = (dateConfig.ScoresList.Max()) + "";//游戏达到的最高分数 因为有多次游戏看世家。所以找到最大值
            gameLevelsTotalScore = (dateConfig.ScoresList.Sum()) + "";//总分数
        }
        if (dateConfig.DifficultyList.Count > 0)
        {
            // The most recently chosen difficulty is reported.
            gameDifficultLevel = dateConfig.DifficultyList[dateConfig.DifficultyList.Count - 1];//游戏难度级别
        }
        if (dateConfig.SuspendedList.Count > 0)
        {
            // Pause i is paired with play i, so PlayList must have at least as many entries as
            // SuspendedList. For example, a pause at 1000 and a play at 4000 add 3000 ms.
            for (int i = 0; i < dateConfig.SuspendedList.Count; i++)
            {
                gameStopTime += (dateConfig.PlayList[i] - dateConfig.SuspendedList[i]);//总游戏停顿时间
            }
        }

        return AddUserGameLog.CallWWWForm(
            LoginConfig.userInfo.uid,
            LoginConfig.userInfo.token,
            dateConfig.clientCreateTime,
            gameStartTime,
            dateConfig.curriculumId,
            dateConfig.gameResourceId,
            gameHighestScore,
            gameLevelsTotalScore,
            gameDifficultLevel,
            dateConfig.RetryGameList.Count.ToString(),
            dateConfig.SkinNameList.Count.ToString(),
            dateConfig.SuspendedList.Count.ToString(),
            gameStopTime.ToString(),
            ReadGameDate()
            );
    }
}
