using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using com.kleberswf.lib.core;
using FenneRio;
using ObnoTro;

namespace ObnoTro
{
    public class PurchaseManager : SingletonMonoBehaviour<PurchaseManager> , IStoreListener
    {
        public delegate void PurchaseManagerLogDelegate(string log);
        
        private string _lastInipayStatus;
        
        
        private static readonly bool RUN_RESTORE_PURCHASE =
        #if RELEASE || LINE
            false;
        #else
            false;
        #endif
        
        private List<IAPReceipt> _initPendingProductList = new List<IAPReceipt>();
        private PurchaseManagerPurchaseResult _tempResult = PurchaseManagerPurchaseResult.FailClientRequestReceiptOthers;
        private IAPUserItemBase _tempBuyItem = null;
        
        
        private IStoreController _storeController;
        private IExtensionProvider _extensionProvider;
        
        private IAPReceipt _currReceipt = null;
        
        
        private PurchaseManagerLogDelegate _logDelegate = null;
        
        
        private PurchaseManagerState _state = PurchaseManagerState.Idle;
        private PurchaseUserInfo _loginUserInfo = null;
        private IAPItemIdDic _itemIdDic = null;
        private Action<PurchaseManagerInitResult, string> _initCallback = null;
        
        private PURCHASE_METHOD _purchaseMethod;
        
        private Action<PurchaseManagerPurchaseResult, string, IAPUserItemBase> _purchaseCallback = null;
        private string _currProductId = null;
        private IAPItemId _currItemId = null;
        
        private ulong _currRequestId = 0;
        
        
        
        
        public static string s_payUrl = null;
        public string GetInipayResultStatus()
        {
            return _lastInipayStatus;
        }
        private bool IsInitializedForINIpay()
        {
            bool result = false;
            
            if (_loginUserInfo == null || 
                string.IsNullOrEmpty(_loginUserInfo.AccountCode) == true)
            {
                DisplayLog(FLog.Level.Debug, "purchasing is not initialized.(login user account code empty)");
                return result;
            }
            
            return (result == false);
        }
        private void InitForINIpay()
        {
            if (string.IsNullOrEmpty(s_payUrl) == true)
            {
                DidFinishInitialize(PurchaseManagerInitResult.FailEmptyPayUrl);
                return;
            }
            
            if (string.IsNullOrEmpty(_loginUserInfo.AccountCode) == true)
            {
                DidFinishInitialize(PurchaseManagerInitResult.FailEmptyUserInfo);
                return;
            }
            
            DefaultAndroidPlugin.Instance.UtoaInipSetPayUrl(s_payUrl);
            
            DidFinishInitialize (PurchaseManagerInitResult.Success);
        }
        
        
        private void ReleaseForINIpay()
        {
            if (_purchaseMethod != PURCHASE_METHOD.INIPAY_CHINA)
                return;
            
            _lastInipayStatus = null;
        }
        
        private void PurchaseProdctInInipay(string payload)
        {
            _lastInipayStatus = null;
            int aItemTypeInt = (int)_currItemId.GetItemType();
            string userAc = _loginUserInfo.AccountCode;
            DefaultAndroidPlugin.Instance.UtoaInipStartPurchase(userAc, aItemTypeInt, _currProductId, payload, InipPurchaseCallback);
        }
        private void InipPurchaseCallback(int resultCode, string resultDescription, string inipayResultStatus, string tid, string payload)
        {
            FLog.I (resultDescription);
            
            PurchaseManagerPurchaseResult pmPurchaseResult;
            switch (resultCode)
            {
                case 1:
                {
                    pmPurchaseResult = PurchaseManagerPurchaseResult.Success;
                    break;
                }
                case -3:
                {
                    pmPurchaseResult = PurchaseManagerPurchaseResult.FailUserCancelled;
                    break;
                }
                case -5:
                {
                    pmPurchaseResult = PurchaseManagerPurchaseResult.FailInvalidProductId;
                    break;
                }
                case -7:
                {
                    pmPurchaseResult = PurchaseManagerPurchaseResult.FailResultDataNull;
                    break;
                }
                case -1:
                {
                    pmPurchaseResult = PurchaseManagerPurchaseResult.FailINIpayInvalidIntent;
                    break;
                }
                case -2:
                {
                    pmPurchaseResult = PurchaseManagerPurchaseResult.FailINIpayPostParamEncoding;
                    break;
                }
                case -4:
                {
                    pmPurchaseResult = PurchaseManagerPurchaseResult.FailInvalidUser;
                    break;
                }
                case -6:
                {
                    FLog.W ("purchase result(status): " + inipayResultStatus);
                    pmPurchaseResult = PurchaseManagerPurchaseResult.FailINIpayPurchase;
                    _lastInipayStatus = inipayResultStatus;
                    break;
                }
                case -10000:
                {
                    pmPurchaseResult = PurchaseManagerPurchaseResult.FailINIpayPurchaseResult;
                    break;
                }
                case -10001:
                {
                    pmPurchaseResult = PurchaseManagerPurchaseResult.FailNotSupportPlatform;
                    break;
                }
                default:
                {
                    pmPurchaseResult = PurchaseManagerPurchaseResult.FailUnknown;
                    break;
                }
            }
            
            if (pmPurchaseResult != PurchaseManagerPurchaseResult.Success)
            {
                DidFinishPurchase(pmPurchaseResult, null);
            }
            else
            {
                RequestVerifyAndProvideItem (tid, payload);
            }
        }
        private void RequestVerifyAndProvideItem(string tid, string payload)
        {
            _currProductId = _currItemId.GetProductId();
            
            switch (_currItemId.GetItemType())
            {
                case IAPItemType.Ball:
                case IAPItemType.Ticket9Hole:
                case IAPItemType.Ticket18Hole:
                {
                    RequestVerifyBallForIniPay(tid, payload);
                    break;
                }
                
                case IAPItemType.Membership:
                {
                    RequestVerifyMembershipForIniPay(tid, payload);
                    break;
                }
                
                case IAPItemType.MembershipPackage:
                {
                    RequestVerifyMembershipPackageForIniPay(tid, payload);
                    break;
                }
                
                default:
                {
                    DisplayLog(FLog.Level.Warn, "unknown item type");
                    break;
                }
            }
        }
        private void RequestVerifyBallForIniPay(string tid, string payload)
        {
            DisplayTempLog("RequestVerifyBallForIniPay");
            ulong G = _loginUserInfo.Guid;
            _currRequestId = ClientPacketHelper.Instance.RequestChinaBuyItemInfo(G, _currItemId.GetServerItemId(), tid, payload, delegate (int resultCode, ulong userGUID, PacketUserItem item) {
                IAPUserItemCount buyItem = null;
                if (item != null)
                {
                    IAPItemId itemId = _itemIdDic.GetItemId(_currProductId);
                    if (itemId != null)
                    {
                        buyItem = new IAPUserItemCount(item, itemId.GetServerItemId());
                    }
                }
                
                ResponseRegisterRecieptInPurchasing(resultCode, buyItem);
            });
        }
        private void RequestVerifyMembershipForIniPay(string tid, string payload)
        {
            DisplayTempLog("RequestItemBuyInfoToGUID");
            ulong G = _loginUserInfo.Guid;
            _currRequestId = ClientPacketHelper.Instance.RequestChinaBuyMembershipInfo(G, _currItemId.GetServerItemId(), tid, payload, delegate (int resultCode, ulong userGUID, int nMembershipIndex, int nFreeBallCount) {
                IAPUserItemCount buyItem = null;
                if (nMembershipIndex >= 0)
                {
                    buyItem = new IAPUserItemCount(IAPItemType.Membership, nMembershipIndex, nFreeBallCount);
                }
                
                ResponseRegisterRecieptInPurchasing(resultCode, buyItem);
            });
        }
        private void RequestVerifyMembershipPackageForIniPay(string tid, string payload)
        {
            DisplayTempLog("RequestVerifyMembershipPackageForIniPay");
            ulong G = _loginUserInfo.Guid;
            _currRequestId = ClientPacketHelper.Instance.RequestChinaBuyPackageInfo(G, _currItemId.GetServerItemId(), tid, payload, delegate (int resultCode, ulong userGUID, IAPUserItemIndexListAndCount buyItem) {
                ResponseRegisterRecieptInPurchasing(resultCode, buyItem);
            });
        }
        


