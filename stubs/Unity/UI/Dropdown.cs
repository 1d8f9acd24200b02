// Stand-in for Unity's Dropdown (the engine is not here): options, the selected index and the
// caption text, kept in step with each other; no list pops up.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
            public OptionData(Sprite image) { this.image = image; }
            public OptionData(string text, Sprite image) { this.text = text; this.image = image; }

            public string text { get; set; }
            public Sprite image { get; set; }
        }

        List<OptionData> m_Options = new List<OptionData>();
        int m_Value;
        Text m_CaptionText;

        public List<OptionData> options
        {
            get { return m_Options; }
            set { m_Options = value ?? new List<OptionData>(); RefreshShownValue(); }
        }

        // Setting clamps to the options and updates the caption (also when the index is unchanged).
        public int value
        {
            get { return m_Value; }
            set
            {
                int last = m_Options.Count - 1;
                m_Value = value > last ? last : value;
                if (m_Value < 0) m_Value = 0;
                RefreshShownValue();
            }
        }

        // A scene's dropdown has a "Label" child; here it is made on first use if none was set.
        public Text captionText
        {
            get
            {
                if (m_CaptionText == null)
                {
                    GameObject label = new GameObject("Label");
                    label.transform.SetParent(transform);
                    m_CaptionText = label.AddComponent<Text>();
                    RefreshShownValue();
                }
                return m_CaptionText;
            }
            set { m_CaptionText = value; RefreshShownValue(); }
        }

        public void RefreshShownValue()
        {
            if (m_CaptionText == null) return;
            bool has = m_Value >= 0 && m_Value < m_Options.Count && m_Options[m_Value] != null;
            m_CaptionText.text = has ? m_Options[m_Value].text ?? "" : "";
        }

        public void AddOptions(List<OptionData> options)
        {
            m_Options.AddRange(options);
            RefreshShownValue();
        }

        public void AddOptions(List<string> options)
        {
            foreach (string s in options) m_Options.Add(new OptionData(s));
            RefreshShownValue();
        }
    }
}
