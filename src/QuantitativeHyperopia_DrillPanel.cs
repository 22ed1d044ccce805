/*
 * Drill screen that shows one chart image at a time and lets the user switch between automatic and
 * manual stepping. The game manager drives it: ShowDrillPanel activates it, then SetImageSize,
 * SetImage and SetTextTip update the title, image size, picture and caption as levels and images
 * change. The self button flips IsSelf and copies it into
 * QuantitativeHyperopia_GameManager.IsSelf, and the up and down buttons appear only in manual
 * mode. Those buttons call DownOrTopOnClick, and the back button stops stepping and hides the
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuantitativeHyperopia_DrillPanel : MonoBehaviour
{
    private Text Title;
    //自动或手动文字
    private Text Text_Self;
    private Text Text_Tip;

    private Image Image;
    private Image Image_Self;
    private Button But_Back;
    private Button But_Self;
    private Button But_Top;
    private Button But_Down;

    private RectTransform ImageRectTransform;

    //true 自动播放，false 手动切换
    private bool IsSelf = true;

    private void Awake()
    {
        Title = transform.Find("Title").GetComponent<Text>();
        Text_Self = transform.Find("But_Self/Text_Self").GetComponent<Text>();
        Text_Tip = transform.Find("Text_Tip").GetComponent<Text>();

        Image = transform.Find("OnlyImage").GetComponent<Image>();
        But_Back = transform.Find("But_Back").GetComponent<Button>();
        But_Self = transform.Find("But_Self").GetComponent<Button>();

        But_Top = transform.Find("But_Top").GetComponent<Button>();
        But_Down = transform.Find("But_Down").GetComponent<Button>();
        ImageRectTransform = Image.GetComponent<RectTransform>();

        // Image_Self is the self button's own background, recoloured green for automatic and red
        // for manual.
        Image_Self = But_Self.GetComponent<Image>();

        But_Back.onClick.AddListener(ButtonBackOnClick);
        But_Self.onClick.AddListener(ButtonSelfOnClick);
        But_Top.onClick.AddListener(ButtonTopOnClick);
        But_Down.onClick.AddListener(ButtonDownOnClick);
    }

    private void OnDestroy()
    {
        But_Back.onClick.RemoveListener(ButtonBackOnClick);
        But_Self.onClick.RemoveListener(ButtonSelfOnClick);
        But_Top.onClick.RemoveListener(ButtonTopOnClick);
        But_Down.onClick.RemoveListener(ButtonDownOnClick);
    }


    // Start is called before the first frame update
    void Start()
    {
        // Puts the panel in its automatic look, matching IsSelf's initial true, and hides the
        // panel itself until the manager activates it.
        Text_Self.text = "自动";
        Image_Self.color = new Color(0f, 0.5019608f, 0f, 1f);
        But_Top.gameObject.SetActive(false);
        But_Down.gameObject.SetActive(false);
        Image.gameObject.SetActive(false);
        this.gameObject.SetActive(false);
    }

    public void SetImageSize(float h,int distance)
    {
        Image.gameObject.SetActive(true);
        // Width and height are both set to h, so the chart image stays square; h comes from
        // QuantitativeHyperopia_Tool.GetEyeSizeTexture.
        ImageRectTransform.sizeDelta = new Vector3(h,h,1);
        
        Title.text = QuantitativeHyperopia_Tool.GetDistanceTitle(distance);
    }

    public void SetImage(Sprite sprite)
    {
        Image.sprite = sprite;
    }

    public void HideImage()
    {
        // The manager calls this every frame while the panel is hidden, so the check avoids
        // repeated SetActive calls.
        if (Image.gameObject.activeInHierarchy)
        {
            Image.gameObject.SetActive(false);
        }
    }

    public void SetTextTip(string str)
    {
        Text_Tip.text = str;
    }

    private void ButtonBackOnClick()
    {
        // The manager's flag is cleared first. If the panel is in manual mode, ButtonSelfOnClick
        // then toggles it back to automatic, which also writes true back to the manager's flag, so
        // the next session opens with the automatic look.
        QuantitativeHyperopia_GameManager.Instance.IsSelf = false;
        if (!IsSelf)
        {
            ButtonSelfOnClick();
        }

        this.gameObject.SetActive(false);
        Image.gameObject.SetActive(false);
    }

    private void ButtonSelfOnClick()
    {
        // Each toggle flips the local flag and copies it to the manager, whose Update
        // auto-advances only while it is true.
        IsSelf = !IsSelf;

        if (IsSelf)
        {
            Text_Self.text = "自动";
            QuantitativeHyperopia_GameManager.Instance.IsSelf = IsSelf;
            Image_Self.color = new Color(0f, 0.5019608f, 0f, 1f);
            But_Top.gameObject.SetActive(false);
            But_Down.gameObject.SetActive(false);
        }
        else
        {
            Text_Self.text = "手动";
            QuantitativeHyperopia_GameManager.Instance.IsSelf = IsSelf;
            Image_Self.color = Color.red;
            But_Top.gameObject.SetActive(true);
            But_Down.gameObject.SetActive(true);
        }
    }

    private void ButtonTopOnClick()
    {
        // The top button steps backwards (false) and the down button steps forwards (true) through
        // the images and levels.
        QuantitativeHyperopia_GameManager.Instance.DownOrTopOnClick(false);
    }

    private void ButtonDownOnClick()
    {
        QuantitativeHyperopia_GameManager.Instance.DownOrTopOnClick(true);
    }
}
