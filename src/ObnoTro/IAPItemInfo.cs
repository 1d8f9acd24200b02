/*
 * Describes in-app purchase items, loads their store details through Unity Purchasing, and reads
 * Google Play receipts. Each item is built from raw values (type, index, product id, numeric
 * product type, purchase state) in IAPItemInfoBase, and subclasses add a count, index lists or a
 * free-ball count. ProductInit takes nested lists of items and adds each item's product id to a
 * Unity Purchasing configuration under Google Play. It then starts initialization, and on success
 * copies each product's localized title, description and price into the matching item before
 * calling the result callback. The callback is also called on failure or on empty input, with the
 * items left at their defaults. IAPReceipt unpacks a Product's receipt from three nested JSON
 * layers, and PurchaseUserInfo pairs a numeric user id with an account code.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Purchasing;

namespace ObnoTro
{
    //--------------------------------------------------------------------
    public abstract class IAPItemInfoBase
    {
        /// <summary>
        /// Being private, this constructor forces every subclass through the protected constructor,
        /// so every property gets an initial value.
        /// </summary>
        private IAPItemInfoBase()
        {
        }

        /// <summary>
        /// Raw values are mapped here: nPurchaseState 1 means Available and purchasable, and any
        /// other value means Inactive. productType 0, 1 and 2 map to Consumable, NonConsumable and
        /// Subscription. Any other productType is logged and treated as NonConsumable, so
        /// productType 5 yields NonConsumable.
        /// </summary>
        protected IAPItemInfoBase(IAPItemType itemType, int itemIndex, string productId, int productType, Int16 nPurchaseState)
        {
            nItemType = itemType;
            // An Unknown type only logs a warning; the item is still built and keeps the Unknown
            // type.
            if (itemType == IAPItemType.Unknown)
            {
                FLog.W("unknown item type");
            }
            nItemIndex = itemIndex;
            if (nPurchaseState == 1)
            {
                purchaseState = IAPPurchaseState.Available;
                availableToPurchase = true;
            }
            else
            {
                purchaseState = IAPPurchaseState.Inactive;
                availableToPurchase = false;
            }
            // A null product id is stored as an empty string, so ToString and later lookups by id
            // never receive null.
            strInAppBillingProductID = (productId != null) ? productId : string.Empty;
            switch (productType)
            {
                case 0:
                    nProductType = UnityEngine.Purchasing.ProductType.Consumable;
                    break;
                case 1:
                    nProductType = UnityEngine.Purchasing.ProductType.NonConsumable;
                    break;
                case 2:
                    nProductType = UnityEngine.Purchasing.ProductType.Subscription;
                    break;
                default:
                    FLog.I(String.Format("invalid product type:{0}", productType));
                    nProductType = UnityEngine.Purchasing.ProductType.NonConsumable;
                    break;
            }
            

            // The display fields start empty and the price starts at 9900; these values stay until
            // SetProductInfo or SetInfo replaces them.
            strItemName = string.Empty;
            strItemDesc = string.Empty;
            strPrice = string.Empty;
            nPrice = 9900m;
        }

        public IAPItemType nItemType { get; private set; }
        public int nItemIndex { get; private set; }
        public Boolean availableToPurchase { get; private set; }
        public IAPPurchaseState purchaseState { get; private set; }
        public string strInAppBillingProductID { get; private set; }        
        public UnityEngine.Purchasing.ProductType nProductType { get; private set; }
        public string strItemName { get; private set; }
        public string strItemDesc { get; private set; }
        public string strPrice { get; private set; }
        public Decimal nPrice { get; private set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // The purchase state is printed as its numeric Int16 value next to the availability
            // flag.
            sb.Append(String.Format("availableToPurchase:{0}({1})", availableToPurchase, (Int16)purchaseState)).
                Append(", productID:").Append(strInAppBillingProductID).
                Append(", itemIndex:").Append(nItemIndex).
                Append(", itemType:").Append(nItemType.ToString()).
                Append(", productType:").Append(nProductType.ToString()).
                Append(", localizedItemName:").Append(strItemName).
                Append(", localizedItemDescription:").Append(strItemDesc).
                Append(", localizedPriceString:").Append(strPrice).
                Append(", localizedPrice:").Append(nPrice);

            return sb.ToString();
        }

        /// <summary>
        /// ProductInit.OnInitialized calls this for each item. A null product or null metadata
        /// returns early and keeps the previous values. Each string falls back to its current value
        /// when the metadata string is null, but the price is always overwritten because
        /// localizedPrice is a non-nullable decimal.
        /// </summary>
        public void SetProductInfo(UnityEngine.Purchasing.Product product)
        {
            if (product == null)
            {
                FLog.I("[SetProductInfo]product is null");
                return;
            }

            if (product.metadata == null)
            {
                FLog.I("[SetProductInfo]product metadata is null");
                return;
            }

            ProductMetadata productMD = product.metadata;
            strItemName = productMD.localizedTitle ?? strItemName;
            strItemDesc = productMD.localizedDescription ?? strItemDesc;
            strPrice = productMD.localizedPriceString ?? strPrice;
            nPrice = productMD.localizedPrice;
        }


        /// <summary>
        /// Unlike SetProductInfo, this setter has no null fallback, so null arguments are stored as
        /// they are. The float price is converted to decimal.
        /// </summary>
        public void SetInfo(string prTitle, string prDescription, string prStrPrice, float prPrice)
        {
            strItemName = prTitle;
            strItemDesc = prDescription;
            strPrice = prStrPrice;
            nPrice = (Decimal)prPrice;
        }
    }

    //--------------------------------------------------------------------
    public class IAPItemCountInfo : IAPItemInfoBase
    {
        public IAPItemCountInfo(IAPItemType itemType, int itemIndex, string productId, int productType, Int16 nPurchaseState)
            : base(itemType, itemIndex, productId, productType, nPurchaseState)
        {
            nItemCount = 0;
        }

        /// <summary>
        /// The setter is public, so callers can change the count after construction; it starts at
        /// 0.
        /// </summary>
        public Int16 nItemCount { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(base.ToString());
            sb.Append(", itemCount:").Append(nItemCount);

            return sb.ToString();
        }
    }

    //--------------------------------------------------------------------
    public class IAPItemCCMembershipInfo : IAPItemInfoBase
    {
        /// <summary>
        /// The item type is always Membership here, so callers pass no type.
        /// </summary>
        public IAPItemCCMembershipInfo(int itemIndex, string productId, int productType, Int16 nPurchaseState)
            : base(IAPItemType.Membership, itemIndex, productId, productType, nPurchaseState)
        {
            listCCIndex = new List<Int16>();
            // "KOR" is the default flag, and SetAdditionInfo falls back to the same value when it
            // receives a null flag.
            strFlag = "KOR";
            nFreeBallItemCount = 0;
        }

        public List<Int16> listCCIndex { get; private set; }
        public string strFlag { get; private set; }
        public Int16 nFreeBallItemCount { get; private set; }

        /// <summary>
        /// A null list is logged and the current list is kept, which starts empty. A non-null list
        /// is stored by reference, so later changes the caller makes to that list show up here.
        /// </summary>
        public void SetAdditionInfo(List<Int16> ccIndexList, string flag, Int16 freeBallCount)
        {
            if (ccIndexList == null)
            {
                FLog.I("[IAPItemCCMembershipInfo]cc index list is null");
            }
            else
            {
                listCCIndex = ccIndexList;                
            }

            strFlag = (flag != null) ? flag : "KOR";
            nFreeBallItemCount = freeBallCount;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(base.ToString());
            // The newline makes ToString output span two lines, with the index list on the second.
            sb.Append(", flag:").Append(strFlag).Append(", freeBallCount:").Append(nFreeBallItemCount).Append("\n");
            sb.Append(", ccIndexList(").Append(listCCIndex.Count).Append(")");
            if (listCCIndex.Count > 0)
            {
                sb.Append(":[");
                foreach (Int16 index in listCCIndex)
                {
                    sb.Append(index).Append(",");
                }
                // The trailing comma is removed. This is reached only when the list has at least
                // one element, so a comma is always present: ":[3,7," becomes ":[3,7".
                sb.Remove(sb.Length - 1, 1);
                sb.Append("]");
            }

            return sb.ToString();
        }
    }

    //--------------------------------------------------------------------
    public class IAPItemCCMembershipPackageInfo : IAPItemInfoBase
    {
        /// <summary>
        /// The item type is always MembershipPackage here.
        /// </summary>
        public IAPItemCCMembershipPackageInfo(int itemIndex, string productId, int productType, Int16 nPurchaseState)
            : base(IAPItemType.MembershipPackage, itemIndex, productId, productType, nPurchaseState)
        {
            listMembershipIndex = new List<int>();
            nFreeBallItemCount = 0;
        }

        public List<int> listMembershipIndex { get; private set; }
        public Int16 nFreeBallItemCount { get; private set; }

        /// <summary>
        /// A null list is logged and the current list is kept, which starts empty. A non-null list
        /// is stored by reference, and the free-ball count is always replaced.
        /// </summary>
        public void SetAdditionInfo(List<int> prListMembershipIndex, Int16 freeBallCount)
        {
            if (prListMembershipIndex == null)
            {
                FLog.I("[IAPItemCCMembershipPackageInfo]cc membership index list is null");
            }
            else
            {
                listMembershipIndex = prListMembershipIndex;
            }
            
            nFreeBallItemCount = freeBallCount;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(base.ToString());
            sb.Append(", freeBallCount:").Append(nFreeBallItemCount).Append("\n");
            sb.Append(", ccMembershipIndexList(").Append(listMembershipIndex.Count).Append(")");
            if (listMembershipIndex.Count > 0)
            {
                sb.Append(":[");
                foreach (Int16 itemMembershipIndex in listMembershipIndex)
                {
                    sb.Append(itemMembershipIndex).Append(",");
                }
                // The trailing comma is removed, as in the membership item; the list count check
                // guarantees that at least one comma exists.
                sb.Remove(sb.Length - 1, 1);
                sb.Append("]");
            }

            return sb.ToString();
        }
    }

    //--------------------------------------------------------------------
    public class ProductInit : UnityEngine.Purchasing.IStoreListener
    {
        private int _ackCode;
        /// <summary>
        /// The constructor and both initialization callbacks share this list; OnInitialized fills
        /// its items in place.
        /// </summary>
        private List<List<IAPItemInfoBase>> _listItemInfo;
        /// <summary>
        /// The constructor fills this with every item before initialization starts, and the
        /// callback receives it whatever the outcome.
        /// </summary>
        private IAPItemIdDic _itemIdDic;
        private Action<int, List<List<IAPItemInfoBase>>, IAPItemIdDic> _resultAction;

        /// <summary>
        /// The constructor itself starts store initialization. A null or empty list skips
        /// initialization and calls resultAction at once with that list and an empty id dictionary.
        /// </summary>
        public ProductInit(int ackCode, List<List<IAPItemInfoBase>> listItemInfo, 
            Action<int/*ackCode*/, List<List<IAPItemInfoBase>>, IAPItemIdDic> resultAction)
        {
            _ackCode = ackCode;
            _listItemInfo = listItemInfo;
            _itemIdDic = new IAPItemIdDic();
            _resultAction = resultAction;
            if(_listItemInfo == null || _listItemInfo.Count == 0)
            {
                FLog.E("[ProductInit]item info list is empty");
                if (_resultAction != null)
                {
                    _resultAction(_ackCode, _listItemInfo, _itemIdDic);
                }
                return;
            }

            //아이템 당 initialize() 1회만 호출되도록 한다.
            //(만약 같은 상품에 대해 initialize()를 여러번 호출하면 구글 구매 서버 응답 시간 초과로 정상적인 진행이 불가능하다)
            var module = StandardPurchasingModule.Instance();
            // The builder collects every product from every inner list, so
            // UnityPurchasing.Initialize runs only once for all of them.
            var builder = ConfigurationBuilder.Instance(module);
            
            foreach (var iapInfo in _listItemInfo)
            {
                foreach (var iap in iapInfo)
                {
                    var productId = iap.strInAppBillingProductID;
                    var productType = iap.nProductType;

                    //추후 처리 결과에 이용되므로 puchase processing이 여러번 일어나도 상관없음
                    _itemIdDic.Add(iap);

                    // The IDs entry maps the Google Play store name to the same product id.
                    builder.AddProduct(productId, productType,
                        new IDs() { { productId, GooglePlay.Name } });
                    
                }
            }

            // Initialize registers this object as the listener. The result arrives later through
            // OnInitialized or OnInitializeFailed, and each of them calls resultAction once.
            UnityPurchasing.Initialize(this, builder);
        }

        /// <summary>
        /// Each item is looked up by its product id in the controller's product collection. An id
        /// the store did not return gives a null product, which SetProductInfo logs and skips,
        /// leaving that item at its defaults.
        /// </summary>
        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            foreach (var iapInfo in _listItemInfo)
            {
                foreach (var iap in iapInfo)
                {
                    var productId = iap.strInAppBillingProductID;
                    var product = controller.products.WithID(productId);
                    iap.SetProductInfo(product);
                }
            }


            if (_resultAction != null)
            {
                _resultAction(_ackCode, _listItemInfo, _itemIdDic);
            }
        }

        /// <summary>
        /// The failure reason is not logged or passed on. The callback receives the same arguments
        /// as on success, with display fields left at their defaults.
        /// </summary>
        public void OnInitializeFailed(InitializationFailureReason error)
        {
            FLog.E("[ProductInit]item info initializing is fail.");
            if (_resultAction != null)
            {
                _resultAction(_ackCode, _listItemInfo, _itemIdDic);
            }
        }

        public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
        {
        }

        /// <summary>
        /// Returning Pending leaves any purchase delivered to this listener uncompleted; this class
        /// handles only initialization.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {
            return PurchaseProcessingResult.Pending;
        }
    }

    //--------------------------------------------------------------------
    public class IAPReceipt
    {
        /// <summary>
        /// This becomes true only after all three JSON layers parse and every field is read.
        /// </summary>
        Boolean _isValid;
        Product _product;
        string _store;
        string _transactionId;        
        string _orderId;
        string _packageName;
        string _productId;
        Int64 _purchaseTime;
        Int32 _purchaseState;
        string _developerPayload;
        string _purchaseToken;
        string _signature;

        /// <summary>
        /// The receipt is read in three layers: the outer JSON holds Store, TransactionID and
        /// Payload; Payload is JSON holding "json" and "signature"; "json" holds the purchase data.
        /// An early return leaves _isValid false, but any fields already read stay set.
        /// </summary>
        public IAPReceipt(Product product)
        {
            string receiptString = product.receipt;
            if (String.IsNullOrEmpty(receiptString))
            {
                return;
            }                

            try
            {
                var receiptJson = LitJson.JsonMapper.ToObject(receiptString);
                _store = JsonDataUtil.GetString(receiptJson, "Store");
                _transactionId = JsonDataUtil.GetString(receiptJson, "TransactionID");

                string payload = JsonDataUtil.GetString(receiptJson, "Payload");
                if (String.IsNullOrEmpty(payload))
                {
                    return;
                }
                    
                // Payload is itself a JSON string, so it is parsed a second time.
                receiptJson = LitJson.JsonMapper.ToObject(payload);
                string jsonString = JsonDataUtil.GetString(receiptJson, "json");
                _signature = JsonDataUtil.GetString(receiptJson, "signature");
                // The signature has already been read before this check, so it can be set even
                // when the receipt ends up invalid.
                if (String.IsNullOrEmpty(jsonString))
                {
                    return;
                }

                var json = LitJson.JsonMapper.ToObject(jsonString);
                _purchaseToken = JsonDataUtil.GetString(json, "purchaseToken");
                string key = "orderId";
                // When "orderId" is absent, the purchase token is used as the order id, so
                // OrderId() still returns a value.
                if (json.Keys.Contains(key))
                {
                    _orderId = JsonDataUtil.GetString(json, key);
                }
                else
                {
                    _orderId = _purchaseToken;
                }
                _packageName = JsonDataUtil.GetString(json, "packageName");
                _productId = JsonDataUtil.GetString(json, "productId");
                _purchaseTime = JsonDataUtil.GetLong(json, "purchaseTime");
                _purchaseState = JsonDataUtil.GetInt(json, "purchaseState");
                _developerPayload = JsonDataUtil.GetString(json, "developerPayload");
                // The product is stored only on full success, so Product() returns null for an
                // invalid receipt.
                _product = product;
                _isValid = true;
            }
            catch (Exception ex)
            {
                // A parse error is logged only by its message; the object stays invalid, with
                // whatever fields were read before the error.
                Debug.Log(ex.Message);
            }
        }

        public Boolean IsValid()
        {
            return _isValid;
        }

        public Product Product()
        {
            return _product;
        }

        public string Store()
        {
            return _store;
        }

        public string TransactionId()
        {
            return _transactionId;
        }

        public string OrderId()
        {
            return _orderId;
        }

        public string PackageName()
        {
            return _packageName;
        }

        public string ProductId()
        {
            return _productId;
        }

        public Int64 PurchaseTime()
        {
            return _purchaseTime;
        }

        public Int32 PurchaseState()
        {
            return _purchaseState;
        }

        public string DeveloperPalyload()
        {
            return _developerPayload;
        }

        public string PurchaseToken()
        {
            return _purchaseToken;
        }

        public string Signature()
        {
            return _signature;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("PackageName:").Append(_packageName).Append("\n");
            sb.Append("ProductId:").Append(_productId).Append("\n");            
            sb.Append("OrderId:").Append(_orderId).Append("\n");
            sb.Append("PurchaseToken:").Append(_purchaseToken).Append("\n");            
            sb.Append("DeveloperPalyload:").Append(_developerPayload).Append("\n");

            // Purchase states 0, 1 and 2 print as purchased, cancel and refund; any other value
            // prints as unknown.
            string purchaseState = "unknown";
            if (_purchaseState == 0)
            {
                purchaseState = "purchased";
            }
            else if (_purchaseState == 1)
            {
                purchaseState = "cancel";
            }
            else if (_purchaseState == 2)
            {
                purchaseState = "refund";
            }
            sb.Append("PurchaseState:").Append(purchaseState).Append("\n");

            // purchaseTime is read as milliseconds since the Unix epoch in UTC, added to the
            // epoch, and shown in the device's local time zone.
            long timeMills = _purchaseTime;
            DateTime dtFrom = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            TimeSpan toNow = TimeSpan.FromMilliseconds((double)timeMills);
            DateTime dt = dtFrom.Add(toNow).ToLocalTime();
            sb.Append("PurchaseTime:").Append(dt).Append("\n");
            sb.Append("TransactionId:").Append(_transactionId).Append("\n");
            sb.Append("Signature:").Append(_signature);

            return sb.ToString();
        }
    }

    //--------------------------------------------------------------------
    public class PurchaseUserInfo
    {
        /// <summary>
        /// Without an account code, the account code is an empty string.
        /// </summary>
        public PurchaseUserInfo(UInt64 userGuid)
        {
            Guid = userGuid;
            AccountCode = string.Empty;
        }

        public PurchaseUserInfo(UInt64 userGuid, string userAccountCode)
        {
            Guid = userGuid;
            // A null account code is stored as an empty string, so AccountCode is never null.
            AccountCode = (userAccountCode != null) ? userAccountCode : string.Empty;
        }

        public UInt64 Guid { get; private set; }
        public string AccountCode { get; private set; }
    }
}
