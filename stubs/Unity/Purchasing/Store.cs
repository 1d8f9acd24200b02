// Not a Unity type: the plain Google Play store behind the Unity IAP stand-in (the store is not
// here). Answers come on later frames, as from the real store:
// - Initialize: OnInitialized with one available product per definition asked for, with no title,
//   description or price of its own (UnityStandIn.Billing); then each purchase still pending from
//   before is delivered again through ProcessPurchase, as Unity IAP does at start-up. With no
//   products, or after Billing.FailNextInitialization, OnInitializeFailed.
// - InitiatePurchase: after the payment sheet (0.5 s), OnPurchaseFailed(product,
//   Billing.UnpaidReason) - the store answers unpaid. Only when a test's own call
//   (Billing.PayNextPurchase) made this purchase paid does ProcessPurchase follow instead, with a
//   Google Play receipt in Unity IAP's shape carrying the product id and the developer payload.
// - ConfirmPendingPurchase: the purchase is finished (a consumable's receipt goes away).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine.Purchasing;

namespace UnityStandIn
{
    internal static class Store
    {
        public const float InitDelay = 0.1f;
        public const float PaymentSheetDelay = 0.5f;

        public static void Initialize(IStoreListener listener, List<ProductDefinition> definitions)
        {
            InitializationFailureReason? fail = Billing.TakeInitializationFailure();
            Later.After(InitDelay, () =>
            {
                if (fail.HasValue)
                {
                    listener.OnInitializeFailed(fail.Value);
                    return;
                }
                if (definitions.Count == 0)
                {
                    listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                    return;
                }
                List<Product> products = new List<Product>();
                foreach (ProductDefinition def in definitions)
                {
                    Product p = new Product(def, Billing.MetadataFor(def.id));
                    Billing.Purchase pending = Billing.PendingFor(def.id);
                    if (pending != null)
                    {
                        p.receipt = pending.Receipt;
                        p.transactionID = pending.TransactionId;
                    }
                    products.Add(p);
                }
                StoreController controller = new StoreController(listener, new ProductCollection(products.ToArray()));
                listener.OnInitialized(controller, controller);
                // Purchases paid but never confirmed are delivered again.
                foreach (Product p in products)
                {
                    if (!p.hasReceipt) continue;
                    Product product = p;
                    Later.After(InitDelay, () => controller.Deliver(product));
                }
            });
        }

        /// <summary>A Google Play receipt as Unity IAP hands it over: {"Store":"GooglePlay",
        /// "TransactionID": purchase token, "Payload": {"json": purchase data, "signature"}} where
        /// the purchase data holds orderId, packageName, productId, purchaseTime, purchaseState (0
        /// purchased), developerPayload and purchaseToken.</summary>
        public static string GoogleReceipt(Billing.Purchase p, long purchaseTime)
        {
            string json = Json.Object(
                ("orderId", p.OrderId),
                ("packageName", Billing.PackageName),
                ("productId", p.ProductId),
                ("purchaseTime", purchaseTime),
                ("purchaseState", 0),
                ("developerPayload", p.Payload ?? string.Empty),
                ("purchaseToken", p.PurchaseToken));
            // Not an RSA signature: there is no store key here. A digest of the purchase data.
            string signature;
            using (SHA256 sha = SHA256.Create())
                signature = Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes("stand-in store/" + json)));
            string payload = Json.Object(("json", json), ("signature", signature));
            return Json.Object(("Store", GooglePlay.Name), ("TransactionID", p.PurchaseToken), ("Payload", payload));
        }
    }

    internal sealed class StoreController : IStoreController, IExtensionProvider
    {
        readonly IStoreListener m_Listener;
        readonly ProductCollection m_Products;
        bool m_Purchasing;

        public StoreController(IStoreListener listener, ProductCollection products)
        {
            m_Listener = listener;
            m_Products = products;
        }

        public ProductCollection products { get { return m_Products; } }

        public void InitiatePurchase(string productId, string payload)
        {
            Product product = m_Products.WithID(productId);
            if (product == null && productId != null)
            {
                // A product the store does not sell.
                Product unknown = new Product(new ProductDefinition(productId, productId, ProductType.Consumable), Billing.MetadataFor(productId));
                unknown.availableToPurchase = false;
                product = unknown;
            }
            InitiatePurchase(product, payload);
        }
        public void InitiatePurchase(Product product) { InitiatePurchase(product, string.Empty); }
        public void InitiatePurchase(string productId) { InitiatePurchase(productId, string.Empty); }

        public void InitiatePurchase(Product product, string payload)
        {
            if (product == null)
            {
                UnityEngine.Debug.LogWarning("Unity IAP: trying to purchase a null product");
                return;
            }
            PurchaseFailureReason? refuse = null;
            if (!product.availableToPurchase) refuse = PurchaseFailureReason.ProductUnavailable;
            else if (m_Purchasing || Billing.PendingFor(product.definition.id) != null) refuse = PurchaseFailureReason.ExistingPurchasePending;
            if (refuse.HasValue)
            {
                PurchaseFailureReason reason = refuse.Value;
                Later.After(0f, () => m_Listener.OnPurchaseFailed(product, reason));
                return;
            }

            m_Purchasing = true;
            Billing.Purchase purchase = Billing.Begin("GooglePlay", product.definition.id, payload);
            Later.After(Store.PaymentSheetDelay, () =>
            {
                m_Purchasing = false;
                if (!purchase.Paid)
                {
                    m_Listener.OnPurchaseFailed(product, Billing.UnpaidReason);
                    return;
                }
                purchase.Receipt = Store.GoogleReceipt(purchase, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
                Billing.AddPending(purchase);
                product.receipt = purchase.Receipt;
                product.transactionID = purchase.TransactionId;
                Billing.RaisePaid(purchase);
                Deliver(product);
            });
        }

        internal void Deliver(Product product)
        {
            if (!product.hasReceipt) return;
            PurchaseProcessingResult result = m_Listener.ProcessPurchase(new PurchaseEventArgs(product));
            if (result == PurchaseProcessingResult.Complete) ConfirmPendingPurchase(product);
        }

        public void ConfirmPendingPurchase(Product product)
        {
            if (product == null) return;
            Billing.Confirm(product.definition.id, product.transactionID);
            if (product.definition.type == ProductType.Consumable)
            {
                product.receipt = null;
                product.transactionID = null;
            }
        }
    }
}
