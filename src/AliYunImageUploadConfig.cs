/*
 * Builds the body for a signed direct image upload to an absolute URL. The key, access id, policy
 * and signature are the same four values held by the UserInfo types in Img_urlConfig and
 * OssEyesightImgUrlConfug, and the image bytes go in a file part. Two builders give the same
 * fields, one as a multipart section list and one as a WWWForm.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class AliYunImageUploadConfig
{
    public static string URL = "http://vision-img.example";


    public class UserInfo
    {
        public string accessId;
    }

    /// <summary>
    /// Logs the key, then returns the parts in the order key, access id, policy, signature, file.
    /// The file part is named "file" and always carries a fixed filename and the image/png content
    /// type, whatever the bytes actually are.
    /// </summary>
    public static List<IMultipartFormSection> CallWWWForm(string key,
        string accessId, string policy, string signature, byte[] imageVs)
    {


        Debug.Log(key);
        List<IMultipartFormSection> fromData = new List<IMultipartFormSection>();

        IMultipartFormSection keyData = new MultipartFormDataSection("key", key);
        fromData.Add(keyData);

        IMultipartFormSection OSSAccessKeyIdData = new MultipartFormDataSection("OSSAccessKeyId", accessId);
        fromData.Add(OSSAccessKeyIdData);
        IMultipartFormSection policyData = new MultipartFormDataSection("policy", policy);
        fromData.Add(policyData);
        IMultipartFormSection SignatureData = new MultipartFormDataSection("Signature", signature);
        fromData.Add(SignatureData);
        IMultipartFormSection fileData = new MultipartFormFileSection("file", imageVs, "file111111",
            "image/png");
        fromData.Add(fileData);

        return fromData;
    }
    /// <summary>
    /// Holds the same fields as CallWWWForm, but here WWWForm assembles the multipart body itself
    /// and the uploaded file name is "file".
    /// </summary>
    public static WWWForm CallWWWForm1(string key,
        string accessId, string policy, string signature, byte[] imageVs)
    {

        WWWForm _wwwForm = new WWWForm();

        _wwwForm.AddField("key", key);
        _wwwForm.AddField("OSSAccessKeyId", accessId);
        _wwwForm.AddField("policy", policy);
        _wwwForm.AddField("Signature", signature);
        _wwwForm.AddBinaryData("file", imageVs,"file", "image/png");
        return _wwwForm;

    }


    public class CallBack : HttpCallBack
    {
        public void Failed(string msg)
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError(msg);
        }

        /// <summary>
        /// A successful upload is only logged; nothing else reacts to it.
        /// </summary>
        public void Success(string str)
        {
            Debug.Log(str);
        }
    }

}
