/*
 * Asks for a group's configuration to check for a newer app version. A successful reply is stored
 * in WindowManager.info and opens the version panel when the server version is higher. Failure,
 * empty data, missing fields or no newer version all open the login/register scene instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CustomConfiguration
{
    public static string URL = "/user/custom_configuration";
    public class UserInfo
    {
        public string version;
        public string downUrl;
        public string localdownUrl;
    }

    public static WWWForm CallWWWForm(string groupId)
    {
        WWWForm wWWForm = new WWWForm();
        wWWForm.AddField("groupId", groupId);
        return wWWForm;
    }


    public class CallBack : HttpCallBack
    {
        public void Failed(string msg)
        {
            MonoSingleton<MainSceneManager>.Instance.OpenLoginRegisterScene();
        }

        public void Success(string str)
        {
            Debug.Log(str);
            if (str == MessageConst.Error.NetworkRequestSuccessful_DataEmptyError)
            {

                MonoSingleton<MainSceneManager>.Instance.OpenLoginRegisterScene();
                return;
            }

            // WindowManager.info is set before any checks, so it holds the parsed reply even when
            // the login scene is opened.
            UserInfo userInfo = JsonUtility.FromJson<UserInfo>(str);
            WindowManager.info = userInfo;
            if (userInfo.version == null || userInfo.version == "")
            {
                MonoSingleton<MainSceneManager>.Instance.OpenLoginRegisterScene();
                return;
            }
            if (userInfo.downUrl == null || userInfo.downUrl == "")
            {
                MonoSingleton<MainSceneManager>.Instance.OpenLoginRegisterScene();
                return;
            }
            // Both versions must be plain integers. If a parse throws, the exception is logged and
            // each value keeps whatever was parsed before the throw. For example, server "5" with
            // app version "1.0.2" leaves ver at 5 and curver at 0, which counts as newer. An
            // unparsable server version leaves both at 0, which leads to login.
            int ver = 0;
            int curver = 0;

            try
            {
                ver = int.Parse(userInfo.version);
                curver = int.Parse(Application.version);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            // Equal version numbers mean no update, so the login scene opens.
            if (ver <= curver)
            {
                MonoSingleton<MainSceneManager>.Instance.OpenLoginRegisterScene();
                return;
            }
            MonoSingleton<MainSceneManager>.Instance.OpenVersionPanel(userInfo);

        }
    }
}
