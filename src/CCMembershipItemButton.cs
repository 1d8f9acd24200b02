using UnityEngine;
using UnityEngine.UI;
using com.kleberswf.lib.core;
/// <summary>
/// One entry in the membership shop list; reports a click back to the panel through its callback.
/// </summary>
public class CCMembershipItemButton : MonoBehaviour
{
	/// <summary>
	/// Callback signature matching BuyItem_Membership.SelectMembershipElement.
	/// </summary>
	public delegate void OnCallBackFunc(CCData.CC_MEMBERSHIP_BASE_INFO oMembershipBaseInfo, bool haveItem);

    public GameObject comSelectONBack;              //선택시 뒷배경
	public GameObject comHaveCCMembershipRoot;		//CC 회원권을 가지고있으면 나온다.
	public Text CourseCountTitleText;				//CC 개수 출력 타이틀 메세지

	public Text comName;							//CC 회원권 이름
	public Image comNationalFlag;					//CC 회원권 국가 표시
	public Text comBallCount;						//CC 회원권 포함 Free Item Ball 개수
	public Text comCourseCount;						//CC 회원권 CC 코스 개수
    public Text comPrice;							//CC 회원권 가격

	public Text comHaveCCMembershipText;				//CC 회원권을 가지고있음

	private CCData.CC_MEMBERSHIP_BASE_INFO m_oCCMembershipBaseInfo;	//CC 회원권 기초정보
	private bool HaveItem;													//해당 아이템을 보유하고 있는가?

	/// <summary>
	/// Stays null until SetCCMembershipBaseInfo runs, and a click does nothing before then.
	/// </summary>
	private OnCallBackFunc			m_callbackButtonClickFung = null;		//선택되면 기초정보 교체를 위해 메인 UI의 정보교체 함수 호출(Callback)

	private void Awake()
	{
		SetText();

        if (comSelectONBack)
        {
            // Starts without a highlight; the list highlights only the first entry after building.
            comSelectONBack.SetActive(false);
        }
	}

	// Use this for initialization
	void Start ()
	{
	}

	public void SetText()
	{
		if( CourseCountTitleText )
		{
			CourseCountTitleText.text = SingletonMonoBehaviour<StringTable>.Instance.GetString( 447 );
		}

		if( comHaveCCMembershipText )
		{
			comHaveCCMembershipText.text = SingletonMonoBehaviour<StringTable>.Instance.GetString( 459 );
		}
	}

	public void SetSelectElement(bool select)
	{
		if( comSelectONBack)
		{
			comSelectONBack.SetActive( select );
		}
	}

	public void SetCCMembershipBaseInfo(CCData.CC_MEMBERSHIP_BASE_INFO oCCMembershipBaseInfo, bool bHaveCCMembershipItem, OnCallBackFunc callbackButtonClickFung)
	{
		m_oCCMembershipBaseInfo	= oCCMembershipBaseInfo;
		HaveItem				= bHaveCCMembershipItem;

		m_callbackButtonClickFung = callbackButtonClickFung;

		comHaveCCMembershipRoot.SetActive( bHaveCCMembershipItem );
		comName.text	= oCCMembershipBaseInfo.strCCMebershipName;
		// Puts each word of the name on its own line, so a two-word name fills two lines.
		comName.text	= comName.text.Replace(" ", "\r\n");
		comBallCount.text   = "+ " + oCCMembershipBaseInfo.nFreeBallItemCount.ToString();
		// Counts every index, -1 entries included, so it can be more than the rows the panel
		// lists.
		comCourseCount.text = oCCMembershipBaseInfo.listCCIndex.Count.ToString();
		comPrice.text   = oCCMembershipBaseInfo.strPrice;

		string nationalFlag;

		// Flag codes other than the four listed fall back to the World_3 sprite.
		if( oCCMembershipBaseInfo.strFlag == "KOR" )
		{
			nationalFlag = string.Format( "CC/NationalFlag/KOR" );
		}
		else if( oCCMembershipBaseInfo.strFlag == "USA" )
		{
			nationalFlag = string.Format( "CC/NationalFlag/USA" );
		}
		else if( oCCMembershipBaseInfo.strFlag == "CHN" )
		{
			nationalFlag = string.Format( "CC/NationalFlag/CHN" );
		}
		else if( oCCMembershipBaseInfo.strFlag == "JPN" )
		{
			nationalFlag = string.Format("CC/NationalFlag/JPN");
		}
		else
		{
			nationalFlag = string.Format( "CC/NationalFlag/World_3" );
		}

		// The sprite is loaded from a Resources folder at the path built above.
		comNationalFlag.sprite = Resources.Load<Sprite>( nationalFlag );
	}

	//아이템 기초 정보 반환
	public CCData.CC_MEMBERSHIP_BASE_INFO GetCCMembershipBaseInfo()
	{
		return m_oCCMembershipBaseInfo;
	}

	//아이템 보유여부 변경(버튼 활성화 여부 변경)
	public void SetHaveItem(bool have)
	{
		Button imgBtn = this.gameObject.GetComponent<Button>();
		// Turns the button's interactability on or off together with the stored ownership flag.
		imgBtn.interactable = have;
		HaveItem = have;
	}
	
	//아이템 이름 반환
	public string GetItemName()
	{
		return m_oCCMembershipBaseInfo.strCCMebershipName;
	}

	//포함 CC개수 반환
	public short GetCourseCount()
	{
		return (short)m_oCCMembershipBaseInfo.listCCIndex.Count;
	}

	//해당 순서의 CC Index를 반환
	public short GetCourseIndex(byte idx)
	{
		// Returns -1 for out-of-range positions, the same value the course list uses to mark
		// entries to skip.
		if( idx < 0 || idx >= m_oCCMembershipBaseInfo.listCCIndex.Count )
		{
			return (short)-1;
		}

		return m_oCCMembershipBaseInfo.listCCIndex[idx];
	}

	//아이템 가격 반환
	public int GetItemPrice()
	{
		// Reads the price string as a whole number, so it fails on text that is not one.
		int price = System.Convert.ToInt32( m_oCCMembershipBaseInfo.strPrice );
		return price;
	}

    //포함 Fre BALL개수 반환
	public short GetFreeBallItemCount()
	{
		return m_oCCMembershipBaseInfo.nFreeBallItemCount;
	}

	public string GetItemProductID()
	{
		return m_oCCMembershipBaseInfo.strInAppBillingProductID;
	}

	public void Click_SelectElement()
	{
		if( m_callbackButtonClickFung == null )
		{
			return;
		}

		// The callback unselects every button first, so this button is highlighted after it.
		m_callbackButtonClickFung( m_oCCMembershipBaseInfo, HaveItem );

		SetSelectElement( true );
	}	
}
