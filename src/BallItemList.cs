using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

#if UNITY_ANDROID || UNITY_IPHONE || UNITY_WEBGL
#else
using UnityEngine.Purchasing;
#endif

using com.kleberswf.lib.core;

public class BallItemList : MonoBehaviour
{
    public GameObject m_UI_BallItemElement;

    // 리스트 구성 컴포넌트를 담을 데이터
    private List<GameObject> m_comListButtons;

    // 리스트에 표시할 리스트뷰의 컨텐츠
    public GameObject  m_comListViewRoot;

    // 메인
    // 드라이빙 레인지 아이템
    public BuyItem_BallItem m_comBuyItemBallItemPointer;

    public ScrollRect   comBallItemListScrollRect;

    bool    m_bBallItemListScrollBarMove;
    float   m_fBallItemListScrollBarValue;

    void Awake()
    {
        m_comListButtons = new List<GameObject>();

        m_bBallItemListScrollBarMove    = false;
        m_fBallItemListScrollBarValue   = 1.0f;
    }

    void Update()
    {
        if (m_bBallItemListScrollBarMove == true)
        {
            m_fBallItemListScrollBarValue -= (Time.deltaTime * 1.0f);
            if (m_fBallItemListScrollBarValue <= 0.0f)
            {
                m_fBallItemListScrollBarValue   = 0.0f;
                m_bBallItemListScrollBarMove    = false;
            }
            Canvas.ForceUpdateCanvases();
            comBallItemListScrollRect.horizontalNormalizedPosition = m_fBallItemListScrollBarValue;
            Canvas.ForceUpdateCanvases();
        }
    }

    // 드라이빙 레인지 아이템 리스트 표시
    public void AddBallItemElement(List<CCData.ITEM_BASE_INFO> listBallItemBaseInfo)
    {
        // 아이템 초기화
        if (m_comListButtons != null)
        {

            for (short idx = 0; idx < m_comListButtons.Count; ++idx)
            {
                Destroy(m_comListButtons[idx]);
            }

            // 리스트 초기화
            m_comListButtons.Clear();
        }

        if (m_comListViewRoot)
        {
            int nAvailableMaker = 0;
            for (short idx = 0; idx < listBallItemBaseInfo.Count; ++idx)
            {
                if (listBallItemBaseInfo[idx].availableToPurchase == false)
                {
                    continue;
                }

                m_comListButtons.Add(Instantiate(m_UI_BallItemElement));

                BallItemButton comInfo = m_comListButtons[nAvailableMaker].GetComponent<BallItemButton>();
                if (comInfo)
                {
                    comInfo.transform.SetParent(m_comListViewRoot.transform);
                    comInfo.transform.localPosition = Vector3.zero;
                    comInfo.transform.localScale = Vector3.one;

                    comInfo.SetBallItemBaseInfo(listBallItemBaseInfo[idx],
                        m_comBuyItemBallItemPointer.SelectBallItemElement,
                        m_comBuyItemBallItemPointer.BuyBallitemItem);

                    if (nAvailableMaker == 0)
                    {
                        comInfo.Click_SelectElement();
                        comInfo.SetSelectElement(true);
                    }
                    else
                    {
                        comInfo.SetSelectElement(false);
                    }
                }
                nAvailableMaker++;
            }
            m_bBallItemListScrollBarMove    = true;
            m_fBallItemListScrollBarValue   = 1.0f;
        }
    }

    // 모든 버튼 선택 풀기
    public void AllButtonElementUnselect()
    {
        for (short idx = 0; idx < m_comListButtons.Count; ++idx)
        {
            BallItemButton comInfo = m_comListButtons[idx].GetComponent<BallItemButton>();
            if (comInfo)
            {
                comInfo.SetSelectElement(false);
            }
        }
    }
}
