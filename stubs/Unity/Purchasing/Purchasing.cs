// Stand-in for Unity IAP (UnityEngine.Purchasing, the classic 1.x-4.x API; the package and the
// stores are not here), written from its callers: src/ObnoTro/PurchaseManager.cs and
// src/ObnoTro/IAPItemInfo.cs. The store behind it is a plain Google Play stand-in (Store.cs): it
// initialises with the products asked for, and every purchase ends unpaid in OnPurchaseFailed,
// unless a test's own call (UnityStandIn.Billing.PayNextPurchase) made that purchase paid.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription,
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending,
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        ExistingPurchasePending,
        ProductUnavailable,
        SignatureInvalid,
        UserCancelled,
        PaymentDeclined,
        Unknown,
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown,
    }

    public interface IPurchasingModule
    {
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        static readonly StandardPurchasingModule s_Instance = new StandardPurchasingModule();

        StandardPurchasingModule() { }

        public static StandardPurchasingModule Instance() { return s_Instance; }
    }

    /// <summary>Store names used as keys of IDs.</summary>
    public class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    /// <summary>Store-specific product ids: <c>new IDs { { "id_on_store", GooglePlay.Name } }</c>.</summary>
    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        readonly Dictionary<string, string> m_Dic = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores) m_Dic[store] = id;
        }

        internal string SpecificIDForStore(string store, string defaultValue)
        {
            return m_Dic.TryGetValue(store, out string id) ? id : defaultValue;
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return m_Dic.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id, string storeSpecificId, ProductType type)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId ?? id;
            this.type = type;
        }

        public string id { get; private set; }
        public string storeSpecificId { get; private set; }
        public ProductType type { get; private set; }

        public override bool Equals(object obj) { return obj is ProductDefinition other && other.id == id; }
        public override int GetHashCode() { return id == null ? 0 : id.GetHashCode(); }
    }

    public class ProductMetadata
    {
        public ProductMetadata(string priceString, string title, string description, string currencyCode, decimal localizedPrice)
        {
            localizedPriceString = priceString;
            localizedTitle = title;
            localizedDescription = description;
            isoCurrencyCode = currencyCode;
            this.localizedPrice = localizedPrice;
        }

        public string localizedPriceString { get; private set; }
        public string localizedTitle { get; private set; }
        public string localizedDescription { get; private set; }
        public string isoCurrencyCode { get; private set; }
        public decimal localizedPrice { get; private set; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition, ProductMetadata metadata)
        {
            this.definition = definition;
            this.metadata = metadata;
            availableToPurchase = true;
        }

        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; internal set; }
        public bool availableToPurchase { get; internal set; }
        /// <summary>Unity IAP's receipt JSON: {"Store", "TransactionID", "Payload"}; null without a purchase.</summary>
        public string receipt { get; internal set; }
        public string transactionID { get; internal set; }
        public bool hasReceipt { get { return !string.IsNullOrEmpty(receipt); } }
    }

    public class ProductCollection
    {
        readonly Product[] m_Products;

        internal ProductCollection(Product[] products) { m_Products = products; }

        public Product[] all { get { return m_Products; } }

        /// <summary>The product with this id, or null when the store has none.</summary>
        public Product WithID(string id)
        {
            foreach (Product p in m_Products)
                if (p.definition.id == id) return p;
            return null;
        }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }

        public Product purchasedProduct { get; private set; }
    }

    public class ConfigurationBuilder
    {
        ConfigurationBuilder() { products = new HashSet<ProductDefinition>(); }

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            return new ConfigurationBuilder();
        }

        public HashSet<ProductDefinition> products { get; private set; }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            // This stub always looks up the store-specific id under GooglePlay.Name, whereas Unity
            // IAP uses the name of the store it is actually running on. For example, IDs { {
            // "x_gp", GooglePlay.Name } } gives storeSpecificId "x_gp" here, and an IDs without a
            // GooglePlay entry falls back to id.
            string specific = storeIDs == null ? id : storeIDs.SpecificIDForStore(GooglePlay.Name, id);
            ProductDefinition def = new ProductDefinition(id, specific, type);
            products.Remove(def);
            products.Add(def);
            return this;
        }
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product, string payload);
        void InitiatePurchase(string productId, string payload);
        void InitiatePurchase(Product product);
        void InitiatePurchase(string productId);
        void ConfirmPendingPurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public static class UnityPurchasing
    {
        /// <summary>Answers on a later frame: OnInitialized with the products asked for (then
        /// ProcessPurchase for each purchase left pending earlier), or OnInitializeFailed.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (listener == null) throw new ArgumentNullException(nameof(listener));
            if (builder == null) throw new ArgumentNullException(nameof(builder));
            Store.Initialize(listener, new List<ProductDefinition>(builder.products));
        }
    }
}
