using UnityEngine;
using UnityEngine.UI;

using com.kleberswf.lib.core;

/// <summary>
/// Shop panel for a bundle of memberships; warns before buying when the player already owns any
/// membership in it.
/// </summary>
public class BuyItem_Package : MonoBehaviour
{
	public Text m_Title;							//상품 Title Text
	public Text m_Price;							//상품 가격 Text
	public Text m_CCMembershipCountTitle;			//CC 회원권 표시 개수 Text
	public Text m_CCMembershipCountValue;			//CC 회원권 개수 Text
	public Text m_FreeBallCountTitle;				//Free Item Ball 타이틀 Text
	public Text m_FreeBallCountTitleValue;			//Free Item Ball 표시 개수 Text
	public Text m_textItemExplainBack_Msg;			//Package Message Text
	public Text BuyButtonText;						//구입 버튼 Text
	public PackageList comPackageList;			    //Package 리스트
	public Scrollbar comCCMembershipListScroll;	    //CC 회원권 내용 Bar
	public ItemCCMembershipList comItemCCMembershipList;	//패키지에 포함된 CC 회원권

	// strInAppBillingProductID가 비어있으면 인앱결재를 진행 못한다.
	private string m_strInAppBillingProductID;		//Package InApp_Billing ProcuctID

	public InAppBilling m_comInAppBillingPointer;

	// CC 회원권을 가지고 있는 경우(패키지에 포함된 CC 회원권 중에서 한가지라도 가지고 있으면 m_bHaveCCMembershipItem이 true가 된다)
	private bool m_bHaveCCMembershipItem;			//CC 회원권 리스트 중에서 한가지라도 가지고 있으면 True

	// CC 회원권을 모두 가지고 있는 경우(패키지에 포함된 CC 회원권 전값을 가지고 있으면 m_bHaveAllCCMembershipItem이 true가 된다)
	private bool m_bHaveAllCCMembershipItem;		//CC 회원권 리스트 모두 가지고 있으면 True

	private void Awake()
	{
		SetText();

		// Both ownership flags start false so a purchase before any selection goes straight to
		// billing.
		m_bHaveCCMembershipItem = false;
		m_bHaveAllCCMembershipItem = false;			
	}

	// Use this for initialization
	void Start ()
	{
		RefreshCCMembershipElement();
	}

	public void RefreshCCMembershipElement()
	{
		comPackageList.AddPackageElement( SingletonMonoBehaviour<CCData>.Instance.m_PackageBaseInfoList );
	}

	public void SetText()
	{
		m_CCMembershipCountTitle.text	= SingletonMonoBehaviour<StringTable>.Instance.GetString( 606 );
		m_FreeBallCountTitle.text		= SingletonMonoBehaviour<StringTable>.Instance.GetString( 457 );
		BuyButtonText.text				= SingletonMonoBehaviour<StringTable>.Instance.GetString( 66 );

		// The same fixed text leads the description, which SelectPackageElement repeats before the
		// bundle's own text.
		m_textItemExplainBack_Msg.text	= SingletonMonoBehaviour<StringTable>.Instance.GetString( 607 );
	}

	public void SelectPackageElement(CCData.PACKAGE_BASE_INFO oPackageBaseInfo)
	{
		comPackageList.AllButtonElementUnselect();

		BuyButtonText.text = SingletonMonoBehaviour<StringTable>.Instance.GetString( 66 );
		
		m_Title.text					= oPackageBaseInfo.strPackageName;
		m_CCMembershipCountValue.text	= string.Format( SingletonMonoBehaviour<StringTable>.Instance.GetString( 458 ), oPackageBaseInfo.listCCMembershipIndex.Count );
		m_FreeBallCountTitleValue.text	= "+ " + string.Format( SingletonMonoBehaviour<StringTable>.Instance.GetString( 458 ), oPackageBaseInfo.nFreeBallItemCount );

		m_Price.text					= oPackageBaseInfo.strPrice;
		m_textItemExplainBack_Msg.text	= SingletonMonoBehaviour<StringTable>.Instance.GetString( 607 ) + "\r\n" + oPackageBaseInfo.strPackageDesc;

		// 저장을 해놔야 구입할때 사용한다.
		//-------------
		m_strInAppBillingProductID = oPackageBaseInfo.strInAppBillingProductID;
		//-------------

		// CC 회원권 리스트를 만들어준다.
		byte i;
		int ccMembershipIndex;
		string ccMembershipName = string.Empty;
		// Counts owned memberships among the bundle entries; it is compared with the full list
		// count below.
		short nHaveItemCCMembershipListCount = 0;
		bool bHaveItemCCMembershipList = false;
		SystemLanguage SystemLanguage = Application.systemLanguage;

		comItemCCMembershipList.ClearList();

		// Reset per selection so flags from the previously shown bundle never carry over.
		m_bHaveCCMembershipItem = false;
		m_bHaveAllCCMembershipItem = false;
		
		for( i=0; i<oPackageBaseInfo.listCCMembershipIndex.Count; ++i )
		{
			ccMembershipIndex = oPackageBaseInfo.listCCMembershipIndex[i];

			// Entries of -1 are skipped and are neither counted as owned nor listed.
			if( ccMembershipIndex == -1 )
				continue;

			// 해당 인덱스의 CC 회원권이 있는지 체크한다.
			bHaveItemCCMembershipList = SingletonMonoBehaviour<ItemManager>.Instance.FindCCMembership( ccMembershipIndex );

			// Turns true on the first owned membership and stays true for the rest of the loop.
			if( !m_bHaveCCMembershipItem && bHaveItemCCMembershipList )
			{
				m_bHaveCCMembershipItem = true;
			}

			if( bHaveItemCCMembershipList )
			{
				nHaveItemCCMembershipListCount++;
			}

			ccMembershipName = SingletonMonoBehaviour<CCData>.Instance.GetCCMembershipName( ccMembershipIndex );

			comItemCCMembershipList.AddCCMembershipElement( ccMembershipIndex, ccMembershipName );
		}

		// 패키지에 포함된 CC 회원권 갯수와 내가 해당 CC 회원권을 ItemManager에서 찾았을때 갯수가 같으면 이미 구입한 상황이다.
		if( oPackageBaseInfo.listCCMembershipIndex.Count == nHaveItemCCMembershipListCount )
		{
			m_bHaveAllCCMembershipItem = true;
		}

		comItemCCMembershipList.SetScrollValue();	
	}

