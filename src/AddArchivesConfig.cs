/*
 * Builds the form for adding one vision archive record and handles the reply. CallWWWForm packs
 * the exam fields and the token into a WWWForm. On failure, CallBack shows the message as an error
 * tip; on success it loads the VisionArchives scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AddArchivesConfig
{
    public static string URL = "/user/add_archives";
    public class UserInfo
    {
    }

    /// <summary>
    /// Each argument becomes a string field under its own name. The ds, dc and da pairs are added
    /// right-first, while the befor, naked-eye and strabismus pairs are added left-first. This only
    /// affects the order of fields in the body, not their names.
    /// </summary>
    public static WWWForm CallWWWForm(string uid, string examine_time, string imgUrl,
        string dsRight,  string dsLeft, string dcRight, string dcLeft, 
          string daRight, string daLeft, string beforRight,
          string beforLeft, string nakedEyeRight, string nakedEyeLeft,
          string strabismusRight, string strabismusLeft, string other,
          string token)
    {


        WWWForm wWWForm = new WWWForm();
        wWWForm.AddField("uid", uid);
        wWWForm.AddField("examine_time", examine_time);
        wWWForm.AddField("imgUrl", imgUrl);
        wWWForm.AddField("dsRight", dsRight);
        wWWForm.AddField("dsLeft", dsLeft);
        wWWForm.AddField("dcRight", dcRight);
        wWWForm.AddField("dcLeft", dcLeft);
        wWWForm.AddField("daRight", daRight);
        wWWForm.AddField("daLeft", daLeft);
        wWWForm.AddField("beforLeft", beforLeft);
        wWWForm.AddField("beforRight", beforRight);
        wWWForm.AddField("nakedEyeLeft", nakedEyeLeft);
        wWWForm.AddField("nakedEyeRight", nakedEyeRight);
        wWWForm.AddField("strabismusLeft", strabismusLeft);
        wWWForm.AddField("strabismusRight", strabismusRight);
        wWWForm.AddField("other", other);
        wWWForm.AddField("token", token);
        return wWWForm;
    }
    public class CallBack : HttpCallBack
    {
        public void Failed(string msg)
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError(msg);
        }

        /// <summary>
        /// The reply body is ignored, so any success loads the VisionArchives scene and replaces
        /// the current one.
        /// </summary>
        public void Success(string str)
        {
            //切换场景
            SceneManager.LoadScene("VisionArchives");

        }
    }
}
