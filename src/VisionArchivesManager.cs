/*
 * Switches between the archive list panel and the add panel, and sends a query for the logged-in
 * user's records. Awake finds both panels among its children by name. Start hides the add panel
 * and sends the query. SetVisualArchivesConfig passes a record list and its raw json on to the
 * list panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// 视光档案管理
/// </summary>
public class VisionArchivesManager : MonoSingleton<VisionArchivesManager>
{
    VisionFileCardPanel VisionFileCardPanel;
    AddVisionFileCardPanel AddVisionFileCardPanel;
    protected override void Awake()
    {
        base.Awake();
        AddVisionFileCardPanel = transform.Find("AddVisionFileCardPanel").GetComponent<AddVisionFileCardPanel>();
        VisionFileCardPanel = transform.Find("VisionFileCardPanel").GetComponent<VisionFileCardPanel>();
    }
    void Start()
    {
        AddVisionFileCardPanel.gameObject.SetActive(false);
        Refresh();
    }
    /// <summary>
    /// Open and Close each leave exactly one of the two panels active.
    /// </summary>
    public void CloseAddVisionFileCardPanel()
    {
        AddVisionFileCardPanel.gameObject.SetActive(false);
        VisionFileCardPanel.gameObject.SetActive(true);
    }
    public void OpenAddVisionFileCardPanel()
    {
        AddVisionFileCardPanel.gameObject.SetActive(true);
        VisionFileCardPanel.gameObject.SetActive(false);
    }
    public void SetVisualArchivesConfig(List<VisualArchivesConfig.UserInfo> userInfos, string json)
    {
        VisionFileCardPanel.InitItemDate(userInfos,json);
    }
    public void CommonDate()
    {
        AddVisionFileCardPanel.CommonDate();
    }
    /// <summary>
    /// 刷新查询数据
    /// </summary>
    public void Refresh()
    {
        // LoginConfig.userInfo must be set before this runs, because its uid and token build the
        // form that is posted to VisualArchivesConfig.URL in a coroutine on this object.
        var datas = VisualArchivesConfig.CallWWWForm( LoginConfig.userInfo.uid,LoginConfig.userInfo.token);
        StartCoroutine(UnityWebRequest_Tool.HttpPost(VisualArchivesConfig.URL, datas, new VisualArchivesConfig.CallBack()));
    }
}
