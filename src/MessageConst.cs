/// <summary>
/// Fixed text values: a newline and Chinese tip messages for network request failures and for an
/// unknown game scene. GameConfigDate.ReceiveData shows the last of these; all are assignable
/// static fields, not const.
/// </summary>
public class MessageConst
{
    public static class Const
    {
        public static string NEW_LINE = "\n";
    }
    public static class Error
    {
        public static string RequestError = "请检查当前网络：无网络";

        public static string NetworkRequestSuccessful_EmptyError = "网络请求成功：无数据参数";

        public static string NetworkRequestSuccessful_DataEmptyError = "网络请求成功：data参数为空";

        public static string NetworkRequestSuccessful_CodeEmptyError = "网络请求成功：code参数为空";

        public static string NetworkRequestSuccessful_MsgEmptyError = "网络请求成功：msg参数为空";

        public static string NotCurrentGameError = "没有该游戏场景，请检查！";
    }
}
