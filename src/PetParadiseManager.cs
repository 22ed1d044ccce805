using UnityEngine;

/// <summary>
/// 宠物乐园管理器：IsRanking 为 true 时打开排行榜，否则打开宠物小屋
/// </summary>
public class PetParadiseManager : MonoBehaviour
{
    public static bool IsRanking;
}
