/*
 * Keeps one child transform per level and switches between them: every level starts hidden, and a
 * request for a level activates only that child, hides the others and returns the card components
 * of its children.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardGame_GameLevel : MonoBehaviour
{

    void Awake()
    {
        for (int i = 0;i< transform.childCount;i++)
        {
            LevelList.Add(transform.GetChild(i));
            LevelList[i].gameObject.SetActive(false);
        }
    }
    public List<CardGame_Card> GetCurrentLevelLists(int index)
    {
        List<CardGame_Card> cardList = new List<CardGame_Card>();
        for (int i = 0; i < LevelList.Count;i++)
        {
            if (i != index)
            {
                if (LevelList[i].gameObject.activeInHierarchy)
                {
                    LevelList[i].gameObject.SetActive(false);
                }
            }
            else
            {
                if (!LevelList[i].gameObject.activeInHierarchy)
                {
                    LevelList[i].gameObject.SetActive(true);
                }
            }
        }

        // index must be a valid child position; a child without a CardGame_Card component puts
        // null into the list.
        for (int i = 0; i < LevelList[index].childCount; i++)
        {
            cardList.Add(LevelList[index].GetChild(i).GetComponent<CardGame_Card>());
        }

        return cardList;
    }
    private List<Transform> LevelList = new List<Transform>();
}
