/*
 * Drives the app's own title-bar buttons and a one-time version check. Start records the last
 * listed screen resolution. When the app is not fullscreen, Start forces a 1024x768 window. The
 * maximize button toggles between that window and fullscreen at the recorded size and swaps its
 * sprite. Outside macOS the windowed path runs Setposition, which uses user32 calls to give the
 * window the popup style and center it. LateUpdate waits until the static info is assigned, then
 * compares the app and server versions once and can show an update link.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using static CustomConfiguration;

public class WindowManager : MonoBehaviour
{
    /// <summary>
    /// This is true while the 1024x768 window is in use. It picks the button sprite: Maximize while
    /// windowed, Restore while fullscreen.
    /// </summary>
    bool isWindowed = false;
    private Button Button_Minimize, Button_Maximize, Button_Shutdown, Button_NowVersions,Button_CurVersions;
    private Image Image_Maximize;
    public Sprite Maximize, Restore;
    private Text Text_CurVersions, Text_NowVersions;
    /// <summary>
    /// This is a one-shot flag. It is cleared after the first pass that sees info, so the version
    /// texts are written only once.
    /// </summary>
    bool IsVersions = true;
    /// <summary>
    /// This is static and assigned outside this class. Until then, LateUpdate does nothing, and
    /// NowVersions_Click reads it directly.
    /// </summary>
    public static UserInfo info;
    public GameObject PCEquipmentOrVersion;
    private Transform PCTran;
    #region DLL导入
    //导入需要用的dll
    [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
    private static extern System.IntPtr SetWindowLong(IntPtr hwnd, int _nIndex, int dwNewLong);
    [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
    private static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
    //获取当前窗口句柄
    [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
    private static extern IntPtr GetForegroundWindow();
    //最小化窗口
    [DllImport("user32.dll", EntryPoint = "CloseWindow")]
    private static extern bool CloseWindow(IntPtr hwnd);
    #endregion
    private const uint SWP_SHOWWINDOW = 0x0040;
    /// <summary>
    /// This is the SetWindowLong index that selects the window style. WS_POPUP as the whole new
    /// style leaves the window without a caption.
    /// </summary>
    private const int GWL_STYLE = -16;
    private const int WS_BORDER = 1;
    private const int WS_POPUP = 0x00800000;
    private void Awake()
    {
        Button_Minimize = transform.Find("WindowButtonManager/Button_Minimize").GetComponent<Button>();
        Button_Maximize = transform.Find("WindowButtonManager/Button_Maximize").GetComponent<Button>();
        Image_Maximize = Button_Maximize.GetComponent<Image>();
        Button_Shutdown = transform.Find("WindowButtonManager/Button_Shutdown").GetComponent<Button>();
        Text_CurVersions = transform.Find("Text_CurVersions").GetComponent<Text>();
        Text_NowVersions = transform.Find("Text_NowVersions").GetComponent<Text>();
        Button_NowVersions = transform.Find("Text_NowVersions").GetComponent<Button>();
        Button_CurVersions = transform.Find("Text_CurVersions").GetComponent<Button>();
        Button_Minimize.onClick.AddListener(MinimizeBtn_Click);
        Button_Maximize.onClick.AddListener(MaximzeBtn_Click);
        Button_Shutdown.onClick.AddListener(CloseBtn_Click);
        Button_NowVersions.onClick.AddListener(NowVersions_Click);
        Button_CurVersions.onClick.AddListener(CurVersions_Click);
    }

    private void CurVersions_Click()
    {
        if (PCTran == null)
        {
            PCTran = Instantiate(PCEquipmentOrVersion, transform.parent).transform;
            // The new clone is the last child. Index childCount-2 places it just before the
            // previous last child, which stays drawn above it.
            PCTran.SetSiblingIndex(transform.parent.childCount-2);
        }
        else
        PCTran.gameObject.SetActive(true);
    }

    private void OnDestroy()
    {
        Button_Minimize.onClick.RemoveListener(MinimizeBtn_Click);
        Button_Maximize.onClick.RemoveListener(MaximzeBtn_Click);
        Button_Shutdown.onClick.RemoveListener(CloseBtn_Click);
        Button_NowVersions.onClick.RemoveListener(NowVersions_Click);
        Button_CurVersions.onClick.RemoveListener(CurVersions_Click);
        StopAllCoroutines();
    }

    int _windowWidth = 1024, _windowHeight = 768;
    private void Start()
    {
        Resolution[] resolutions = Screen.resolutions;           //分辨率数组
        // The full-screen size is taken from the last entry of Screen.resolutions. Setposition and
        // the fullscreen path both depend on these values.
        _screenWidth = resolutions[resolutions.Length - 1].width;
        _screenHeight = resolutions[resolutions.Length - 1].height;
        if (!Screen.fullScreen)
        {
            isWindowed = true;
            Image_Maximize.sprite = Maximize;
            Screen.SetResolution(_windowWidth, _windowHeight, false);
            if (Application.platform != RuntimePlatform.OSXPlayer)
            {
                // The coroutine is started by name. StopAllCoroutines in OnDestroy also stops it.
                StartCoroutine("Setposition");
            }
        }
        else
        {
            isWindowed = false;
            Image_Maximize.sprite = Restore;
        }
    }
    private void LateUpdate()
    {
        if (info != null&& IsVersions)
        {
            if (info.version != null || info.version!= "")
            {
                int serverVersion = 0,appVersion=0;
                try
                {
                    // appVersion is parsed first. If either parse throws, the unparsed values stay
                    // 0. For example, app "105" with server "abc" keeps 105 and 0, so no update is
                    // offered.
                    appVersion = int.Parse(Application.version);
                    serverVersion = int.Parse(info.version);
                }
                catch (System.Exception)
                {
                }
                Text_CurVersions.text = "软件版本号:2." + PC_Tool.SetVersionsText(appVersion);
                // The update text is shown only when the server number is strictly greater than
                // the app number.
                if (serverVersion <= appVersion)
                {
                    Text_NowVersions.gameObject.SetActive(false);
                }
                else
                {
                    Text_NowVersions.gameObject.SetActive(true);
                    Text_NowVersions.text = "有更新:点我更新最新版本2." + PC_Tool.SetVersionsText(serverVersion);
                }
            }
            IsVersions = false;
        }
    }
    //关闭按钮
    void CloseBtn_Click()
    {
        Application.Quit();
    }
    //最小化按钮
    void MinimizeBtn_Click()
    {
        // This acts on whatever window is in the foreground when clicked.
        CloseWindow(GetForegroundWindow());

    }
    //最大化按钮
    void MaximzeBtn_Click()
    {
        isWindowed = !isWindowed;
        if (isWindowed)
        {
            Image_Maximize.sprite = Maximize;
            Screen.SetResolution(_windowWidth, _windowHeight,false);
            if(Application.platform != RuntimePlatform.OSXPlayer)
            {
                StartCoroutine("Setposition");
            }
        }
        else
        {
            Image_Maximize.sprite = Restore;
            if (Application.platform != RuntimePlatform.OSXPlayer)
            {
                // On macOS, leaving windowed mode only swaps the sprite and does not change the
                // resolution.
                Screen.SetResolution(_screenWidth, _screenHeight, true);
                Screen.fullScreen = true;
            }
        }
    }

    /// <summary>
    /// These are filled in Start before any Setposition call can read them.
    /// </summary>
    int _screenWidth, _screenHeight;
    IEnumerator Setposition()
    {
        // The 0.1 second wait gives the preceding SetResolution a moment to apply before the
        // window is restyled.
        yield return new WaitForSeconds(0.1f);
        SetWindowLong(GetForegroundWindow(), GWL_STYLE, WS_POPUP);

        // This centers the window. On a 1920x1080 screen the window goes to x=(1920-1024)/2=448
        // and y=(1080-768)/2=156.
        SetWindowPos(GetForegroundWindow(), 0, (_screenWidth - _windowWidth) / 2, (_screenHeight - _windowHeight) / 2, _windowWidth, _windowHeight, SWP_SHOWWINDOW);
    }

    private void NowVersions_Click()
    {
        // This opens the download address from the same static info used for the version check.
        Application.OpenURL(info.downUrl);
    }
}
