/*
 * One tile, whose level is kept both in a field and as its GameObject name, which the manager
 * compares to decide merges. UpdateImage, sent to the surviving tile by name, raises the level,
 * swaps the sprite, adds to the score and ends the game at level 11.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 格子
/// </summary>
public class Two_Trellis : MonoBehaviour
{
	private Sprite[] presons;
	private Image image;
	//丝线皮肤
	public List<Two_Skin> two_Skins = new List<Two_Skin>();

	private int level;

	private bool isShow;
    private void Awake()
	{
		image = GetComponent<Image>();
		name = 0.ToString();
		presons = two_Skins[MonoSingleton<Two_GameManager>.Instance.Skin].Skin;
		image.sprite = presons[0];
	}

	/// <summary>
	/// Reached only through SendMessage by its name string, so the name must stay as it is.
	/// </summary>
	private void UpdateImage()
	{
		if (isShow == false)
		{
			level += 1;
		}
		else
		{
			level += 2;
			isShow = false;
		}
		name = level.ToString();
		image.sprite = presons[level];
		// Example: merging up to level 1 adds 2^2 = 4 points, and reaching level 10 adds 2048.
		MonoSingleton<Two_GameManager>.Instance.Score += (int)Mathf.Pow(2,1 + level);
        MonoSingleton<Two_GameManager>.Instance.UpdateScore();
        if (level >= 11)
        {
            MonoSingleton<Two_GameManager>.Instance.EndGame(2);
        }
	}
	[System.Serializable]
	public class Two_Skin
	{
		public Sprite[] Skin;
	}
}
