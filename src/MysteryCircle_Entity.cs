/*
 * Static fields that hold saved values. Each is read from PlayerPrefs, with a default, when the
 * class is first used. CurrentScore alone always starts at 0.
 */
using UnityEngine;

/// <summary>
/// 保存データ：起動後最初に使う時にPlayerPrefsの同名キーから読み込む。
/// 書き込みは呼び出し側がPlayerPrefsにも同じ値を保存する。
/// </summary>
public static class MysteryCircle_Entity
{
    public static int BestScore = PlayerPrefs.GetInt("BestScore", 0);                   //ベストスコア
    public static int CurrentScore = 0;                                                 //今回のスコア（保存しない）
    public static int IsTutorial = PlayerPrefs.GetInt("IsTutorial", 0);                 //0ならチュートリアル未実施
    /// <summary>
    /// Read with GetFloat, so it has to be saved with SetFloat under the same key; a value saved as
    /// an int would not be read back.
    /// </summary>
    public static float IsSoundSave = PlayerPrefs.GetFloat("IsSoundSave", 1f);          //BGMの音量
    public static int PlayCounter = PlayerPrefs.GetInt("PlayCounter", 0);               //プレイ回数
    public static int IsItemMagneticAble = PlayerPrefs.GetInt("IsItemMagneticAble", 0); //マグネットアイテム解放済みなら10
}
