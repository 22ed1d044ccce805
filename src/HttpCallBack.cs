/// <summary>
/// 网络请求回调：UnityWebRequest_Tool 按后台返回的 code 调用
/// </summary>
public interface HttpCallBack
{
    void Failed(string msg);

    void Success(string str);
}
