/// <summary>
/// 制御用ステイトマシンの状態：NONE 準備中、PLAY 操作可能、WATING 処理中、FINISH 終了
/// </summary>
public enum MysteryCircle_GAME_STATE
{
    NONE,
    PLAY,
    WATING,
    FINISH
}
