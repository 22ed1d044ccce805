/*
 * Course button placed on each numbered child by DemoCell. Start shows exactly one of four state
 * buttons by comparing the object's numeric name with CurriculumManager's currentSencod. The
 * current round's action button depends on todayTrainStatus. Play and pause open the manager's
 * prompt panel, and lock and complete only show a tip. Start parses both values with int.Parse, so
 * the manager's setMealMessageConfig must hold numeric data before any cell starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollButtonType : MonoBehaviour
{
    Text Title;
    Button play, pause, locks, complete;

    private void Awake()
    {
        Title = transform.Find("Title").GetComponent<Text>();
        play = transform.Find("play").GetComponent<Button>();
        pause = transform.Find("pause").GetComponent<Button>();
        locks = transform.Find("lock").GetComponent<Button>();
        complete = transform.Find("complete").GetComponent<Button>();
        // The handlers read gameObject.name when clicked, so they see the number that DemoCell
        // assigned.
        play.onClick.AddListener(()=>PlayOnClick(gameObject.name));
        pause.onClick.AddListener(() => PauseOnClick(gameObject.name));
        locks.onClick.AddListener(() => LocksOnClick(gameObject.name));
        complete.onClick.AddListener(() => CompleteOnClick(gameObject.name));
    }
    // Start is called before the first frame update
    void Start()
    {
        // Hiding all four buttons first guarantees that only the branches below decide what is
        // visible.
        pause.gameObject.SetActive(false);
        play.gameObject.SetActive(false);
        locks.gameObject.SetActive(false);
        complete.gameObject.SetActive(false);
        Title.text = gameObject.name;
        // Cells numbered below the current round show complete and the rest show the lock. With
        // currentSencod 5, cells 1 to 4 are complete and cells 6 onward are locked.
        if (int.Parse(CurriculumManager.Instance.setMealMessageConfig.currentSencod) > int.Parse(gameObject.name))
        {
            complete.gameObject.SetActive(true);
        }
        else
        {
            locks.gameObject.SetActive(true);
        }
        // The current cell drops both of those and shows an action button chosen from the
        // setMealMessageConfig status: 2 shows pause, and 1, 3 and 4 show play. Any other code
        // shows no button, only an error tip.
        if (int.Parse(CurriculumManager.Instance.setMealMessageConfig.currentSencod) == int.Parse(gameObject.name))
        {
            locks.gameObject.SetActive(false); 
            complete.gameObject.SetActive(false);
            switch (CurriculumManager.Instance.setMealMessageConfig.todayTrainStatus)
            {
                case "1":
                    play.gameObject.SetActive(true);
                    break;
                case "2":
                    pause.gameObject.SetActive(true);
                    break;
                case "3":
                    play.gameObject.SetActive(true);
                    break;
                case "4":
                    play.gameObject.SetActive(true);
                    break;
                default:
                    TipPerfabManager.Instance.TipError("今日训练状态异常，请联系客服老师！");
                    break;
            }
        }
    }
    private void OnDestroy()
    {
        play.onClick.RemoveListener(() => PlayOnClick(gameObject.name));
        pause.onClick.RemoveListener(() => PauseOnClick(gameObject.name));
        locks.onClick.RemoveListener(() => LocksOnClick(gameObject.name));
        complete.onClick.RemoveListener(() => CompleteOnClick(gameObject.name));
    }
    void PlayOnClick(string name)
    {
        // Play and pause both lead to the same prompt, whose text and label depend on the status
        // code.
        CurriculumManager.Instance.SetTipErrorPanel();
    }
    void PauseOnClick(string name)
    {
        CurriculumManager.Instance.SetTipErrorPanel();
    }
    void LocksOnClick(string name)
    {
        // The tip points the user to the current round number.
        TipPerfabManager.Instance.TipError("关卡:" + gameObject.name + "未解锁，请点击当前关卡" + CurriculumManager.Instance.setMealMessageConfig.currentSencod + "！");
    }
    void CompleteOnClick(string name)
    {
        TipPerfabManager.Instance.TipError("关卡:" + gameObject.name + "已完成，请点击当前关卡" + CurriculumManager.Instance.setMealMessageConfig.currentSencod + "！");
    }
}
