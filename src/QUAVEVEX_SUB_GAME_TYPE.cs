/// <summary>
/// The QuaveVex sub game type, numbered from 0 within each main type, as
/// Play_QuaveVex.SetCurrentPlayGameType names them. FSGT_NONE is the same "nothing chosen" value
/// as the main type's.
/// </summary>
public enum QUAVEVEX_SUB_GAME_TYPE
{
    FSGT_TARGET_BATTLE_TARGET_ZONE_1 = 0,   // High score
    FSGT_TARGET_BATTLE_ALL_COLOR,
    FSGT_TARGET_BATTLE_ALL_IN,
    FSGT_TARGET_BATTLE_DRIVE_TO_TILE,
    FSGT_TARGET_BATTLE_STRAIGHT,

    FSGT_PUTTING_GAME1_HOLEINONE = 0,
    FSGT_PUTTING_GAME2_OKZONE,
    FSGT_PUTTING_GAME3_BULLSEYE,

    FSGT_GOLFDART_101SCORE = 0,             // High score
    FSGT_GOLFDART_BEYOND101,                // 101 score

    FSGT_NONE = (int)QUAVEVEX_MAIN_GAME_TYPE.FMGT_NONE,
}
