/*
 * Shows the course rows for the selected membership. ClearList destroys the existing rows.
 * AddCCElement instantiates one of two prefabs under the root and fills in its index and name, and
 * SetScrollValue starts the Update-driven scroll toward position 1. Callers clear, then add, then
 * set the scroll, in that order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemCCList : MonoBehaviour
{
	public GameObject ItemCCListRoot;					// CC 리스트 버튼이 들어갈 루트

	public ScrollRect ListScrollbarRect;

	public GameObject comItemCCElement_1;				// 리스트 컴포넌트 포인터 1
	public GameObject comItemCCElement_2;				// 리스트 컴포넌트 포인터 2

	private List<GameObject> comCCElement;

	private bool m_bCCListScrollBarMove;
	private float m_fCCListScrollBarValue;


	void Awake()
	{
		comCCElement = new List<GameObject>();

		m_bCCListScrollBarMove = false;
		m_fCCListScrollBarValue = 0.0f;
	}

	void Update()
	{
		if( m_bCCListScrollBarMove )
		{
			m_fCCListScrollBarValue += Time.time * 1.0f;

			if( m_fCCListScrollBarValue >= 1.0f )
			{
				m_fCCListScrollBarValue = 1.0f;

				m_bCCListScrollBarMove = false;
			}

			Canvas.ForceUpdateCanvases();

			ListScrollbarRect.verticalNormalizedPosition = m_fCCListScrollBarValue;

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

		// Emptying the list resets the count, so the next row starts on the first prefab again.
		comCCElement.Clear();
		//------------
	}

	public void AddCCElement(short ccIndex, string ccName)
	{
		short oldCount	= (short)comCCElement.Count;
		GameObject itemCCListElement = null;

		// Rows alternate by current count: rows 0, 2 and 4 use the first prefab, and rows 1 and 3
		// the second. If the chosen prefab is unassigned, no row is added.
		if( oldCount % 2 == 0 )
		{
			itemCCListElement = comItemCCElement_1;
		}
		else
		{
			itemCCListElement =  comItemCCElement_2;		
		}

		if(itemCCListElement == null)
		{
			return;
		}

		short arrayIndex = (short)comCCElement.Count;

		comCCElement.Add( Instantiate( itemCCListElement ) );
		ItemCCListElement comCCListElement = comCCElement[arrayIndex].GetComponent<ItemCCListElement>();

		// A row without ItemCCListElement stays in the list and counts toward alternation, but is
		// never parented or filled.
		if(comCCListElement == null)
		{
			return;
		}

		comCCListElement.transform.SetParent( ItemCCListRoot.transform );
		comCCListElement.transform.localPosition = Vector3.zero;
		comCCListElement.transform.localScale    = Vector3.one;
		comCCListElement.SetCCInfo(ccIndex, ccName);
	}

	public void SetScrollValue()
	{
		m_bCCListScrollBarMove = true;
		m_fCCListScrollBarValue = 0.0f;
	}
}
