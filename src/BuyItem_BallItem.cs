/*
 * Runs a ball-item purchase panel. On Start it hands the item list held by the CCData singleton to
 * BallItemList, which builds one button per purchasable item and wires each button back to
 * SelectBallItemElement and BuyBallitemItem here. Selecting clears every button highlight, shows
 * the item's name and description, and stores its product ID. Buying shows the same text and
 * passes the product ID to InAppBilling.
 */
using UnityEngine;
using UnityEngine.UI;

using com.kleberswf.lib.core;

public class BuyItem_BallItem : MonoBehaviour
{
    public BallItemList comBallItemList;

    private string m_strInAppBillingProductID;
    public InAppBilling m_comInAppBillingPointer;
    public Text         textSelectItemDesc;

    public Text         textExplainTitle;
    public Text         textExplainMsg;


    void Awake()
    {
        SetText();
    }

    void Start()
    {
        // Start runs after Awake, so SetText has already emptied the description before the list
        // auto-selects its first item; that selection then writes the first item's text.
        RefreshBallItemElement();
    }

    // 리프레시 BallItem을 위한 코드
    public void RefreshBallItemElement()
    {
        comBallItemList.AddBallItemElement(SingletonMonoBehaviour<CCData>.Instance.m_ItemBaseInfoList);
    }

    public void SetText()
    {
        textSelectItemDesc.text = string.Empty;
        textExplainTitle.text   = StringTable.Instance.GetString(452);
        textExplainMsg.text     = string.Format("{0}", StringTable.Instance.GetString(451));
    }

    public void SelectBallItemElement(CCData.ITEM_BASE_INFO oBallItemBaseInfo)
    {
        // BallItemButton calls this callback before it highlights itself, so clearing every
        // highlight here leaves only the clicked button lit.
        comBallItemList.AllButtonElementUnselect();

        // The rich-text color tag tints only the item name; the description follows plainly after
        // a dash.
        textSelectItemDesc.text = string.Format(
                                        "<color=#9700DBFF>{0}</color> - {1}",
                                        oBallItemBaseInfo.strItemName,
                                        oBallItemBaseInfo.strItemDesc);

        m_strInAppBillingProductID = oBallItemBaseInfo.strInAppBillingProductID;
    }

    public void BuyBallitemItem(CCData.ITEM_BASE_INFO oBallItemBaseInfo)
    {
        comBallItemList.AllButtonElementUnselect();

        textSelectItemDesc.text = string.Format(
                                        "<color=#9700DBFF>{0}</color> - {1}",
                                        oBallItemBaseInfo.strItemName,
                                        oBallItemBaseInfo.strItemDesc);

        // The product ID comes from the clicked item itself, not from the last selection.
        m_comInAppBillingPointer.OnClickPurchaseBuy(oBallItemBaseInfo.strInAppBillingProductID);
    }
}
