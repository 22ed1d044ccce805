using UnityEngine;

/// <summary>
/// ブロックの設定：横幅（マス数）と爆弾・硬いブロックの種類。ブロックのプレハブに付ける。
/// </summary>
public class MysteryCircle_BrokenEffect : MonoBehaviour
{
    public int block_type = 1;                  //ブロックの横幅（1～4マス）、プレハブごとに設定
    public bool bomb_block = false;             //爆弾ブロック
    public bool hard_block = false;             //硬いブロック
    /// <summary>
    /// Hits a hard block takes before a row clear removes it: with 1 the first clear only cracks
    /// it and the second removes it.
    /// </summary>
    public int hard_block_break_counter = 1;    //硬いブロックの残り耐久回数
}
