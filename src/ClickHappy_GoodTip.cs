/*
 * Shows praise after a correct click. Each child is one effect kept at zero scale. SetImageAudio
 * grows the chosen child to full size over half a second, snaps it back to zero, and plays the
 * praise clip with the same index.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 正确答案的提示
/// </summary>
public class ClickHappy_GoodTip : MonoBehaviour
{
    private List<Transform> transforms = new List<Transform>();
    private AudioSource audioSource;
    private List<AudioClip> audioClips;

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
        for (int i = 0; i < transform.childCount; i++)
        {
            transforms.Add(transform.GetChild(i));
            transforms[i].localScale = Vector3.zero;
        }
    }

    private void Start()
    {
        string path = ResourceConst.StreamingAssetsPath.SOUDMUSIC;
        List<string> paths = new List<string>
        {
            path + "Good",
            path + "Great",
            path + "Excellent",
            path + "Amazing",
            path + "Unbelievable"
        };
        audioClips = new List<AudioClip>();
        StartCoroutine(StreamingAssets_Tool.LoadAudioClip(paths, audioClips));
    }

    public void SetImageAudio(int index)
    {
        // index must be valid both for the children and for the clips, which load in a coroutine
        // started in Start.
        Transform tran = transforms[index];
        tran.DOScale(1f, 0.5f).OnComplete(() =>
        {
            tran.localScale = Vector3.zero;
        });
        audioSource.clip = audioClips[index];
        audioSource.Play();
    }

}
