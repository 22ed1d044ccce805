/*
 * A central table of names and paths: scene names, tags, layer indices, and file paths under
 * StreamingAssets, persistentDataPath, the desktop and the working directory. Each path is a
 * static string built by concatenation when its nested class is first accessed, with later fields
 * built from earlier ones. For example, StreamingAssetsPath.Standard is streamingAssetsPath + "/"
 * + "Skins/" + "HyperopiaQuantitative/" + "Standard". The fields are not readonly, but derived
 * values are computed only once, so reassigning a root at runtime does not update the paths built
 * from it.
 */
using System;
using UnityEngine;
public class ResourceConst
{
    public static class SCENE
    {
        /// <summary> 
        /// 加载场景 
        /// </summary> 
        public static string INIT_SCENE = "initScene";

        /// <summary> 
        /// 游戏主界面 
        /// </summary> 
        public static string LOADING_SCENE = "LoadingScene";

        /// <summary> 
        /// 游戏第一个界面 
        /// </summary> 
        public static string FIRST_LOADING_SCENE = "firstLoadingScene";

    }
    public static class Ani
    {
        /// <summary>
        /// The trailing dot lets a state name be appended directly, giving for example "Base
        /// Layer.Idle".
        /// </summary>
        public static string BASE_LAYER = "Base Layer.";
    }

    public static class Tag
    {
        /// <summary>
        /// 地面的物体
        /// </summary>
        public static string GROUND = "ground";

        public static string SCENE_ROOT = "scene_root";
        public static string DEBUG_MODEL = "debug_model";
    }


    public static class Layer
    {
        /// <summary>
        /// NameToLayer returns -1 for a layer not defined in the project settings, so a missing
        /// layer becomes -1 here rather than raising an error.
        /// </summary>
        public static int Default = LayerMask.NameToLayer("Default");
        public static int UI = LayerMask.NameToLayer("UI");
        public static int Character = LayerMask.NameToLayer("Character");
    }

    public static class JSONCONFIG
    {
        /// <summary>
        /// Static initializers run in textual order. A field that uses one declared below it would
        /// see null, and concatenating null adds nothing, so the path would lose its prefix; keep
        /// each base above the fields built from it.
        /// </summary>
        public static string JSON_ROOT = Application.streamingAssetsPath + "/Config/";
        /// <summary>
        /// 游戏版本路径
        /// </summary>
        public static string Versions = JSON_ROOT + "Versions/versions";


        public static string JSON_CONFIG = JSON_ROOT + "Common/";

        public static string ABDATE = JSON_CONFIG + "ABDate/";

        /// <summary>
        /// Resolves to paths such as streamingAssetsPath +
        /// "/Config/Common/DifficultyDate/PopLevelConfig", with no file extension.
        /// </summary>
        public static string DIFFICUITYDATE = JSON_CONFIG + "DifficultyDate/";

        public static string QuantitativeHyperopia = ABDATE + "QuantitativeHyperopia";
        public static string PathGodConfig = DIFFICUITYDATE + "PathGodConfig";
        public static string PopLevelConfig = DIFFICUITYDATE + "PopLevelConfig";
        public static string ClickHappyConfig = DIFFICUITYDATE + "ClickHappyConfig";
        public static string LainLianKanConfig = DIFFICUITYDATE + "LainLianKanConfig";
        public static string CardGameConfig = DIFFICUITYDATE + "CardGameConfig";
        public static string WhackMoleConfig = DIFFICUITYDATE + "WhackMoleConfig";
        public static string DoodleJumpConfig = DIFFICUITYDATE + "DoodleJumpConfig";

        public static string GAMEINITDATA = JSON_CONFIG + "GameInitData/";
    }
    /// <summary>
    /// 资源同名
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// Relative folder names with no root. The identically named fields in StreamingAssetsPath
        /// below are absolute paths under the StreamingAssets folder.
        /// </summary>
        public static string BACKGROUNDMUSIC = "BackgroundMusic/";

        public static string SOUDMUSIC = "SoundMusic/";

        public static string BACKGROUNDPICTURE = "BackgroundPicture/";

        public static string GAMEFONTTITLE = "GameManager/Common/Title/";

        public static string SKINS = "Skins/";

        public static string AnimalSkin_Easy = SKINS + "AnimalSkin_Easy";
        public static string CharacterSkin0_Difficulty = SKINS + "CharacterSkin0_Difficulty";
        public static string CharacterSkin0_Easy = SKINS + "CharacterSkin0_Easy";
        public static string CharacterSkin1_Easy = SKINS + "CharacterSkin1_Easy";
        public static string Fruits_Easy = SKINS + "Fruits_Easy";
        public static string CandyBlast = SKINS + "CandyBlast";

        public static string HQ = SKINS + "HyperopiaQuantitative/";
        public static string Standard = HQ + "Standard";
        public static string Graph = HQ + "Graph";
        public static string Alphanumeric = HQ + "Alphanumeric";
        public static string Fruits = HQ + "Fruits";
        public static string ConcaveTable = HQ + "ConcaveTable";
        public static string Ctable = HQ + "Ctable";
        /// <summary>
        /// The LainLianKan sets sit directly under Skins, not under HQ.
        /// </summary>
        public static string LLK = SKINS + "LainLianKan/";
        public static string BarbiePrincess = LLK + "BarbiePrincess";
        public static string Face = LLK + "Face";
        public static string Flower = LLK + "Flower";
        public static string Hanzi = LLK + "Hanzi";
        public static string Insect = LLK + "Insect";
        public static string NationalFlag = LLK + "NationalFlag";
        public static string TrafficSigns = LLK + "TrafficSigns";

