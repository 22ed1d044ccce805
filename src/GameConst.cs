/*
 * Holds shared configuration: one ReceiveGameConfig instance and, in the nested GameConfigDate
 * class, whitelists of skin names, scene names and background texture names, plus a lazily filled
 * pool of music names. The nested static constructor builds every list before any of that class's
 * static members is first used, so GameConfigDate.IsConfigName and BackgroundRunning can read the
 * lists directly. The lists are public fields, so any code can replace or change them at runtime.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameConst
{
    /// <summary>
    /// A single shared instance, created when GameConst is first accessed.
    /// </summary>
    public static ReceiveGameConfig ReceiveConfig = new ReceiveGameConfig();

    /// <summary>
    /// Shares its name with the top-level static GameConfigDate class, so code must reach it
    /// through the GameConst prefix, as in GameConst.GameConfigDate.TextureNameList.
    /// </summary>
    public static class GameConfigDate
    {
        /// <summary>
        /// Starts empty; GetBackgroundMusicDicRandName fills it on the first call.
        /// </summary>
        private static List<string> BackgroundMusicDicName;

        static GameConfigDate()
        {
            BackgroundMusicDicName = new List<string>();
            // These names are lowercase, unlike the capitalized skin paths in ResourceConst.
            SkinFilePathList = new List<string>
            {
               "number_easy",
               "fruits_easy",
               "characterskin0_difficulty",
               "characterskin0_easy",
               "characterskin1_easy",
               "animalskin_easy"
           };
            // GameConfigDate.ReceiveData matches the course's gameName against this list. The
            // match is exact and case-sensitive, so a new scene must be added here under its exact
            // scene name.
            SceneNameList = new List<string>
           {
                //1 Pop 泡泡游戏完成
                "Pop",
                //2 2048 俄罗斯方块游戏完成
                "2048",
                //3 CardGame 纸牌消消乐完成
                "CardGame",
                //4 ClickHappy 点击乐完成
                "ClickHappy",
                //5 DoodleJump 涂鸦跳跃完成
                "DoodleJump",
                //6 LainLianKan 捞捞看看完成
                "LainLianKan",
                //7 PathGod 路径之神完成
                "PathGod",
                //8 QuantitativeHyperopia 远视训练完成
                "QuantitativeHyperopia",
                //9 WhackMole 打地鼠完成
                "WhackMole",
                //转圈圈游戏完成
                "Parkour_GamePlay",
                //飞机射击游戏完成
                "Plane_main",
                //大飞机射击游戏完成
                "FlightKit_GameCompletedScreen",
                //字母大小写写出字母游戏完成
                "AlphabetBoard",
                //漂数字游戏完成
                "CrashyRacing",
                //飞翔鸟游戏
                "FlyingBird",
                //直升机驾驶游戏
                "HelicopterMaster",
                //弯道赛车
                "CurvyPath",
                //多种颜色连连看
                "BallBlaster",
                //躲避挡板游戏
                "HSGGame",
                //数字表格游戏
                "Merrypuzzle",
                //弹钢琴游戏
                "PianoGame",
                //标记颜色游戏
                "ColorChoice",
                //一笔画游戏新增2021-11-25 休息一下
                "OneLineSelection",
                //点打星球近视训练游戏 颜色分明 游戏主页
                "bl_Menu",
                //视野拓宽游戏的主页
                "MysteryCircle",
                //竞速赛车游戏
                "NeonDrift",
                //飞机大战
                "PlaneWars",
                //飞行射击游戏
                "PlaneAlliance",
                //绘画着色游戏
                "DrawingAndColoring",
                //数学计算游戏
                "CS_GameSplit",
                //数字加深游戏
                "PTB_StartMenu",
                //填色游戏
                "LinePuzzleGame",
                //五子棋主页
                "GobangStart",
                //记忆宫格游戏主页
                "BrainGames",
                //视野打地鼠游戏
                "FindHoleMenu",
                //绘画宝贝
                "BKBGame",
                //中国象棋游戏
                "ChineseChess",
                //乐动动物园游戏
                "Zootopia",
                //有氧舒缓游戏
                "ColorTunnel",
                //突破视野游戏
                "SuperiorTrial",
                //鱼儿水果切切切主页
                "BallSlicing_1_MainMenu"
           };
            // BackgroundRunning checks names against this list and replaces any unlisted name with
            // "outerglowball_redandblue". Each blockette_ entry has a plain counterpart in the
            // first group, because BackgroundRunning strips the prefix and loads the plain file; a
            // new blockette_ name therefore also needs its plain file.
            TextureNameList = new List<string>
           {
               #region 背景分块

               "vertical_redandgreen",
               "vertical_redandblue",
               "vertical_blackandwhite",
               "thebigsquare_redandgreen",
               "thebigsquare_redandblue",
               "thebigsquare_blackandwhite",
               "thebigsquare_blackandred",
               "thebigsquare_redandwhiteandblack",
               "thebigsquare_redandwhiteandblue",
               "spiral_blackandwhite",
               "spiral_red_blue",
               "spiral_red_green",
               "spiral_redandblue_black",
               "spiral_redandblue",
               "outerglowball_whiteandblack",
               "outerglowball_redandgreen",
               "outerglowball_redandblue",
               "outerglowball_greenandred",
               "outerglowball_blueandred",
               "outerglowball_blackandwhite",
               "oblique_redandgreen",
               "oblique_redandblue",
               "oblique_blackandwhite",
               "oblique_redandblack",
               "across_redandgreen",
               "across_redandblue",
               "across_blackandwhite",

               //光栅小块
               "blockette_oblique_redandblack",
               "blockette_thebigsquare_blackandred",
               "blockette_thebigsquare_redandwhiteandblue",
               "blockette_thebigsquare_redandwhiteandblack",
               "blockette_across_redandblue",
               "blockette_across_blackandwhite",
               "blockette_across_redandgreen",
               "blockette_oblique_blackandwhite",
               "blockette_oblique_redandblue",
               "blockette_oblique_redandgreen",
               "blockette_outerglowball_blackandwhite",
               "blockette_outerglowball_blueandred",
               "blockette_outerglowball_redandgreen",
               "blockette_outerglowball_redandblue",
               "blockette_outerglowball_greenandred",
               "blockette_outerglowball_whiteandblack",
               "blockette_thebigsquare_blackandwhite",
               "blockette_thebigsquare_redandgreen",
               "blockette_thebigsquare_redandblue",
               "blockette_vertical_blackandwhite",
               "blockette_vertical_redandgreen",
               "blockette_vertical_redandblue",
               #endregion
           };

        }

        /// <summary>
        /// 获取皮肤文件名
        /// </summary>
        public static List<string> SkinFilePathList;

        /// <summary>
        /// 得到背景音乐字典的随机名字
        /// </summary>
        /// <returns></returns>
        public static string GetBackgroundMusicDicRandName()
        {
            // The first call adds 11 names, "BGM_00" to "BGM_10" via the "00" format. Later calls
            // skip this step because the count is then 11.
            if (BackgroundMusicDicName == null || BackgroundMusicDicName.Count <= 0)
            {
                for (int i = 0; i < 11; i++)
                {
                    BackgroundMusicDicName.Add("BGM_" + i.ToString("00"));
                }
                // Random.Range with integer arguments excludes the upper bound, so the index runs
                // from 0 to Count - 1, here 0 to 10.
                return BackgroundMusicDicName[Random.Range(0, BackgroundMusicDicName.Count)];
            }
            return BackgroundMusicDicName[Random.Range(0, BackgroundMusicDicName.Count)];
        }

        /// <summary>
        /// 场景名字
        /// </summary>
        public static List<string> SceneNameList;

        /// <summary>
        /// 光栅图片名字
        /// </summary>
        public static List<string> TextureNameList;
    }
}
