/*
 * Fills the fixed captions of the trophy description panel from the string table on Awake and
 * blanks the four value texts, which stay empty until a trophy selection writes into them.
 */
using UnityEngine;
using UnityEngine.UI;
using com.kleberswf.lib.core;

public class HaveTrophyDesc : MonoBehaviour
{
	public Text			m_textDesc_NameStatic;
	public Text			m_textDesc_Name;
	public Text			m_textDesc_CountStatic;
	public Text			m_textDesc_Count;
	public Text			m_textDesc_AwardStatic;
	public Text			m_textDesc_Award;
	public Text			m_textDesc_DescStatic;
	public Text			m_textDesc_Desc;

	void Awake()
	{
		SetText ();
	}

	void SetText()
	{
		m_textDesc_NameStatic.text = SingletonMonoBehaviour<StringTable>.Instance.GetString (739);
		m_textDesc_Name.text = string.Empty;
		m_textDesc_CountStatic.text = SingletonMonoBehaviour<StringTable>.Instance.GetString (741);
		m_textDesc_Count.text = string.Empty;
		m_textDesc_AwardStatic.text = SingletonMonoBehaviour<StringTable>.Instance.GetString (686);
		m_textDesc_Award.text = string.Empty;
		m_textDesc_DescStatic.text = SingletonMonoBehaviour<StringTable>.Instance.GetString (740);
		m_textDesc_Desc.text = string.Empty;
	}
}