        private bool IsInitializedForPlayStore()
        {
            bool result = false;
            
            if (_storeController == null)
            {
                DisplayLog(FLog.Level.Debug, "purchasing is not initialized.(controller is empty)");
                return result;
            }
            
            if (_extensionProvider == null)
            {
                DisplayLog(FLog.Level.Debug, "purchasing is not initialized.(provider is empty)");
                return result;
            }
            
            return (result == false);
        }
        private void InitForPlayStore()
        {
            if (_purchaseMethod != PURCHASE_METHOD.GOOGLE_PLAY)
            {
                DidFinishInitialize(PurchaseManagerInitResult.FailInvalidPurchaseMethod);
                return;
            }
            
            var module = StandardPurchasingModule.Instance ();
            var cb = ConfigurationBuilder.Instance (module);
            foreach (IAPItemId itemId in _itemIdDic.ItemIds)
            {
                string productId = itemId.GetProductId ();
                ProductType productType = itemId.GetProductType ();
                cb.AddProduct (productId, productType, new IDs () {
                    { productId, GooglePlay.Name }
                });
            }
            UnityPurchasing.Initialize (this, cb);
        }
        private void ReleaseForPlayStore()
        {
            if (_purchaseMethod != PURCHASE_METHOD.GOOGLE_PLAY)
                return;
            
            _storeController = null;
            _extensionProvider = null;
            _initPendingProductList.Clear();
            
            _currReceipt = null;
            _tempResult = PurchaseManagerPurchaseResult.FailClientRequestReceiptOthers;
            _tempBuyItem = null;
        }
        private void DidFinishInitializeForPlayStore(PurchaseManagerInitResult result)
        {
            _initPendingProductList.Clear();
            _currReceipt = null;
            
            DidFinishInitialize(result);
        }
        private IEnumerator CR_InitWait()
        {
            yield return new WaitForSeconds(2.0f);
            
            if (_state == PurchaseManagerState.InitWait)
            {
                DidFinishInitializeForPlayStore(PurchaseManagerInitResult.Success);
            }
            
            yield return null;
        }
        
        private IEnumerator CR_InitPendingWait()
        {
            yield return new WaitForSeconds(2.0f);
            if (_initPendingProductList.Count > 0)
            {
                SetState(PurchaseManagerState.InitPending);
                StartCoroutine(CR_InitPending());
            }
            else
            {
                DidFinishInitializeForPlayStore(PurchaseManagerInitResult.Success);
            }
            
            yield return null;
        }
        private IEnumerator CR_InitPending()
        {
            if (_state != PurchaseManagerState.InitPending)
            {
                DisplayLog(FLog.Level.Warn, "invalid state:" + ToStateString(_state));
                _initPendingProductList.Clear();
            }
            
            if (_initPendingProductList.Count == 0)
            {
                DidFinishInitializeForPlayStore(PurchaseManagerInitResult.Success);
                yield break;
            }
            
            IAPReceipt reciept = _initPendingProductList[0];
            _initPendingProductList.RemoveAt(0);
            
            if (RUN_RESTORE_PURCHASE == false)
            {
                RegisterFailReceipt(reciept, 35);
            }
            else
            {
                RegisterReciept(reciept);
            }
            
            yield return null;
        }
        
        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            DisplayLog(FLog.Level.Debug, "OnInitialized");
            _storeController = controller;
            _extensionProvider = extensions;
            
