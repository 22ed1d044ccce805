/*
 * A panel listing vision records. Awake resolves child objects by fixed paths and wires three
 * buttons, InitItemDate fills the chart and the scroll list, and OnDestroy removes the same
 * listeners. Return loads "HomePage", refresh shows a tip and reloads "VisionArchives" after a
 * 1.5-second wait, and add asks VisionArchivesManager to open its panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ZenFulcrum.EmbeddedBrowser;

public class VisionFileCardPanel : MonoBehaviour
{
    RectTransform Content;
    Button Button_UserReturn;
    Button Button_UserRefresh;
    Button Button_AddUser;
    Browser BrowserGUI;

    GameObject Item;

    private void Awake()
    {
        // transform.Find returns null for a missing path, so renaming any of these children makes
        // the following GetComponent call throw.
        Content = transform.Find("ScrollView/Viewport/Content").GetComponent<RectTransform>();

        Button_UserReturn = transform.Find("Button_UserReturn").GetComponent<Button>();
        Button_UserRefresh = transform.Find("Button_UserRefresh").GetComponent<Button>();
        Button_AddUser = transform.Find("Button_AddUser").GetComponent<Button>();
        BrowserGUI = transform.Find("BrowserGUI").GetComponent<Browser>();
        // The template for list rows. It is itself a child of Content and stays there alongside
        // its clones.
        Item = transform.Find("ScrollView/Viewport/Content/Item").gameObject;

        Button_UserReturn.onClick.AddListener(Button_UserReturnOnClick);
        Button_UserRefresh.onClick.AddListener(Button_UserRefreshOnClick);
        Button_AddUser.onClick.AddListener(Button_AddUserOnClick);
    }

    /// <summary>
    /// 初始化角色数据
    /// </summary>
    /// <param name="userInfos"></param>
    public void InitItemDate(List<VisualArchivesConfig.UserInfo> userInfos, string json)
    {
        // Passes the whole json string to the page's "setChart" JavaScript function in the
        // embedded browser.
        BrowserGUI.CallFunction("setChart", json);

        // Integer division, then one extra row of 170. Four or five records both give 2 full rows
        // and a height of 510, and zero records give 170.
        int fullRows = userInfos.Count / 2;
        //角色数量 
        //80 + 90
        Content.sizeDelta = new Vector2(Content.sizeDelta.x, 170*(fullRows+1));

        // Earlier clones are not removed, so calling this again appends a second set of rows.
        for (int i = 0; i < userInfos.Count; i++)
        {
            //每一个视力记录
            GameObject go = GameObject.Instantiate(this.Item, Content.transform);
            //显示当前记录
            go.SetActive(true);
            go.GetComponent<VisionArchivesItem>().StartInit(userInfos[i]);
        }
    }

    private void OnDestroy()
    {
        Button_UserReturn.onClick.RemoveListener(Button_UserReturnOnClick);
        Button_UserRefresh.onClick.RemoveListener(Button_UserRefreshOnClick);
        Button_AddUser.onClick.RemoveListener(Button_AddUserOnClick);
    }

    private void Button_UserReturnOnClick()
    {
        SceneManager.LoadScene("HomePage");

    }
    private void Button_UserRefreshOnClick()
    {

        StartCoroutine(WaitButton_UserRefreshOnClick());

    }
    IEnumerator WaitButton_UserRefreshOnClick()
    {
        MonoSingleton<TipPerfabManager>.Instance.TipError("刷新视力档案数据");

        // WaitForSeconds runs on scaled time, so the reload is delayed or stalls if Time.timeScale
        // is lowered or set to zero.
        yield return new WaitForSeconds(1.5f);

        //刷新场景
        SceneManager.LoadScene("VisionArchives");

    }
    private void Button_AddUserOnClick()
    {

        MonoSingleton<VisionArchivesManager>.Instance.OpenAddVisionFileCardPanel();

    }

}
