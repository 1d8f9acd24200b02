/*
 * Fills the page's ten Text labels from the StringTable singleton when the component wakes, using
 * ids 748 through 757 in field order. Every field must be assigned in the Inspector and the string
 * table must be ready before Awake, since nothing is null-checked.
 */
using UnityEngine;
using UnityEngine.UI;
using com.kleberswf.lib.core;

/// <summary>
/// 튜토리얼 페이지 번호 1
/// </summary>
public class Tutorial_01 : MonoBehaviour 
{
    public Text textStep_01_Text00;
    public Text textStep_01_Text01;
    public Text textStep_01_Text02;
    public Text textStep_01_Text03;
    public Text textStep_01_Text04;
    public Text textStep_01_Text05;
    public Text textStep_01_Text06;
    public Text textStep_01_Text07;
    public Text textStep_01_Text08;
    public Text textStep_01_Text09;

    void Awake()
    {
        SetText();
    }

    void SetText()
    {
        // Id 748 reappears as page 2's first label, 753 on page 7 and 754 on page 8, so editing
        // those strings changes several pages.
        textStep_01_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(748);
        textStep_01_Text01.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(749);
        textStep_01_Text02.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(750);
        textStep_01_Text03.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(751);
        textStep_01_Text04.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(752);
        textStep_01_Text05.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(753);
        textStep_01_Text06.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(754);
        textStep_01_Text07.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(755);
        textStep_01_Text08.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(756);
        textStep_01_Text09.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(757);
    }
}
