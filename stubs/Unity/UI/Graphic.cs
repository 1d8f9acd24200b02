// Stand-in for Unity's UI graphics (the engine is not here): Graphic, Text and Image hold their
// values only; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft, UpperCenter, UpperRight,
        MiddleLeft, MiddleCenter, MiddleRight,
        LowerLeft, LowerCenter, LowerRight
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        string m_Text = "";

        // As in Unity, null is stored as an empty string.
        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public TextAnchor alignment { get; set; } = TextAnchor.UpperLeft;
    }

    public class Image : MaskableGraphic
    {
        float m_FillAmount = 1f;

        public Sprite sprite { get; set; }

        // Clamped to [0, 1] as in Unity.
        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = value < 0f ? 0f : value > 1f ? 1f : value; }
        }
    }
}
