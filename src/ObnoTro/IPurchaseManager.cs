/*
 * Declares the payment back ends, the purchase manager's state steps, and the result codes
 * returned from initialization and from a purchase attempt.
 */
using UnityEngine;

namespace ObnoTro
{
    /// <summary>
    /// Each method is a distinct bit, 1 and 2.
    /// </summary>
    public enum PURCHASE_METHOD
    {
        GOOGLE_PLAY = 0x00000001,
        INIPAY_CHINA = 0x00000002
    }

    /// <summary>
    /// Values run from 0 to 5 in declaration order, with Idle as the default.
    /// </summary>
    public enum PurchaseManagerState
    {
        Idle = 0,
        InitWait = 1,
        InitPendingWait = 2,
        InitPending = 3,
        Wait = 4,
        Purchasing = 5,
    };

    /// <summary>
    /// Success is the first member and therefore 0, the default value; every other member is a
    /// failure.
    /// </summary>
    public enum PurchaseManagerInitResult
    {
        Success,                        // success
        FailUnknown,
        FailServerDisconnected,
        FailInvalidState,
        FailInitProductIdEmpty,

        FailInvalidProductIds,
        FailPurchasingUnavailable,
        FailNoProductsAvailable,

        FailAppNotKnown,
        FailNotSupportPurchaseMethod,
        FailInvalidPurchaseMethod,
        FailEmptyUserInfo,
        FailEmptyPayUrl,
    };

    /// <summary>
    /// Success is 1 and failures start at 100, so the default value 0 matches no member; failure
    /// codes 100 through 132 each appear exactly once though listed out of order, and Next is 133,
    /// one above the largest.
    /// </summary>
    public enum PurchaseManagerPurchaseResult
    {
        Success = 1,
        FailUnknown = 100,
        FailNotInit = 101,
        FailCurrentPurchasing = 102,
        FailInvalidState = 103,
        FailPurchasingStart = 104,
        FailPurchasingUnavailable = 105,
        FailExistingPurchasePending = 106,
        FailProductUnavailable = 107,
        FailSignatureInvalid = 108,
        FailUserCancelled = 109,
        FailPaymentDeclined = 110,
        FailListenerUnknown = 111,
        FailInvalidProductId = 112,
        FailResultDataNull = 126,

        FailClientRequestPayload = 113,
        FailClientRequestPayloadHoldingItem = 114,
        FailClientRequestReceiptOthers = 115,
        FailClientRequestReceiptCancel = 116,
        FailClientRequestReceiptRefund = 117,
        FailClientRequestReceiptPayload = 118,
        FailClientRequestReceiptVerify = 119,
        FailClientRequestReceiptUserDiff = 120,
        FailClientRequestReceiptItemDiff = 121,
        FailClientRequestReceiptReturnData = 125,
        FailClientRequestTimeout = 122,
        FailClientNonconsumePurchase = 123,

        FailInvalidReceipt = 124,
        FailInvalidUser = 127,

        FailINIpayInvalidIntent = 128,
        FailINIpayPostParamEncoding = 129,
        FailINIpayPurchase = 130,
        FailINIpayPurchaseResult = 131,

        FailNotSupportPlatform = 132,
        

        Next = 133,
    };
}
