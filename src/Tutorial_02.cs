/*
 * Sets the page's six labels from the string table on Awake, with no null checks on the
 * Inspector-assigned fields.
 */
using UnityEngine;
using UnityEngine.UI;
using com.kleberswf.lib.core;

/// <summary>
/// 튜토리얼 페이지 번호 2
/// </summary>
public class Tutorial_02 : MonoBehaviour 
{
    public Text textStep_01_Text00;
    public Text textStep_02_Text00;
    public Text textStep_03_Text00;
    public Text textStep_03_Text01;
    public Text textStep_04_Text00;
    public Text textStep_04_Text01;

    void Awake()
    {
        SetText();
    }

    void SetText()
    {
        // Reuses id 748, the same string as page 1's first label; the remaining labels take 758 to
        // 762 in order.
        textStep_01_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(748);
        textStep_02_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(758);
        textStep_03_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(759);
        textStep_03_Text01.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(760);
        textStep_04_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(761);
        textStep_04_Text01.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(762);        
    }
}
