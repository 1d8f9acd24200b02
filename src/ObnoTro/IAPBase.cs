/*
 * Declares the item categories, purchase availability states and store product ID strings used for
 * in-app purchases; these types are plain constants with no behavior of their own.
 */
using UnityEngine;

namespace ObnoTro
{
    /// <summary>
    /// Unknown is -1, so a default-initialized IAPItemType is Ball (0), not Unknown; code that
    /// needs an unset marker must assign Unknown explicitly.
    /// </summary>
    public enum IAPItemType
    {
        Unknown = -1,
        Ball = 0,
        Ticket9Hole = 1,
        Ticket18Hole = 2,
        Membership = 3,
        MembershipPackage = 4,
    };

    /// <summary>
    /// Inactive is 0, so it is the value of any field of this type left uninitialized.
    /// </summary>
    public enum IAPPurchaseState
    {
        Inactive = 0,
        Available = 1
    };

    public static class ItemConst
    {
        /// <summary>
        /// Each ball product ID ends in the same count its constant name carries, from 100 up to
        /// 10000.
        /// </summary>
        public const string PRODUCT_ID_BALL_100 = "item_ball_count_100";
        public const string PRODUCT_ID_BALL_300 = "item_ball_count_300";
        public const string PRODUCT_ID_BALL_500 = "item_ball_count_500";
        public const string PRODUCT_ID_BALL_1000 = "item_ball_count_1000";
        public const string PRODUCT_ID_BALL_3000 = "item_ball_count_3000";
        public const string PRODUCT_ID_BALL_5000 = "item_ball_count_5000";
        public const string PRODUCT_ID_BALL_10000 = "item_ball_count_10000";

        /// <summary>
        /// Each membership ID is item_cc_membership_ followed by the constant's suffix in lower
        /// case; K_5 through K_9 sit after W_1 in the source, which has no effect on their values.
        /// </summary>
        public const string PRODUCT_ID_CC_MEMBERSHIP_NORMAL = "item_cc_membership_normal";
        public const string PRODUCT_ID_CC_MEMBERSHIP_K_1 = "item_cc_membership_k_1";
        public const string PRODUCT_ID_CC_MEMBERSHIP_K_2 = "item_cc_membership_k_2";
        public const string PRODUCT_ID_CC_MEMBERSHIP_K_3 = "item_cc_membership_k_3";
        public const string PRODUCT_ID_CC_MEMBERSHIP_K_4 = "item_cc_membership_k_4";
        public const string PRODUCT_ID_CC_MEMBERSHIP_A_1 = "item_cc_membership_a_1";
        public const string PRODUCT_ID_CC_MEMBERSHIP_A_2 = "item_cc_membership_a_2";
        public const string PRODUCT_ID_CC_MEMBERSHIP_J_1 = "item_cc_membership_j_1";
        public const string PRODUCT_ID_CC_MEMBERSHIP_J_2 = "item_cc_membership_j_2";
        public const string PRODUCT_ID_CC_MEMBERSHIP_C_1 = "item_cc_membership_c_1";
        public const string PRODUCT_ID_CC_MEMBERSHIP_W_1 = "item_cc_membership_w_1";
        public const string PRODUCT_ID_CC_MEMBERSHIP_K_5 = "item_cc_membership_k_5";
        public const string PRODUCT_ID_CC_MEMBERSHIP_K_6 = "item_cc_membership_k_6";
        public const string PRODUCT_ID_CC_MEMBERSHIP_K_7 = "item_cc_membership_k_7";
        public const string PRODUCT_ID_CC_MEMBERSHIP_K_8 = "item_cc_membership_k_8";
        public const string PRODUCT_ID_CC_MEMBERSHIP_K_9 = "item_cc_membership_k_9";

        /// <summary>
        /// Package IDs leave out the cc_membership part that their constant names carry.
        /// </summary>
        public const string PRODUCT_ID_CC_MEMBERSHIP_PACKAGE_01 = "item_package_01";
        public const string PRODUCT_ID_CC_MEMBERSHIP_PACKAGE_02 = "item_package_02";
        public const string PRODUCT_ID_CC_MEMBERSHIP_PACKAGE_03 = "item_package_03";
    };
}
