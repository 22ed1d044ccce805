/*
 * Shows one of two button panels and, when one of its buttons is pressed, opens the matching
 * object. Init stores the difficulty value and shows Alphabet for skin 0 or Number for skin 1. It
 * then wires each child button of that panel to OpenLetter with the button's child index; any
 * other skin value shows nothing. OpenLetter needs Init to have run first, because it uses the
 * panel that Init stored. It records the index, hides the panel's parent and activates AlphabetObj
 * or NumberObj.
 */
using UnityEngine;

public class Alphabet_GameManager : MonoSingleton<Alphabet_GameManager>
{
    public UGUICommonControl FGUI;
    public Transform Number,Alphabet;
    public GameObject NumberObj, AlphabetObj;
    public int currentLetterIndex { get; set; }
    //一般决定物体运行的速度
    public int currentLetterDidex { get; set; }
    private Transform tran;
    private int skinsDropdown;
    protected override void Awake()
    {
        base.Awake();
    }

    public void Init(int GetSkinsDropdownClick,int GetDifficultyDropdownClick)
    {
       currentLetterDidex = GetDifficultyDropdownClick;
       skinsDropdown = GetSkinsDropdownClick;
        switch (GetSkinsDropdownClick)
        {
            case 0:
                Alphabet.gameObject.SetActive(true);
                SetButton(Alphabet);
                break;
            case 1:
                Number.gameObject.SetActive(true);
                SetButton(Number);
                break;
        }
    }

    private void SetButton(Transform t)
    {
        tran = t;
        for (int i = 0; i < t.childCount; i++)
        {
            // The loop variable is copied so that each listener keeps its own index, not the final
            // value of i.
            int temp = i;
            t.GetChild(temp).GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => OpenLetter(temp));
        }
    }

    private void OpenLetter(int index)
    {
        Debug.Log(index);
        currentLetterIndex = index;
        tran.parent.gameObject.SetActive(false);
        switch (skinsDropdown)
        {
            case 0:
                AlphabetObj.SetActive(true);
                break;
            case 1:
                NumberObj.gameObject.SetActive(true);
                break;
        }
    }
    void Update()
    {
        
    }
}
