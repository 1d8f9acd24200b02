// Not a Unity type: the tests' view of and switches on the billing stand-ins (the stores are not
// here): the Google Play store behind UnityEngine.Purchasing (Store.cs) and the INIpay payment
// behind the phone's inipStartPurchase (PhoneActivity.cs). Both answer unpaid. A purchase is paid
// only when a test's own call to PayNextPurchase asked for it; nothing else in the stand-ins, the
// host or the game sets that switch.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine.Purchasing;

namespace UnityStandIn
{
    public static class Billing
    {
        /// <summary>One purchase attempt, as the store saw it.</summary>
        public sealed class Purchase
        {
            /// <summary>"GooglePlay" or "INIpay".</summary>
            public string Store { get; internal set; }
            public string ProductId { get; internal set; }
            /// <summary>The developer payload the game passed with the purchase.</summary>
            public string Payload { get; internal set; }
            public bool Paid { get; internal set; }
            /// <summary>Google Play order id (paid Google purchases).</summary>
            public string OrderId { get; internal set; }
            /// <summary>Google Play purchase token (paid Google purchases).</summary>
            public string PurchaseToken { get; internal set; }
            /// <summary>Google: the purchase token (Unity IAP's transactionID); INIpay: the tid.</summary>
            public string TransactionId { get; internal set; }
            /// <summary>The receipt the game got (paid Google purchases).</summary>
            public string Receipt { get; internal set; }
            /// <summary>The game confirmed it (ConfirmPendingPurchase).</summary>
            public bool Confirmed { get; internal set; }
            /// <summary>INIpay: the user account code and item type the game passed.</summary>
            public string UserAccountCode { get; internal set; }
            public int ItemType { get; internal set; }
        }

        static readonly List<Purchase> s_Purchases = new List<Purchase>();
        static readonly List<Purchase> s_Pending = new List<Purchase>();
        static readonly List<string> s_PayNext = new List<string>();
        static InitializationFailureReason? s_FailInit;
        static int s_Seq;

        /// <summary>Every purchase attempt, in order.</summary>
        public static IReadOnlyList<Purchase> Purchases => s_Purchases;

        /// <summary>Raised when a paid purchase is handed to the game, just before the game hears of
        /// it (before ProcessPurchase, or before the INIpay answer), e.g. for a test to mark the
        /// receipt paid on the game server stand-in.</summary>
        public static event Action<Purchase> PurchasePaid;

        /// <summary>Why an unpaid Google Play purchase failed (UserCancelled). INIpay answers -3
        /// (user cancel).</summary>
        public static PurchaseFailureReason UnpaidReason { get; } = PurchaseFailureReason.UserCancelled;

        /// <summary>The app's package name written into Google receipts.</summary>
        public static string PackageName { get; } = "kr.co.Midera.QuaveVex";

        /// <summary>TEST-ONLY switch: the next purchase of this product id (Google Play or INIpay)
        /// is paid. Each call pays one purchase. Off by default; never set by the stand-ins or the host.</summary>
        public static void PayNextPurchase(string productId)
        {
            if (productId == null) throw new ArgumentNullException(nameof(productId));
            s_PayNext.Add(productId);
        }

        /// <summary>The next UnityPurchasing.Initialize ends in OnInitializeFailed(reason).</summary>
        public static void FailNextInitialization(InitializationFailureReason reason)
        {
            s_FailInit = reason;
        }

        /// <summary>Back to the start-of-run store: no switches, purchases, pending receipts
        /// or PurchasePaid handlers. Answers already on their way still arrive unless Engine.Reset
        /// drops them.</summary>
        public static void Reset()
        {
            PurchasePaid = null;
            s_Purchases.Clear();
            s_Pending.Clear();
            s_PayNext.Clear();
            s_FailInit = null;
        }

        // ---------------- used by the store stand-ins ----------------

        internal static InitializationFailureReason? TakeInitializationFailure()
        {
            InitializationFailureReason? r = s_FailInit;
            s_FailInit = null;
            return r;
        }

        /// <summary>No catalogue of its own: no title, description or price.</summary>
        internal static ProductMetadata MetadataFor(string productId)
        {
            return new ProductMetadata(null, null, null, null, 0m);
        }

        /// <summary>Records an attempt and decides, once, whether it is paid.</summary>
        internal static Purchase Begin(string store, string productId, string payload)
        {
            Purchase p = new Purchase { Store = store, ProductId = productId, Payload = payload };
            int i = s_PayNext.IndexOf(productId);
            if (i >= 0)
            {
                s_PayNext.RemoveAt(i);
                p.Paid = true;
                int n = ++s_Seq;
                if (store == "GooglePlay")
                {
                    string g = Guid.NewGuid().ToString("N");
                    p.OrderId = string.Format(CultureInfo.InvariantCulture, "GPA.3300-{0}-{1}-{2:D5}", Digits(g, 0), Digits(g, 8), n);
                    p.PurchaseToken = "standin." + g + Guid.NewGuid().ToString("N");
                    p.TransactionId = p.PurchaseToken;
                }
                else
                {
                    p.TransactionId = "INIpayTest" + DateTime.UtcNow.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)
                        + n.ToString("D4", CultureInfo.InvariantCulture);
                }
            }
            s_Purchases.Add(p);
            return p;
        }

        static string Digits(string hex, int start)
        {
            return (Convert.ToUInt32(hex.Substring(start, 8), 16) % 10000).ToString("D4", CultureInfo.InvariantCulture);
        }

        internal static void AddPending(Purchase p) { s_Pending.Add(p); }

        internal static Purchase PendingFor(string productId)
        {
            return s_Pending.Find(x => x.ProductId == productId);
        }

        internal static void Confirm(string productId, string transactionId)
        {
            int i = s_Pending.FindIndex(x => x.ProductId == productId && (transactionId == null || x.TransactionId == transactionId));
            if (i < 0) return;
            s_Pending[i].Confirmed = true;
            s_Pending.RemoveAt(i);
        }

        internal static void RaisePaid(Purchase p)
        {
            PurchasePaid?.Invoke(p);
        }

        /// <summary>inipStartPurchase on the phone: after the payment page (0.5 s) the phone sends
        /// AtouInipFinishedPurchase to the DefaultAndroidPlugin object with
        /// {"result_code", "result_description", "p_status", "tid", "payload"}: -3 (user cancel)
        /// unpaid, 1 with a tid when a test paid it.</summary>
        internal static void StartIniPayPurchase(string userAccountCode, int itemType, string productId, string payload)
        {
            Purchase p = Begin("INIpay", productId, payload);
            p.UserAccountCode = userAccountCode;
            p.ItemType = itemType;
            Later.After(Store.PaymentSheetDelay, () =>
            {
                string answer;
                if (p.Paid)
                {
                    RaisePaid(p);
                    answer = Json.Object(("result_code", 1), ("result_description", "success"), ("p_status", "00"),
                        ("tid", p.TransactionId), ("payload", payload ?? string.Empty));
                }
                else
                {
                    answer = Json.Object(("result_code", -3), ("result_description", "user cancel"), ("p_status", ""),
                        ("tid", ""), ("payload", payload ?? string.Empty));
                }
                Later.SendMessageNow(Phone.PluginObject, "DefaultAndroidPlugin", "AtouInipFinishedPurchase", answer);
            });
        }
    }
}
