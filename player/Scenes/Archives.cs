using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ZenFulcrum.EmbeddedBrowser;

namespace UnityPlayer
{
    /// <summary>
    /// Builders for the matching form (HomePage's MatchPanel) and the VisionArchives scene: the photo
    /// slots, the calendar pages, the list entries, the card and choice prefabs and the value buttons
    /// wired in the editor to AddVisionFileCardPanel.SetVisionFileCardType.
    /// </summary>
    public static partial class Scenes
    {
        private static void RegisterArchives()
        {
            EngineHost.RegisterScene("VisionArchives", VisionArchives);
        }

        /// <summary>The matching form's lists (gender index+1, age index+3), the single-choice rows' toggle groups, calendar page, photo slot and preview.</summary>
        private static void MatchForm(GameObject panel)
        {
            Transform left = panel.transform.Find("LeftCanval");
            Options(left.Find("Text_gender/Dropdown_gender"), "男", "女");
            Options(left.Find("Text_age/Dropdown_age"), Enumerable.Range(3, 16).Select(age => age + "岁").ToArray());
            Transform right = panel.transform.Find("RightCanval");
            Group(right.Find("Text_AmblyopiaType"), "Toggle1", "Toggle2", "Toggle3", "Toggle4");
            Group(right.Find("Text_Eye"), "Toggle0", "Toggle1");
            Group(right.Find("Text_LookAwry"), "Toggle0", "Toggle1");
            PhotoForm(panel);
        }

        private static void VisionArchives()
        {
            Common();
            GameObject root = new GameObject("VisionArchivesManager");
            GameObject list = Add<VisionFileCardPanel>(root, "VisionFileCardPanel").gameObject;
            list.transform.Find("BrowserGUI").gameObject.AddComponent<Browser>();
            // The card template: six values for each eye, in VisionArchivesItem's order.
            GameObject card = Add<VisionArchivesItem>(list, "ScrollView/Viewport/Content/Item", false).gameObject;
            foreach (string eye in new[] { "left", "right" })
            {
                foreach (string value in new[] { "ds", "dc", "da", "befor", "nakedEye", "strabismus" })
                {
                    card.transform.Find(eye + "/" + value).GetComponent<Text>();
                }
            }

            AddVisionFileCardPanel add = Add<AddVisionFileCardPanel>(root, "AddVisionFileCardPanel", false);
            PhotoForm(add.gameObject);
            Transform right = add.transform.Find("RightCanval");
            Transform scroll = right.Find("ScrollView");
            scroll.localScale = Vector3.zero;
            Group(scroll, "Toggle1", "Toggle2");
            AddVisionItem choice = Add<AddVisionItem>(scroll.gameObject, "Viewport/Item", false);
            choice.gameObject.AddComponent<Button>();
            choice.transform.Find("Text").GetComponent<Text>();
            right.Find("StrabismusLeftView").localScale = Vector3.zero;
            // The values in the order AddVisionFileCardPanel.CommonDate sends them, each named after its
            // VisionFileCardType and opening its list when clicked.
            foreach (string field in new[] { "dsRight", "dsLeft", "dcRight", "dcLeft", "daRight", "daLeft", "beforRight", "beforLeft", "nakedEyeRight", "nakedEyeLeft", "strabismusRight", "strabismusLeft" })
            {
                Transform value = right.Find("ButtonManager/" + field);
                value.GetComponent<Text>();
                int type = (int)Enum.Parse(typeof(VisionFileCardType), field);
                value.GetComponent<Button>().onClick.AddListener(() => add.SetVisionFileCardType(type));
            }
            root.AddComponent<VisionArchivesManager>();
        }

        /// <summary>What both photo forms hold: the calendar page, the upload slot (the copied thumbnail's first child is its delete button) and the preview, shown by scale.</summary>
        private static void PhotoForm(GameObject panel)
        {
            Transform left = panel.transform.Find("LeftCanval");
            Hidden(left.Find("Button_calendar").gameObject, "Calendar");
            left.Find("Button_calendar/Calendar").gameObject.AddComponent<Browser>();
            GameObject slot = left.Find("ImageUploadManager/ImageUpload").gameObject;
            slot.AddComponent<Button>();
            slot.AddComponent<RawImage>().texture = Blank<Texture2D>("image_add");
            Hidden(slot, "Button_Delete");
            slot.transform.Find("Button_Delete").GetComponent<Button>();
            panel.transform.Find("EnlargeImage").localScale = Vector3.zero;
        }

        /// <summary>A single-choice row: the toggles under row share its ToggleGroup.</summary>
        private static void Group(Transform row, params string[] toggles)
        {
            ToggleGroup group = row.gameObject.AddComponent<ToggleGroup>();
            foreach (string toggle in toggles) row.Find(toggle).GetComponent<Toggle>().group = group;
        }

        private static void Options(Transform dropdown, params string[] texts)
        {
            dropdown.GetComponent<Dropdown>().options = texts.Select(t => new Dropdown.OptionData { text = t }).ToList();
        }
    }
}
