/*
 * Fills ten UI Text labels with localized strings once, in Awake, by reading consecutive
 * StringTable entries 748 through 757 in field order, so strText_00 gets 748 and strText_09 gets
 * 757.
 */
using UnityEngine;



using System;        // For exceptions and StringComparison
using System.Text;
using UnityEngine.UI;

using com.kleberswf.lib.core;
using KerberosSigned;

using ObnoTro.Asset;

using FenneRio;

public class Tutorial_01_Main : MonoBehaviour {

    public Text strText_00;
    public Text strText_01;
    public Text strText_02;
    public Text strText_03;
    public Text strText_04;
    public Text strText_05;
    public Text strText_06;
    public Text strText_07;
    public Text strText_08;
    public Text strText_09;

    // Use this for initialization
    void Awake () {
        SetText();
    }

    void SetText()
    {
        // Every Text field must be assigned in the Inspector, because an unassigned one makes its
        // assignment throw and leaves the later labels unset; the StringTable singleton must be
        // reachable through Instance when Awake runs.
        strText_00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(748);
        strText_01.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(749);
        strText_02.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(750);
        strText_03.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(751);
        strText_04.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(752);
        strText_05.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(753);
        strText_06.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(754);
        strText_07.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(755);
        strText_08.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(756);
        strText_09.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(757);
    }
}
