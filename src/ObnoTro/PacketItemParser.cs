/*
 * Maps store product IDs to display titles, keeps a registry of purchasable items keyed by product
 * ID, and holds simple records of items a user owns. IAPItemIdDic accepts entries either from an
 * IAPItemInfoBase or from explicit fields, and wraps each one in an IAPItemId. It skips invalid or
 * repeated product IDs with a warning instead of throwing. An IAPItemId built from item info reads
 * every value from that object on each call, and uses its own fields only when it holds no info.
 * The user item classes carry a type, an ID and a count, one of them also an index list, and one
 * can be built from a received PacketUserItem.
 */
using System.Collections.Generic;
using PacketSend;

namespace ObnoTro
{
    public static class IAP{
        /// <summary>
        /// Matches the product ID exactly and case-sensitively. Any other string, including null,
        /// falls to default and is echoed after the prefix: "item_ball_count_300" gives "Ball_300",
        /// "abc" gives "Unknown product id:abc", and null gives "Unknown product id:".
        /// </summary>
        public static string ProductTitle(string productId)
        {
            switch (productId)
            {
                case "item_ball_count_100":
                    return "Ball_100";
                case "item_ball_count_300":
                    return "Ball_300";
                case "item_ball_count_500":
                    return "Ball_500";
                case "item_ball_count_1000":
                    return "Ball_1000";
                case "item_ball_count_3000":
                    return "Ball_3000";
                case "item_ball_count_10000":
                    return "Ball_10000";
                case "item_cc_membership_normal":
                    return "CC_Membership_Normal";
                case "item_cc_membership_k_1":
                    return "CC_Membership_K_1";
                case "item_cc_membership_k_2":
                    return "CC_Membership_K_2";
                case "item_cc_membership_k_3":
                    return "CC_Membership_K_3";
                case "item_cc_membership_k_4":
                    return "CC_Membership_K_4";
                case "item_cc_membership_a_1":
                    return "CC_Membership_A_1";
                case "item_cc_membership_a_2":
                    return "CC_Membership_A_2";
                case "item_cc_membership_j_1":
                    return "CC_Membership_J_1";
                case "item_cc_membership_j_2":
                    return "CC_Membership_J_2";
                case "item_cc_membership_c_1":
                    return "CC_Membership_C_1";
                case "item_cc_membership_w_1":
                    return "CC_Membership_W_1";
                case "item_cc_membership_k_5":
                    return "CC_Membership_K_5";
                case "item_cc_membership_k_6":
                    return "CC_Membership_K_6";
                case "item_cc_membership_k_7":
                    return "CC_Membership_K_7";
                case "item_cc_membership_k_8":
                    return "CC_Membership_K_8";
                case "item_cc_membership_k_9":
                    return "CC_Membership_K_9";
                // The package IDs map to an all-caps CC_MEMBERSHIP_ prefix, unlike the mixed-case
                // membership titles above.
                case "item_package_01":
                    return "CC_MEMBERSHIP_PACKAGE_01";
                case "item_package_02":
                    return "CC_MEMBERSHIP_PACKAGE_02";
                case "item_package_03":
                    return "CC_MEMBERSHIP_PACKAGE_03";
                default:
                    return "Unknown product id:" + productId;
            }
        }
    }

    public class IAPItemIdDic
    {
        /// <summary>
        /// Keyed by product ID, and each key appears once, so the first entry accepted for an ID is
        /// the one kept.
        /// </summary>
        private Dictionary<string, IAPItemId> _itemIdDic = new Dictionary<string, IAPItemId>();

        public int Count
        {
            get
            {
                return _itemIdDic.Keys.Count;
            }
        }

        /// <summary>
        /// Returns the dictionary's live value view, not a copy. Later Adds show up in it, and
        /// adding while enumerating it throws InvalidOperationException.
        /// </summary>
        public Dictionary<string, IAPItemId>.ValueCollection ItemIds
        {
            get
            {
                return _itemIdDic.Values;
            }
        }

        /// <summary>
        /// Also a live view of the dictionary, with the same enumeration rule as ItemIds.
        /// </summary>
        public Dictionary<string, IAPItemId>.KeyCollection GetProductIds()
        {
            return _itemIdDic.Keys;
        }

