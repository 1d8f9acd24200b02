/*
 * Numbers trophies consecutively from zero in five named groups, forty members in all.
 */
namespace ObnoTro
{
    public enum TROPHY_IDX
    {
        TT_NETWORK_1 = 0,
        TT_NETWORK_2,
        TT_NETWORK_3,
        TT_NETWORK_4,
        TT_NETWORK_5,
        TT_NETWORK_6,
        TT_NETWORK_7,
        /// <summary>
        /// Implicit numbering continues from TT_NETWORK_7 (6): TT_NORMAL_1 is 7, TT_SPECIAL_1 17,
        /// TT_WORLDCHAMP_1 20, TT_CLUBCHAMP_1 30 and TT_CLUBCHAMP_10 39, so inserting a member
        /// shifts every later value.
        /// </summary>
        TT_NORMAL_1,
        TT_NORMAL_2,
        TT_NORMAL_3,
        TT_NORMAL_4,
        TT_NORMAL_5,
        TT_NORMAL_6,
        TT_NORMAL_7,
        TT_NORMAL_8,
        TT_NORMAL_9,
        TT_NORMAL_10,
        TT_SPECIAL_1,
        TT_SPECIAL_2,
        TT_SPECIAL_3,
        TT_WORLDCHAMP_1,
        TT_WORLDCHAMP_2,
        TT_WORLDCHAMP_3,
        TT_WORLDCHAMP_4,
        TT_WORLDCHAMP_5,
        TT_WORLDCHAMP_6,
        TT_WORLDCHAMP_7,
        TT_WORLDCHAMP_8,
        TT_WORLDCHAMP_9,
        TT_WORLDCHAMP_10,
        TT_CLUBCHAMP_1,
        TT_CLUBCHAMP_2,
        TT_CLUBCHAMP_3,
        TT_CLUBCHAMP_4,
        TT_CLUBCHAMP_5,
        TT_CLUBCHAMP_6,
        TT_CLUBCHAMP_7,
        TT_CLUBCHAMP_8,
        TT_CLUBCHAMP_9,
        TT_CLUBCHAMP_10,
    }
}
