/*
 * Plays sounds by name: play loads sounds/ plus the name from Resources on every call, and
 * PlayAudioClip plays it on this object's AudioSource, adding one if needed.
 */
using UnityEngine;

public class soundResources : MonoBehaviour
{
    AudioClip clip;

    void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        
    }

	public void play(string str)
	{
        clip = Resources.Load<AudioClip>("sounds/" + str);

        PlayAudioClip();
	}
    /// <summary>
    /// 播放AudioClip
    /// </summary>
    public void PlayAudioClip()
    {
        // A name with no matching clip leaves clip null, so nothing plays.
        if (clip == null)
            return;
 
        AudioSource audio = gameObject.GetComponent<AudioSource>();
        if (audio == null)
        {
            audio = gameObject.AddComponent<AudioSource>();
        }
        audio.clip = clip;
        audio.Play();
    }
}
