/*
 * Lists the CC membership entries for which ItemManager reports a match, then shows their count or
 * an empty-state notice. SetBuyCCListToListView destroys the previous buttons and builds one
 * button per matching CCData entry under the list root. It then sets a flag that Update uses to
 * move the scroll position over the following frames.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

//MemberInfoPanel_BuyCCInfoView
public class MemberInfo_BuyCCInfoView : MonoBehaviour
{
    public GameObject m_UI_BuyCCListViewItemButton;
    public GameObject m_comListViewRoot;
	public GameObject m_comEmptyBuyCCMembershipText;

    /// <summary>
    /// Holds every button created by the last rebuild so the next rebuild can destroy them; the
    /// list is created in Awake.
    /// </summary>
    private List<GameObject> m_comListButtons;

    public InputField m_strBuyCCMembershipCount;

    //스크롤뷰 바 포지션-시작
    public ScrollRect ListScrollbarRect;
    private bool m_bListScrollBarMove = false;
    private float m_fListScrollBarValue = 0f;
    //스크롤뷰 바 포지션-끝

    private void Awake()
    {
        m_comListButtons = new List<GameObject>();

        m_bListScrollBarMove = false;
        m_fListScrollBarValue = 0;
    }

    private void Update()
    {
        //스크롤뷰 바 포지션-시작
        if (m_bListScrollBarMove == true)
        {
            // Time.time is seconds since startup and 0.1f * 10 is 1, so each frame adds the full
            // elapsed game time. With Time.time at 0.4 and then 0.42, the value goes 0.4, then
            // 0.82, then clamps to 1 and the movement stops at the top.
            m_fListScrollBarValue += Time.time * (0.1f * 10);
            if (m_fListScrollBarValue >= 1.0f)
            {
                m_fListScrollBarValue = 1.0f;
                m_bListScrollBarMove = false;
            }

            //강제로 리드로우를 해야 이동처리가 정상작동됨.
            Canvas.ForceUpdateCanvases();
            //가장위로 셋팅.
            ListScrollbarRect.verticalNormalizedPosition = m_fListScrollBarValue;
            //강제로 리드로우를 해야 이동처리가 정상작동됨.
            Canvas.ForceUpdateCanvases();
        }
        //스크롤뷰 바 포지션-끝

    }

    public void SetBuyCCMembershipItemCount(UInt16 count)
    {
        m_strBuyCCMembershipCount.text = string.Format("{0}", count);
    }

    public void SetBuyCCListToListView()
    {
        if (m_comListButtons != null)
        {
            for (UInt16 i = 0; i < m_comListButtons.Count; ++i)
            {
                UnityEngine.Object.DestroyObject(m_comListButtons[i]);
            }
            m_comListButtons.Clear();
        }

        //UI 오브젝트에 데이타를 갱신한다.
        bool bSelectable;
        UInt16 index = 0;


        //List View 생성
        if (m_comListViewRoot)
        {
            for (UInt16 i = 0; i < CCData.Instance.m_CCMembershipBaseInfoList.Count; ++i)
            {
                // Entries where FindCCMembership returns false are skipped, so every button built
                // here gets bSelectable as true.
                bSelectable = ItemManager.Instance.FindCCMembership(CCData.Instance.m_CCMembershipBaseInfoList[i].nCCMembershipIndex);
                if (bSelectable == false)
                {
                    continue;
                }
                
                // index counts only added buttons, so it points at the new button in
                // m_comListButtons while i walks CCData. It advances even when the prefab lacks
                // CCMembershipItemButton, which keeps the two aligned.
                m_comListButtons.Add(UnityEngine.Object.Instantiate(m_UI_BuyCCListViewItemButton));

                CCMembershipItemButton comList = m_comListButtons[index].GetComponent<CCMembershipItemButton>();
                if (comList)
                {
                    //생성되는 Object의 부모 셋팅
                    comList.transform.SetParent(m_comListViewRoot.transform);

                    //좌표 초기화
                    comList.transform.localPosition = Vector3.zero;
                    comList.transform.localScale = Vector3.one;

                    //데이터 셋팅하기.
                    comList.SetCCMembershipBaseInfo(CCData.Instance.m_CCMembershipBaseInfoList[i], bSelectable, null);
                }
                ++index;
            }
        }
		// index is also 0 when m_comListViewRoot is unassigned, so the empty notice shows in that
		// case too.
		if (index == 0)
		{
			//정회원 제도 데이터가 없는 경우 안내문 팝업
			m_comEmptyBuyCCMembershipText.SetActive(true);
		}
		else
		{
			//정회원 제도 데이터가 있는 경우 안내문 숨기기
			m_comEmptyBuyCCMembershipText.SetActive(false);
		}
        SetBuyCCMembershipItemCount(index);

        //스크롤뷰 바 포지션-시작
        m_bListScrollBarMove = true;
        // Restarts the scroll from the bottom, 0, and Update moves it toward 1 on the following
        // frames.
        m_fListScrollBarValue = 0.0f;
        //스크롤뷰 바 포지션-끝
    }
}
