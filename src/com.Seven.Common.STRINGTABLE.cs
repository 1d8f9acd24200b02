namespace com.Seven.Common
{
    /// <summary>
    /// StringTable positions of the course-select panel's texts (SelectCC), the same texts
    /// CCSelectListView shows. Passed straight to StringTable.GetString, so plain ushort constants.
    /// </summary>
    public static class STRINGTABLE
    {
        public const ushort SELECTCC_TOTALDIST      = 94;   // Total Distance
        public const ushort SELECTCC_CC_LEVEL       = 95;   // Course Difficulty
        public const ushort SELECTCC_GREENSPEED     = 96;   // Green Difficulty
        public const ushort SELECTCC_NOT_PLAY       = 460;  // No entry possible
        public const ushort SELECTCC_PLAY_ABILITY   = 461;  // Available
    }
}
