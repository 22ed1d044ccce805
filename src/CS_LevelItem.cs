using UnityEngine;

//for saving
[System.Serializable]
public class CS_LevelItem
{
	public string Id;
	public int Value;
	public bool IsLocked;

	public CS_LevelItem ()
	{
	}

	/// <summary>
	/// For a split level Value is the level number; for a shop button it is the shown price.
	/// </summary>
	public CS_LevelItem (string id, int value, bool isLocked)
	{
		this.Id = id;
		this.Value = value;
		this.IsLocked = isLocked;
	}
}
