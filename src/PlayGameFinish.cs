/*
 * Fills one message label from the StringTable singleton when the object awakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayGameFinish : MonoBehaviour
{
    public Text m_textMsg;

    // Use this for initialization
    void Awake()
    {
        SetText();
    }

    private void SetText()
    {
        m_textMsg.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(588);
    }
}
