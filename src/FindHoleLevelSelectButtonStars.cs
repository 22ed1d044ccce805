using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// The object's name must be the level number so that it matches the "levelNStars" keys written on
/// level completion.
/// </summary>
public class FindHoleLevelSelectButtonStars : MonoBehaviour
{
    public GameObject star1, star2, star3;
    // Use this for initialization
    void Start()
    {

        string selectedLevel = gameObject.name; // name of the current game object
        int selectedLevelStars = PlayerPrefs.GetInt("level" + selectedLevel + "Stars", 0); // get the stars saved for this level
        if (selectedLevelStars >= 1)
        {
            // Full white opacity marks a star as earned. Stars that are not earned keep the colour
            // set on the prefab.
            star1.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }
        if (selectedLevelStars >= 2)
        {
            star2.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }
        if (selectedLevelStars == 3)
        {
            star3.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }
    }
}
