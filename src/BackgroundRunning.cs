/*
 * Builds an animated background from the current course entry in SetMealMessageConfig. Start
 * parses the direction id, texture name and speed, replaces any invalid value with a fallback and
 * an error tip, then starts an asynchronous sprite load from StreamingAssets.
 * BackgroundPictureCallBackSprite passes the loaded sprite to Init, which sets up either a
 * scrolling image or a spinning spiral child and stores the mode in gType. Update then scrolls or
 * rotates each frame according to gType, so the RectTransform and Image fields can only be used
 * after Init has run.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BackgroundRunning : MonoBehaviour
{
    /// <summary>
    /// Reference width and height. Update resets a scrolling offset once it passes 20 times these
    /// values: 20480 horizontally and 15360 vertically.
    /// </summary>
    float widht = 1024, height = 768;

    private RectTransform rectTransform;
    private Image img_BG;
    private Image img_Spiral;
    /// <summary>
    /// Units per second for the scrolling offsets and degrees per second for the spiral. The
    /// accepted range is above 0 and up to 400.
    /// </summary>
    private float BGSpeed;
    private string TextureName = "";
    private int BGTypeId = 1;
    /// <summary>
    /// Assigned only in Init; until then Update switches on the enum's default value.
    /// </summary>
    private BGType gType;

    private void Start()
    {
        try
        {
            // The three parses run in order. If the first one throws, TextureName stays empty and
            // BGSpeed stays 0, so the checks below replace both with their fallbacks.
            BGTypeId = int.Parse(SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].bgMotionDirection);
            TextureName = SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].bgName;
            BGSpeed = float.Parse(SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].bgMotionSpeed);
        }
        catch (Exception e)
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("数据出错" + e);
        }
        // Valid ids are 0 to 5; BackgroundPictureCallBackSprite adds 1 before casting to BGType.
        if (BGTypeId > 5 || BGTypeId < 0)
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("游戏背景光栅数据出错，请检查！");
            BGTypeId = 0;
        }
        if (!GameConfigDate.IsConfigName(TextureName, GameConst.GameConfigDate.TextureNameList))
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("游戏背景光栅名字出错，请检查！");
            TextureName = "outerglowball_redandblue";
        }
        // Names in the blockette_ group load the plain file instead. Removing the first 10
        // characters turns "blockette_across_redandblue" into "across_redandblue", and the parent
        // CanvasScaler's referencePixelsPerUnit is halved, for example from 100 to 50.
        if (TextureName.Contains("blockette_"))
        {
            TextureName = TextureName.Remove(0, 10);
            transform.parent.GetComponent<CanvasScaler>().referencePixelsPerUnit /= 2;
        }
        // For example, a configured speed of 0 or 500 becomes 150.
        if (BGSpeed > 400 || BGSpeed <= 0)
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("游戏背景光栅速度出错，请检查！");
            BGSpeed = 150;
        }
        string BackGroundData = ResourceConst.StreamingAssetsPath.BACKGROUNDPICTURE + TextureName;
        StartCoroutine(StreamingAssets_Tool.LoadSprite(BackGroundData, new BackgroundPictureCallBack()));
    }

    public void BackgroundPictureCallBackSprite(Sprite ob)
    {
        // Shifts the 0-based configured id by one, so id 0 is cast to enum value 1.
        Init((BGType)(BGTypeId + 1), ob);
    }

    private void Init(BGType bGType, Sprite sprite)
    {
        rectTransform = GetComponent<RectTransform>();
        img_BG = GetComponent<Image>();
        // The spiral image is expected to be this object's first child.
        img_Spiral = transform.GetChild(0).GetComponent<Image>();

        switch (bGType)
        {
            case BGType.Top:
                img_BG.sprite = sprite;//微缩图：前方角度
                // Scrolling modes hide the spiral by scaling it to zero and change only this
                // object's rotation. Top turns 180° about Z, Right turns 180° about Y, and Down
                // and Left have no rotation.
                img_Spiral.GetComponent<RectTransform>().localScale = Vector3.zero;
                rectTransform.eulerAngles = new Vector3(0, 0, 180);
                break;
            case BGType.Down:
                img_BG.sprite = sprite;//微缩图 原图：后方角度
                img_Spiral.GetComponent<RectTransform>().localScale = Vector3.zero;
                rectTransform.eulerAngles = new Vector3(0, 0, 0);
                break;
            case BGType.Left:
                img_BG.sprite = sprite;//微缩图:左侧角度
                img_Spiral.GetComponent<RectTransform>().localScale = Vector3.zero;
                rectTransform.eulerAngles = new Vector3(0, 0, 0);
                break;
            case BGType.Right:
                img_BG.sprite = sprite;//微缩图：右侧角度
                img_Spiral.GetComponent<RectTransform>().localScale = Vector3.zero;
                rectTransform.eulerAngles = new Vector3(0, 180, 0);
                break;
            case BGType.Forward:
                // Spiral modes remove the background sprite, so the Image shows a plain color
                // tinted by GetBGColor, and put the loaded sprite on the child instead.
                img_BG.sprite = null;
                var a = img_BG.color.a;
                // Only RGB comes from GetBGColor; the existing alpha is kept.
                img_BG.color = new Color(GetBGColor().r, GetBGColor().g, GetBGColor().b, a);
                img_Spiral.sprite = sprite;//螺旋图：顺时针
                img_Spiral.transform.localPosition = new Vector3(0, 81, 0);
                // Applies one frame's rotation step immediately; Update continues the rotation.
                img_Spiral.transform.Rotate(Vector3.forward * BGSpeed * Time.deltaTime);
                break;
            case BGType.Reverse:
                img_BG.sprite = null;
                var b = img_BG.color.a;
                img_BG.color = new Color(GetBGColor().r, GetBGColor().g, GetBGColor().b, b);
                img_Spiral.sprite = sprite;//螺旋图：反向
                img_Spiral.transform.localPosition = new Vector3(0, 81, 0);
                img_Spiral.transform.Rotate(-Vector3.forward * BGSpeed * Time.deltaTime);
                break;
            case BGType.None:
                break;
            default:
                break;
        }
        gType = bGType;
    }

    /// <summary>
    /// 设置背景色
    /// </summary>
    /// <returns></returns>
    private Color GetBGColor()
    {
        // Checks run in order and match substrings, so "_blackandwhite" must come before "_black".
        // "spiral_redandblue_black" gives black, "spiral_red_blue" gives blue and
        // "spiral_red_green" gives green. "spiral_redandblue" matches none of them and falls back
        // to white.
        if (TextureName.Contains("_blackandwhite"))
        {
            return Color.white;
        }
        else if (TextureName.Contains("_blue"))
        {
            return Color.blue;
        }
        else if (TextureName.Contains("_green"))
        {
            return Color.green;
        }
        else if (TextureName.Contains("_black"))
        {
            return Color.black;
        }
        return Color.white;
    }


    private void Update()
    {
        switch (gType)
        {
            default:
                break;
            case BGType.Top:
                // The top edge offset grows by BGSpeed per second. At a speed of 150 it reaches
                // 15360 after about 102 seconds and snaps back to zero.
                rectTransform.offsetMax += (new Vector2(0, BGSpeed)) * Time.deltaTime;
                if (rectTransform.offsetMax.y >= height * 20)
                {
                    rectTransform.offsetMax = Vector2.zero;
                }
                break;
            case BGType.Down:
                // Works like Top but pushes the bottom edge down, resetting at -15360.
                rectTransform.offsetMin -= (new Vector2(0, BGSpeed)) * Time.deltaTime;
                if (rectTransform.offsetMin.y <= -height * 20)
                {
                    rectTransform.offsetMin = Vector2.zero;
                }
                break;
            case BGType.Left:
                // The horizontal modes reset at ±20480, based on widht.
                rectTransform.offsetMin -= (new Vector2(BGSpeed, 0)) * Time.deltaTime;
                if (rectTransform.offsetMin.x <= -widht * 20)
                {
                    rectTransform.offsetMin = Vector2.zero;
                }
                break;
            case BGType.Right:
                rectTransform.offsetMax += (new Vector2(BGSpeed, 0)) * Time.deltaTime;
                if (rectTransform.offsetMax.x >= widht * 20)
                {
                    rectTransform.offsetMax = Vector2.zero;
                }
                break;
            // Forward and Reverse spin only the child, in opposite directions, by BGSpeed degrees
            // per second; the background itself stays still.
            case BGType.Forward:
                img_Spiral.transform.Rotate(Vector3.forward * BGSpeed * Time.deltaTime);
                break;
            case BGType.Reverse:
                img_Spiral.transform.Rotate(-Vector3.forward * BGSpeed * Time.deltaTime);
                break;
            case BGType.None:
                break;
        }
    }
}
