/*
 * A singleton finds four child AudioSources by name in Awake, so children named Jump, Deal,
 * Diamond and ButtonClick must exist. Each play method joins the streaming-assets sound folder
 * path with the given name. It then starts a coroutine that loads that clip for its matching
 * source.
 */
using UnityEngine;

public class PathGod_SoundManager : MonoSingleton<PathGod_SoundManager>
{
	private AudioSource Jump;

	private AudioSource Deal;

	private AudioSource Diamond;

	private AudioSource ButtonClick;

	protected override void Awake()
	{
		base.Awake ();
		Jump = base.transform.Find ("Jump").GetComponent<AudioSource> ();
		Deal = base.transform.Find ("Deal").GetComponent<AudioSource> ();
		Diamond = base.transform.Find ("Diamond").GetComponent<AudioSource> ();
		ButtonClick = base.transform.Find ("ButtonClick").GetComponent<AudioSource> ();
	}

	public void JumpPlay(string name)
	{
		string path = ResourceConst.StreamingAssetsPath.SOUDMUSIC + name;
		// The coroutine runs on this manager, so disabling or destroying it stops a pending load.
		StartCoroutine( StreamingAssets_Tool.LoadAudioClip (path, Jump));
	}

	public void DealPlay(string name)
	{
		string path = ResourceConst.StreamingAssetsPath.SOUDMUSIC + name;
		StartCoroutine( StreamingAssets_Tool.LoadAudioClip (path, Deal));
	}

	public void DiamondPlay(string name)
	{
		string path = ResourceConst.StreamingAssetsPath.SOUDMUSIC + name;
		StartCoroutine( StreamingAssets_Tool.LoadAudioClip (path, Diamond));
	}

	public void ButtonClickPlay(string name)
	{
		string path = ResourceConst.StreamingAssetsPath.SOUDMUSIC + name;
		StartCoroutine( StreamingAssets_Tool.LoadAudioClip (path, ButtonClick));
	}
}
