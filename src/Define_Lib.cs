/// <summary>
/// Slot counts of the QuaveVex result displays (Play_QuaveVex_ResultScore).
/// </summary>
public static class Define_Lib
{
    // Target colours 0 to 4: red, gold, green, blue, pink (Play_QuaveVex.SetColorTargetIndex).
    public const int QUAVEVEX_TARGET_GOLOR_MAX = 5;
    // Score zones 0 to 5 of DartPutting.ShowScore.
    public const int QUAVEVEX_DART_SCORE_ZONE_MAX = 6;
}
