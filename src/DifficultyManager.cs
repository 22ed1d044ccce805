/*
 * Reads difficulty-keyed JSON config files from StreamingAssets and turns their entries into typed
 * data. Each public loader goes through loadJsonFile, which caches the raw text per path in
 * JsonDic, so repeated calls parse the text again but do not read the file again; clear empties
 * that cache. The file must hold a top-level "GameDateManager" array whose elements carry
 * "Difficulty" and "Date", and JsonUtility builds the result from the string form of "Date".
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

public class DifficultyManager : Singleton<DifficultyManager>
{
    /// <summary>
    /// Describes the shape of one array element: a Difficulty number and its Date payload.
    /// </summary>
    public class Config{
        public int Difficulty;
        public string Date;
    }

    //缓存难度json
    private Dictionary<string,string> JsonDic;
    public DifficultyManager(){
        JsonDic = new Dictionary<string, string>();
    }
    /// <summary>
    /// 根据所需难度来获取数据
    /// </summary>
    /// <param name="path">json文件路径</param>
    /// <param name="difficulty">困难等级</param>
    /// <param name="type">加载本地的方式</param>
    /// <typeparam name="T">返回数据类型</typeparam>
    /// <returns></returns>
    public T LoadDifficultyConfigDate<T>(
         string path,  int difficulty, StreamingAssetsTextType type
        )
    {
        JObject jsonM = JObject.Parse(loadJsonFile(path,type));
        JArray JarrayM = (JArray)jsonM["GameDateManager"];
        // With 3 entries, difficulties 0 to 2 pass this check, while difficulty 3 gives 3 < 4 and
        // shows the error tip.
        if (JarrayM.Count< (difficulty+1))
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("当前没有此困难等级！");
        }
        JObject jsonT = (JObject)JsonConvert.DeserializeObject(JarrayM[difficulty].ToString());
        // The element found by position must also declare the same Difficulty. The comparison is
        // on string forms, so both 2 and "2" in the JSON match difficulty 2.
        if (jsonT["Difficulty"].ToString()!= difficulty.ToString())
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("Json难度数据配置错误！");
        }
        // ToString on the "Date" token gives the JSON text of the nested object, which JsonUtility
        // maps onto the serializable fields of T.
        return JsonUtility.FromJson<T>(jsonT["Date"].ToString());
    }
    /// <summary>
    /// 根据所需难度全集来获取数据
    /// </summary>
    /// <param name="path">json文件路径</param>
    /// <param name="type">加载本地的方式</param>
    /// <typeparam name="T">返回数据类型</typeparam>
    /// <returns></returns>
    public List<T> LoadDifficultyListConfigDate<T>(
         string path, StreamingAssetsTextType type
        )
    {
        JObject jsonM = JObject.Parse(loadJsonFile(path,type));
        JArray JarrayM = (JArray)jsonM["GameDateManager"];
        // An empty array returns null rather than an empty list, so callers must check for null.
        if (JarrayM.Count == 0)
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("当前没有此困难等级数据！");
            return null;
        }
        List<T> vs = new List<T>();
        for (int i = 0; i < JarrayM.Count; i++)
        {
            // Results keep array order, so index i of the list is element i of the file; the
            // Difficulty field is not checked here.
            JObject jsonI = (JObject)JsonConvert.DeserializeObject(JarrayM[i].ToString());
            vs.Add(JsonUtility.FromJson<T>(jsonI["Date"].ToString()));
        }
        return vs;
    }
    /// <summary>
    /// 获取难度等级的数量
    /// </summary>
    /// <param name="path">json文件路径</param>
    /// <param name="type">加载本地的方式</param>
    /// <returns></returns>
    public int LoadDifficultyCount(
         string path, StreamingAssetsTextType type
        )
    {
        JObject jsonM = JObject.Parse(loadJsonFile(path,type));
        JArray JarrayM = (JArray)jsonM["GameDateManager"];
        return JarrayM.Count;
    }
    /// <summary>
    /// 加载难度json文件
    /// </summary>
    /// <param name="path"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public string loadJsonFile(string path,StreamingAssetsTextType type)
    {
        string json = string.Empty;
        // The cache key is the path alone, and the read below always asks for Json whatever type
        // is passed.
        if(JsonDic.TryGetValue(path,out json)){
            return json;
        }
        json = StreamingAssets_Tool.LoadString(path,StreamingAssetsTextType.Json);
        JsonDic.Add(path,json);
        return json;
    }
    /// <summary>
    /// 清理缓存
    /// </summary>
    public void clear(){
        if(JsonDic.Count==0||JsonDic==null){
            return;
        }
        JsonDic.Clear();
    }
}