        /// <summary>
        /// Rejects, in this order, a null info, an empty product ID, an Unknown item type and a
        /// product ID already present. Each rejection only logs a warning and returns, so the
        /// caller gets no signal that nothing was added.
        /// </summary>
        public void Add(IAPItemInfoBase itemInfo)
        {
            if (itemInfo == null)
            {
                FLog.W("item info is empty");
                return;
            }

            string productId = itemInfo.strInAppBillingProductID;

            if (string.IsNullOrEmpty(productId))
            {
                FLog.W("product id is empty");
                return;
            }

            if (itemInfo.nItemType == IAPItemType.Unknown)
            {
                FLog.W("unknown item type");
                return;
            }

            // Checked before adding because Dictionary.Add throws ArgumentException on a duplicate
            // key. Here the later entry is dropped instead.
            if (_itemIdDic.ContainsKey(productId))
            {
                FLog.W("already set item id(product id:" + productId + ")");
                return;
            }

            _itemIdDic.Add(productId, new IAPItemId(itemInfo));
        }

        /// <summary>
        /// Runs the same checks except the null info one. productType and itemId are stored as
        /// given, so an itemId of -1 or any other int is accepted.
        /// </summary>
        public void Add(string productId, UnityEngine.Purchasing.ProductType productType, IAPItemType itemType, int itemId)
        {
            if (string.IsNullOrEmpty(productId))
            {
                FLog.W("product id is empty");
                return;
            }

            if (itemType == IAPItemType.Unknown)
            {
                FLog.W("unknown item type");
                return;
            }

            if (_itemIdDic.ContainsKey(productId))
            {
                FLog.W("already set item id(product id:" + productId + ")");
                return;
            }

            _itemIdDic.Add(productId, new IAPItemId(productId, productType, itemType, itemId));
        }

        /// <summary>
        /// Returns null when the ID is null, empty or not registered, so callers must check for
        /// null.
        /// </summary>
        public IAPItemId GetItemId(string productId)
        {
            IAPItemId iapItemId = null;

            // This guard matters because Dictionary.ContainsKey throws ArgumentNullException for a
            // null key.
            if (!string.IsNullOrEmpty(productId))
            {
                if (_itemIdDic.ContainsKey(productId))
                {
                    iapItemId = _itemIdDic[productId];
                }
            }

            return iapItemId;
        }
    }

    /// <summary>
    /// Holds either a reference to an IAPItemInfoBase or four explicit values. Each getter returns
    /// the info's value whenever that reference is non-null.
    /// </summary>
    public class IAPItemId
    {
        private string _productId;
        private UnityEngine.Purchasing.ProductType _productType;
        /// <summary>
        /// These defaults are what the getters return when the info constructor was given null.
        /// </summary>
        private IAPItemType _itemType = IAPItemType.Unknown;
        private int _itemId = -1;
        private IAPItemInfoBase _itemInfo;

        /// <summary>
        /// Keeps the reference as it is. Given null, it logs and sets the product ID to an empty
        /// string, leaving the type Unknown, the item ID -1 and the product type at its enum
        /// default.
        /// </summary>
        public IAPItemId(IAPItemInfoBase itemInfo)
        {
            _itemInfo = itemInfo;
            if (_itemInfo == null)
            {
                FLog.I("item info is empty");
                _productId = string.Empty;
            }
        }

        /// <summary>
        /// _itemInfo stays null here, so every getter returns these stored fields.
        /// </summary>
        public IAPItemId(string productId, UnityEngine.Purchasing.ProductType productType, IAPItemType itemType, int itemId)
        {
            _productId = productId;
            _productType = productType;
            _itemType = itemType;
            _itemId = itemId;
        }

        public string GetProductId()
        {
            // Read from the info on each call, so changes made later to that object show up here.
            return _itemInfo == null ? _productId : _itemInfo.strInAppBillingProductID;
        }

        public UnityEngine.Purchasing.ProductType GetProductType()
        {
            return _itemInfo == null ? _productType : _itemInfo.nProductType;
        }

        public IAPItemType GetItemType()
        {
            return _itemInfo == null ? _itemType : _itemInfo.nItemType;
        }

        /// <summary>
        /// Taken from the info's nItemIndex when info is present, otherwise from the stored item
        /// ID.
        /// </summary>
        public int GetServerItemId()
        {
            return _itemInfo == null ? _itemId : _itemInfo.nItemIndex;
        }

