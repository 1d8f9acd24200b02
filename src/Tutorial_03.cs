/*
 * Sets the page's nine labels from the string table on Awake; every field must be assigned in the
 * Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using com.kleberswf.lib.core;

/// <summary>
/// 튜토리얼 페이지 번호 3
/// </summary>
public class Tutorial_03 : MonoBehaviour 
{
    public Text textStep_01_Text00;
    public Text textStep_02_Text00;
    public Text textStep_03_Text00;
    public Text textStep_03_Text01;
    public Text textStep_03_Text02;
    public Text textStep_04_Text00;
    public Text textStep_05_Text00;
    public Text textStep_06_Text00;
    public Text textStep_07_Text00;
    
    void Awake()
    {
        SetText();        
    }

    void SetText()
    {
        textStep_01_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(763);
        textStep_02_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(764);
        // Ids do not follow field order here: the first step-3 label takes 767, and the next two
        // take 765 and 766.
        textStep_03_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(767);
        textStep_03_Text01.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(765);
        textStep_03_Text02.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(766);
        textStep_04_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(768);
        textStep_05_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(769);
        // Joins ids 770 and 771 with a carriage return and line feed, so one label shows both
        // strings on separate lines.
        textStep_06_Text00.text = string.Format("{0}\r\n{1}", SingletonMonoBehaviour<StringTable>.Instance.GetString(770), SingletonMonoBehaviour<StringTable>.Instance.GetString(771));
        textStep_07_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(772);        
    }
}
