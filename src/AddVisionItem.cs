/*
 * A clickable list entry that shows its string on its first child's Text and, when clicked, passes
 * that same string to the panel it was given in init.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddVisionItem : MonoBehaviour
{
    string str;
    AddVisionFileCardPanel AddVisionFileCardPanel;
    Button Button;
    private void Awake()
    {
        Button = transform.GetComponent<Button>();
        Button.onClick.AddListener(OnClick);
    }
    void OnDestroy()
    {
        Button.onClick.RemoveListener(OnClick);
    }
    void OnClick()
    {
        AddVisionFileCardPanel.ButtonItem(str);
    }
    /// <summary>
    /// Must run before any click, because OnClick calls the panel that is stored here.
    /// </summary>
    public void init(AddVisionFileCardPanel AddVisionFileCardPanel, string str)
    {
        this.AddVisionFileCardPanel = AddVisionFileCardPanel;
        this.str = str;
        transform.GetChild(0).GetComponent<Text>().text = str;
    }
}
