// Stand-in for Unity's UI controls (the engine is not here): they hold their values only; no
// events are wired (the game binds no onClick or onValueChanged in code).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
    }

    public class Toggle : Selectable
    {
        public bool isOn { get; set; }
    }

    public class InputField : Selectable
    {
        string m_Text = "";

        // As in Unity, null is stored as an empty string.
        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }
    }

    public class Slider : Selectable
    {
        float m_Value;
        float m_MinValue;
        float m_MaxValue = 1f;

        public float minValue
        {
            get { return m_MinValue; }
            set { m_MinValue = value; this.value = m_Value; }
        }

        public float maxValue
        {
            get { return m_MaxValue; }
            set { m_MaxValue = value; this.value = m_Value; }
        }

        // Kept within [minValue, maxValue], as Unity does.
        public float value
        {
            get { return m_Value; }
            set { m_Value = value < m_MinValue ? m_MinValue : value > m_MaxValue ? m_MaxValue : value; }
        }
    }

    public class Scrollbar : Selectable
    {
        float m_Value;
        float m_Size = 0.2f;

        public float value
        {
            get { return m_Value; }
            set { m_Value = Clamp01(value); }
        }

        public float size
        {
            get { return m_Size; }
            set { m_Size = Clamp01(value); }
        }

        static float Clamp01(float v) { return v < 0f ? 0f : v > 1f ? 1f : v; }
    }
}
