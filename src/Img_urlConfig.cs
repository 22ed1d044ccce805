/*
 * Requests upload credentials once per image and collects the raw replies in static state. When
 * the reply count equals CurImageByteCount, it tells the home page manager to carry on with
 * CommonDate.
 */
using UnityEngine;

public class Img_urlConfig
{
    public static string URL = "/user/oss_eyesight_img_url";


    public class UserInfo
    {
        public string accessId;
        public string key;
        public string policy;
        public string signature;
    }

    //数据

    public static WWWForm CallWWWForm(string uid, string token)
    {
        WWWForm wWWForm = new WWWForm();
        wWWForm.AddField("uid", uid);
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
        /// Each success counts one reply and appends it, separated by a comma. With
        /// CurImageByteCount at 2, replies a and b give "a,b", and the second one triggers
        /// CommonDate. A failed request is not counted, so the trigger does not fire for that
        /// batch.
        /// </summary>
        public void Success(string str)
        {
            imgUrlCount++;
            if (imgUrlstr == null)
            {
                imgUrlstr = str;
            }
            else
            {
                imgUrlstr = imgUrlstr + "," + str;
            }

            if (CurImageByteCount == imgUrlCount)
            {

                MonoSingleton<HomePageManager>.Instance.CommonDate();


            }
        }
    }
    /// <summary>
    /// These statics are not reset in this class, so a new batch starts from whatever the earlier
    /// replies left behind. The value -1 is never reached by counting up from 0.
    /// </summary>
    public static string imgUrlstr = null;
    public static int imgUrlCount = 0;
    public static int CurImageByteCount = -1;

}
