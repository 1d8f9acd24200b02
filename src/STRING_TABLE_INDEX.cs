/// <summary>
/// StringTable positions of the QuaveVex game-type selector's texts (Popup_QuaveVex_Select_GameType).
/// Passed straight to StringTable.GetString, so plain ushort constants.
/// </summary>
public static class STRING_TABLE_INDEX
{
    /// <summary>
    /// The selector's heading is 211. Positions 220 to 222 name the three main game types in
    /// QUAVEVEX_MAIN_GAME_TYPE order: target battle, putting, golf dart.
    /// </summary>
    public const ushort STRING_INDEX_SELECT_GOLF_GAME_TYPE                          = 211;  // Choose a quavevex game
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_TARGETBATTLE                = 220;
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_PUTTING                     = 221;
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_GOLFDART                    = 222;
    /// <summary>
    /// Shared button labels; 313 is the same position as _STRING_TABLE._SENSOR_CLOSE, so both fetch
    /// one Close text.
    /// </summary>
    public const ushort STRING_INDEX_GENERAL_BACK                                   = 299;  // Cancel
    public const ushort STRING_INDEX_GENERAL_CLOSE                                  = 313;  // Close

    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_STRAIGHT                    = 351;
    /// <summary>
    /// An alias: the straight title reuses 351, so both names fetch the same text, and changing 351
    /// moves both.
    /// </summary>
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_STRAIGHT_TITLE              = STRING_INDEX_QUAVEVEX_GAME_TYPE_STRAIGHT;
    /// <summary>
    /// Each option group is a heading, then a message, then its choices, all consecutive. Challenge
    /// is 352 and 353, then five choices 354 to 358; shot count is 359 and 360, then 361 to 365.
    /// </summary>
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_CHALLENGE                   = 352;
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_CHALLENGE_MSG               = 353;
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_CHALLENGE_1                 = 354;  // 5
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_CHALLENGE_2                 = 355;  // 7
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_CHALLENGE_3                 = 356;  // 10
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_CHALLENGE_4                 = 357;  // 15
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_CHALLENGE_5                 = 358;  // 20
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_SHOTCOUNT                   = 359;
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_SHOTCOUNT_MSG               = 360;
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_SHOTCOUNT_1                 = 361;
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_SHOTCOUNT_2                 = 362;
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_SHOTCOUNT_3                 = 363;
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_SHOTCOUNT_4                 = 364;
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_SHOTCOUNT_5                 = 365;
    /// <summary>
    /// Golf-dart distance follows the same layout, 366 and 367, but has four choices, 368 to 371,
    /// one fewer than the other two groups.
    /// </summary>
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_GOLFDART_DIST               = 366;
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_GOLFDART_DIST_MSG           = 367;
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_GOLFDART_DIST_1             = 368;  // 40m
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_GOLFDART_DIST_2             = 369;  // 60m
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_GOLFDART_DIST_3             = 370;  // 80m
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_GOLFDART_DIST_4             = 371;  // 100m

    /// <summary>
    /// Target battle sub-type names follow QUAVEVEX_SUB_GAME_TYPE's target battle order, so a
    /// position is 591 plus the sub type's number. For example, FSGT_TARGET_BATTLE_STRAIGHT (4)
    /// lines up with 591 + 4 = 595.
    /// </summary>
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_TARGETBATTLE_HIGHSCORE      = 591;
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_TARGETBATTLE_ALLCOLOR       = 592;
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_TARGETBATTLE_ALLIN          = 593;
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_TARGETBATTLE_DRIVETOTILE    = 594;
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_TARGETBATTLE_STRAIGHT       = 595;
    /// <summary>
    /// Putting names follow the putting sub types the same way, from 596:
    /// FSGT_PUTTING_GAME3_BULLSEYE (2) lines up with 596 + 2 = 598.
    /// </summary>
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_PUTTING_HOLEINONE           = 596;
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_PUTTING_OKZONE              = 597;
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_PUTTING_BULLSEYE            = 598;
    /// <summary>
    /// The straight game's colour orders follow QUAVEVEX_SUB_GAME2_TYPE from 599:
    /// FSGT2_STRAIGHT_RANDOM (2) lines up with 599 + 2 = 601.
    /// </summary>
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_STRAIGHT_FORWARD            = 599;
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_STRAIGHT_BACKWARD           = 600;
    public const ushort STRING_INDEX_QUAVEVEX_GAME_TYPE_STRAIGHT_RANDOM             = 601;
}
