/// <summary>
/// 视力档案数据类型：名字与 ButtonManager 下的子物体同名；小于 11 的从数值列表选择，11 及以上为斜视是/否
/// </summary>
public enum VisionFileCardType
{
    dsRight,
    dsLeft,
    dcRight,
    dcLeft,
    daRight,
    daLeft,
    beforLeft,
    beforRight,
    nakedEyeLeft,
    nakedEyeRight,
    none,
    strabismusLeft,
    strabismusRight
}
