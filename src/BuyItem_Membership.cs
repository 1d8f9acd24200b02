/*
 * Drives the membership purchase panel. Awake fills the fixed labels from the string table, and
 * Start hands CCData's membership list to CCMembershipList, which builds the buttons and routes
 * each click back to SelectMembershipElement. That method fills the detail labels, stores the
 * product ID and the ownership flag, and rebuilds the ItemCCList of courses in the device
 * language. BuyCCMembershipItem reads those two stored values, so an entry must be selected before
 * a purchase can start.
 */
using UnityEngine;
using UnityEngine.UI;

using com.kleberswf.lib.core;

public class BuyItem_Membership : MonoBehaviour
{
	public Text m_Title;							//상품 Title Text
	public Text m_Price;							//상품 가격 Text
	public Text m_CCCountTitle;						//CC 표시 개수 Text
	public Text m_CCCountValue;						//CC 개수 Text
	public Text m_FreeBallCountTitle;				//Free Item Ball 타이틀 Text
	public Text m_FreeBallCountTitleValue;			//Free Item Ball 표시 개수 Text
	public Text m_textItemExplainBack_Msg;			//CC Package Message Text
	public Text BuyButtonText;						//구입 버튼 Text
	public CCMembershipList comMembershipList;		//CC 회원권 리스트
	public Scrollbar comCCListScroll;	            //CC 내용 Bar
	public ItemCCList comItemCCList;				//내가 가지고 있는 CC 리스트

	// strInAppBillingProductID가 비어있으면 인앱결재를 진행 못한다.
	private string m_strInAppBillingProductID;		//CC 회원권 InApp_Billing ProcuctID

	/// <summary>
	/// Set by SelectMembershipElement; while it is true, BuyCCMembershipItem returns without
	/// starting a purchase.
	/// </summary>
	private bool m_bHaveMembershipItem;				//해당 Item을 이미 소유하고 있는가?

	public InAppBilling m_comInAppBillingPointer;

	private void Awake()
	{
		SetText();
	}

	// Use this for initialization
	void Start ()
	{
		RefreshCCMembershipElement();
	}

	/// <summary>
	/// Can be called again to rebuild the list. CCMembershipList destroys the old buttons first and
	/// auto-selects the first purchasable entry, which calls back into SelectMembershipElement.
	/// </summary>
	public void RefreshCCMembershipElement()
	{
		comMembershipList.AddCCMembershipElement( SingletonMonoBehaviour<CCData>.Instance.m_CCMembershipBaseInfoList );
	}

	public void SetText()
	{
		m_CCCountTitle.text				= SingletonMonoBehaviour<StringTable>.Instance.GetString( 448 );
		m_FreeBallCountTitle.text		= SingletonMonoBehaviour<StringTable>.Instance.GetString( 457 );
		BuyButtonText.text				= SingletonMonoBehaviour<StringTable>.Instance.GetString( 66 );

		// Left empty so no description shows until an entry is selected.
		m_textItemExplainBack_Msg.text	= string.Empty;
	}

	public void SelectMembershipElement(CCData.CC_MEMBERSHIP_BASE_INFO oMembershipBaseInfo, bool haveItem)
	{
		// Clears the highlight on every button; the clicked button sets its own highlight after
		// this callback returns.
		comMembershipList.AllButtonElementUnselect();
		m_bHaveMembershipItem = haveItem;

		// An owned entry only changes the button caption here; the purchase itself is blocked in
		// BuyCCMembershipItem.
		if( m_bHaveMembershipItem )
		{
			BuyButtonText.text = SingletonMonoBehaviour<StringTable>.Instance.GetString( 459 );
		}
		else
		{
			BuyButtonText.text = SingletonMonoBehaviour<StringTable>.Instance.GetString( 66 );
		}	
		
		m_Title.text					= oMembershipBaseInfo.strCCMebershipName;
		// Counts every listCCIndex entry, including the -1 entries the loop below skips. With [3,
		// -1, 7] this shows 3, while only two rows are built.
		m_CCCountValue.text				= string.Format( SingletonMonoBehaviour<StringTable>.Instance.GetString( 458 ), oMembershipBaseInfo.listCCIndex.Count );
		m_FreeBallCountTitleValue.text	= "+ " + string.Format( SingletonMonoBehaviour<StringTable>.Instance.GetString( 458 ), oMembershipBaseInfo.nFreeBallItemCount );

		m_Price.text					= oMembershipBaseInfo.strPrice;
		m_textItemExplainBack_Msg.text	= oMembershipBaseInfo.strCCMebershipDesc;

		// 저장을 해놔야 구입할때 사용한다.
		//-------------
		m_strInAppBillingProductID = oMembershipBaseInfo.strInAppBillingProductID;
		//-------------

		// CC 코스 리스트를 만들어준다.
		byte i;
		short ccIndex;
		string ccName = string.Empty;
		SystemLanguage SystemLanguage = Application.systemLanguage;

		// Old rows must go first, because AddCCElement picks its alternating prefab from the
		// current row count.
		comItemCCList.ClearList();
		
		for( i=0; i<oMembershipBaseInfo.listCCIndex.Count; ++i )
		{
			ccIndex = oMembershipBaseInfo.listCCIndex[i];

			if( ccIndex == -1 )
				continue;

			// All three Chinese variants share one lookup, and any language not matched here falls
			// back to English.
			if( SystemLanguage == SystemLanguage.Korean )
			{
				// The name is looked up at one less than the stored index, while the row displays
				// the stored value. For example, index 5 reads name 4 and shows 5.
				ccName = SingletonMonoBehaviour<CCData>.Instance.GetCCName_KOR( (short)( ccIndex - 1 ) );
			}
			else if( SystemLanguage == SystemLanguage.English )
			{
				ccName = SingletonMonoBehaviour<CCData>.Instance.GetCCName_ENG( (short)( ccIndex - 1 ) );
			}
			else if( SystemLanguage == SystemLanguage.ChineseSimplified ||
				SystemLanguage == SystemLanguage.ChineseTraditional
			|| SystemLanguage == SystemLanguage.Chinese )
			{
				ccName = SingletonMonoBehaviour<CCData>.Instance.GetCCName_CHN( (short)( ccIndex - 1 ) );
			}
			else if( SystemLanguage == SystemLanguage.Japanese )
			{
				ccName = SingletonMonoBehaviour<CCData>.Instance.GetCCName_JAP( (short)( ccIndex - 1 ) );
			}
			else
			{
				ccName = SingletonMonoBehaviour<CCData>.Instance.GetCCName_ENG( (short)( ccIndex - 1 ) );
			}

			comItemCCList.AddCCElement( ccIndex, ccName );
		}

		// Starts the list's Update-driven scroll, which ends at position 1.
		comItemCCList.SetScrollValue();	
	}

	public void BuyCCMembershipItem()
	{
		if( m_bHaveMembershipItem )
		{
			return;
		}

		m_comInAppBillingPointer.OnClickPurchaseBuy( m_strInAppBillingProductID );
	}
}
