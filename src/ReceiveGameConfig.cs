/*
 * Plain data naming a scene, a difficulty, a level within it and a skin path.
 */
using UnityEngine;

public class ReceiveGameConfig
{
    public string SceneName;
    //难度
    public int DifficultyID;
    //对应难度关卡
    public int GameLevel;

    public string SkinFilePath;
}
