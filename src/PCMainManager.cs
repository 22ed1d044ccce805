/*
 * On Awake, re-sends the login saved in PlayerPrefs, unless LoginConfig.IsSelf is false or the
 * stored value is "0". A successful reply goes through LoginConfig's callback to the HomePage
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
/////<summary>
////自动登录
/////</summary>
public class PCMainManager : MonoBehaviour
{

    void Awake()
    {
        if (LoginConfig.IsSelf == false) return;


        if (PlayerPrefs.HasKey("userInfo"))
        {
            string json = PlayerPrefs.GetString("userInfo");
            if (json == "0")
            {
                return;
            }
            // The saved deviceType is passed on here, but CallWWWForm records "3" again when it
            // saves.
            LoginConfig.MyUserDate myUserDate = JsonUtility.FromJson<LoginConfig.MyUserDate>(json);
            WWWForm wWWForm = LoginConfig.CallWWWForm(myUserDate.phone, myUserDate.password, myUserDate.deviceType);
            StartCoroutine(UnityWebRequest_Tool.HttpPost(LoginConfig.URL, wWWForm, new LoginConfig.LogInCallBack()));
        }
    }
}
