/*
 * Plays audio from clip lists assigned in the inspector, using one source for one-shot effects and
 * another for background music. Volume is read from the stored setting at Start, and SoundPower
 * writes it to memory and PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;

public class MysteryCircle_SoundManager : MysteryCircle_SingletonComponent<MysteryCircle_SoundManager>
{
	public AudioSource audioSound;

	public List<AudioClip> ClipSystem;

	public AudioSource BGAudioSource;

	public List<AudioClip> ClipGameSound;

	public List<AudioClip> ClipComboSound;

	private void Start()
	{
		this.BGAudioSource.volume = MysteryCircle_Entity.IsSoundSave;
	}
	public void SoundPower(float power)
	{
		this.BGAudioSource.volume = power;
		MysteryCircle_Entity.IsSoundSave = power;
		PlayerPrefs.SetFloat("IsSoundSave", power);
	}
	public void SwitchMusicCallback()
	{
		// The music path joins a base folder with a randomly chosen name, and the coroutine loads
		// that clip into the background source.
		string text = ResourceConst.StreamingAssetsPath.BACKGROUNDMUSIC + GameConst.GameConfigDate.GetBackgroundMusicDicRandName();
		base.StartCoroutine(StreamingAssets_Tool.LoadAudioClip(text, this.BGAudioSource));
	}
	public void SystemSound(int num)
	{
		// num indexes the list directly, so an out-of-range value throws.
		this.audioSound.PlayOneShot(this.ClipSystem[num]);
	}
	public void GameSound(int num)
	{
		this.audioSound.PlayOneShot(this.ClipGameSound[num]);
	}
	public void ComboSound(int num)
	{
		this.audioSound.PlayOneShot(this.ClipComboSound[num]);
	}
	public void SoundStop()
	{
		if(this.audioSound.isPlaying)
		{
			this.audioSound.Stop();
		}
	}
	public void SoundPlay()
	{
		this.audioSound.Play();
	}
}
