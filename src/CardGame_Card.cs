/*
 * A clickable memory card: its face image starts scaled to zero and grows to show, and after a
 * click the card reports itself to the game manager only once the reveal tween finishes. The
 * button is disabled while the face is showing and re-enabled only when CloseCard's shrink tween
 * completes, so one card cannot be picked twice in a row.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CardGame_Card : MonoBehaviour
{
    private Image card_bg;
    private Image caed_main;

    private Button but_Card;


    private int id;
    public int Id
    {
        get { return id; }
        set { id = value; }
    }

    private void Awake()
    {
        caed_main = transform.Find("caed_main").GetComponent<Image>();
        card_bg = transform.Find("card_bg").GetComponent<Image>();
        but_Card = transform.GetComponent<Button>();
        but_Card.onClick.AddListener(OnClickCardBtu);
    }
    private void OnDestroy()
    {
        but_Card.onClick.RemoveListener(OnClickCardBtu);


    }
    // Start is called before the first frame update
    private void Start()
    {
        caed_main.transform.localScale = Vector3.zero;
        // The background fades to transparent over one second and, with -1 loops, repeats without
        // end.
        card_bg.DOFade(0, 1).SetLoops(-1);
    }
    public void SetSpriteOrIndex(int index, Sprite sprite)
    {
        caed_main.sprite = sprite;
        Id = index;
        ShowCard();
    }
    private void OnClickCardBtu()
    {
        but_Card.interactable = false;
        caed_main.transform.DOScale(1, 0.5f).OnComplete(()=> {
            MonoSingleton<CardGame_GameManager>.Instance.CardRevealed(this);
        }); ;
    }
    public void ShowCard()
    {
        caed_main.transform.DOScale(1, 0.5f);
        but_Card.interactable = false;
    }
    public void CloseCard()
    {
        caed_main.transform.DOScale(0, 0.5f).OnComplete(()=> { but_Card.interactable = true;}); ;
    }
}
