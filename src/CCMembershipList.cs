/*
 * Builds the scrollable list of membership buttons for BuyItem_Membership. AddCCMembershipElement
 * destroys the previous buttons and instantiates the prefab for each entry marked
 * availableToPurchase. It tells each button whether ItemManager reports that entry as owned, and
 * wires its click to SelectMembershipElement. The first button built is clicked at once, so the
 * detail panel reflects it. A flag then lets Update set the scroll position each frame until it
 * reaches 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using com.kleberswf.lib.core;

public class CCMembershipList : MonoBehaviour
{
	public GameObject m_UI_CCMembershipElement;					// 프리팹 컴포넌트 포인터

	/// <summary>
	/// Holds only the instantiated buttons, in build order; entries that were skipped make its
	/// indexes differ from the source list.
	/// </summary>
	private List<GameObject> m_comListButtons;
	public GameObject m_comListViewRoot;

	public BuyItem_Membership m_comBuyItemMembershipPointer;

	public ScrollRect comMembershipListScrollRect;
	private bool m_bMembershipListScrollBarMove;
	private float m_fMembershipListScrollBarValue;

	void Awake()
	{
		m_comListButtons = new List<GameObject>();

		m_bMembershipListScrollBarMove = false;
		m_fMembershipListScrollBarValue = 0.0f;
	}

	void Update()
	{
		if( m_bMembershipListScrollBarMove )
		{
			m_fMembershipListScrollBarValue += Time.time * 1.0f;

			// Clamped to 1 and the flag cleared, so the position is written once more and then
			// Update stops touching it.
			if( m_fMembershipListScrollBarValue >= 1.0f )
			{
				m_fMembershipListScrollBarValue = 1.0f;

				m_bMembershipListScrollBarMove = false;
			}

			// Layout is rebuilt before and after the assignment so the position applies to content
			// that includes newly added buttons.
			Canvas.ForceUpdateCanvases();

			comMembershipListScrollRect.verticalNormalizedPosition = m_fMembershipListScrollBarValue;

			Canvas.ForceUpdateCanvases();
		}
	}
	
	public void AddCCMembershipElement( List<CCData.CC_MEMBERSHIP_BASE_INFO> listCCMembershipBaseInfo )
	{
		// 기존의 버튼들을 제거해준다.
		//------------
		short i;

		if( m_comListButtons != null )
		{
			for( i=0; i<m_comListButtons.Count; ++i )
			{
				DestroyObject( m_comListButtons[i] );
			}

			m_comListButtons.Clear();
		}
		//------------

		if( m_comListViewRoot )
		{
			bool bHaveCCMembershipItem;
			// Counts the buttons actually created. It indexes m_comListButtons while i indexes the
			// source list, so skipped entries don't misalign the two.
			int arrayIndex = 0;

			for( i=0; i<listCCMembershipBaseInfo.Count; ++i )
			{
				if( !listCCMembershipBaseInfo[i].availableToPurchase )
					continue;

				m_comListButtons.Add( Instantiate( m_UI_CCMembershipElement ) );

				// A prefab without this component is still kept and counted, but it gets no data
				// and no callback.
				CCMembershipItemButton comCCMembershipItemButton = m_comListButtons[arrayIndex].GetComponent<CCMembershipItemButton>();

				if( comCCMembershipItemButton )
				{
					bHaveCCMembershipItem = SingletonMonoBehaviour<ItemManager>.Instance.FindCCMembership( listCCMembershipBaseInfo[i].nCCMembershipIndex );

					comCCMembershipItemButton.transform.SetParent( m_comListViewRoot.transform );
					comCCMembershipItemButton.transform.localPosition	= Vector3.zero;
					comCCMembershipItemButton.transform.localScale      = Vector3.one;

					comCCMembershipItemButton.SetCCMembershipBaseInfo( listCCMembershipBaseInfo[i],
						bHaveCCMembershipItem, 
						new CCMembershipItemButton.OnCallBackFunc( m_comBuyItemMembershipPointer.SelectMembershipElement ) );

					// Selecting the first button fills the detail panel through the callback. With
					// no purchasable entries, nothing is selected and the panel keeps its previous
					// text.
					if( arrayIndex == 0 )
					{
						comCCMembershipItemButton.Click_SelectElement();
						comCCMembershipItemButton.SetSelectElement( true );
					}
					else
					{
						comCCMembershipItemButton.SetSelectElement( false );
					}
				}

				arrayIndex++;
			}

			// Reset to 0 so every rebuild animates again from the bottom.
			m_bMembershipListScrollBarMove = true;
			m_fMembershipListScrollBarValue = 0.0f;
		}
	}

	public void AllButtonElementUnselect()
	{
		for( short i=0; i<m_comListButtons.Count; ++i )
		{
			CCMembershipItemButton comCCMembershipItemButton = m_comListButtons[i].GetComponent<CCMembershipItemButton>();

			if( comCCMembershipItemButton )
			{
				comCCMembershipItemButton.SetSelectElement( false );
			}
		}
	}
}
