/*
 * Drives an AVPro video player and a separate narration audio player as a pair.
 * SetAVProMediaPlayer has to be called first: until then video is null, and every member either
 * does nothing or reports false. Play and Pause act on both players at once, and Update redraws
 * the fill bar and time text from the video's clock.
 */
using RenderHeads.Media.AVProVideo;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 视频播放控制：喇叭按钮播放/暂停视频与讲解音频，进度条与时间文本跟随视频
/// </summary>
public class VideoPlaybackControl : MonoBehaviour
{
    private MediaPlayer video, audio;
    private Image progressBar;
    private Text timeText;

    public bool IsPlaying
    {
        get { return video != null && video.Control.IsPlaying(); }
    }

    public bool IsFinished
    {
        get { return video != null && video.Control.IsFinished(); }
    }

    public void SetAVProMediaPlayer(MediaPlayer video, MediaPlayer audio, Button button, Image progressBar, Text timeText)
    {
        this.video = video;
        this.audio = audio;
        this.progressBar = progressBar;
        this.timeText = timeText;
        // Old listeners are cleared first, so calling setup again leaves one toggle listener
        // rather than one per call.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(() =>
        {
            if (IsPlaying) Pause(); else Play();
        });
    }

    public void Play()
    {
        // Only the video's state is checked; the audio simply follows it, even if the audio is the
        // longer clip.
        if (video == null || IsFinished) return;
        video.Control.Play();
        audio.Control.Play();
    }

    public void Pause()
    {
        if (video == null) return;
        video.Control.Pause();
        audio.Control.Pause();
    }

    private void Update()
    {
        // Frames where the duration is still unknown are skipped, which also prevents a division
        // by zero.
        if (video == null || video.Info.GetDurationMs() <= 0) return;
        // Both values are in milliseconds, so the fill runs from 0 to 1; for example, 30000 of
        // 120000 gives 0.25.
        progressBar.fillAmount = video.Control.GetCurrentTimeMs() / video.Info.GetDurationMs();
        // Both times are cut down to whole seconds before PC_Tool formats them.
        timeText.text = PC_Tool.GetSecondTrianTime(((int)(video.Control.GetCurrentTimeMs() / 1000)).ToString())
            + "/" + PC_Tool.GetSecondTrianTime(((int)(video.Info.GetDurationMs() / 1000)).ToString());
    }
}
