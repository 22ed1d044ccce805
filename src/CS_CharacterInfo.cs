/*
 * Serializable record of one character's id, price, unlock and selection flags; the two-argument
 * constructor leaves both flags false.
 */
using UnityEngine;

//for saving
[System.Serializable]
public class CS_CharacterInfo
{
	public string id;
	public bool isUnlocked;
	public int price;
	public bool isSelected;

	public CS_CharacterInfo ()
	{
	}

	public CS_CharacterInfo (string id, int price, bool isSelected)
	{
		this.id = id;
		this.price = price;
		this.isSelected = isSelected;
	}

	public CS_CharacterInfo (string id, int price)
	{
		this.id = id;
		this.price = price;
	}
}
