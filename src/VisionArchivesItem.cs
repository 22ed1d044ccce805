/*
 * Shows one eye-exam record. Awake caches the Text components under the "left" and "right"
 * children, in child order, plus the date and remark Texts. StartInit then copies a record's
 * per-eye fields and extra fields into them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VisionArchivesItem : MonoBehaviour
{
    Transform left;
    Transform right;
    Text Text_TimeDate;
    Text remark;
    List<Text> LeftTexts = new List<Text>(); 
    List<Text> RightTexts = new List<Text>();
    void Awake()
    {
        left = transform.Find("left");
        right = transform.Find("right");
        // The list index follows the child order, so the order of the children in the hierarchy
        // decides which field each Text shows.
        for (int i = 0; i < left.childCount; i++)
        {
            LeftTexts.Add( left.GetChild(i).GetComponent<Text>());
        }
        for (int i = 0; i < right.childCount; i++)
        {
            RightTexts.Add(right.GetChild(i).GetComponent<Text>());
        }
        Text_TimeDate = transform.Find("TextManager/Text_TimeDate").GetComponent<Text>();
         remark = transform.Find("remark").GetComponent<Text>();
    }

    /// <summary>
    /// Needs Awake to have run and at least six Text children on each side. With fewer, the fixed
    /// indexes below throw; any extra children are left unchanged.
    /// </summary>
    public void StartInit(VisualArchivesConfig.UserInfo  user)
    {
        //左眼
        LeftTexts[0].text = user.dsLeft;
        LeftTexts[1].text = user.dcLeft;
        LeftTexts[2].text = user.daLeft;
        LeftTexts[3].text = user.beforLeft;
        LeftTexts[4].text = user.nakedEyeLeft;
        LeftTexts[5].text = user.strabismusLeft;

        //右眼
        RightTexts[0].text = user.dsRight;
        RightTexts[1].text = user.dcRight;
        RightTexts[2].text = user.daRight;
        RightTexts[3].text = user.beforRight;
        RightTexts[4].text = user.nakedEyeRight;
        RightTexts[5].text = user.strabismusRight;

        //额外
        Text_TimeDate.text = user.examineTime;
        remark.text = user.other;
    }
}
