/// <summary>
/// QuaveVex types read by the play screen, the result display and the charging popup. The game
/// types carry the same numbers as QUAVEVEX_MAIN_GAME_TYPE and QUAVEVEX_SUB_GAME_TYPE.
/// </summary>
public class QuaveVex_Type
{
    public enum QUAVEVEX_CHARGING_TYPE
    {
        FG_CHARGE_GAMEBALL = 0,     // QuaveVexInfo.GameData tests charge type 0 as ball charging
        FG_CHARGE_TIME,
    }

    // The stored main game type (QUAVEVEX_MAIN_GAME_TYPE); the callers only cast it.
    public enum QUAVEVEX_TYPE
    {
    }

    public enum QUAVEVEX_TARGET_GAME_TYPE
    {
        FG_TGT_HIGH_SCORE = (int)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_TARGET_ZONE_1,
        FG_TGT_ALL_IN = (int)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_ALL_IN,
    }

    public enum QUAVEVEX_PUTTING_GAME_TYPE
    {
        FG_PGT_HOLE_IN_ONE = (int)QUAVEVEX_SUB_GAME_TYPE.FSGT_PUTTING_GAME1_HOLEINONE,
        FG_PGT_OKZONE = (int)QUAVEVEX_SUB_GAME_TYPE.FSGT_PUTTING_GAME2_OKZONE,
        FG_PGT_BULLS_EYE = (int)QUAVEVEX_SUB_GAME_TYPE.FSGT_PUTTING_GAME3_BULLSEYE,
    }

    /// <summary>
    /// Target-zone index, the same 0 to 7 as Play_QuaveVex.OnClickSelQuaveVex_Target_Red1 to _Pink.
    /// </summary>
    public enum QUAVEVEX_TARGET_INDEX
    {
        FT_INDEX_RED_RIGHT = 0,
        FT_INDEX_RED_CENTER,
        FT_INDEX_RED_LEFT,
        FT_INDEX_GOLD_RIGHT,
        FT_INDEX_GOLD_LEFT,
        FT_INDEX_GREEN,
        FT_INDEX_BLUE,
        FT_INDEX_PINK,
    }

    // Target colour slot 0 to 4 (red, gold, green, blue, pink); FG_COLOR_MAX is the miss slot.
    public enum _QUAVEVEX_TARGET_GOLOR
    {
        FG_COLOR_MAX = Define_Lib.QUAVEVEX_TARGET_GOLOR_MAX,
    }
}
