/*
 * Sets the text of every labelled block of a multi-step tutorial screen from StringTable entries,
 * once, when the component wakes. Fields are grouped by step number and slot, and each gets a
 * fixed table index. Most labels take a single entry, but steps 5 to 8 each prefix their first
 * label with the shared entry 818 on its own line. Some entries are reused: 784 appears in steps 5
 * and 9, 822 in steps 6 and 15, and 756 is also the index Tutorial_01_Main gives its strText_08.
 */
using UnityEngine;



using System;        // For exceptions and StringComparison
using System.Text;
using UnityEngine.UI;

using com.kleberswf.lib.core;
using KerberosSigned;

using ObnoTro.Asset;

using FenneRio;

public class Tutorial_10 : MonoBehaviour {

    /// <summary>
    /// There is one Text per on-screen block, named by step and slot; all must be assigned in the
    /// Inspector because SetText dereferences each one without a check.
    /// </summary>
    public Text textStep_01_Text00;
    public Text textStep_02_Text00;
    public Text textStep_02_Text01;
    public Text textStep_03_Text00;
    public Text textStep_03_Text01;
    public Text textStep_03_Text02;
    public Text textStep_03_Text03;
    public Text textStep_04_Text00;
    public Text textStep_05_Text00;
    public Text textStep_05_Text01;
    public Text textStep_05_Text02;
    public Text textStep_05_Text03;
    public Text textStep_05_Text04;
    public Text textStep_05_Text05;
    public Text textStep_05_Text06;
    public Text textStep_05_Text07;
    public Text textStep_05_Text08;
    public Text textStep_05_Text09;
    public Text textStep_06_Text00;
    public Text textStep_06_Text01;
    public Text textStep_06_Text02;
    public Text textStep_07_Text00;
    public Text textStep_08_Text00;
    public Text textStep_09_Text00;
    public Text textStep_09_Text01;
    public Text textStep_10_Text00;
    public Text textStep_10_Text01;
    public Text textStep_10_Text02;
    public Text textStep_11_Text00;
    public Text textStep_12_Text00;
    public Text textStep_13_Text00;
    public Text textStep_14_Text00;
    public Text textStep_15_Text00;
    public Text textStep_16_Text00;


    // Use this for initialization
    void Awake()
    {
        // Awake runs once, the first time the object is active, so the labels are filled once and
        // are not refreshed if the table's strings change later.
        SetText();
    }

    void SetText()
    {
        textStep_01_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(756);
        textStep_02_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(790);
        textStep_02_Text01.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(791);
        textStep_03_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(808);
        // Slot 01 takes 810 and slot 02 takes 809, out of numeric order, so each index is tied to
        // its slot and not to a running sequence; keep each pair together when moving fields.
        textStep_03_Text01.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(810);
        textStep_03_Text02.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(809);
        textStep_03_Text03.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(811);
        textStep_04_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(812);
        // Builds two lines joined by CR LF, the first from entry 818 and the second from 819; if
        // 818 returned "A" and 819 returned "B", the label shows "A" above "B". Steps 6, 7 and 8
        // repeat this with 821, 823 and 859 as the second line.
        textStep_05_Text00.text = string.Format("{0}\r\n{1}", SingletonMonoBehaviour<StringTable>.Instance.GetString(818), SingletonMonoBehaviour<StringTable>.Instance.GetString(819) );
        textStep_05_Text01.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(813);
        textStep_05_Text02.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(814);
        textStep_05_Text03.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(787);
        textStep_05_Text04.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(815);
        textStep_05_Text05.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(816);
        textStep_05_Text06.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(817);
        textStep_05_Text07.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(785);
        textStep_05_Text08.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(784);
        textStep_05_Text09.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(783);
        textStep_06_Text00.text = string.Format("{0}\r\n{1}", SingletonMonoBehaviour<StringTable>.Instance.GetString(818), SingletonMonoBehaviour<StringTable>.Instance.GetString(821));
        textStep_06_Text01.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(820);
        textStep_06_Text02.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(822);
        textStep_07_Text00.text = string.Format("{0}\r\n{1}", SingletonMonoBehaviour<StringTable>.Instance.GetString(818), SingletonMonoBehaviour<StringTable>.Instance.GetString(823));
        textStep_08_Text00.text = string.Format("{0}\r\n{1}", SingletonMonoBehaviour<StringTable>.Instance.GetString(818), SingletonMonoBehaviour<StringTable>.Instance.GetString(859));
        textStep_09_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(824);
        textStep_09_Text01.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(784);
        textStep_10_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(825);
        textStep_10_Text01.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(804);
        textStep_10_Text02.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(826);
        textStep_11_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(827);
        textStep_12_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(828);
        textStep_13_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(829);
        textStep_14_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(830);
        // Reuses entry 822, the same text given to textStep_06_Text02.
        textStep_15_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(822);
        textStep_16_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(831);
    }
}
