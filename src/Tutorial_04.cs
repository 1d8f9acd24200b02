/*
 * Sets its two labels from string ids 773 and 774 when the component wakes; both fields must be
 * assigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using com.kleberswf.lib.core;

/// <summary>
/// 튜토리얼 페이지 번호 4
/// </summary>
public class Tutorial_04 : MonoBehaviour 
{
    public Text textStep_01_Text00;
    public Text textStep_02_Text00;

    void Awake()
    {
        SetText();
    }

    void SetText()
    {
        textStep_01_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(773);
        textStep_02_Text00.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(774);        
    }
}
