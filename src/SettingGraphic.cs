/*
 * Graphics quality dialog. On Awake it localises its labels, reads the saved "GraphicLevel"
 * (default 1) and switches on the matching toggle: 0 high, 1 normal, 2 low. The level buttons only
 * change a pending value. Apply saves it through SecurityPlayerPrefs and Cancel discards it, and
 * both close the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingGraphic : MonoBehaviour
{
    public Text textTitle;

    public Text textSubTitle;

    public Text textHigh;

    public Text textNormal;

    public Text textLow;

    public Text textMsg;

    public Text textCancelBTN;

    public Text textApplyBTN;

    public Toggle toggleHigh;

    public Toggle toggleNormal;

    public Toggle toggleLow;

    private void Awake()
    {
        SetText();

        // Clears all three toggles before the saved level switches one on. A stored value outside
        // 0 to 2 leaves all three off.
        toggleHigh.isOn = false;
        toggleNormal.isOn = false;
        toggleLow.isOn = false;

        m_nGraphicLevel = ObnoTro.SecurityPlayerPrefs.GetInt("GraphicLevel", 1);
        m_nOldGraphicLevel = m_nGraphicLevel;
        if (m_nGraphicLevel == 0)
        {
            toggleHigh.isOn = true;
        }
        else if (m_nGraphicLevel == 1)
        {
            toggleNormal.isOn = true;
        }
        else if (m_nGraphicLevel == 2)
        {
            toggleLow.isOn = true;
        }
    }

    private void SetText()
    {
        textTitle.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(551);
        textSubTitle.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(552);
        textHigh.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(553);
        textNormal.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(554);
        textLow.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(555);
        textMsg.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(556);
        textCancelBTN.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(299);
        textApplyBTN.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(566);
    }

    private int m_nOldGraphicLevel;
    private int m_nGraphicLevel;

    /// <summary>
    /// Records the pending choice only. Nothing is saved until Click_GraphicApply runs.
    /// </summary>
    public void Click_GraphicHigh()
    {
        m_nGraphicLevel = 0;
    }
        
    public void Click_GraphicNormal()
    {
        m_nGraphicLevel = 1;
    }
        
    public void Click_GraphicLow()
    {
        m_nGraphicLevel = 2;
    }

    /// <summary>
    /// Closes the dialog without saving, so the stored "GraphicLevel" keeps its previous value.
    /// </summary>
    public void Click_GraphicCancel()
    {
        Destroy(this.gameObject);
    }

    public void Click_GraphicApply()
    {
        // Destroy is deferred to the end of the frame, so the SetInt call after it still runs and
        // saves the chosen level.
        Destroy(this.gameObject);
        ObnoTro.SecurityPlayerPrefs.SetInt("GraphicLevel", m_nGraphicLevel);
    }
}
