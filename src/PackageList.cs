/*
 * Rebuilds a vertical list of package buttons from package records and animates its scroll
 * position. AddPackageElement destroys the previous buttons, instantiates one element per record
 * that is available for purchase, wires each button's click to the BuyItem_Package's
 * SelectPackageElement, and auto-selects the first. It then starts a scroll move that Update
 * carries to the top of the list.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PackageList : MonoBehaviour
{
	public GameObject		m_UI_PackageElement;
	/// <summary>
	/// Holds exactly the buttons created by the last AddPackageElement call, in display order.
	/// </summary>
	private List<GameObject> m_comListButtons;
	public GameObject		m_comListViewRoot;
	public BuyItem_Package	m_comBuyItemPackagePointer;
	public ScrollRect		comPackageListScrollRect;
	private bool			m_bPackageListScrollBarMove;
	private	float			m_fPackageListScrollBarValue;

	void Awake()
	{
		m_comListButtons = new List<GameObject>();	// List 객체 만들어 놓는다.
		m_bPackageListScrollBarMove = false;
		m_fPackageListScrollBarValue = 0.0f;
	}
	
	void Update () 
	{
		if (m_bPackageListScrollBarMove == true)
		{
			// Adds Time.time, the seconds since startup, rather than the frame delta, so once a
			// second has passed since startup the value reaches 1.0 on the first frame and the
			// move ends.
			m_fPackageListScrollBarValue += Time.time * 1.0f;
			if (m_fPackageListScrollBarValue >= 1.0f)
			{
				m_fPackageListScrollBarValue = 1.0f;
				m_bPackageListScrollBarMove = false;
			}
			Canvas.ForceUpdateCanvases();
			// A vertical normalized position of 1 is the top of the ScrollRect's content.
			comPackageListScrollRect.verticalNormalizedPosition	= m_fPackageListScrollBarValue;
			Canvas.ForceUpdateCanvases();
		}
	}

	public void	AddPackageElement(List<CCData.PACKAGE_BASE_INFO> listPackageBaseInfo)
	{
		if (m_comListButtons != null)
		{
			for(short i = 0; i < m_comListButtons.Count; i++)
			{
				// Old buttons are destroyed and the list cleared before rebuilding, so repeated
				// calls do not stack elements.
				DestroyObject(m_comListButtons[i]);
			}
			m_comListButtons.Clear();
		}

		if (m_comListViewRoot)
		{
			int element_cnt = 0;
			for(short i = 0; i < listPackageBaseInfo.Count; i++)
			{
				// Records not available for purchase are skipped, so element_cnt can be smaller
				// than the record count.
				if(!listPackageBaseInfo[i].availableToPurchase)
					continue;

				m_comListButtons.Add(Instantiate(m_UI_PackageElement));
				// element_cnt indexes the element just added, since it grows by one for each Add.
				PackageItemButton temp = m_comListButtons[element_cnt].GetComponent<PackageItemButton>();
                if (temp)
                {
                    temp.transform.SetParent(m_comListViewRoot.transform);
                    temp.transform.localPosition = Vector3.zero;
                    temp.transform.localScale = Vector3.one;
                    temp.SetPackageBaseInfo(listPackageBaseInfo[i], m_comBuyItemPackagePointer.SelectPackageElement);
                    if (element_cnt == 0)
                    {
						// Clicking the first element invokes SelectPackageElement, so the owner
						// starts with the first available package selected.
						temp.Click_SelectElement();
                        temp.SetSelectElement(true);
                    }
                    else
                    {
                        temp.SetSelectElement(false);
                    }
                }

				element_cnt++;
			}
			// Restarts the scroll move from the bottom each time the list is rebuilt.
			m_bPackageListScrollBarMove = true;
			m_fPackageListScrollBarValue = 0.0f;
		}
	}

	public void AllButtonElementUnselect()
	{
		// Clears the highlight on every button in the current list.
		for(short i = 0; i < m_comListButtons.Count; i++)
		{
			PackageItemButton temp = m_comListButtons[i].GetComponent<PackageItemButton>();
			if (temp)
			{
				temp.SetSelectElement(false);
			}
		}
	}
}
