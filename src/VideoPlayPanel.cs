/*
 * Plays a course video and a separate narration audio file from StreamingAssets. AddVideoClicked
 * creates two MediaPlayer objects, binds the video to the DisplayUGUI and passes both to
 * VideoPlaybackControl with the audio widgets. LateUpdate keeps the scroll content sized to the
 * body text.
 */
using RenderHeads.Media.AVProVideo;
using UnityEngine;
using UnityEngine.UI;

public class VideoPlayPanel : MonoBehaviour
{
    DisplayUGUI AVProVideo;
    VideoPlaybackControl videoPlaybackControl;//控制脚本
    Image Image_RunProgressBar;//进度条
    Button Button_AudioPlaye;//喇叭按钮
    Text Text_AudioPlaye; //音频路径（全讲解时将数组的时间取出）
    Text Text_Conect;//正文
    RectTransform Content;//内容高度

    MediaPlayer.FileLocation m_videoLocation = MediaPlayer.FileLocation.RelativeToStreamingAssetsFolder;

    private void Awake()
    {
        Content = transform.Find("Panel/ScrollView/Viewport/Content").GetComponent<RectTransform>();

        AVProVideo = transform.Find("Panel/Video/AVProVideo").GetComponent<DisplayUGUI>();
        videoPlaybackControl = transform.Find("Panel/Video/VideoContro").GetComponent<VideoPlaybackControl>();

        Image_RunProgressBar = transform.Find("Panel/Audio/Image_RunProgressBar").GetComponent<Image>();
        Button_AudioPlaye = transform.Find("Panel/Audio/Button_AudioPlaye").GetComponent<Button>();
        Text_AudioPlaye = transform.Find("Panel/Audio/Button_AudioPlaye/Text_AudioPlaye").GetComponent<Text>();

        Text_Conect = transform.Find("Panel/ScrollView/Viewport/Content/Text_Conect").GetComponent<Text>();


    }

    /// <summary>
    /// Each call creates two new GameObjects. Both files open relative to StreamingAssets, without
    /// looping and without auto-play (third argument false).
    /// </summary>
    public void AddVideoClicked(string m_videoPath, string m_adioPath, string Conect)//视频播放（地址）
    {
        Text_Conect.text = Conect;

        GameObject avProVideo = new GameObject("AVProVideo");
        MediaPlayer mediaPlayer = avProVideo.AddComponent<MediaPlayer>();
        mediaPlayer.m_Loop = false;
        mediaPlayer.OpenVideoFromFile(m_videoLocation, m_videoPath, false);
        AVProVideo._mediaPlayer = mediaPlayer;

        GameObject avProAudio = new GameObject("AVProAudio");
        MediaPlayer mediaPlayer1 = avProAudio.AddComponent<MediaPlayer>();
        mediaPlayer1.m_Loop = false;
        mediaPlayer1.OpenVideoFromFile(m_videoLocation, m_adioPath, false);

        videoPlaybackControl.SetAVProMediaPlayer(mediaPlayer, mediaPlayer1, Button_AudioPlaye, Image_RunProgressBar, Text_AudioPlaye);
    }


    private void LateUpdate()
    {
        // Copies the text's size, width included, only when the heights differ, so the scroll view
        // follows text that has grown or shrunk.
        if (Content.sizeDelta.y != Text_Conect.GetComponent<RectTransform>().sizeDelta.y)
        {
            Content.sizeDelta = Text_Conect.GetComponent<RectTransform>().sizeDelta;
        }
    }
}
