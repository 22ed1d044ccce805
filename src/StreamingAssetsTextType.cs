/// <summary>
/// StreamingAssets 文本文件类型：Json 加 ".json"，Tet 加 ".txt"，None 不加后缀
/// </summary>
public enum StreamingAssetsTextType
{
    Json,
    Tet,
    None
}