            SetState(PurchaseManagerState.InitWait);
            StartCoroutine(CR_InitWait());
        }
        public void OnInitializeFailed(InitializationFailureReason error)
        {
            DisplayLog(FLog.Level.Debug, "OnInitializeFailed");
            PurchaseManagerInitResult pmInitResult;
            switch (error)
            {
                case InitializationFailureReason.PurchasingUnavailable:
                {
                    pmInitResult = PurchaseManagerInitResult.FailPurchasingUnavailable;
                    break;
                }
                case InitializationFailureReason.NoProductsAvailable:
                {
                    pmInitResult = PurchaseManagerInitResult.FailNoProductsAvailable;
                    break;
                }
                case InitializationFailureReason.AppNotKnown:
                {
                    pmInitResult = PurchaseManagerInitResult.FailAppNotKnown;
                    break;
                }
                default:
                {
                    pmInitResult = PurchaseManagerInitResult.FailUnknown;
                    break;
                }
            }
            
            DidFinishInitializeForPlayStore(pmInitResult);
        }
        public void OnPurchaseFailed(Product product, PurchaseFailureReason failReason)
        {
            DisplayLog(FLog.Level.Debug, "OnPurchaseFailed");
            PurchaseManagerPurchaseResult pmPurchaseResult;
            switch (failReason)
            {
                case PurchaseFailureReason.PurchasingUnavailable:
                {
                    pmPurchaseResult = PurchaseManagerPurchaseResult.FailPurchasingUnavailable;
                    break;
                }
                case PurchaseFailureReason.ExistingPurchasePending:
                {
                    DisplayLog(FLog.Level.Info, "ExistingPurchasePending");
                    pmPurchaseResult = PurchaseManagerPurchaseResult.FailExistingPurchasePending;
                    break;
                }
                case PurchaseFailureReason.ProductUnavailable:
                {
                    pmPurchaseResult = PurchaseManagerPurchaseResult.FailProductUnavailable;
                    break;
                }
                case PurchaseFailureReason.SignatureInvalid:
                {
                    pmPurchaseResult = PurchaseManagerPurchaseResult.FailSignatureInvalid;
                    break;
                }
                case PurchaseFailureReason.UserCancelled:
                {
                    pmPurchaseResult = PurchaseManagerPurchaseResult.FailUserCancelled;
                    break;
                }
                case PurchaseFailureReason.PaymentDeclined:
                {
                    pmPurchaseResult = PurchaseManagerPurchaseResult.FailPaymentDeclined;
                    break;
                }
                default:
                {
                    pmPurchaseResult = PurchaseManagerPurchaseResult.FailListenerUnknown;
                    break;
                }
            }
            
            if (failReason == PurchaseFailureReason.Unknown &&
                _state == PurchaseManagerState.Purchasing && 
                _currRequestId > 0 && 
                _currReceipt != null)
            {
                StartCoroutine(CR_NonconsumePurchaseTimeout());
            }
            else
            {
                DisplayLog(FLog.Level.Error, string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",product.definition.storeSpecificId, failReason));
                DidFinishPurchase(pmPurchaseResult, null);
            }
        }
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {
            DisplayLog(FLog.Level.Debug, "ProcessPurchase");
            PurchaseProcessingResult result = PurchaseProcessingResult.Pending;
            if (_state == PurchaseManagerState.InitWait)
            {
                // 초기화 진행 후, 미완료 영수증 체크에 대한 응답이 온것으로 상태 변경.
                StopAllCoroutines();
                SetState(PurchaseManagerState.InitPendingWait);
            }
            
            if (_state == PurchaseManagerState.InitPendingWait)
            {
                StopAllCoroutines();
                
                IAPReceipt reciept = CheckReceiptForPlayStore(e.purchasedProduct);
                if (reciept != null)
                {
                    _initPendingProductList.Add(reciept);
                }
                
                // 여러개의 영수증 체크 응답이 샤라라락 올수 있기때문에, 일일이 'StopAllCoroutines()' 에 맞지 않도록 다시 코루틴 시작.
                StartCoroutine(CR_InitPendingWait());
                return result;
            }
            
            if (_state != PurchaseManagerState.Purchasing)
            {
                DisplayLog(FLog.Level.Warn, "ProcessPurchase state is invalid:" + ToStateString(_state));
                return result;
            }
            
            IAPReceipt prevReciept = CheckReceiptForPlayStore(e.purchasedProduct);
            if (prevReciept == null)
            {
                DidFinishPurchase(PurchaseManagerPurchaseResult.FailInvalidReceipt, null);
                return result;
            }
            
            RegisterReciept (prevReciept);
            
            return result;
        }
        private IEnumerator CR_NonconsumePurchaseTimeout()
        {
            yield return new WaitForSeconds(10.0f);
            DidFinishPurchase(PurchaseManagerPurchaseResult.FailClientNonconsumePurchase, null);
            yield return null;
        }
        
        
        
        
        private void CheckPrevReceiptForPlayStore()
        {
            if (_purchaseMethod != PURCHASE_METHOD.GOOGLE_PLAY)
                return;
            
            Product prevProduct = _storeController.products.WithID(_currProductId);
            CheckReceiptForPlayStore(prevProduct);
        }
        private IAPReceipt CheckReceiptForPlayStore(Product product)
        {
            IAPReceipt reciept = null;
            
            if (product == null)
            {
                DisplayLog(FLog.Level.Warn, "product is null");
                return reciept;
            }
            
            if (product.hasReceipt == false)
            {
                DisplayLog(FLog.Level.Info, "product has no receipt");
                return reciept;
            }
            
            reciept = new IAPReceipt(product);
            if (reciept.IsValid() == false)
            {
                _storeController.ConfirmPendingPurchase(product);
                
                DisplayLog(FLog.Level.Warn, "invalid receipt : " + reciept.ToString());
                return reciept;
            }
            
            // 아직 구글 약관을 통한 소모 개념으로 사용됨.
            if (reciept.PurchaseState() != 0)
            {
                _storeController.ConfirmPendingPurchase(product);
                
                DisplayLog(FLog.Level.Info, "receipt is consumed(cancel/refund)");
                return reciept;
            }
            
            return reciept;
        }
        
        private void PurchaseProdctInPlayStore(string payload)
        {
            try
            {
                Product storeProduct = _storeController.products.WithID(_currProductId);
                if (storeProduct != null && storeProduct.availableToPurchase)
                {
                    DisplayLog(FLog.Level.Debug, string.Format("Purchasing product : '{0}'", storeProduct.definition.id));
                    
                    // 입력한 아이디에 매칭되는 상품이 없거나, 해당 상품을 구매할 수 없을시 OnPurchaseFailed 가 호출됨.
                    _storeController.InitiatePurchase(storeProduct, payload);
                }
                else
                {
                    DisplayLog(FLog.Level.Warn, "BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                    DidFinishPurchase(PurchaseManagerPurchaseResult.FailPurchasingStart, null);
                }
            }
            catch (Exception e)
            {
                DisplayLog(FLog.Level.Error, "BuyProductID: FAIL. Exception during purchase. " + e);
                DidFinishPurchase(PurchaseManagerPurchaseResult.FailPurchasingStart, null);
            }
        }
        private void ConfirmPendingPurchaseForPlayStore()
        {
            if (_purchaseMethod != PURCHASE_METHOD.GOOGLE_PLAY)
                return;
            
            if (_currReceipt == null)
                return;
            
            Product currProduct = _currReceipt.Product();
            if (currProduct == null)
                return;
            
            _storeController.ConfirmPendingPurchase(currProduct);
        }
        
        private void RegisterReciept(IAPReceipt reciept)
        {
            bool isFail = false;
            
            string receiptProductId = reciept.ProductId();
            if (string.IsNullOrEmpty(receiptProductId))
            {
                isFail = true;
                DisplayLog(FLog.Level.Info, "receipt product id is empty");
            }
            
            IAPItemId receiptItemId = _itemIdDic.GetItemId(receiptProductId);
            if (isFail == false && receiptItemId == null)
            {
                isFail = true;
                DisplayLog(FLog.Level.Info, "not support product id(" + receiptProductId + ")");
            }
            
            if (isFail == false && receiptItemId.GetItemType() == IAPItemType.Unknown)
            {
                isFail = true;
                DisplayLog(FLog.Level.Info, "unknown item type");
            }
            
            if (isFail == true)
            {
                if (_state == PurchaseManagerState.InitPending)
                {
                    if (_purchaseMethod == PURCHASE_METHOD.GOOGLE_PLAY)
                    {
                        StartCoroutine (CR_InitPending());
                    }
                    else
                    {
                        DidFinishInitializeForPlayStore(PurchaseManagerInitResult.FailNotSupportPurchaseMethod);
                    }
                }
                else if (_state == PurchaseManagerState.Purchasing)
                {
                    DidFinishPurchase(PurchaseManagerPurchaseResult.FailInvalidProductId, null);
                }
                else
                {
                    DidFinishPurchase(PurchaseManagerPurchaseResult.FailInvalidState, null);
                }
            }
            else
            {
                _currReceipt = reciept;
                _currProductId = receiptProductId;
                _currItemId = receiptItemId;
                
                switch (_currItemId.GetItemType())
                {
                    case IAPItemType.Ball:
                    case IAPItemType.Ticket9Hole:
                    case IAPItemType.Ticket18Hole:
                    {
                        RegisterRecieptItem();
                        break;
                    }
                    
                    case IAPItemType.Membership:
                    {
                        RegisterRecieptMembership();
                        break;
                    }
                    
                    case IAPItemType.MembershipPackage:
                    {
                        RegisterRecieptMembershipPackage();
                        break;
                    }
                    
                    default:
                    {
                        DisplayLog(FLog.Level.Warn, "unknown item type");
                        break;
                    }
                }
            }
        }
        
        private void RegisterRecieptItem()
        {
            Action<int, ulong, PacketUserItem> responseCallback = null;
            if (_state == PurchaseManagerState.InitPending)
            {
                responseCallback = delegate (int resultCode, ulong userGUID, PacketUserItem item) {
                    ResponseRegisterRecieptInPurchasingInit(resultCode);
                };
            }
            if (_state == PurchaseManagerState.Purchasing)
            {
                responseCallback = delegate (int resultCode, ulong userGUID, PacketUserItem item) {
                    IAPUserItemCount buyItem = null;
                    if (item != null)
                    {
                        IAPItemId itemId = _itemIdDic.GetItemId(_currProductId);
                        if (itemId != null)
                        {
                            buyItem = new IAPUserItemCount(item, itemId.GetServerItemId());
                        }
                    }
                    
                    ResponseRegisterRecieptInPurchasing(resultCode, buyItem);
                };
            }
            
            DisplayTempLog("RequestItemBuyInfoToGUID");
            ulong G = _loginUserInfo.Guid;
            _currRequestId = ClientPacketHelper.Instance.RequestItemBuyInfoToGUID(
                G, _currItemId.GetServerItemId(), _currReceipt, responseCallback);
        }
        private void RegisterRecieptMembership()
        {
            Action<int, ulong, int, int> responseCallback = null;
            if (_state == PurchaseManagerState.InitPending)
            {
                responseCallback = delegate (int resultCode, ulong userGUID, int nMembershipIndex, int nFreeBallCount) {
                    ResponseRegisterRecieptInPurchasingInit(resultCode);
                };
            }
            if (_state == PurchaseManagerState.Purchasing)
            {
                responseCallback = delegate (int resultCode, ulong userGUID, int nMembershipIndex, int nFreeBallCount) {
                    IAPUserItemCount buyItem = null;
                    if (nMembershipIndex >= 0)
                    {
                        buyItem = new IAPUserItemCount(IAPItemType.Membership, nMembershipIndex, nFreeBallCount);
                    }
                    
                    ResponseRegisterRecieptInPurchasing(resultCode, buyItem);
                };
            }
            
            DisplayTempLog("ReqeustBuyMembershipInfo");
            ulong G = _loginUserInfo.Guid;
            _currRequestId = ClientPacketHelper.Instance.ReqeustBuyMembershipInfo(
                G, _currItemId.GetServerItemId(), _currReceipt, responseCallback);
        }
        private void RegisterRecieptMembershipPackage()
        {
            Action<int, ulong, IAPUserItemIndexListAndCount> responseCallback = null;
            if (_state == PurchaseManagerState.InitPending)
            {
                responseCallback = delegate (int resultCode, ulong userGUID, IAPUserItemIndexListAndCount buyItem) {
                    ResponseRegisterRecieptInPurchasingInit(resultCode);
                };
            }
            if (_state == PurchaseManagerState.Purchasing)
            {
                responseCallback = delegate (int resultCode, ulong userGUID, IAPUserItemIndexListAndCount buyItem) {
                    ResponseRegisterRecieptInPurchasing(resultCode, buyItem);
                };
            }
            
            DisplayTempLog("ReqeustBuyPackageInfo");
            ulong G = _loginUserInfo.Guid;
            _currRequestId = ClientPacketHelper.Instance.ReqeustBuyPackageInfo(
                G, _currItemId.GetServerItemId(), _currReceipt, responseCallback);
        }
        
        private void ResponseRegisterRecieptInPurchasingInit(int resultCode)
        {
            _currRequestId = 0;
            StopAllCoroutines();
            switch (resultCode)
            {
                case 16:
                case 17:
                case 18:
                case 1:
                {
                    ConfirmPendingPurchaseForPlayStore();
                    break;
                }
                
                case 14:
                case 15:
                case 19:
                case 20:
                case 26:
                case 0:
                default:
                {
                    break;
                }
            }
            
            
            _currReceipt = null;
            _currProductId = null;
            _currItemId = null;
            StartCoroutine(CR_InitPending());
        }
        
        private void RegisterFailReceipt(IAPReceipt reciept, int failCode)
        {
            bool isFail = false;
            
            string receiptProductId = reciept.ProductId();
            if (string.IsNullOrEmpty(receiptProductId))
            {
                isFail = true;
                DisplayLog(FLog.Level.Info, "receipt product id is empty");
            }
            
            IAPItemId receiptItemId = _itemIdDic.GetItemId(receiptProductId);
            if (isFail == false && receiptItemId == null)
            {
                isFail = true;
                DisplayLog(FLog.Level.Info, "not support product id(" + receiptProductId + ")");
            }
            
            if (isFail == false && receiptItemId.GetItemType() == IAPItemType.Unknown)
            {
                isFail = true;
                DisplayLog(FLog.Level.Info, "unknown item type");
            }
            
            if (isFail == true)
            {
                if (_state == PurchaseManagerState.InitPending)
                {
                    StartCoroutine (CR_InitPending());
                }
                else if (_state == PurchaseManagerState.Purchasing)
                {
                    DidFinishPurchase(_tempResult, _tempBuyItem);
                }
            }
            else
            {
                _currReceipt = reciept;
                _currProductId = receiptProductId;
                _currItemId = receiptItemId;
                
                Action<int, ulong> responseCallback = null;
                if (_state == PurchaseManagerState.InitPending)
                {
                    responseCallback = delegate (int resultCode, ulong userGUID) {
                        ResponseRegisterRecieptInPurchasingInit(resultCode);
                    };
                }
                if (_state == PurchaseManagerState.Purchasing)
                {
                    responseCallback = delegate (int resultCode, ulong userGUID) {
                        _currRequestId = 0;
                        StopAllCoroutines();
                        if (resultCode == 1)
                        {
                            ConfirmPendingPurchaseForPlayStore();
                        }
                        
                        DidFinishPurchase(_tempResult, _tempBuyItem);
                    };
                }
                
                DisplayTempLog("RegisterFailReceipt");
                ulong G = _loginUserInfo.Guid;
                _currRequestId = ClientPacketHelper.Instance.RequestFailedReceiptVerify(
                    G, _currReceipt, failCode, responseCallback);
            }
        }
        
        private void DidFinishPurchase(PurchaseManagerPurchaseResult result, IAPUserItemBase item)
        {
            if (result == PurchaseManagerPurchaseResult.Success && item == null)
                result = PurchaseManagerPurchaseResult.FailResultDataNull;
            
            string logMessage = "purchase product(" + _currProductId + ")";
            switch (result)
            {
                case PurchaseManagerPurchaseResult.Success:
                {
                    logMessage = "success " + logMessage;
                    break;
                }
                case PurchaseManagerPurchaseResult.FailNotInit:
                {
                    logMessage = "fail " + logMessage + " : manager is not initialized.";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailCurrentPurchasing:
                {
                    logMessage = "fail " + logMessage + " : currently purchasing.";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailInvalidState:
                {
                    logMessage = "fail " + logMessage + " : invalid state(" + ToStateString(_state) + ")";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailPurchasingStart:
                {
                    logMessage = "fail " + logMessage + " : purchasing start";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailPurchasingUnavailable:
                {
                    logMessage = "fail " + logMessage + " : IStoreListener.OnPurchaseFailed(PurchasingUnavailable)";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailExistingPurchasePending:
                {
                    logMessage = "fail " + logMessage + " : IStoreListener.OnPurchaseFailed(ExistingPurchasePending)";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailProductUnavailable:
                {
                    logMessage = "fail " + logMessage + " : IStoreListener.OnPurchaseFailed(ProductUnavailable)";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailSignatureInvalid:
                {
                    logMessage = "fail " + logMessage + " : IStoreListener.OnPurchaseFailed(SignatureInvalid)";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailUserCancelled:
                {
                    logMessage = "fail " + logMessage + " : user cancelled";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailPaymentDeclined:
                {
                    logMessage = "fail " + logMessage + " : IStoreListener.OnPurchaseFailed(FailUserCancelled)";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailListenerUnknown:
                {
                    logMessage = "fail " + logMessage + " : IStoreListener.OnPurchaseFailed(Unknown)";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailInvalidProductId:
                {
                    logMessage = "fail " + logMessage + " : invalid item id(" + ((_currItemId == null) ? "null" : _currItemId.ToString()) + ")";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailResultDataNull:
                {
                    logMessage = "fail " + logMessage + " : success but return data is null";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailClientRequestPayload:
                {
                    logMessage = "fail " + logMessage + " : client request payload";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailClientRequestPayloadHoldingItem:
                {
                    logMessage = "fail " + logMessage + " : client request payload(already holding item)";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailClientRequestReceiptOthers:
                {
                    logMessage = "fail " + logMessage + " : client request purchase(others)";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailClientRequestReceiptCancel:
                {
                    logMessage = "fail " + logMessage + " : client request purchase(cancel)";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailClientRequestReceiptRefund:
                {
                    logMessage = "fail " + logMessage + " : client request purchase(refund)";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailClientRequestReceiptPayload:
                {
                    logMessage = "fail " + logMessage + " : client request purchase(invalid payload)";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailClientRequestReceiptVerify:
                {
                    logMessage = "fail " + logMessage + " : client request purchase(receipt verify)";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailClientRequestReceiptUserDiff:
                {
                    logMessage = "fail " + logMessage + " : client request purchase(user diff)";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailClientRequestReceiptItemDiff:
                {
                    logMessage = "fail " + logMessage + " : client request purchase(item index diff)";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailClientRequestReceiptReturnData:
                {
                    logMessage = "fail " + logMessage + " : client request purchase(invalid return data)";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailClientRequestTimeout:
                {
                    logMessage = "fail " + logMessage + " : client request timeout";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailClientNonconsumePurchase:
                {
                    logMessage = "fail " + logMessage + " : nonconsume purchase(" + _currProductId + ")";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailInvalidReceipt:
                {
                    logMessage = "fail " + logMessage + " : invalid receipt";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailInvalidUser:
                {
                    logMessage = "fail " + logMessage + " : invalid user";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailINIpayInvalidIntent:
                {
                    logMessage = "fail " + logMessage + " : inipay invalid intent";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailINIpayPostParamEncoding:
                {
                    logMessage = "fail " + logMessage + " : inipay encoding";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailINIpayPurchase:
                {
                    logMessage = "fail " + logMessage + " : inipay purchase";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailINIpayPurchaseResult:
                {
                    logMessage = "fail " + logMessage + " : inipay purchase invalid result";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailNotSupportPlatform:
                {
                    logMessage = "fail " + logMessage + " : not support platform";
                    break;
                }
                case PurchaseManagerPurchaseResult.FailUnknown: default:
                {
                    logMessage = "fail " + logMessage + " : unknown";
                    break;
                }
            }
            DisplayLog(FLog.Level.Debug, "DidFinishPurchase:" + logMessage);
            
            if (_purchaseCallback != null)
                _purchaseCallback(result, _currProductId, item);
    
            _purchaseCallback = null;
            _currProductId = null;
            _currItemId = null;
            _currReceipt = null;
            _currRequestId = 0;
            _tempResult = PurchaseManagerPurchaseResult.FailClientRequestReceiptOthers;
            _tempBuyItem = null;
            
            if (_state == PurchaseManagerState.Purchasing)
            {
                SetState(PurchaseManagerState.Wait);
            }
        }
        private IEnumerator CR_ResponseForCreatePayloadInfoRequest(int nAckCode, ulong nUserGuid, string szItemID, string strPayload)
        {
            StopAllCoroutines();
            _currRequestId = 0;
            
            if (nAckCode != 1)
            {
                PurchaseManagerPurchaseResult resultCode = PurchaseManagerPurchaseResult.FailClientRequestPayload;
                if (nAckCode == 27)
                {
                    resultCode = PurchaseManagerPurchaseResult.FailClientRequestPayloadHoldingItem;
                }
                DidFinishPurchase(resultCode, null);
                yield break;
            }
            
            string payload = strPayload;
            if (_purchaseMethod == PURCHASE_METHOD.GOOGLE_PLAY)
            {
                PurchaseProdctInPlayStore(payload);
            }
            else if (_purchaseMethod == PURCHASE_METHOD.INIPAY_CHINA)
            {
                PurchaseProdctInInipay(payload);
            }
            
            yield return null;
        }
        private void ResponseRegisterRecieptInPurchasing(int ackCode, IAPUserItemBase buyItem)
        {
            _currRequestId = 0;
            
            StopAllCoroutines();
            
            bool isVerifyResult = false;
            PurchaseManagerPurchaseResult result = PurchaseManagerPurchaseResult.FailClientRequestReceiptOthers;
            switch (ackCode)
            {
                case 1:
                case 18:
                {
                    if (buyItem != null)
                    {
                        isVerifyResult = true;
                        result = PurchaseManagerPurchaseResult.Success;
                    }
                    else
                    {
                        result = PurchaseManagerPurchaseResult.FailClientRequestReceiptReturnData;
                    }
                    break;
                }
                
                case 16:
                {
                    isVerifyResult = true;
                    result = PurchaseManagerPurchaseResult.FailClientRequestReceiptRefund;
                    break;
                }
                
                case 17:
                {
                    isVerifyResult = true;
                    result = PurchaseManagerPurchaseResult.FailClientRequestReceiptCancel;
                    break;
                }
                
                case 14:
                {
                    result = PurchaseManagerPurchaseResult.FailClientRequestReceiptVerify;
                    break;
                }
                
                case 15:
                {
                    result = PurchaseManagerPurchaseResult.FailClientRequestReceiptPayload;
                    break;
                }
                
                case 26:
                {
                    result = PurchaseManagerPurchaseResult.FailClientRequestTimeout;
                    break;
                }
                
                case 19:
                {
                    result = PurchaseManagerPurchaseResult.FailClientRequestReceiptUserDiff;
                    break;
                }
                
                case 20:
                {
                    result = PurchaseManagerPurchaseResult.FailClientRequestReceiptItemDiff;
                    break;
                }
                
                case 0:
                default:
                {
                    break;
                }
            }
            
            if (isVerifyResult == true)
            {
                ConfirmPendingPurchaseForPlayStore();
            }
            
            if (RUN_RESTORE_PURCHASE == true)
            {
                DidFinishPurchase(result, buyItem);
            }
            else
            {
                if (isVerifyResult == false)
                {
                    _tempResult = result;
                    _tempBuyItem = buyItem;
                    
                    RegisterFailReceipt(_currReceipt, ackCode);
                }
                else
                {
                    DidFinishPurchase(result, buyItem);
                }
            }
        }
        
        protected override void OnDestroy()
        {
            Release();
            base.OnDestroy();
        }
        
        public void MobileClientStatusDelegate(ClientStatus newStatus)
        {
            if (newStatus == ClientStatus.Disconnected)
            {
                DisplayLog(FLog.Level.Error, "client is disconnected. PurchaseManager is released.");
                Release();
            }
        }
        
        public bool IsInitialized()
        {
            bool result = false;
            
            if (_purchaseMethod == PURCHASE_METHOD.GOOGLE_PLAY)
            {
                if (IsInitializedForPlayStore() == false)
                    return result;
            }
            else if (_purchaseMethod == PURCHASE_METHOD.INIPAY_CHINA)
            {
                if (IsInitializedForINIpay() == false)
                    return result;
            }
            
            if (_itemIdDic == null || _itemIdDic.Count == 0)
            {
                DisplayLog(FLog.Level.Debug, "item id is not setting.");
                return result;
            }
            
            if (_state == PurchaseManagerState.Idle)
            {
                return result;
            }
            
            DisplayLog(FLog.Level.Debug, "purchasing is initialized.");
            return (result == false);
        }
        
        public void SetItemIdDic(IAPItemIdDic itemIdDic)
        {
            if (itemIdDic == null || itemIdDic.Count == 0)
            {
                FLog.I ("purchase item id dictionary is empty");
                return;
            }
            
            if (IsInitialized() == true)
                return;
            
            _itemIdDic = itemIdDic;
        }
        
        public IAPItemIdDic GetItemIdDic()
        {
            return _itemIdDic;
        }
        public PURCHASE_METHOD PurcahseMethod { get { return _purchaseMethod; } }
        public void Init(PURCHASE_METHOD purchaseMethod, PurchaseUserInfo loginUserInfo, Action<PurchaseManagerInitResult, string> callback)
        {
            _initCallback = callback;
            if (MobileClient.Instance.ClientStatus != ClientStatus.Connected)
            {
                DidFinishInitialize(PurchaseManagerInitResult.FailServerDisconnected);
                return;
            }
            
            if (_itemIdDic == null || _itemIdDic.Count == 0)
            {
                DidFinishInitialize(PurchaseManagerInitResult.FailInitProductIdEmpty);
                return;
            }
            
            if (loginUserInfo == null)
            {
                DidFinishInitialize(PurchaseManagerInitResult.FailEmptyUserInfo);
                return;
            }
            
            if (IsInitialized() == true)
            {
                FLog.I ("already initialized. but, re-initializing start");
                
                Release();
            }
            
            _purchaseMethod = purchaseMethod;
            _loginUserInfo = loginUserInfo;
            _initCallback = callback;
            
            if (_state != PurchaseManagerState.Idle)
            {
                DidFinishInitialize(PurchaseManagerInitResult.FailInvalidState);
                return;
            }
            
            if (_purchaseMethod == PURCHASE_METHOD.GOOGLE_PLAY)
            {
                InitForPlayStore();
            }
            else if (_purchaseMethod == PURCHASE_METHOD.INIPAY_CHINA)
            {
                InitForINIpay();
            }
            else
            {
                DidFinishInitialize(PurchaseManagerInitResult.FailNotSupportPurchaseMethod);
            }
        }
        public void Init(ulong loginUserGuid, Action<PurchaseManagerInitResult, string> callback)
        {
            Init(PURCHASE_METHOD.GOOGLE_PLAY, new PurchaseUserInfo(loginUserGuid), callback);
        }
        
        private void DidFinishInitialize(PurchaseManagerInitResult result)
        {
            string resultLog = "finish purchase initializing";
            switch (result)
            {
                case PurchaseManagerInitResult.Success:
                {
                    resultLog += " : success";
                    break;
                }
                case PurchaseManagerInitResult.FailUnknown:
                {
                    resultLog = " : fail unknown";
                    break;
                }
                case PurchaseManagerInitResult.FailInvalidState:
                {
                    resultLog = " : fail invalid state(" + ToStateString(_state) + ")";
                    break;
                }
                case PurchaseManagerInitResult.FailServerDisconnected:
                {
                    resultLog = " : fail server disconnected.";
                    break;
                }
                case PurchaseManagerInitResult.FailInitProductIdEmpty:
                {
                    resultLog = " : fail products is empty";
                    break;
                }
                case PurchaseManagerInitResult.FailInvalidProductIds:
                {
                    resultLog = " : fail products id is invalid";
                    break;
                }
                case PurchaseManagerInitResult.FailPurchasingUnavailable:
                {
                    resultLog = " : fail purchasing unavailable";
                    break;
                }
                case PurchaseManagerInitResult.FailNoProductsAvailable:
                {
                    resultLog = " : fail no product available";
                    break;
                }
                case PurchaseManagerInitResult.FailAppNotKnown:
                {
                    resultLog = " : fail app not known";
                    break;
                }
                case PurchaseManagerInitResult.FailNotSupportPurchaseMethod:
                {
                    resultLog = " : fail not support purchase method(" + _purchaseMethod + ")";
                    break;
                }
                case PurchaseManagerInitResult.FailInvalidPurchaseMethod:
                {
                    resultLog = " : fail invalid purchase method(" + _purchaseMethod + ")";
                    break;
                }
                case PurchaseManagerInitResult.FailEmptyUserInfo:
                {
                    resultLog = " : fail login user account empty";
                    break;
                }
                case PurchaseManagerInitResult.FailEmptyPayUrl:
                {
                    resultLog = " : fail empty url";
                    break;
                }
                default:
                {
                    resultLog = " : fail Unknown result : " + (int)result;
                    break;
                }
            }
            
            if (_initCallback != null)
            {
                _initCallback(result, resultLog);
            }
            
            if (result == PurchaseManagerInitResult.Success)
            {
                MobileClient.Instance.AddMobileClientStatusDelegate(MobileClientStatusDelegate);
                
                StopAllCoroutines();
                _initCallback = null;
                _purchaseCallback = null;
                _currProductId = null;
                _currItemId = null;
                _currRequestId = 0;
                _tempResult = PurchaseManagerPurchaseResult.FailClientRequestReceiptOthers;
                _tempBuyItem = null;
                SetState(PurchaseManagerState.Wait);
            }
            else
            {
                int resultInt = (int)result;
                FLog.E("fail to initialize purchasing:" + resultInt);
                
                Release();
            }
        }
        
        public void Release()
        {
            StopAllCoroutines();
            
            SetState(PurchaseManagerState.Idle);
            ReleaseForPlayStore();
            ReleaseForINIpay();
            
            _loginUserInfo = null;
            _initCallback = null;
            _purchaseCallback = null;
            _currProductId = null;
            _currItemId = null;
            _currRequestId = 0;
            
            MobileClient.Instance.RemoveMobileClientStatusDelegate(MobileClientStatusDelegate);
        }
        
        public bool IsPurchasing()
        {
            return (_state == PurchaseManagerState.Purchasing);
        }
        
        public void PurchaseProduct(string productId, Action<PurchaseManagerPurchaseResult, string, IAPUserItemBase> callback)
        {
            _purchaseCallback = callback;
            _currProductId = productId;
            _tempResult = PurchaseManagerPurchaseResult.FailClientRequestReceiptOthers;
            _tempBuyItem = null;
            
            if (IsInitialized() == false)
            {
                DidFinishPurchase(PurchaseManagerPurchaseResult.FailNotInit, null);
                return;
            }
            
            if (_state == PurchaseManagerState.Purchasing)
            {
                DidFinishPurchase(PurchaseManagerPurchaseResult.FailCurrentPurchasing, null);
                return;
            }
            
            if (_state != PurchaseManagerState.Wait)
            {
                DidFinishPurchase(PurchaseManagerPurchaseResult.FailInvalidState, null);
                return;
            }
            
            if (string.IsNullOrEmpty(_currProductId))
            {
                DidFinishPurchase(PurchaseManagerPurchaseResult.FailInvalidProductId, null);
                return;
            }
            
            SetState(PurchaseManagerState.Purchasing);
            
            IAPItemId itemId = _itemIdDic.GetItemId(_currProductId);
            if (itemId == null)
            {
                DisplayLog(FLog.Level.Info, "not found item id(product id:" + _currProductId + ")");
                DidFinishPurchase(PurchaseManagerPurchaseResult.FailInvalidProductId, null);
                return;
            }
            _currItemId = itemId;
            
            if (_purchaseMethod == PURCHASE_METHOD.GOOGLE_PLAY)
            {
                // 이번 상품 구매에 대한 구매 완료 영수증이 여전히 처리되지 않은 상태로 남아있다면,
                // 자동 구매를 시작할떄 View 가 뜨지 않고 IStoreListener.OnPurchaseFailed(FailUserCancelled) 이
                // 호출되어짐.  그로 인해, 클라에서는 약관상 정상상황에서 불립되지 않는 오류 패킷을 만들게됨.
                // https://github.com/soomla/unity-store/issues/329
                CheckPrevReceiptForPlayStore();
            }
            
            DisplayLog(FLog.Level.Debug, "create payload - " + _currProductId);
            ulong G = _loginUserInfo.Guid;
            _currRequestId = ClientPacketHelper.Instance.RequestPayloadInfo(G, _currProductId, 
                delegate (int nAckCode, ulong nUserGuid, string szItemID, string strPayload) {
                    SingletonMonoBehaviour<PurchaseManager>.Instance.StartCoroutine(
                    CR_ResponseForCreatePayloadInfoRequest (nAckCode, nUserGuid, szItemID, strPayload));
                }
            );
        }
        
        
        private void SetState(PurchaseManagerState newState)
        {
            if (_state == newState)
                return;
            
            PurchaseManagerState prevState = _state;
            _state = newState;
            
            DisplayLog(FLog.Level.Debug, "change state : " + ToStateString(prevState) + " => " + ToStateString(newState));
        }
        
        private string ToStateString(PurchaseManagerState state)
        {
            string result;
            switch (state)
            {
                case PurchaseManagerState.Idle:
                {
                    result = "Idle";
                    break;
                }
                case PurchaseManagerState.InitWait:
                {
                    result = "InitWait";
                    break;
                }
                case PurchaseManagerState.InitPendingWait:
                {
                    result = "InitPendingWait";
                    break;
                }
                case PurchaseManagerState.InitPending:
                {
                    result = "InitPending";
                    break;
                }
                case PurchaseManagerState.Wait:
                {
                    result = "Wait";
                    break;
                }
                case PurchaseManagerState.Purchasing:
                {
                    result = "Purchasing";
                    break;
                }
                default:
                {
                    result = "Unknown(" + (int)state + ")";
                    break;
                }
            }
            
            return result;
        }
        
        public void SetLogDelegate(PurchaseManagerLogDelegate prDelegate)
        {
            _logDelegate = prDelegate;
        }
        private void DisplayLog(FLog.Level logLevel, string log)
        {
            if (_logDelegate != null)
            {
                try
                {
                    _logDelegate(log);
                }
                catch (Exception e)
                {
                    FLog.W("log delegate exception:" + e.Message + "(" + e.StackTrace + ")");
                }
            }
            else
            {
                switch (logLevel)
                {
                    case FLog.Level.Debug: FLog.D(log);     break;
                    case FLog.Level.Info:  FLog.I(log);     break;
                    case FLog.Level.Warn:  FLog.W(log);     break;
                    case FLog.Level.Error: FLog.E(log);     break;
                }
            }
        }
        private void DisplayTempLog(string log)
        {
            if (_logDelegate != null)
            {
                try
                {
                    _logDelegate(log);
                }
                catch (Exception e)
                {
                    FLog.W("log delegate exception:" + e.Message + "(" + e.StackTrace + ")");
                }
            }
            else
            {
                FLog.T (log);
            }
        }
    }
}
