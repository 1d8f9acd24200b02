using UnityEngine;
using UnityEngine.UI;

using System;
using com.kleberswf.lib.core;

#if UNITY_ANDROID || UNITY_IPHONE || UNITY_WEBGL
#else
using UnityEngine.Purchasing;
#endif

public class BallItemButton : MonoBehaviour
{
    public GameObject   comSelectONBack;
    public Text         comName;
    public Text         comBallCount;
    public Text         comPrice;

    // 볼 아이템
    private CCData.ITEM_BASE_INFO   m_oBallItemBaseInfo;

    // 선택된 이벤트
    public delegate void OnCallBackFunc(CCData.ITEM_BASE_INFO oBallItemBaseInfo);
    private OnCallBackFunc m_callbackSelectButtonClickFunc;
    private OnCallBackFunc m_callbackBuyButtonClickFunc;


    void Awake()
    {
        if (comSelectONBack)
        {
            comSelectONBack.SetActive(false);
        }
    }

    void Start()
    {
        SetText();
    }

    public void SetText()
    {

    }

    public void SetSelectElement(bool select)
    {
        if (comSelectONBack)
        {
            comSelectONBack.SetActive(select);
        }
    }

    public void SetBallItemBaseInfo(CCData.ITEM_BASE_INFO oBallItemBaseInfo,
                                    OnCallBackFunc callbackSelectButtonClickFunc, 
                                    OnCallBackFunc callbackBuyButtonClickFunc)
    { 
        m_oBallItemBaseInfo = oBallItemBaseInfo;

        m_callbackSelectButtonClickFunc = callbackSelectButtonClickFunc;
        m_callbackBuyButtonClickFunc = callbackBuyButtonClickFunc;

        comName.text        = oBallItemBaseInfo.strItemName;
        comBallCount.text   = string.Format("{0:#,###}", oBallItemBaseInfo.nItemCount);
        comPrice.text       = oBallItemBaseInfo.strPrice;
    }

    public CCData.ITEM_BASE_INFO GetBallItemBaseInfo()
    {
        return m_oBallItemBaseInfo;
    }

    public string GetItemName()
    {
        return m_oBallItemBaseInfo.strItemName;
    }

    public Int32 GetItemPrice()
    {
        int nPrice = Convert.ToInt32(m_oBallItemBaseInfo.strPrice);
        return nPrice;
    }

    public Int16 GetBallItemCount()
    {
        return m_oBallItemBaseInfo.nItemCount;
    }

    public string GetItemProductID()
    {
        return m_oBallItemBaseInfo.strInAppBillingProductID;
    }

    public void Click_SelectElement()
    {
        m_callbackSelectButtonClickFunc.Invoke(m_oBallItemBaseInfo);
        SetSelectElement(true);
    }

    public void BuyBallitemItem()
    {
        m_callbackBuyButtonClickFunc.Invoke(m_oBallItemBaseInfo);
        SetSelectElement(true);
    }
}
