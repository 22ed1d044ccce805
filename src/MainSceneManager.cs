/*
 * Drives the startup screen: Awake wires the version and download buttons, hides the version panel
 * and background, and posts a version query to the server. OpenVersionPanel stores the server's
 * UserInfo and shows both versions. Its buttons then fade into the LoginRegister scene, open the
 * website download link, or fetch the installer from localdownUrl. The download runs as a
 * coroutine whose operation is kept in asyncOperation. Update polls that operation each frame for
 * the progress bar, and Completed uses it to write the installer to disk, launch it and quit.
 */
using DG.Tweening;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 主场景管理器
/// </summary>
public class MainSceneManager : MonoSingleton<MainSceneManager>
{
    #region 基础变量成员
    /// <summary>
    /// 基底物体
    /// </summary>
    private Transform VersionPanel, DownloadPanel, ProgressTip, ProgressBar;

    /// <summary>
    /// bg is the full-screen image faded in before the scene change; Image_progress has its
    /// fillAmount set to the same 0..1 value as the download progress.
    /// </summary>
    private Image bg,Image_progress;

    /// <summary>
    /// 是否更新
    /// </summary>
    private Button Text_Yes;

    /// <summary>
    /// 是否更新
    /// </summary>
    private Button Text_No;

    /// <summary>
    /// 下载
    /// </summary>
    private Button Text_YesDownload;

    /// <summary>
    /// 跳官网下载
    /// </summary>
    private Button Text_NoDownload;

    /// <summary>
    /// 版本信息
    /// </summary>
    private CustomConfiguration.UserInfo info;

    /// <summary>
    /// 文本变化
    /// </summary>
    private Text Text_Connext,Text_plan;
    //图片
    public Sprite[] sprites;

    /// <summary>
    /// 下载请求
    /// </summary>
    private UnityWebRequestAsyncOperation asyncOperation;

    #endregion

    #region 基础方法成员
    /// <summary>
    /// Every Find path is fixed to the prefab layout; a renamed or moved child makes Find return
    /// null, and the GetComponent call after it then throws.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        //初始化变量
        VersionPanel = transform.Find("VersionPanel");
        DownloadPanel = transform.Find("DownloadPanel");

        // ProgressTip and ProgressBar are looked up under DownloadPanel, so DownloadPanel must be
        // found first and must contain both.
        ProgressTip = DownloadPanel.Find("ProgressTip");
        ProgressBar = DownloadPanel.Find("ProgressBar");
        

        bg = transform.Find("BG").GetComponent<Image>();
        Image_progress = ProgressBar.Find("Image_progress").GetComponent<Image>();
        Text_Yes = VersionPanel.Find("Image_bg/Text_Yes").GetComponent<Button>();
        Text_No = VersionPanel.Find("Image_bg/Text_No").GetComponent<Button>();
        Text_YesDownload = ProgressTip.Find("Text_YesDownload").GetComponent<Button>();
        Text_NoDownload = ProgressTip.Find("Text_NoDownload").GetComponent<Button>();

        Text_Connext = VersionPanel.Find("Image_bg/Text_Connext").GetComponent<Text>();
        Text_plan = ProgressBar.Find("Text_plan").GetComponent<Text>();
        

        //为按钮添加监听器
        Text_Yes.onClick.AddListener(Text_YesOnClick);
        Text_No.onClick.AddListener(Text_NoOnClick);
        Text_YesDownload.onClick.AddListener(Text_YesDownloadOnClick);
        Text_NoDownload.onClick.AddListener(Text_NoDownloadOnClick);
        //需要提前关闭，以防万一
        VersionPanel.gameObject.SetActive(false);
        // Both are hidden before the server query starts, so neither shows until OpenVersionPanel
        // or OpenLoginRegisterScene turns it on.
        bg.gameObject.SetActive(false);

