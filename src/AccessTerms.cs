/*
 * Shows the terms panel. On Awake it fills three labels with text from the StringTable singleton.
 * The two link buttons choose a string table entry by the device language and open it with
 * Application.OpenURL. The close button removes the whole panel object.
 */
using UnityEngine;
using UnityEngine.UI;

public class AccessTerms : MonoBehaviour
{
    public Text textTitle;

    public Text textAccessTerms;

    public Text textPersonalInfoCollectionAgreement;

    // Use this for initialization
    void Awake()
    {
        // Runs in Awake, so the labels are filled before the panel's first frame. The StringTable
        // singleton must already be able to return strings at that point.
        SetText();
    }

    /// <summary>
    /// Every Text field must be assigned in the inspector. If one is missing, the assignment throws
    /// and any labels after it stay unset.
    /// </summary>
    private void SetText()
    {
        textTitle.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(561);
        textAccessTerms.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(562);
        textPersonalInfoCollectionAgreement.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(563);
    }

    /// <summary>
    /// Application.systemLanguage picks one of four entries. All three Chinese variants share one
    /// entry. Korean and every unlisted language fall through to the same first entry, so a French
    /// device opens the same link as a Korean one.
    /// </summary>
    public void Click_AccessTerms()
    {
        if (Application.systemLanguage == SystemLanguage.Korean)
            Application.OpenURL(com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(629));
        else if (Application.systemLanguage == SystemLanguage.English)
            Application.OpenURL(com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(630));
        else if (Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseTraditional)
            Application.OpenURL(com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(631));
        else if(Application.systemLanguage == SystemLanguage.Japanese)
            Application.OpenURL(com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(632));
        else
            Application.OpenURL(com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(629));
    }

    /// <summary>
    /// Uses the same language branching as Click_AccessTerms, with its own set of entries. Here too
    /// the fallback branch reuses the Korean entry.
    /// </summary>
    public void Click_PersonalInfoCollectionAgreement()
    {
        if (Application.systemLanguage == SystemLanguage.Korean)
            Application.OpenURL(com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(633));
        else if (Application.systemLanguage == SystemLanguage.English)
            Application.OpenURL(com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(634));
        else if (Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseTraditional)
            Application.OpenURL(com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(635));
        else if (Application.systemLanguage == SystemLanguage.Japanese)
            Application.OpenURL(com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(636));
        else
            Application.OpenURL(com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(633));
    }

    /// <summary>
    /// Destroys the GameObject, not just this component. Showing the panel again needs a new
    /// instance, and that instance runs Awake and SetText again.
    /// </summary>
    public void Click_CloseBTN()
    {
        Destroy(this.gameObject);
    }
}
