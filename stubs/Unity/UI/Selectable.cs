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

        // Kept within Unity's default range [0, 1].
        public float value
        {
            get { return m_Value; }
            set { m_Value = value < 0f ? 0f : value > 1f ? 1f : value; }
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