        //开始加载服务器信息
        StartCoroutine(UnityWebRequest_Tool.HttpPost(CustomConfiguration.URL, CustomConfiguration.CallWWWForm("1"), new CustomConfiguration.CallBack()));
    }

    /// <summary>
    /// Removes exactly the four click listeners that Awake added.
    /// </summary>
    private void OnDestroy()
    {
        //移除监听器
        Text_Yes.onClick.RemoveListener(Text_YesOnClick);
        Text_No.onClick.RemoveListener(Text_NoOnClick);
        Text_YesDownload.onClick.RemoveListener(Text_YesDownloadOnClick);
        Text_NoDownload.onClick.RemoveListener(Text_NoDownloadOnClick);
    }
    #endregion

    #region 版本更新成员
    /// <summary>
    /// 打开版本更新界面
    /// </summary>
    public void OpenVersionPanel(CustomConfiguration.UserInfo info)
    {
        // The download buttons later read downUrl and localdownUrl from this stored info, so they
        // rely on this call having run first.
        this.info = info;
        VersionPanel.gameObject.SetActive(true);
        // Both versions must be plain integer strings, because int.Parse throws on text such as
        // "1.0"; each number is formatted by PC_Tool.SetVersionsText and prefixed with "2.".
        Text_Connext.text = "当前版本: 2." + PC_Tool.SetVersionsText(int.Parse(Application.version))
            + "\n" + "最新版本: 2." + PC_Tool.SetVersionsText(int.Parse(info.version));
    }
    /// <summary>
    /// 打开登陆界面
    /// </summary>
    public void OpenLoginRegisterScene()
    {
        bg.gameObject.SetActive(true);
        // Alpha starts at 0 so that DOFade raises it to 1 over 2 seconds.
        bg.color = new Color(1, 1, 1, 0);
        // The integer overload of Random.Range excludes its upper bound, so with 3 sprites the
        // index is 0, 1 or 2; the array needs at least one sprite.
        bg.sprite = sprites[UnityEngine.Random.Range(0, sprites.Length)];
        bg.DOFade(1f, 2).OnComplete(() =>
        {
            // The scene loads only from the fade's OnComplete, so the background is fully opaque
            // before the switch.
            UnityEngine.SceneManagement.SceneManager.LoadScene("LoginRegister");
        });
    }
    #endregion

    #region 按钮监听成员
    /// <summary>
    /// 更新版本
    /// </summary>
    private void Text_YesOnClick()
    {
        // Only the choice tip is shown here; ProgressBar becomes visible once the local download
        // is chosen.
        DownloadPanel.gameObject.SetActive(true);
        ProgressTip.gameObject.SetActive(true);
    }
    /// <summary>
    /// 取消更新版本
    /// </summary>
    private void Text_NoOnClick()
    {
        OpenLoginRegisterScene();
    }
    /// <summary>
    /// 跳转网站更新
    /// </summary>
    private void Text_NoDownloadOnClick()
    {
        // Opens the download page address taken from the info stored by OpenVersionPanel.
        Application.OpenURL(info.downUrl);
    }
    /// <summary>
    /// 本地下载更新
    /// </summary>
    private void Text_YesDownloadOnClick()
    {
        // A null or empty local address shows the error tip and leaves the choice tip open, so the
        // user can still pick the website.
        if (info.localdownUrl == "" || info.localdownUrl == null)
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("本地下载出错，请官网下载！");
            return;
        }
        // The tip is swapped for the bar before the download starts, so the progress that Update
        // writes is visible from the first frame.
        ProgressTip.gameObject.SetActive(false);
        ProgressBar.gameObject.SetActive(true);

        GetObjectWithUnityWebRequest(info.localdownUrl);
    }
    #endregion

    #region 下载调度成员
    public void PutWithProcessCallBack(float obj)
    {
        // The "P" format multiplies by 100 and uses the current culture, so 0.5 shows as roughly
        // "50.00%"; fillAmount takes the raw 0..1 value.
        Text_plan.text = obj.ToString("P");
        Image_progress.fillAmount = obj;
    }
    public void GetObjectWithUnityWebRequest(string url)
    {
        //检测安装包是否存在
        if (!System.IO.File.Exists(ResourceConst.EnvironmentPath.PackageExe))
        {
            print("安装包文件不存在");
        }
        else
        {
            print("安装包文件存在");
            System.IO.File.Delete(ResourceConst.EnvironmentPath.PackageExe);
        }
        //防止缓存
        StartCoroutine(ObjectWithUnityWebRequest(url + "?" + DateTime.Now));
    }

    private IEnumerator ObjectWithUnityWebRequest(string url)
    {
        using (UnityWebRequest unityWeb = UnityWebRequest.Get(url))
        {
            // UnityWebRequest.timeout is in seconds, so the request is aborted after 500 seconds.
            unityWeb.timeout = 500;

            // 异步发送web请求
            asyncOperation = unityWeb.SendWebRequest();

            // 显示下载进度
            yield return asyncOperation;

            //等待返回请求
            if (unityWeb.isHttpError || unityWeb.isNetworkError)
            {
                // Clearing the field stops Update from polling; the error path then shows a tip
                // and reloads MainScene instead of writing a file.
                asyncOperation = null;
                MonoSingleton<TipPerfabManager>.Instance.TipError("网络请求错误");
                Singleton<ResourceManager>.GetInstance().LoadSceneAsync("MainScene", false);

                yield break;
            }

            // Completed is attached only after the error check has passed, so the failure path
            // never writes or launches an installer.
            asyncOperation.completed += Completed;
        }
    }
    /// <summary>
    /// 更新完毕
    /// </summary>
    /// <param name="obj"></param>
    void Completed(AsyncOperation obj)
    {
        try
        {
            // Update stops writing progress once isDone is true, so the bar is set to full here.
            Text_plan.text = "100%";
            Image_progress.fillAmount = 1;
            // The bytes are read before asyncOperation is cleared, because that field is this
            // method's only route to the finished request.
            byte[] dataBytes = asyncOperation.webRequest.downloadHandler.data;
            asyncOperation = null;
            // FileInfo.Create creates the file or truncates an existing one before the bytes are
            // written.
            using (System.IO.FileStream fs = new System.IO.FileInfo(ResourceConst.EnvironmentPath.PackageExe).Create())
            {
                fs.Write(dataBytes, 0, dataBytes.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            System.Diagnostics.Process.Start(ResourceConst.EnvironmentPath.PackageExe);

            Application.Quit();
        }
        catch (Exception)
        {
            // Any exception while writing or launching shows a tip and reloads MainScene, then the
            // exception is rethrown to the caller.
            MonoSingleton<TipPerfabManager>.Instance.TipError("安装包下载出错");
            Singleton<ResourceManager>.GetInstance().LoadSceneAsync("MainScene", false);
            throw;
        }

    }

    /// <summary>
    /// Progress is reported only while a download is in flight: the field is null before
    /// SendWebRequest and after success or failure, and isDone stops updates at the end.
    /// </summary>
    private void Update()
    {
        if (asyncOperation != null)
        {
            if (!asyncOperation.isDone)
            {
                PutWithProcessCallBack(asyncOperation.progress);
            }
        }
    }
    #endregion
}
