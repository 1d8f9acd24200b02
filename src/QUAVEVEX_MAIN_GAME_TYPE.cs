/// <summary>
/// The QuaveVex main game type as Popup_QuaveVex_Select_GameType and QuaveVexInfo store it:
/// 0 target battle, 1 putting, 2 golf dart (Pole, GameProcess, Play_QuaveVex compare these
/// numbers directly). FMGT_NONE is 6, the "nothing chosen" type that Play_QuaveVex.OnClickSelQuaveVex_Menu
/// opens the selector for without asking and QuaveVexInfo.AddGame rejects.
/// </summary>
public enum QUAVEVEX_MAIN_GAME_TYPE
{
    FMGT_TARGET_BATTLE = 0,
    FMGT_PUTTING,
    FMGT_GOLFDART,

    FMGT_NONE = 6,
}
