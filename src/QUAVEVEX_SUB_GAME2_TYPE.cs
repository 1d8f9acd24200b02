/// <summary>
/// The colour order of the straight target game, read back by QuaveVexInfo.AddGame.
/// </summary>
public enum QUAVEVEX_SUB_GAME2_TYPE
{
    FSGT2_STRAIGHT_FORWARD = 0,
    FSGT2_STRAIGHT_BACKWARD,
    FSGT2_STRAIGHT_RANDOM,

    FMGT_NONE = (int)QUAVEVEX_MAIN_GAME_TYPE.FMGT_NONE,
}
