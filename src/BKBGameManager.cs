using UnityEngine;

/// <summary>
/// The basketball game's manager. SavedStars is the star count kept in PlayerPrefs.
/// </summary>
public class BKBGameManager : MonoBehaviour
{
    public static BKBGameManager Instance;

    public int SavedStars
    {
        get { return PlayerPrefs.GetInt("BKBSavedStars", 0); }
    }

    void Awake()
    {
        Instance = this;
    }
}
