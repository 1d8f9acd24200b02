/*
 * Sets the page's twelve labels from the string table on Awake. All fields must be assigned in the
 * Inspector because none is null-checked.
 */
using UnityEngine;
using UnityEngine.UI;
using com.kleberswf.lib.core;

/// <summary>
/// 튜토리얼 페이지 번호 7
/// </summary>
public class Tutorial_07 : MonoBehaviour 
{
    public Text textStep_01_Text00;
    public Text textStep_02_Text00;
    public Text textStep_02_Text01;
    public Text textStep_02_Text02;
    public Text textStep_02_Text03;
    public Text textStep_02_Text04;
    public Text textStep_02_Text05;
    public Text textStep_02_Text06;
    public Text textStep_02_Text07;
    public Text textStep_02_Text08;
    public Text textStep_03_Text00;
    public Text textStep_03_Text01;

    void Awake()
    {
        SetText();
    }

    void SetText()
    {
        // Reuses id 753, which is also shown by page 1's sixth label.
        textStep_01_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(753);
        // The nine step-2 labels take consecutive ids 779 to 787. Page 8 reuses several of these
        // ids, so editing them affects both pages.
        textStep_02_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(779);
        textStep_02_Text01.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(780);
        textStep_02_Text02.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(781);
        textStep_02_Text03.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(782);
        textStep_02_Text04.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(783);
        textStep_02_Text05.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(784);
        textStep_02_Text06.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(785);
        textStep_02_Text07.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(786);
        textStep_02_Text08.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(787);
        textStep_03_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(788);
        textStep_03_Text01.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(789);        
    }

}
