/*
 * Opens the selected course's lesson on start and keeps the control panel's countdown in step with
 * playback. Start builds the path from VideoPath and the current course's videoId, loads its .txt
 * text from StreamingAssets, and passes the .mp4, the .mp3 and that text to VideoPlayPanel. Update
 * polls VideoPlaybackControl and calls GameControlPanel only when the playing-or-finished state
 * changes.
 */
using UnityEngine;

/// <summary>
/// 视频课管理器：打开当前课程的视频、讲解音频与正文（StreamingAssets/Video/课程 videoId），
/// 视频播放时通知控制栏开始倒计时，暂停时停止倒计时；视频播完后倒计时照常进行
/// </summary>
public class VideoPlayManager : MonoSingleton<VideoPlayManager>
{
    public static string VideoPath = "Video/";

    private VideoPlayPanel videoPlayPanel;
    private VideoPlaybackControl videoPlaybackControl;
    /// <summary>
    /// Starts false, so the first frame that sees playback makes exactly one call.
    /// </summary>
    private bool isPlaying;

    protected override void Awake()
    {
        base.Awake();
        videoPlayPanel = transform.Find("VideoPlayPanel").GetComponent<VideoPlayPanel>();
        videoPlaybackControl = transform.Find("VideoPlayPanel/Panel/Video/VideoContro").GetComponent<VideoPlaybackControl>();
    }

    private void Start()
    {
        string path = VideoPath + SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].videoId;
        string conect = StreamingAssets_Tool.LoadString(Application.streamingAssetsPath + "/" + path, StreamingAssetsTextType.Tet);
        videoPlayPanel.AddVideoClicked(path + ".mp4", path + ".mp3", conect);
    }

    private void Update()
    {
        // A finished video counts as playing, so when the video ends the countdown is told to keep
        // running, not to pause.
        bool playing = videoPlaybackControl.IsPlaying || videoPlaybackControl.IsFinished;
        if (playing != isPlaying)
        {
            isPlaying = playing;
            // The argument is the inverse, true when the video is paused, so the panel stops its
            // countdown.
            MonoSingleton<GameControlPanel>.Instance.VideoPlayOrPauesOnClick(!playing);
        }
    }

    public void StopVideoAudio()
    {
        videoPlaybackControl.Pause();
    }

    /// <summary>
    /// 继续播放视频；视频已播完时返回 false，由控制栏自己继续倒计时
    /// </summary>
    public bool PlayVideoAudio()
    {
        // Play would ignore a finished video anyway; returning false here lets the caller know it
        // must carry on by itself.
        if (videoPlaybackControl.IsFinished)
        {
            return false;
        }
        videoPlaybackControl.Play();
        return true;
    }
}
