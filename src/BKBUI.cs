/*
 * Each frame, copies the saved star count from BKBGameManager into the stars label and sets the
 * mode title from BKBBasketManager's current play mode, so both labels follow changes without any
 * event wiring.
 */
using UnityEngine;
using UnityEngine.UI;

public class BKBUI : MonoBehaviour
{
    public Text stars;
    public Text gameMode;
    
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        stars.text = BKBGameManager.Instance.SavedStars.ToString();
        switch(BKBBasketManager.Instance.Mode)
        {
            case BKBBasketManager.BKBPlayMode.Endless:
                gameMode.text = "开心篮球 · 标准模式";
                break;
            case BKBBasketManager.BKBPlayMode.Sliding:
                gameMode.text = "开心篮球 · 滑动模式";
                break;
            case BKBBasketManager.BKBPlayMode.TimeChallenge:
                gameMode.text = "开心篮球 · 挑战模式";
                break;
            // Any mode other than the three listed shows the bare title.
            default:
                gameMode.text = "开心篮球";
                break;
        }
    }
}
