using UnityEngine;

/// <summary>
/// The basketball game's basket manager; Mode is the mode being played.
/// </summary>
public class BKBBasketManager : MonoBehaviour
{
    public enum BKBPlayMode
    {
        Endless,
        Sliding,
        TimeChallenge
    }

    public static BKBBasketManager Instance;

    public BKBPlayMode Mode;

    void Awake()
    {
        Instance = this;
    }
}
