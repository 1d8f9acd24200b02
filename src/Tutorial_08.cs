/*
 * Sets the page's forty-five labels from the string table on Awake. Many ids repeat. Steps 7, 12
 * and 15 each hold a block of labels that share ids 798, 799, 785, 784, 783 and 787 in the same
 * relative order. Several ids also appear on pages 1 and 7, and later steps reuse earlier ones.
 * Only one label is null-checked, so every other field must be assigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using com.kleberswf.lib.core;

/// <summary>
/// 튜토리얼 페이지 번호 8
/// </summary>
public class Tutorial_08 : MonoBehaviour
{
    public Text textStep_01_Text00;
    public Text textStep_02_Text00;
    public Text textStep_02_Text01;
    public Text textStep_03_Text00;
    public Text textStep_04_Text00;
    public Text textStep_05_Text00;
    public Text textStep_06_Text00;
    public Text textStep_07_Text00;
    public Text textStep_07_Text01;
    public Text textStep_07_Text02;
    public Text textStep_07_Text03;
    public Text textStep_07_Text04;
    public Text textStep_07_Text05;
    public Text textStep_07_Text06;
    public Text textStep_07_Text07;
    public Text textStep_07_Text08;
    public Text textStep_08_Text00;
    public Text textStep_09_Text00;
    public Text textStep_10_Text00;
    public Text textStep_11_Text00;
    public Text textStep_12_Text00;
    public Text textStep_12_Text01;
    public Text textStep_12_Text02;
    public Text textStep_12_Text03;
    public Text textStep_12_Text04;
    public Text textStep_12_Text05;
    public Text textStep_12_Text06;
    public Text textStep_12_Text07;
    public Text textStep_12_Text08;
    public Text textStep_12_Text09;
    public Text textStep_13_Text00;
    public Text textStep_14_Text00;
    public Text textStep_15_Text00;
    public Text textStep_15_Text01;
    public Text textStep_15_Text02;
    public Text textStep_15_Text03;
    public Text textStep_15_Text04;
    public Text textStep_15_Text05;
    public Text textStep_15_Text06;
    public Text textStep_15_Text07;
    public Text textStep_15_Text08;
    public Text textStep_16_Text00;
    public Text textStep_17_Text00;
    public Text textStep_18_Text00;
    public Text textStep_19_Text00;
    
    void Awake()
    {
        SetText();        
    }

    void SetText()
    {
        // Reuses id 754, the same string as page 1's seventh label.
        textStep_01_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(754);
        textStep_02_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(790);
        textStep_02_Text01.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(791);
        textStep_03_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(792);
        textStep_04_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(793);
        textStep_05_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(794);
        textStep_06_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(795);
        // Step 7 mixes ids from page 7 (781 and 783 to 787) with 796 to 799. Ids 783 to 785 are
        // assigned here in descending order, the reverse of page 7.
        textStep_07_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(796);
        textStep_07_Text01.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(781);
        textStep_07_Text02.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(798);
        textStep_07_Text03.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(799);
        textStep_07_Text04.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(785);
        textStep_07_Text05.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(784);
        textStep_07_Text06.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(783);
        textStep_07_Text07.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(797);
        textStep_07_Text08.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(787);
        // Step 8 and step 19 show the same string, id 800.
        textStep_08_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(800);
        textStep_09_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(801);
        // Steps 10 and 11 repeat ids 794 and 795 from steps 5 and 6.
        textStep_10_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(794);
        textStep_11_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(795);
        // Step 12 repeats step 7's block without 781 and 797, and adds 802, 803 and 804.
        textStep_12_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(796);
        textStep_12_Text01.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(798);
        textStep_12_Text02.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(799);
        textStep_12_Text03.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(785);
        textStep_12_Text04.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(784);
        textStep_12_Text05.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(783);
        // This is the only label guarded against being unassigned. Unity's Object bool conversion
        // is false for a missing or destroyed reference, so the scene may leave this field empty,
        // and id 802 is then not shown.
        if (textStep_12_Text06)
        {
            textStep_12_Text06.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(802);
        }
        textStep_12_Text07.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(787);
        textStep_12_Text08.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(803);
        textStep_12_Text09.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(804);
        textStep_13_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(805);
        textStep_14_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(806);
        // Step 15 follows step 12's pattern but starts with 786 instead of 796, puts 858 in the
        // seventh slot, and ends at 803.
        textStep_15_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(786);
        textStep_15_Text01.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(798);
        textStep_15_Text02.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(799);
        textStep_15_Text03.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(785);
        textStep_15_Text04.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(784);
        textStep_15_Text05.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(783);
        textStep_15_Text06.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(858);
        textStep_15_Text07.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(787);
        textStep_15_Text08.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(803);
        // Steps 16 to 19 each show a single id, all reused from above except 807 for step 17.
        textStep_16_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(798);
        textStep_17_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(807);
        textStep_18_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(799);
        textStep_19_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(800);        
    }
}