	public void BuyPackageItem()
	{
		// With nothing owned the purchase starts at once with no dialog.
		if( m_bHaveCCMembershipItem )
		{
			// MessageBox 만든다.
			GameObject uiRoot = Instantiate( SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject() ) as GameObject;

			MessageBox comMessageBox = uiRoot.GetComponent<MessageBox>();
			if( comMessageBox )
			{
				// The message box is attached to the object named "Canvas", so the scene needs
				// one.
				GameObject oCanvas = GameObject.Find( "Canvas" );

				// Fully owned bundles get an OK-only box with no callback, so no purchase can
				// start from it.
				if( m_bHaveAllCCMembershipItem )
				{
					string strMessage	= string.Format( "{0}\r\n{1}",
						SingletonMonoBehaviour<StringTable>.Instance.GetString( 608 ),
						SingletonMonoBehaviour<StringTable>.Instance.GetString( 609 ) );

					comMessageBox.transform.SetParent( oCanvas.transform );
					comMessageBox.transform.localPosition	= Vector3.zero;
					comMessageBox.transform.localScale		= Vector3.one;
					comMessageBox.ShowMessageBox( MessageBox.ICON_TYPE.IT_STOP,
						MessageBox.BUTTON_TYPE.BT_OK,
						SingletonMonoBehaviour<StringTable>.Instance.GetString( 610 ),
						SingletonMonoBehaviour<StringTable>.Instance.GetString( 612 ),
						SingletonMonoBehaviour<StringTable>.Instance.GetString( 168 ),
						string.Empty,
						string.Empty,
						null,
						null,
						null,
						TextAnchor.MiddleCenter );
				}
				else
				{
					// Partly owned bundles get a yes/no box whose callback runs the purchase.
					string strMessage	= string.Format( "{0}\r\n{1}",
						SingletonMonoBehaviour<StringTable>.Instance.GetString( 608 ),
						SingletonMonoBehaviour<StringTable>.Instance.GetString( 609 ) );

					comMessageBox.transform.SetParent( oCanvas.transform );
					comMessageBox.transform.localPosition	= Vector3.zero;
					comMessageBox.transform.localScale		= Vector3.one;
					comMessageBox.ShowMessageBox( MessageBox.ICON_TYPE.IT_STOP,
						MessageBox.BUTTON_TYPE.BT_YESNO,
						SingletonMonoBehaviour<StringTable>.Instance.GetString( 610 ),
						strMessage,
						SingletonMonoBehaviour<StringTable>.Instance.GetString( 209 ),
						SingletonMonoBehaviour<StringTable>.Instance.GetString( 210 ),
						string.Empty,
						new MessageBox.OnCallBackFunc( ProcessBuyPackageItem ),
						null,
						null,
						TextAnchor.MiddleCenter );
				}
			}
		}
		else
		{
			ProcessBuyPackageItem();
		}
    }


    /// <summary>
    /// Also the callback of the partly owned warning, so it has to stay public with no parameters.
    /// </summary>
    public void ProcessBuyPackageItem()
	{
        m_comInAppBillingPointer.OnClickPurchaseBuy( m_strInAppBillingProductID );
	}
}
