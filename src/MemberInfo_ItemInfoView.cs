/*
 * Drives the item panel of the member-info screen. Each frame it copies the ball count held by
 * ItemManager into an input field. A buy request either moves to the BuyItem scene or, when
 * ItemManager refuses purchases, shows a box explaining why. Coupon registration sends the cleaned
 * coupon number through ClientPacketHelper, and the reply callback grants the returned items to
 * ItemManager before showing a result box, so a later frame's refresh picks up the new ball count.
 * All visible text comes from StringTable entries.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

using com.kleberswf.lib.core;

using ObnoTro;
using SyteLor;
using DefaultCollections;
using UnityEngine.SceneManagement;

public class MemberInfo_ItemInfoView : MonoBehaviour
{
    /// <summary>
    /// Shows the ball count; SetMemberItemInfo rewrites it every frame, so anything typed into it
    /// does not stay.
    /// </summary>
    public InputField m_strItemBall;

    public Text textCouponRegistrationTitle;
    public Text textCouponRegistrationStatic;
    public Text textCouponRegistrationButtonText;
    public InputField inputCouponNumber;
    /// <summary>
    /// Wait message, visible from the moment a coupon request is sent until its reply callback
    /// runs; Awake hides it so the panel opens without it.
    /// </summary>
    public GameObject comCouponRegistrationWaitMsg;
    public Text textCouponRegistrationWaitMsg;

    void Awake()
    {
        SetText();
        comCouponRegistrationWaitMsg.SetActive(false);
    }

    /// <summary>
    /// Fills the four coupon-area labels from StringTable. The wait text is set here even though
    /// its object is hidden, so it already reads correctly when shown.
    /// </summary>
    void SetText()
    {
        textCouponRegistrationTitle.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(473);
        textCouponRegistrationStatic.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(474);
        textCouponRegistrationButtonText.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(475);
        textCouponRegistrationWaitMsg.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(521);
    }

    // Update is called once per frame
    void Update()
    {
        // Polling keeps the field in step with ItemManager, including balls granted by the coupon
        // callback, without any change notification.
        SetMemberItemInfo();
    }
    
    public void SetMemberItemInfo()
    {
        // Counts of zero or below take the else branch, because the "#,###" pattern has no
        // required digit and would render zero as an empty string.
        if(SingletonMonoBehaviour<ItemManager>.Instance.GetBallItemCount() > 0)
        {
            // Group separators follow the current culture, e.g. 12345 becomes "12,345" under an
            // English culture.
            m_strItemBall.text = string.Format("{0:#,###}", SingletonMonoBehaviour<ItemManager>.Instance.GetBallItemCount());
        }
        else
        {
            m_strItemBall.text = string.Format("{0}", "0");
        }
    }
    
    /// <summary>
    /// Handler for a buy button; nBuyItemKind is not checked here and is passed on unchanged.
    /// </summary>
    public void Click_BuyItem(int nBuyItemKind)
    {
        bool bPossibleBuyItem = SingletonMonoBehaviour<ItemManager>.Instance.IsPossibleBuyItem();
        // When ItemManager refuses purchases, an information box is shown whose last line appends
        // the purchase initialisation result code, and the method returns without changing scene.
        if(false == bPossibleBuyItem)
        {
            GameObject comMessageBoxParent = GameObject.Find("Canvas");
            GameObject comMessageBox = GameObject.Instantiate(SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject());
            MessageBox clsMessageBox = comMessageBox.GetComponent<MessageBox>();
            // Without a MessageBox component nothing is shown, yet the method still returns below.
            if( null != clsMessageBox )
            {
                clsMessageBox.transform.SetParent(comMessageBoxParent.transform);
                // SetParent keeps the world pose by default, so local position and scale are reset
                // afterwards to centre the box under the canvas and undo any scale compensation.
                clsMessageBox.transform.localPosition = Vector3.zero;
                clsMessageBox.transform.localScale = Vector3.one;
                string strInfoString = string.Format("{0}\r\n" + "{1}\r\n\r\n{2} {3}",
                                                     SingletonMonoBehaviour<StringTable>.Instance.GetString(276),
                                                     SingletonMonoBehaviour<StringTable>.Instance.GetString(277),
                                                     SingletonMonoBehaviour<StringTable>.Instance.GetString(278),
                                                     SingletonMonoBehaviour<ItemManager>.Instance.GetInitPurchaseResultCode());
                clsMessageBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_INFORMATION, MessageBox.BUTTON_TYPE.BT_OK,
                            SingletonMonoBehaviour<StringTable>.Instance.GetString(279), strInfoString,
                            SingletonMonoBehaviour<StringTable>.Instance.GetString(284), string.Empty, string.Empty,
                            null, null, null, TextAnchor.MiddleCenter);
            }
            return;
        }

        // The chosen kind is stored in PlayerPrefs under "BuyItemKind" because PlayerPrefs
        // outlives the scene change that follows, while this component's fields do not.
        PlayerPrefs.SetInt("BuyItemKind", nBuyItemKind);
        SceneManager.LoadScene("BuyItem");
    }
    
    /// <summary>
    /// Sends the entered coupon to the server and reports the reply in a message box; the reply
    /// arrives later through the callback, not before this method returns.
    /// </summary>
    public void Click_RegistrationCoupon()
    {
        // The wait message stays visible until the callback below hides it, whatever the answer
        // code.
        comCouponRegistrationWaitMsg.SetActive(true);
        // Hyphens and spaces are stripped, e.g. "AB12-CD34 EF56" becomes "AB12CD34EF56"; other
        // characters, including other whitespace, are sent as typed.
        string strRegCouponNum = inputCouponNumber.text.Replace("-", string.Empty);
        strRegCouponNum = strRegCouponNum.Replace(" ", string.Empty);
        // This flag is always true here and is passed through to the request as is.
        bool bPossibleBuyItem = true;
        // The lambda runs when the answer comes back. It receives an answer code, a user id it
        // never reads, and item info that only the code 1 branch reads.
        SingletonMonoBehaviour<ClientPacketHelper>.Instance.RequestRegisterCoupon(SingletonMonoBehaviour<ItemManager>.Instance.GetMemberGUID(),
                                                                strRegCouponNum, bPossibleBuyItem, (nAckCode, nUserGuid, itemInfo) => {
            // Input is cleared and the wait message hidden before any branching, so every answer
            // code, including codes no branch handles, leaves the form reset.
            inputCouponNumber.text = string.Empty;
            comCouponRegistrationWaitMsg.SetActive(false);
            GameObject comMessageBoxParent = GameObject.Find("Canvas");

            // Codes 0, 26 and 30 each show the common first line from entry 523 with a
            // code-specific second line, then return early; the three blocks differ only in that
            // second string.
            if(0 == nAckCode)
            {
                GameObject comMessageBox = GameObject.Instantiate(SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject());
                MessageBox clsMessageBox = comMessageBox.GetComponent<MessageBox>();
                if( null != clsMessageBox )
                {
                    clsMessageBox.transform.SetParent(comMessageBoxParent.transform);
                    clsMessageBox.transform.localPosition = Vector3.zero;
                    clsMessageBox.transform.localScale = Vector3.one;
                    string strInfoString = string.Format("{0}\r\n" + "{1}",
                                                         SingletonMonoBehaviour<StringTable>.Instance.GetString(523),
                                                         SingletonMonoBehaviour<StringTable>.Instance.GetString(524));
                    clsMessageBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_NO_HOLE_TICKET_ITEM, MessageBox.BUTTON_TYPE.BT_OK,
                                SingletonMonoBehaviour<StringTable>.Instance.GetString(473), strInfoString,
                                SingletonMonoBehaviour<StringTable>.Instance.GetString(284), string.Empty, string.Empty,
                                null, null, null, TextAnchor.MiddleCenter);
                }
                return;
            }

            if(26 == nAckCode)
            {
                GameObject comMessageBox = GameObject.Instantiate(SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject());
                MessageBox clsMessageBox = comMessageBox.GetComponent<MessageBox>();
                if( null != clsMessageBox )
                {
                    clsMessageBox.transform.SetParent(comMessageBoxParent.transform);
                    clsMessageBox.transform.localPosition = Vector3.zero;
                    clsMessageBox.transform.localScale = Vector3.one;
                    string strInfoString = string.Format("{0}\r\n" + "{1}",
                                                         SingletonMonoBehaviour<StringTable>.Instance.GetString(523),
                                                         SingletonMonoBehaviour<StringTable>.Instance.GetString(527));
                    clsMessageBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_NO_HOLE_TICKET_ITEM, MessageBox.BUTTON_TYPE.BT_OK,
                                SingletonMonoBehaviour<StringTable>.Instance.GetString(473), strInfoString,
                                SingletonMonoBehaviour<StringTable>.Instance.GetString(284), string.Empty, string.Empty,
                                null, null, null, TextAnchor.MiddleCenter);
                }
                return;
            }

            if(30 == nAckCode)
            {
                GameObject comMessageBox = GameObject.Instantiate(SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject());
                MessageBox clsMessageBox = comMessageBox.GetComponent<MessageBox>();
                if( null != clsMessageBox )
                {
                    clsMessageBox.transform.SetParent(comMessageBoxParent.transform);
                    clsMessageBox.transform.localPosition = Vector3.zero;
                    clsMessageBox.transform.localScale = Vector3.one;
                    string strInfoString = string.Format("{0}\r\n" + "{1}",
                                                         SingletonMonoBehaviour<StringTable>.Instance.GetString(523),
                                                         SingletonMonoBehaviour<StringTable>.Instance.GetString(525));
                    clsMessageBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_NO_HOLE_TICKET_ITEM, MessageBox.BUTTON_TYPE.BT_OK,
                                SingletonMonoBehaviour<StringTable>.Instance.GetString(473), strInfoString,
                                SingletonMonoBehaviour<StringTable>.Instance.GetString(284), string.Empty, string.Empty,
                                null, null, null, TextAnchor.MiddleCenter);
                }
                return;
            }

            // 쿠폰 아이템 등록 성공
            if(1 == nAckCode)
            {
                // The icon defaults to the ticket icon and keeps it for item types none of the
                // branches below handle; such types grant nothing but still get the success box.
                MessageBox.ICON_TYPE eMessageboxIconType = MessageBox.ICON_TYPE.IT_NO_HOLE_TICKET_ITEM;
                string strDebugItemInfo = string.Empty;
                // Ball items: the count is narrowed to ushort before it is added, and only this
                // branch fills the debug text.
                if(IAPItemType.Ball == itemInfo.GetItemType())
                {
                    eMessageboxIconType = MessageBox.ICON_TYPE.IT_NO_BALL_ITEM;
                    IAPUserItemCount CountItemInfo = (IAPUserItemCount)itemInfo;

                    strDebugItemInfo = "쿠폰 아이템: ball(" + CountItemInfo.GetItemCount() + ")";
                    SingletonMonoBehaviour<ItemManager>.Instance.AddBallItem((ushort)CountItemInfo.GetItemCount());
                }
                else if(IAPItemType.Membership == itemInfo.GetItemType())
                {
                    // Membership items also carry a ball count that is added, and their item id is
                    // registered as a held membership; ArrangeHaveCCList runs after the add so the
                    // held list includes it.
                    eMessageboxIconType = MessageBox.ICON_TYPE.IT_NO_CC_MEMBERSHIP;
                    IAPUserItemCount CountInfo = (IAPUserItemCount)itemInfo;
                    SingletonMonoBehaviour<ItemManager>.Instance.AddBallItem((ushort)CountInfo.GetItemCount());
                    
                    int nCCMembershipIndex = itemInfo.GetItemId();
                    SingletonMonoBehaviour<ItemManager>.Instance.AddCCMembership(nCCMembershipIndex);
                    SingletonMonoBehaviour<ItemManager>.Instance.ArrangeHaveCCList();
                }
                else if(IAPItemType.MembershipPackage == itemInfo.GetItemType())
                {
                    // Package items are cast to the index-list type. Their ball count is added,
                    // then every index in the list is registered in order, and the held list is
                    // re-arranged once after the loop rather than once per entry.
                    IAPUserItemIndexListAndCount PackageItemInfo = (IAPUserItemIndexListAndCount)itemInfo;

                    eMessageboxIconType = MessageBox.ICON_TYPE.IT_NO_PACKAGE_ITEM;
                    SingletonMonoBehaviour<ItemManager>.Instance.AddBallItem((ushort)PackageItemInfo.GetItemCount());
                    List<int> ItemIndexList = PackageItemInfo.GetIndexList();
                    int i;
                    for(i=0; i<ItemIndexList.Count; i++)
                    {
                        SingletonMonoBehaviour<ItemManager>.Instance.AddCCMembership(ItemIndexList[i]);
                    }
                    SingletonMonoBehaviour<ItemManager>.Instance.ArrangeHaveCCList();
                }

                GameObject comMessageBox = GameObject.Instantiate(SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject());
                MessageBox clsMessageBox = comMessageBox.GetComponent<MessageBox>();
                if( null != clsMessageBox )
                {
                    clsMessageBox.transform.SetParent(comMessageBoxParent.transform);
                    clsMessageBox.transform.localPosition = Vector3.zero;
                    clsMessageBox.transform.localScale = Vector3.one;
                    clsMessageBox.ShowMessageBox(eMessageboxIconType, MessageBox.BUTTON_TYPE.BT_OK,
                                SingletonMonoBehaviour<StringTable>.Instance.GetString(473),
                                SingletonMonoBehaviour<StringTable>.Instance.GetString(528),
                                SingletonMonoBehaviour<StringTable>.Instance.GetString(284), string.Empty, string.Empty,
                                null, null, null, TextAnchor.MiddleCenter);
                }
                // Logged after the box is created; for any type other than Ball the logged text is
                // empty.
                SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog(strDebugItemInfo);
            }

            else if (31 == nAckCode)
            {
                // Codes 31 and 32 build the same kind of box as the early-return codes but need no
                // return, since nothing follows this chain; codes not listed anywhere get no box
                // at all.
                GameObject comMessageBox = GameObject.Instantiate(SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject());
                MessageBox clsMessageBox = comMessageBox.GetComponent<MessageBox>();
                if( null != clsMessageBox )
                {
                    clsMessageBox.transform.SetParent(comMessageBoxParent.transform);
                    clsMessageBox.transform.localPosition = Vector3.zero;
                    clsMessageBox.transform.localScale = Vector3.one;
                    string strInfoString = string.Format("{0}\r\n" + "{1}",
                                                         SingletonMonoBehaviour<StringTable>.Instance.GetString(523),
                                                         SingletonMonoBehaviour<StringTable>.Instance.GetString(529));
                    clsMessageBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_NO_HOLE_TICKET_ITEM, MessageBox.BUTTON_TYPE.BT_OK,
                                SingletonMonoBehaviour<StringTable>.Instance.GetString(473), strInfoString,
                                SingletonMonoBehaviour<StringTable>.Instance.GetString(284), string.Empty, string.Empty,
                                null, null, null, TextAnchor.MiddleCenter);
                }
            }

            else if (32 == nAckCode)
            {
                GameObject comMessageBox = GameObject.Instantiate(SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject());
                MessageBox clsMessageBox = comMessageBox.GetComponent<MessageBox>();
                if( null != clsMessageBox )
                {
                    clsMessageBox.transform.SetParent(comMessageBoxParent.transform);
                    clsMessageBox.transform.localPosition = Vector3.zero;
                    clsMessageBox.transform.localScale = Vector3.one;
                    string strInfoString = string.Format("{0}\r\n" + "{1}",
                                                         SingletonMonoBehaviour<StringTable>.Instance.GetString(523),
                                                         SingletonMonoBehaviour<StringTable>.Instance.GetString(530));
                    clsMessageBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_NO_HOLE_TICKET_ITEM, MessageBox.BUTTON_TYPE.BT_OK,
                                SingletonMonoBehaviour<StringTable>.Instance.GetString(473), strInfoString,
                                SingletonMonoBehaviour<StringTable>.Instance.GetString(284), string.Empty, string.Empty,
                                null, null, null, TextAnchor.MiddleCenter);
                }
            }
        });
    }
}