        public static string Colors = LLK + "Colors";
        public static string Exercise = LLK + "Exercise";
        public static string Food = LLK + "Food";
        public static string Letter = LLK + "Letter";
        public static string Stationery = LLK + "Stationery";
        public static string Trolley = LLK + "Trolley";
        public static string Weather = LLK + "Weather";

        public static string Dinosaur = LLK + "Dinosaur";
        public static string Plantsvs = LLK + "Plantsvs";
    }

    /// <summary>
    /// 本地资源路径
    /// </summary>
    public static class StreamingAssetsPath
    {
        /// <summary>
        /// The StreamingAssets root; PersistentDataPath below is the persistentDataPath.
        /// </summary>
        public static string ROOT = Application.streamingAssetsPath + "/";

        public static string GameTitle = ROOT + "GameTitle/";

        public static string GameExplain = ROOT + "GameExplain/";
        public static string BACKGROUNDMUSIC = ROOT + "BackgroundMusic/";

        /// <summary>
        /// BackgroundRunning appends the texture name here, giving for example streamingAssetsPath
        /// + "/BackgroundPicture/outerglowball_redandblue".
        /// </summary>
        public static string BACKGROUNDPICTURE = ROOT + "BackgroundPicture/";

        public static string SOUDMUSIC = ROOT + "SoundMusic/";

        public static string SKINS = ROOT + "Skins/";

        public static string AnimalSkin_Easy = SKINS + "AnimalSkin_Easy";
        public static string CharacterSkin0_Difficulty = SKINS + "CharacterSkin0_Difficulty";
        public static string CharacterSkin0_Easy = SKINS + "CharacterSkin0_Easy";
        public static string CharacterSkin1_Easy = SKINS + "CharacterSkin1_Easy";
        public static string Fruits_Easy = SKINS + "Fruits_Easy";
        public static string CandyBlast = SKINS + "CandyBlast";

        public static string HQ = SKINS + "HyperopiaQuantitative/";
        public static string Standard = HQ + "Standard";
        public static string Graph = HQ + "Graph";
        public static string Alphanumeric = HQ + "Alphanumeric";
        public static string Fruits = HQ + "Fruits";
        public static string ConcaveTable = HQ + "ConcaveTable";
        public static string Ctable = HQ + "Ctable";
        public static string LLK = SKINS + "LainLianKan/";
        public static string BarbiePrincess = LLK + "BarbiePrincess";
        public static string Face = LLK + "Face";
        public static string Flower = LLK + "Flower";
        public static string Hanzi = LLK + "Hanzi";
        public static string Insect = LLK + "Insect";
        public static string NationalFlag = LLK + "NationalFlag";
        public static string TrafficSigns = LLK + "TrafficSigns";

        public static string Colors = LLK + "Colors";
        public static string Exercise = LLK + "Exercise";
        public static string Food = LLK + "Food";
        public static string Letter = LLK + "Letter";
        public static string Stationery = LLK + "Stationery";
        public static string Trolley = LLK + "Trolley";
        public static string Weather = LLK + "Weather";

        public static string Dinosaur = LLK + "Dinosaur";
        public static string Plantsvs = LLK + "Plantsvs";
    }

    /// <summary>
    /// 本地资源路径
    /// </summary>
    public static class PersistentDataPath
    {
        /// <summary>
        /// 根路径
        /// </summary>
        public static string ROOT = Application.persistentDataPath + "/";
        /// <summary>
        /// The YAML folder under the writable persistent data root.
        /// </summary>
        public static string YAML = ROOT + "YAML/";

    }
    /// <summary>
    /// json 配置表路径
    /// </summary>
    public static class CONFIG
    {
        /// <summary>
        /// Has the same value as JSONCONFIG.JSON_ROOT but is computed separately.
        /// </summary>
        public static string JSON_ROOT = Application.streamingAssetsPath + "/Config/";

        public static string LANG = JSON_ROOT + "Language/zh_CN";

        public static string XML = JSON_ROOT + "ABXML/AssetBundleConfig";

    }
    /// <summary>
    /// 系统环境路径
    /// </summary>
    public static class EnvironmentPath
    {
        /// <summary>
        /// 桌面路径
        /// </summary>
        public static string DesktopDirectoryFillPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "/";

        /// <summary>
        /// 当前目录路径
        /// </summary>
        public static string CurrentDirectoryFillPath = Environment.CurrentDirectory + "/";

        /// <summary>
        /// 安装包路径
        /// </summary>
        public static string PackageExe = CurrentDirectoryFillPath + "弱势训练会员版安装包.exe";

        /// <summary>
        /// 测试MyTxtByFileStream.txt路径
        /// </summary>
        public static string MyTxtByFileStream = CurrentDirectoryFillPath + "MyTxtByFileStream.txt";


    }
    public static class UI
    {
        public static string CAMERA = "Camera";

        public static string THREEDCAMERA = "3DCamera";

        public static string ROOT_UI = "root_ui";

        public static string MAIN_UI = "main_ui";
    }
}
