// Stand-in for Unity's UnityEngine.UI widgets: state and events only, nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;

        public virtual void SetNativeSize()
        {
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        string m_Text = "";

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }
    }

    public class Image : MaskableGraphic
    {
        float m_FillAmount = 1;

        public Sprite sprite { get; set; }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }

        // The size of the sprite's rect in pixels, as with a canvas of 100 reference pixels per unit.
        public override void SetNativeSize()
        {
            RectTransform rt = transform as RectTransform;
            if (sprite != null && rt != null)
            {
                rt.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
            }
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
            set { m_OnClick = value; }
        }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        public ToggleEvent onValueChanged = new ToggleEvent();
        bool m_IsOn;
        ToggleGroup m_Group;

        // A change fires onValueChanged; turning on a toggle of a group turns the group's others off,
        // and a group that does not allow switching off keeps its last toggle on.
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value)
                {
                    return;
                }
                if (!value && m_Group != null && !m_Group.allowSwitchOff && m_Group.toggles.Contains(this) && !m_Group.AnyOtherOn(this))
                {
                    return;
                }
                m_IsOn = value;
                if (value && m_Group != null && m_Group.toggles.Contains(this))
                {
                    m_Group.NotifyToggleOn(this);
                }
                onValueChanged.Invoke(value);
            }
        }

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                if (m_Group != null)
                {
                    m_Group.toggles.Remove(this);
                }
                m_Group = value;
                if (value != null && isActiveAndEnabled)
                {
                    value.Register(this);
                    if (m_IsOn)
                    {
                        value.NotifyToggleOn(this);
                    }
                }
            }
        }

        void OnEnable()
        {
            if (m_Group != null)
            {
                m_Group.Register(this);
            }
        }

        void OnDisable()
        {
            if (m_Group != null)
            {
                m_Group.toggles.Remove(this);
            }
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();

        public bool allowSwitchOff { get; set; }

        internal void Register(Toggle t)
        {
            if (!toggles.Contains(t))
            {
                toggles.Add(t);
            }
        }

        internal bool AnyOtherOn(Toggle t)
        {
            return toggles.Exists(x => x != t && x.isOn);
        }

        internal void NotifyToggleOn(Toggle t)
        {
            foreach (Toggle other in toggles.ToArray())
            {
                if (other != t)
                {
                    other.isOn = false;
                }
            }
        }

        // As Unity does when the group starts: without switch-off, one toggle must be on.
        void Start()
        {
            Toggle first = toggles.Find(x => x.isOn);
            if (first != null)
            {
                NotifyToggleOn(first);
            }
            else if (!allowSwitchOff && toggles.Count > 0)
            {
                toggles[0].isOn = true;
            }
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        public SliderEvent onValueChanged = new SliderEvent();
        float m_Value;

        /// <summary>
        /// Changing minValue or maxValue does not re-clamp value in this stub; Unity clamps the
        /// current value to the new range and fires onValueChanged if that changes it.
        /// </summary>
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1;

        public float value
        {
            get { return m_Value; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == m_Value)
                {
                    return;
                }
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Scrollbar : Selectable
    {
        float m_Size = 0.2f;
        float m_Value;

        public float size
        {
            get { return m_Size; }
            set { m_Size = Mathf.Clamp01(value); }
        }

        /// <summary>
        /// Unity's Scrollbar fires an onValueChanged event when its value changes; this stub has no
        /// event and only clamps to 0..1.
        /// </summary>
        public float value
        {
            get { return m_Value; }
            set { m_Value = Mathf.Clamp01(value); }
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text { get; set; }
            public Sprite image { get; set; }
        }

        public class DropdownEvent : UnityEvent<int>
        {
        }

        List<OptionData> m_Options = new List<OptionData>();
        DropdownEvent m_OnValueChanged = new DropdownEvent();
        Text m_CaptionText;
        int m_Value;

        public List<OptionData> options
        {
            get { return m_Options; }
            set { m_Options = value; RefreshShownValue(); }
        }

        public DropdownEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        // The caption is the Text on the child "Label", as on Unity's default dropdown, unless set.
        public Text captionText
        {
            get
            {
                // Unity's getter only returns the assigned field; this stub looks up the Label
                // child and adds a Text there if the child has none.
                if (m_CaptionText == null)
                {
                    Transform label = transform.Find("Label");
                    if (label != null)
                    {
                        m_CaptionText = label.GetComponent<Text>();
                        if (m_CaptionText == null)
                        {
                            m_CaptionText = label.gameObject.AddComponent<Text>();
                        }
                    }
                }
                return m_CaptionText;
            }
            // Unity's setter also calls RefreshShownValue, while this stub only stores the
            // reference.
            set { m_CaptionText = value; }
        }

        // Setting the value it already has, or any value with no options, does nothing.
        public int value
        {
            get { return m_Value; }
            set
            {
                if (value == m_Value || m_Options.Count == 0)
                {
                    return;
                }
                m_Value = Mathf.Clamp(value, 0, m_Options.Count - 1);
                RefreshShownValue();
                m_OnValueChanged.Invoke(m_Value);
            }
        }

        public void RefreshShownValue()
        {
            Text caption = captionText;
            if (caption != null)
            {
                caption.text = m_Value < m_Options.Count ? m_Options[m_Value].text : "";
            }
        }
    }

    public class InputField : Selectable
    {
        public enum ContentType
        {
            Standard,
            Autocorrected,
            IntegerNumber,
            DecimalNumber,
            Alphanumeric,
            Name,
            EmailAddress,
            Password,
            Pin,
            Custom
        }

        public class OnChangeEvent : UnityEvent<string>
        {
        }

        public class SubmitEvent : UnityEvent<string>
        {
        }

        string m_Text = "";
        ContentType m_ContentType;
        OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        SubmitEvent m_OnEndEdit = new SubmitEvent();

        public OnChangeEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public SubmitEvent onEndEdit
        {
            get { return m_OnEndEdit; }
            set { m_OnEndEdit = value; }
        }

        public int characterLimit { get; set; }

        public Text textComponent { get; set; }

        // A change (after the character limit) redraws the label and fires onValueChanged.
        public string text
        {
            get { return m_Text; }
            set
            {
                // Only the character limit shapes the text in this stub; Unity's setter also drops
                // characters the content type rejects, such as letters for IntegerNumber, and
                // newlines on single-line fields.
                string v = value ?? "";
                if (characterLimit > 0 && v.Length > characterLimit)
                {
                    v = v.Substring(0, characterLimit);
                }
                if (v == m_Text)
                {
                    return;
                }
                m_Text = v;
                UpdateLabel();
                m_OnValueChanged.Invoke(v);
            }
        }

        public ContentType contentType
        {
            get { return m_ContentType; }
            set { m_ContentType = value; UpdateLabel(); }
        }

        // Shows the text in textComponent, masked with '*' for Password and Pin.
        protected void UpdateLabel()
        {
            if (textComponent != null)
            {
                bool hidden = m_ContentType == ContentType.Password || m_ContentType == ContentType.Pin;
                textComponent.text = hidden ? new string('*', m_Text.Length) : m_Text;
            }
        }
    }

    /// <summary>
    /// No layout runs in this stub, so a layout group leaves its children's RectTransforms as they
    /// are, whereas Unity positions and sizes them.
    /// </summary>
    public abstract class LayoutGroup : UIBehaviour
    {
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize { get; set; } = new Vector2(100, 100);
        public int constraintCount { get; set; } = 2;
    }
}
