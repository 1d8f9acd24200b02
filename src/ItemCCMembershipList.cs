/*
 * Shows the membership rows contained in a package, in the same way as the course list. ClearList
 * destroys the rows, and AddCCMembershipElement alternates between two prefabs by row count and
 * fills in each row's index and name. SetScrollValue then starts an Update-driven scroll that
 * stops once the position reaches 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemCCMembershipList : MonoBehaviour
{
	public GameObject ItemCCMembershipListRoot;			// 패키지에 포함된 CC 회웑권 리스트 버튼이 반환

	public ScrollRect ListScrollbarRect;

	public GameObject comItemCCElement_1;				// 리스트 컴포넌트 포인터 1
	public GameObject comItemCCElement_2;				// 리스트 컴포넌트 포인터 2

	private List<GameObject> comCCElement;
	private bool m_bCCMembershipListScrollBarMove;
	private float m_fCCMembershipListScrollBarValue;

	void Awake()
	{
		comCCElement = new List<GameObject>();

		m_bCCMembershipListScrollBarMove = false;
		m_fCCMembershipListScrollBarValue = 0.0f;
	}

	void Update()
	{
		if( m_bCCMembershipListScrollBarMove )
		{
			m_fCCMembershipListScrollBarValue += Time.time * 1.0f;

			if( m_fCCMembershipListScrollBarValue >= 1.0f )
			{
				m_fCCMembershipListScrollBarValue = 1.0f;

				m_bCCMembershipListScrollBarMove = false;
			}

			Canvas.ForceUpdateCanvases();

			ListScrollbarRect.verticalNormalizedPosition = m_fCCMembershipListScrollBarValue;

			Canvas.ForceUpdateCanvases();
		}
	}

	public void ClearList()
	{
		// 기존의 버튼들을 제거해준다.
		//------------
		short i;

		for( i=0; i<comCCElement.Count; ++i )
		{
			DestroyObject( comCCElement[i] );
		}

		// Emptying the list resets the count that the prefab alternation in AddCCMembershipElement
		// depends on.
		comCCElement.Clear();
		//------------
	}

	public void AddCCMembershipElement(int ccIndex, string strCCMembershipName)
	{
		short oldCount	= (short)comCCElement.Count;
		GameObject itemCCMembershipListElement = null;

		// An even count picks the first prefab and an odd count the second. For example, the third
		// row (count 2) uses the first.
		if( oldCount % 2 == 0 )
		{
			itemCCMembershipListElement = comItemCCElement_1;
		}
		else
		{
			itemCCMembershipListElement =  comItemCCElement_2;		
		}

		if(itemCCMembershipListElement == null)
		{
			return;
		}

		short arrayIndex = (short)comCCElement.Count;

		comCCElement.Add( Instantiate( itemCCMembershipListElement ) );
		ItemCCMembershipListElement comCCMembershipListElement = comCCElement[arrayIndex].GetComponent<ItemCCMembershipListElement>();

		// A row lacking the element component is kept and counted, but is never parented or
		// filled.
		if(comCCMembershipListElement == null)
		{
			return;
		}

		comCCMembershipListElement.transform.SetParent( ItemCCMembershipListRoot.transform );
		comCCMembershipListElement.transform.localPosition = Vector3.zero;
		comCCMembershipListElement.transform.localScale    = Vector3.one;
		comCCMembershipListElement.SetCCMembershipInfo(ccIndex, strCCMembershipName);
	}

	public void SetScrollValue()
	{
		// Resetting to 0 restarts the scroll from the bottom each time the list is rebuilt.
		m_bCCMembershipListScrollBarMove = true;
		m_fCCMembershipListScrollBarValue = 0.0f;
	}
}
