/*
 * Sends form POSTs to BaseUrl plus a path and reports outcomes to an HttpCallBack. HttpPost parses
 * the reply envelope in ReturnDataParsing: code 0 passes data on, other codes pass msg, and -1
 * also clears the stored login and loads LoginRegister. AliYnuHttpPost fetches upload credentials
 * from the backend, posts the image bytes as multipart form data to OssUrl, and reports the object
 * key on a 2xx status. Both are coroutines.
 */
using FormUploadTool;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class UnityWebRequest_Tool
{
    public static string BaseUrl = "https://api.eyecare-app.example/amblyopia-app";

    /// <summary>
    /// 阿里云 OSS 图片上传地址
    /// </summary>
    public static string OssUrl = "http://image-bucket.oss-upload.example";

    public static IEnumerator HttpPost(string url, WWWForm form, HttpCallBack httpCallBack)
    {

        using (UnityWebRequest request = UnityWebRequest.Post($"{BaseUrl}{url}", form))
        {
            // The timeout is in seconds. Transport or HTTP errors report RequestError and skip
            // parsing.
            request.timeout = 500;
            yield return request.SendWebRequest();
            if (request.isDone)
            {
                if (request.isHttpError || request.isNetworkError)
                {
                    httpCallBack.Failed(MessageConst.Error.RequestError);
                    yield break;
                }
                ReturnDataParsing(request.downloadHandler.text, httpCallBack);

            }
        }
    }
    /// <summary>
    /// 请求成功后后台返回json数据
    /// </summary>
    /// <param name="callbackMsg"></param>
    public static void ReturnDataParsing(string callbackMsg, HttpCallBack httpCallBack)
    {

        // A null or empty body fails with EmptyError. Any other body must be a JSON object,
        // because the JObject cast throws for a JSON array.
        if (callbackMsg != null && callbackMsg != "")
        {
            Debug.Log("后台返回数据：" + callbackMsg);
            //Json数据转为JObject
            var jsonObj = (JObject)JsonConvert.DeserializeObject(callbackMsg);
            Debug.Log("后台返回 jsonObj数据：" + jsonObj.ToString());
            // A missing code key fails with CodeEmptyError.
            if (StringJsonString(jsonObj, "code") != null)
            {
                Debug.Log("code数据:" + jsonObj["code"].ToString());
                // code is compared as text, so a numeric 0 and the string "0" both match.
                switch (jsonObj["code"].ToString())
                {
                    case "0":
                        // A data key holding JSON null still passes this check and yields an empty
                        // string. An absent data key still calls Success, passing the
                        // DataEmptyError message.
                        if (StringJsonString(jsonObj, "data") != null)
                        {
                            Debug.Log("data数据:" + jsonObj["data"].ToString());
                            httpCallBack.Success(jsonObj["data"].ToString());
                        }
                        else
                        {
                            httpCallBack.Success(MessageConst.Error.NetworkRequestSuccessful_DataEmptyError);
                        }
                        break;
                    case "-1":
                        if (StringJsonString(jsonObj, "msg") != null)
                        {
                            Debug.Log("msg数据::" + jsonObj["msg"].ToString());
                            httpCallBack.Failed(jsonObj["msg"].ToString());

                        }
                        else
                        {
                            httpCallBack.Failed(MessageConst.Error.NetworkRequestSuccessful_MsgEmptyError);
                        }
                        // These steps run after the callback: the login flag is cleared, the saved
                        // userInfo is removed, and the scene changes.
                        LoginConfig.IsSelf = false;
                        PlayerPrefs.DeleteKey("userInfo");
                        SceneManager.LoadScene("LoginRegister");
                        break;
                    default:
                        if (StringJsonString(jsonObj, "msg") != null)
                        {
                            Debug.Log("msg数据::" + jsonObj["msg"].ToString());
                            httpCallBack.Failed(jsonObj["msg"].ToString());

                        }
                        else
                        {
                            httpCallBack.Failed(MessageConst.Error.NetworkRequestSuccessful_MsgEmptyError);
                        }
                        break;
                }

            }
            else
            {
                httpCallBack.Failed(MessageConst.Error.NetworkRequestSuccessful_CodeEmptyError);


            }
        }
        else
        {
            httpCallBack.Failed(MessageConst.Error.NetworkRequestSuccessful_EmptyError);


        }
    }

    /// <summary>
    /// The JObject indexer returns null for an absent key, so ToString throws and null is returned.
    /// </summary>
    static string StringJsonString(JObject jsonObj, string str)
    {
        try
        {
            return jsonObj[str].ToString();
        }
        catch (Exception)
        {
            return null;

        }
    }

    public static string GetUnEscapeURL()
    {
        return UnityWebRequest.UnEscapeURL(BaseUrl);
    }


    /// <summary>
    /// 阿里云上传异步请求
    /// </summary>
    /// <param name="url"></param>
    /// <param name="form"></param>
    /// <returns></returns>
    public static IEnumerator AliYnuHttpPost(string url, WWWForm form, byte[] vs, HttpCallBack httpCallBack)
    {
        // Unlike HttpPost, this request times out after 10 seconds and parses its reply with
        // JsonUtility.
        using (UnityWebRequest httpPost = UnityWebRequest.Post($"{BaseUrl}{url}", form))
        {
            httpPost.timeout = 10;
            yield return httpPost.SendWebRequest();
            if (httpPost.isDone)
            {
                if (httpPost.isNetworkError || httpPost.isHttpError)
                {
                    httpCallBack.Failed("后台网络请求错误");
                    yield break;
                }
                CallBakInfo<OssInfo> info = JsonUtility.FromJson<CallBakInfo<OssInfo>>(httpPost.downloadHandler.text);
                if (info.code != 0)
                {
                    // On -1 the callback is not invoked. A tip shows msg, and one second later
                    // LoginRegister loads asynchronously.
                    if (info.code == -1)
                    {
                        LoginConfig.IsSelf = false;
                        MonoSingleton<TipPerfabManager>.Instance.TipError(info.msg);
                        PlayerPrefs.DeleteKey("userInfo");
                        yield return new WaitForSeconds(1);
                        var asyncOp = SceneManager.LoadSceneAsync("LoginRegister");
                        asyncOp.allowSceneActivation = false;
                        while (asyncOp.isDone == false)
                        {
                            asyncOp.allowSceneActivation = true;
                            yield return null;
                        }
                        yield return 0;
                    }
                    else
                    {
                        Debug.Log("请求失败");
                        httpCallBack.Failed(info.msg);
                    }
                    yield break;
                }
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("key", info.data.key);

                dic.Add("OSSAccessKeyId", info.data.accessId);
                dic.Add("policy", info.data.policy);
                dic.Add("Signature", info.data.signature);

                dic.Add("file", new FormUpload.FileParameter(vs, "1.jpg", "image/*"));


                string host = OssUrl;
                string formBoundary = "Someone";
                // The upload call returns its response directly, so the coroutine's frame waits
                // for it. The body is read and discarded.
                HttpWebResponse response = FormUpload.MultipartFormDataPost(host, formBoundary, dic);
                new System.IO.StreamReader(response.GetResponseStream()).ReadToEnd();

                // The caller receives the object key from the credential reply on any status from
                // 200 to 299.
                if (response.StatusCode >= System.Net.HttpStatusCode.OK && response.StatusCode <= (System.Net.HttpStatusCode)299)
                {
                    httpCallBack.Success(info.data.key);
                }
                else
                {
                    httpCallBack.Failed("上传图片请求失败");
                }
                response.Close();
            }
        }
    }
    /// <summary>
    /// JsonUtility fills public fields by matching names, so these fields must match the reply's
    /// JSON keys.
    /// </summary>
    [Serializable]
    class CallBakInfo<T>
    {
        public T data;
        public int code;

        public string msg;
    }

    [Serializable]
    class OssInfo
    {
        public string accessId;

        public string key;

        public string policy;

        public string signature;

        public string textContent;


    }
}
