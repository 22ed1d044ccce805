/*
 * Plays sound effects and one music track, and keeps the music in step with its settings. Update
 * polls musicEnable and musicPlays every frame, so turning music on restarts currentMusic and
 * turning it off stops it. PlayMusic and StopMusic keep musicPlays in step with what they start
 * and stop. Each toggle stores its new state in PlayerPrefs as 1 or 0.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BrainGamesSoundManager : MonoBehaviour
{
    public bool fxEnable = true;
    [Range(0f, 1f)]
    public float fxVolume;
    public bool musicEnable = true;
    [Range(0f, 1f)]
    public float musicVolume;

    public AudioClip sound_clickButton;
    public AudioClip sound_gameWin;
    public AudioClip sound_correctAnswer;
    public AudioClip sound_incorrectAnswer;
    public AudioClip sound_startGame;

    public AudioClip music_mainMenuThem;
    public AudioClip music_inGameTheme;
    public AudioClip music_winTheme;
    public AudioClip currentMusic;

    /// <summary>
    /// True while a clip started by PlayMusic has not been stopped through StopMusic. Update reads
    /// it to decide whether to restart the music.
    /// </summary>
    public bool musicPlays;

    public AudioSource audioSource_Music;

    void Start()
    {
        // Places the music source at the main camera's position once, at start.
        this.audioSource_Music.transform.SetPositionAndRotation(Camera.main.transform.position, new Quaternion());
    }

    void Update()
    {
        // Volume is copied every frame, so changes to musicVolume take effect without any call.
        audioSource_Music.GetComponent<AudioSource>().volume = musicVolume;

        if (musicEnable == false)
        {
            // Called every frame while music is disabled, which keeps musicPlays false.
            StopMusic(audioSource_Music);
        }

        if (musicEnable == true && musicPlays == false)
        {
            // currentMusic may be null, in which case PlayMusic falls back to the main menu theme.
            PlayMusic(currentMusic);
        }
    }

    public void ToggleFx()
    {
        fxEnable = !fxEnable;
        SetPlayerPrefFxAudio();
    }

    public void ToggleMusic()
    {
        musicEnable = !musicEnable;
        SetPlayerPrefMusicAudio();
    }

    public void PlaySound(AudioClip clip)
    {
        if (clip && fxEnable)
            AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
    }

    public void PlayMusic(AudioClip clip)
    {
        // Stops any running track before switching clip.
        if (musicPlays == true)
        {
            StopMusic(audioSource_Music);
        }

        if (clip == null)
        {
            clip = music_mainMenuThem;
        }

        // With music disabled nothing plays, musicPlays stays false and currentMusic keeps its
        // previous clip, so Update starts that clip once music is turned back on.
        if (clip && musicEnable)
        {
            this.currentMusic = clip;
            audioSource_Music.GetComponent<AudioSource>().clip = clip;
            audioSource_Music.Play();
            musicPlays = true;
        }
    }

    public void StopMusic(AudioSource audioSource)
    {
        audioSource.Stop();
        musicPlays = false;
    }

    public void SetPlayerPrefFxAudio()
    {
        if (fxEnable == false)
        {
            // Stored as 0 or 1 under the key fxEnable; the music setting uses the key musicEnable
            // in the same way.
            PlayerPrefs.SetInt("fxEnable", 0);
        }
        else
        {
            PlayerPrefs.SetInt("fxEnable", 1);
        }
    }

    public void SetPlayerPrefMusicAudio()
    {
        if (musicEnable == false)
        {
            PlayerPrefs.SetInt("musicEnable", 0);
        } else
        {
            PlayerPrefs.SetInt("musicEnable", 1);
        }
    }

}
