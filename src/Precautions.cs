/*
 * Fills a heading and four message labels from the StringTable singleton during Awake. The text is
 * set once and never refreshed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Precautions : MonoBehaviour
{
    public Text m_textUI;

    public Text m_textMsg1;

    public Text m_textMsg2;

    public Text m_textMsg3;

    public Text m_textMsg4;

    // Use this for initialization
    void Awake()
    {
        SetText();
    }

    private void SetText()
    {
        // All five Text references must be assigned. A missing one throws, and the labels after it
        // stay unset.
        m_textUI.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(569);
        m_textMsg1.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(570);
        m_textMsg2.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(571);
        m_textMsg3.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(572);
        m_textMsg4.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(573);
    }
}
