/*
 * A singleton holds inspector-assigned sprite lists, prefabs and spacing values that other scripts
 * read, e.g. the game manager takes skinBGSpriteList[Skin] for the player sprite. Awake parks the
 * holder far below the scene and puts the diamond prefab on the PickUp sorting layer.
 */
using System.Collections.Generic;
using UnityEngine;

public class PathGod_ManagerVars : MonoSingleton<PathGod_ManagerVars>
{
	public List<Sprite> bgSpritesList = new List<Sprite>();

	public List<Sprite> platformThemeSpriteList = new List<Sprite>();

	public List<Sprite> skinSpriteList = new List<Sprite>();

	public List<Sprite> skinBGSpriteList = new List<Sprite>();

	public List<string> skinNameList = new List<string>();

	public List<int> skinPriverList = new List<int>();

	public List<GameObject> commonPlatformGrop = new List<GameObject>();

	public List<GameObject> grassPlatformGrop = new List<GameObject>();

	public List<GameObject> winterPlatformGrop = new List<GameObject>();

	public GameObject skinChooseItemPre;

	public GameObject charactersPre;

	public GameObject normalPlatformPre;

	public GameObject SpikePlatFormLeft;

	public GameObject SpikePlatFormRight;

	public GameObject DeathEffectPre;

	public GameObject DiamondPre;

	public float nextXPos = 0.554f;

	public float nextYPos = 0.645f;

	protected override void Awake()
	{
		base.Awake ();
		transform.position = new Vector3 (0f, -1000f, 0f);
		// This edits the prefab reference itself, so diamonds instantiated from it afterwards draw
		// on PickUp.
		DiamondPre.transform.GetComponent<SpriteRenderer> ().GetComponent<SpriteRenderer> ().sortingLayerName = "PickUp";
	}
}
