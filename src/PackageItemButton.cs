/*
 * Displays one purchasable package in a list and reports clicks back to its owner.
 * SetPackageBaseInfo stores the package record together with a click callback and fills the name,
 * free-ball, membership-count and price texts; the getters read fields back from that stored
 * record. Click_SelectElement invokes the callback with the record and then turns on the highlight
 * background.
 */
using UnityEngine;
using UnityEngine.UI;
using com.kleberswf.lib.core;

public class PackageItemButton : MonoBehaviour
{
	public GameObject comSelectONBack;			// One element 전체를 가리고 있는 BG

	public Text comName;
	public Text comBallCount;
	public Text CCMembershipCountTitleText;
	public Text comCCMembershipCount;
	public Text comPrice;
	private CCData.PACKAGE_BASE_INFO	m_oPackageBaseInfo;

	public delegate void OnCallBackFunc(CCData.PACKAGE_BASE_INFO oPackageBaseInfo);
	/// <summary>
	/// Stays null until SetPackageBaseInfo is called; while null, clicks are ignored.
	/// </summary>
	private OnCallBackFunc m_callbackButtonClickFung = null;

	void Awake()
	{
		SetText();

		// Elements start unhighlighted; selection is turned on only through SetSelectElement or a
		// click.
		if(comSelectONBack)
			comSelectONBack.SetActive(false);
	}

	// Use this for initialization
	void Start ()
	{
	}

	public void SetText()
	{
		if (CCMembershipCountTitleText)
		{
			CCMembershipCountTitleText.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(449);
		}
	}

	// 선택 유무만 설정하는 함수
	public void SetSelectElement(bool select)
	{
        if (comSelectONBack)
			comSelectONBack.SetActive(select);
	}

	public void SetPackageBaseInfo(CCData.PACKAGE_BASE_INFO oPackageBaseInfo, OnCallBackFunc callbackButtonClickFung)
	{
		m_oPackageBaseInfo = oPackageBaseInfo;
		m_callbackButtonClickFung = callbackButtonClickFung;
		comName.text 			= oPackageBaseInfo.strPackageName;
        // Every space becomes a line break, so a two-word name shows on two lines.
        comName.text            = comName.text.Replace(" ", "\r\n");
        // A free-ball count of 30 shows as "+ 30".
        comBallCount.text		= "+ " + oPackageBaseInfo.nFreeBallItemCount.ToString();
		// Shows how many membership indices the package has, not their values.
		comCCMembershipCount.text	= oPackageBaseInfo.listCCMembershipIndex.Count.ToString();
		comPrice.text			= oPackageBaseInfo.strPrice;
	}

	public CCData.PACKAGE_BASE_INFO GetPackageBaseInfo()
	{
		return m_oPackageBaseInfo;
	}

	public string GetItemName()
	{
		return m_oPackageBaseInfo.strPackageName;
	}

	public short GetCourseCount()
	{
        return (short)m_oPackageBaseInfo.listCCMembershipIndex.Count;
	}

	public int GetCCMembershipIndex(byte idx)
	{
        if (idx < 0 ||							// check byte
				idx >= m_oPackageBaseInfo.listCCMembershipIndex.Count)
		{
			// Returns -1 for any index at or past the end of the membership list.
			return -1;
		}

		return m_oPackageBaseInfo.listCCMembershipIndex[idx];
	}

	public int GetItemPrice()
	{
        // System.Convert.ToInt32 returns 0 for a null string and throws FormatException when
        // strPrice is not a plain integer.
        int price = System.Convert.ToInt32 (m_oPackageBaseInfo.strPrice);
		return price;
	}

	public short GetFreeBallItemCount()
	{
		return m_oPackageBaseInfo.nFreeBallItemCount;
	}

    public string GetItemProductID()
    {
        return m_oPackageBaseInfo.strInAppBillingProductID;
    }

	// OnClick Event
	public void Click_SelectElement()
	{
		if (m_callbackButtonClickFung == null)
		{
			return;
		}

		m_callbackButtonClickFung(m_oPackageBaseInfo);
		// The highlight is set after the callback, so if the callback clears all highlights this
		// button still ends up selected.
		SetSelectElement(true);
	}
}