        public IAPItemInfoBase GetItemInfo()
        {
            return _itemInfo;
        }

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // With info present, only the info's own text is used. Otherwise the four fields are
            // printed, as in "productId:p, productType:..., itemType:Ball, itemId:3".
            if(_itemInfo != null){
                sb.Append(_itemInfo.ToString());
            }else{
            sb.Append("productId:").Append(_productId).Append(", productType:").Append(_productType.ToString());
            sb.Append(", itemType:").Append(_itemType).Append(", itemId:").Append(_itemId);    
            }

            return sb.ToString();
            }
        }

        public class IAPUserItemBase
        {
            /// <summary>
            /// The parameterless constructor keeps these defaults, and IAPUserItemCount's packet
            /// constructor relies on that before it assigns the fields itself.
            /// </summary>
            protected IAPItemType _itemType = IAPItemType.Unknown;
            protected int _itemId = -1;
            public IAPUserItemBase() { }
            public IAPUserItemBase(IAPItemType type, int itemId)
            {
                _itemId = itemId;
                _itemType = type;
            }

            public IAPItemType GetItemType()
            {
                return _itemType;
            }

            public int GetItemId()
            {
                return _itemId;
            }

            /// <summary>
            /// Produces text like "itemType:Ball, id:5", which the subclasses extend.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("itemType:").Append(_itemType.ToString()).Append(", id:").Append(_itemId);

                return sb.ToString();
            }
        }

        public class IAPUserItemCount : IAPUserItemBase
        {
            private int _count = 0;

            public IAPUserItemCount(IAPItemType type, int itemId, int count)
                : base(type, itemId)
            {
                _count = count;
            }

            /// <summary>
            /// Maps the packet's numeric type: 0 to Ball, 1 to Ticket9Hole, 2 to Ticket18Hole, and
            /// anything else stays Unknown. The ID comes from the itemId argument, not from the
            /// packet. For example, itemType 2 with itemCount 5 gives Ticket18Hole and count 5. A
            /// null packet throws NullReferenceException at the switch.
            /// </summary>
            public IAPUserItemCount(PacketUserItem packetUserItem, int itemId)
            {
                IAPItemType type = IAPItemType.Unknown;
                switch (packetUserItem.itemType)
                {
                    case 0:
                        type = IAPItemType.Ball;
                        break;

                    case 1:
                        type = IAPItemType.Ticket9Hole;
                        break;

                    case 2:
                        type = IAPItemType.Ticket18Hole;
                        break;
                }

                _itemType = type;
                _itemId = itemId;
                _count = packetUserItem.itemCount;
            }

            public int GetItemCount()
            {
                return _count;
            }

            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Produces text like "itemType:Ball, id:5 count:10".
                sb.Append(base.ToString()).Append(" count:").Append(_count);

                return sb.ToString();
            }
        }

        public class IAPUserItemIndexListAndCount : IAPUserItemBase
        {
            /// <summary>
            /// Stores the caller's list reference itself, not a copy. GetIndexList hands back that
            /// same list, so a change made through either side is seen by both.
            /// </summary>
            private List<int> _indexList = null;
            private int _count = 0;

            public IAPUserItemIndexListAndCount(IAPItemType type, int itemId, List<int> idxList, int count)
                : base(type, itemId)
            {
                _indexList = idxList;
                _count = count;
            }

            public List<int> GetIndexList()
            {
                return _indexList;
            }

            public int GetItemCount()
            {
                return _count;
            }

            /// <summary>
            /// Builds three lines: the base text, the index list, then the count. A null list
            /// prints "index list empty" in place of the list line.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(base.ToString()).Append("\n");

                if (_indexList != null)
                {
                    sb.Append("index list[").Append(_indexList.Count).Append("] : ");

                    // isFirst places ", " only between elements. The list [3, 7] prints "index
                    // list[2] : 3, 7", and an empty list prints "index list[0] : " with nothing
                    // after it.
                    bool isFirst = true;
                    foreach (short idx in _indexList)
                    {
                        if (!isFirst)
                        {
                            sb.Append(", ");
                        }
                        else
                        {
                            isFirst = false;
                        }

                        sb.Append(idx);
                    }
                    sb.Append("\n");
                }
                else
                {
                    sb.Append("index list empty\n");
                }

                sb.Append("count : ").Append(_count);

                return sb.ToString();
            }
        }
    }
