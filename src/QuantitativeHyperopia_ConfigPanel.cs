/*
 * Setup screen for the sight-chart drill: it collects a distance, a chart style and a start and
 * end acuity level from four dropdowns. Awake finds the widgets under BG and wires the confirm
 * button, and Start fills the style dropdown. On confirm,
 * QuantitativeHyperopia_Tool.IsButtonAffirmOnClick checks the range. If it is valid, the four
 * dropdown indices go to QuantitativeHyperopia_GameManager.ShowDrillPanel; otherwise a tip flashes
 * for one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QuantitativeHyperopia_ConfigPanel : MonoBehaviour
{
    private Dropdown VersionDropdown;
    private Dropdown DistanceDropdown;
    private Dropdown StartPlanDropdown;
    private Dropdown EndPlanDropdown;

    private Button But_Affirm;
    private Text Text_Tip;

    private List<string> sprite_list;

    private void Awake()
    {
        VersionDropdown = transform.Find("BG/Dropdowns/VersionDropdown/Dropdown").GetComponent<Dropdown>();
        
        DistanceDropdown = transform.Find("BG/Dropdowns/DistanceDropdown/Dropdown").GetComponent<Dropdown>();

        StartPlanDropdown = transform.Find("BG/Dropdowns/StartPlanDropdown/Dropdown").GetComponent<Dropdown>();

        EndPlanDropdown = transform.Find("BG/Dropdowns/EndPlanDropdown/Dropdown").GetComponent<Dropdown>();

        But_Affirm = transform.Find("BG/But_Affirm").GetComponent<Button>();
        Text_Tip = transform.Find("BG/Text_Tip").GetComponent<Text>();

        But_Affirm.onClick.AddListener(ButtonAffirmOnClick);
    }

    private void OnDestroy()
    {
        But_Affirm.onClick.RemoveListener(ButtonAffirmOnClick);
    }

    // Start is called before the first frame update
    private void Start()
    {
        Camera.main.backgroundColor=Color.white;
        Text_Tip.gameObject.SetActive(false);
        // The six names follow the same order as the names in
        // QuantitativeHyperopia_Tool.GetSkinType, so the chosen dropdown index maps straight to a
        // skin.
        sprite_list = new List<string>() { "标准", "图形", "水果", "字母数字", "C字表", "凹字表" };
        UpdateDropDownItem(sprite_list);
    }

    private void UpdateDropDownItem(List<string> showNames)
    {
        VersionDropdown.options.Clear();
        for (var i = 0; i < showNames.Count; i++)
        {
            var temp = new Dropdown.OptionData();
            temp.text = showNames[i];
            VersionDropdown.options.Add(temp);
        }

        // The caption is set directly to the first name, matching value 0 after the options are
        // replaced.
        VersionDropdown.captionText.text = showNames[0];
    }

    private void ButtonAffirmOnClick()
    {
        // Equal start and end values pass, which gives a drill on a single level.
        if (QuantitativeHyperopia_Tool.IsButtonAffirmOnClick(StartPlanDropdown.value,EndPlanDropdown.value))
        {
            QuantitativeHyperopia_GameManager.Instance.ShowDrillPanel(DistanceDropdown.value, VersionDropdown.value, StartPlanDropdown.value,EndPlanDropdown.value);
        }
        else
        {
            StartCoroutine(WaitTipShow());
        }
       
    }

  

    /// <summary>
    /// Each failed confirm starts its own coroutine, so rapid clicks overlap and the earliest one
    /// hides the tip first.
    /// </summary>
    IEnumerator WaitTipShow()
    {
        Text_Tip.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        Text_Tip.gameObject.SetActive(false);
    }
}
