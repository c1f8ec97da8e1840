// Stand-in for Unity's UnityEngine.UI (engine not available here): controls that hold their state and fire their events.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public partial class CanvasGroup : Behaviour
    {
        [SerializeField] float m_Alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;

        public float alpha { get => m_Alpha; set => m_Alpha = Mathf.Clamp01(value); }
    }

    public partial class Canvas : Behaviour
    {
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public partial class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = Color.white;

        public virtual Color color { get => m_Color; set => m_Color = value; }
    }

    public partial class Image : Graphic
    {
        public Sprite sprite;
        [SerializeField] float m_FillAmount = 1f;

        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
    }

    public partial class Text : Graphic
    {
        [SerializeField] string m_Text = "";

        public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
    }

    [RequireComponent(typeof(RectTransform))]
    public partial class Selectable : UIBehaviour
    {
        public Graphic targetGraphic;

        // Not blocked by a CanvasGroup above it (interactable or raycasts off).
        public virtual bool IsInteractable()
        {
            // Unlike Unity, a Selectable here has no interactable flag of its own. Also,
            // blocksRaycasts being off counts as not interactable, and ignoreParentGroups on a
            // group does not stop the walk upward.
            for (var t = transform; t != null; t = t.m_Parent)
            {
                foreach (var g in t.m_GameObject.GetComponents<CanvasGroup>())
                {
                    if (!g.enabled) continue;
                    if (!g.interactable || !g.blocksRaycasts) return false;
                }
            }
            return true;
        }
    }

    // onClick fires from OnPointerClick only when active, enabled and interactable.
    public partial class Button : Selectable
    {
        [Serializable] public partial class ButtonClickedEvent : UnityEvent { }

        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick => m_OnClick;

        /// <summary>
        /// The stub ignores eventData, so any pointer button clicks, whereas Unity's Button reacts
        /// only to the left button.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData) => Press();

        void Press()
        {
            if (IsActive() && IsInteractable()) m_OnClick.Invoke();
        }
    }

    public partial class Toggle : Selectable
    {
        [Serializable] public partial class ToggleEvent : UnityEvent<bool> { }

        [SerializeField] bool m_IsOn;
        [SerializeField] ToggleGroup m_Group;
        public ToggleEvent onValueChanged = new ToggleEvent();

        public ToggleGroup group
        {
            get => m_Group;
            set
            {
                if (m_Group != null) m_Group.UnregisterToggle(this);
                m_Group = value;
                if (value != null) { value.RegisterToggle(this); if (m_IsOn) value.NotifyToggleOn(this); }
            }
        }

        public bool isOn { get => m_IsOn; set => Set(value); }

        void Set(bool value)
        {
            if (m_IsOn == value) return;
            m_IsOn = value;
            if (value && m_Group != null) m_Group.NotifyToggleOn(this);
            onValueChanged.Invoke(value);
        }

        public virtual void OnPointerClick(PointerEventData eventData) => Press();

        void Press()
        {
            if (!IsActive() || !IsInteractable()) return;
            if (m_IsOn && m_Group != null) return;
            isOn = !m_IsOn;
        }
    }

    public partial class ToggleGroup : UIBehaviour
    {
        readonly List<Toggle> m_Toggles = new List<Toggle>();

        public void RegisterToggle(Toggle t) { if (!m_Toggles.Contains(t)) m_Toggles.Add(t); }
        public void UnregisterToggle(Toggle t) => m_Toggles.Remove(t);

        public void NotifyToggleOn(Toggle t)
        {
            foreach (var o in m_Toggles.ToArray())
            {
                if (o != t) o.isOn = false;
            }
        }
    }

    // Host typing: set `text`, then DeactivateInputField() to finish the edit.
    public partial class InputField : Selectable
    {
        [Serializable] public partial class SubmitEvent : UnityEvent<string> { }

        [SerializeField] string m_Text = "";
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
        public Text textComponent;

        public SubmitEvent onEndEdit => m_OnEndEdit;

        public string text { get => m_Text; set => Set(value); }

        void Set(string value)
        {
            value ??= "";
            if (value == m_Text) return;
            m_Text = value;
            if (textComponent != null) textComponent.text = value;
        }

        public void DeactivateInputField()
        {
            m_OnEndEdit.Invoke(m_Text);
        }
    }

}
