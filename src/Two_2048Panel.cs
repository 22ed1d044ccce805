/*
 * Plays a random flip sound for swipes and forwards the reorder button to the game manager's
 * Rearreset. Start hands AudioClipList to a coroutine that loads four flip clips from the
 * streaming-assets sound path. PlayMusic picks uniformly among the clips the list holds when it is
 * called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Two_2048Panel : MonoBehaviour
{
    private AudioSource audioSource;
    private List<AudioClip> AudioClipList = new List<AudioClip>();

	private void Awake()
	{
		audioSource = GetComponent<AudioSource>();
	}

	private void Start()
	{
		string SoudAddressPath = ResourceConst.StreamingAssetsPath.SOUDMUSIC;
		StartCoroutine(StreamingAssets_Tool.LoadAudioClip(new List<string>() { SoudAddressPath + "Flip1", SoudAddressPath + "Flip2", SoudAddressPath + "Flip3", SoudAddressPath + "Flip4" }, AudioClipList));
	}
	
	public void PlayMusic()
	{
		audioSource.clip = AudioClipList[Random.Range(0, AudioClipList.Count)];
		audioSource.Play();
	}
    private void OnButton_ReorderClick()
    {
        MonoSingleton<Two_GameManager>.Instance.Rearreset();
    }
}
