/*
 * Plays sounds by starting a coroutine that loads a clip from a streaming-assets path into one of
 * this object's AudioSources. Index 0 plays background music, index 1 effects and index 2 shot
 * sounds. Awake fills Source, so no play method works before it has run.
 */
using UnityEngine;

public class DoodleJump_MusicManager : MonoSingleton<DoodleJump_MusicManager>
{
    AudioSource[] Source;
    protected override void Awake()
    {
        base.Awake();
        Source = gameObject.GetComponents<AudioSource>();
    }
    private void Start()
    {

    }
    public void PlayBGAudio()
    {
        string path = ResourceConst.StreamingAssetsPath.BACKGROUNDMUSIC + GameConst.GameConfigDate.GetBackgroundMusicDicRandName();
        StartCoroutine(StreamingAssets_Tool.LoadAudioClip(path, Source[0]));
    }
    public void PlayEffectAudio(string name)
    {
        string path = ResourceConst.StreamingAssetsPath.SOUDMUSIC;
        StartCoroutine(StreamingAssets_Tool.LoadAudioClip(path + name, Source[1]));

    }
    public void PlayBulltAudio(string name)
    {
        string path = ResourceConst.StreamingAssetsPath.SOUDMUSIC;
        StartCoroutine(StreamingAssets_Tool.LoadAudioClip(path + name, Source[2]));
    }
}
