/*
 * Holds the shared tuning values for this golf game as one MonoBehaviour: enums that alias
 * QuaveVex game-type and target numbers, sentinel limits, per-surface ball stop speeds, ball
 * physics settings and unit conversion factors. Init writes the field initializer values back over
 * whatever the scene has stored. The hole-cup radius has a fixed base value and a current value.
 * GetPuttingLevelHolecupRaidus rescales the current value by putting level, and
 * GetCurrentHolecupRadius reads back the result of the last such call.
 */
using UnityEngine;
using System;

public class Constants : MonoBehaviour {
    // QuaveVex game types and targets as QuaveVexInfo.NextPlayer names them; the same numbers as
    // QUAVEVEX_MAIN_GAME_TYPE, QUAVEVEX_SUB_GAME_TYPE and QuaveVex_Type.QUAVEVEX_TARGET_INDEX.
    public enum QUAVEVEX_MAIN_GAME_TYPE
    {
        /// <summary>
        /// The global:: prefix is needed because inside Constants the bare name
        /// QUAVEVEX_MAIN_GAME_TYPE resolves to this nested enum. Without it, the cast would point
        /// at the enum being declared rather than the outer one.
        /// </summary>
        FGMINGAME_TARGETZONE = (int)global::QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE,
        FGMINGAME_PUTTING = (int)global::QUAVEVEX_MAIN_GAME_TYPE.FMGT_PUTTING,
        FGMINGAME_DARTZONE = (int)global::QUAVEVEX_MAIN_GAME_TYPE.FMGT_GOLFDART,
    }
    public enum QUAVEVEX_TARGET_GAME_TYPE
    {
        /// <summary>
        /// Each member takes the numeric value of the sub-type it is cast from, so an int from
        /// QUAVEVEX_SUB_GAME_TYPE compares directly against these members.
        /// </summary>
        FGTARGETZONE_TARGET_HIGHSCORE = (int)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_TARGET_ZONE_1,
        FGTARGETZONE_TARGET_ALLCOLOR = (int)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_ALL_COLOR,
        FGTARGETZONE_TARGET_ALLIN = (int)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_ALL_IN,
        FGTARGETZONE_TARGET_DRIVETOTILE = (int)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_DRIVE_TO_TILE,
        FGTARGETZONE_TARGET_STRAIGHT = (int)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_STRAIGHT,
    }
    public enum QUAVEVEX_PUTTING_GAME_TYPE
    {
        FGPUTTING_HOLEINONE = (int)QUAVEVEX_SUB_GAME_TYPE.FSGT_PUTTING_GAME1_HOLEINONE,
        FGPUTTING_OKZONE = (int)QUAVEVEX_SUB_GAME_TYPE.FSGT_PUTTING_GAME2_OKZONE,
        FGPUTTING_BULLSEYE = (int)QUAVEVEX_SUB_GAME_TYPE.FSGT_PUTTING_GAME3_BULLSEYE,
    }
    public enum QUAVEVEX_DARTZONE_GAME_TYPE
    {
        FGDARTZONE_HIGHSCORE = (int)QUAVEVEX_SUB_GAME_TYPE.FSGT_GOLFDART_101SCORE,
        FGDARTZONE_101SCORE = (int)QUAVEVEX_SUB_GAME_TYPE.FSGT_GOLFDART_BEYOND101,
    }
    public enum QUAVEVEX_TARGET
    {
        /// <summary>
        /// The value comes from the index it is cast from, not the colour in the name. GOLD1 holds
        /// the RED_RIGHT index, and SILVER1 holds GOLD_RIGHT.
        /// </summary>
        FGTARGET_GOLD1 = (int)QuaveVex_Type.QUAVEVEX_TARGET_INDEX.FT_INDEX_RED_RIGHT,
        FGTARGET_GOLD2 = (int)QuaveVex_Type.QUAVEVEX_TARGET_INDEX.FT_INDEX_RED_CENTER,
        FGTARGET_GOLD3 = (int)QuaveVex_Type.QUAVEVEX_TARGET_INDEX.FT_INDEX_RED_LEFT,
        FGTARGET_SILVER1 = (int)QuaveVex_Type.QUAVEVEX_TARGET_INDEX.FT_INDEX_GOLD_RIGHT,
        FGTARGET_SILVER2 = (int)QuaveVex_Type.QUAVEVEX_TARGET_INDEX.FT_INDEX_GOLD_LEFT,
        FGTARGET_BRONZE = (int)QuaveVex_Type.QUAVEVEX_TARGET_INDEX.FT_INDEX_GREEN,
        FGTARGET_TIN = (int)QuaveVex_Type.QUAVEVEX_TARGET_INDEX.FT_INDEX_BLUE,
        FGTARGET_WOOD = (int)QuaveVex_Type.QUAVEVEX_TARGET_INDEX.FT_INDEX_PINK,
    }
    // Target colour slot of each target group above (Play_QuaveVex.SetColorTargetIndex).
    public enum QUAVEVEX_TARGET_COLOR
    {
        /// <summary>
        /// The slots are numbered from 0 in declaration order, so YELLOW is 0 and BLACK is 4.
        /// </summary>
        FGTARGETCOLOR_YELLOW = 0,   // GOLD1 to GOLD3
        FGTARGETCOLOR_RED,          // SILVER1, SILVER2
        FGTARGETCOLOR_GREEN,        // BRONZE
        FGTARGETCOLOR_BLUE,         // TIN
        FGTARGETCOLOR_BLACK,        // WOOD
    }
    // What the NextPlayer_* helpers return when a next shooter was found; 0 means none.
    public enum RESULT_CODE
    {
        RESULT_SUCCESS = 1,
    }
    /// <summary>
    /// HideInInspector only hides the field in the editor, and Unity still serializes a public
    /// field. Init is what puts these values back to the ones written here.
    /// </summary>
    [HideInInspector]
    public byte MAX_PLAYER_COUNT = 4;
    [HideInInspector]
    public byte NULL_PLAYER_INDEX = 99;
    [HideInInspector]
    public float MAX_DIST = 99999.99f;
    [HideInInspector]
    public UInt16 MAX_SHOT_COUNT = 999;
    /// <summary>
    /// This is the base radius that every putting level scales from. m_CurrentHoleCupRadius starts
    /// equal to it and is overwritten by GetPuttingLevelHolecupRaidus.
    /// </summary>
    public float m_HoleCupRadius = 0.125f;
    public float m_CurrentHoleCupRadius = 0.125f;
    public float m_HoleCupHeight = 0.18f;
    /// <summary>
    /// These per-surface speeds are editable in the Inspector, but a call to Init resets all of
    /// them except STOP_UNDERWATER_BALL_SPEED to the values shown here.
    /// </summary>
    public float STOP_NORMAL_BALL_SPEED = 0.3f;
    public float STOP_TEEBOX_BALL_SPEED = 0.2f;
    public float STOP_FAIRWAY_BALL_SPEED = 0.2f;
    public float STOP_ROUGH_BALL_SPEED = 0.3f;
    public float STOP_HEAVYROUGH_BALL_SPEED = 0.4f;
    public float STOP_BUNKER_BALL_SPEED = 1.0f;
    public float STOP_APRON_BALL_SPEED = 0.25f;
    public float STOP_GREEN_BALL_SPEED = 0.2f;
    public float STOP_HOLECUP_BALL_SPEED = 0.2f;
    public float STOP_ROAD_BALL_SPEED = 0.1f;
    public float STOP_UNDERWATER_BALL_SPEED = 1.0f;
    public float BASE_BALL_PHYSIC_MASS = 1.0f;
    public float BASE_BALL_PHYSIC_PUTTING_MASS = 1.0f;
    public float BASE_BALL_PHYSIC_DRAG = 0.75f;
    public float BASE_BALL_PHYSIC_PUTTING_DRAG = 0.15f;
    public float BASE_BALL_PHYSIC_ANGULAR_DRAG = 0.5f;
    public float BASE_BALL_PHYSIC_PUTTING_ANGULAR_DRAG = 0.5f;
    [HideInInspector]
    public float M2Y = 1.093613f;
    [HideInInspector]
    public float CM2FT = 0.032808f;
    [HideInInspector]
    public float FT2CM = 30.48f;
    [HideInInspector]
    public float Y2M = 0.9144f;
    [HideInInspector]
    public float Y2CM = 91.44f;
    [HideInInspector]
    public float CM2Y = 0.010936f;
    [HideInInspector]
    public float M2CM = 100.0f;
    [HideInInspector]
    public float Y2FT = 3.000001f;
    [HideInInspector]
    public float M2MPH = 2.2356f;
    [HideInInspector]
    public float M2MPS = 0.000621f;
    [HideInInspector]
    public float MPH2MS = 0.44704f;
    [HideInInspector]
    public float M2FT = 3.28084f;
    [HideInInspector]
    public float INC2M = 0.0254f;
    [HideInInspector]
    public float FT2M = 0.3048f;
    [HideInInspector]
    public float MM2INC = 0.03937f;
    [HideInInspector]
    public float CM2INC = 0.393701f;
    [HideInInspector]
    public float KMH2MS = 0.277779f;
    [HideInInspector]
    public float CM2M = 0.01f;
    [HideInInspector]
    public static UInt16 NULL_CC_INDEX = 999;

    /// <summary>
    /// Restores the initializer values, discarding any Inspector edits to the stop speeds and
    /// physics fields. It does not touch STOP_UNDERWATER_BALL_SPEED or the three hole-cup fields.
    /// NULL_CC_INDEX is static, so resetting it here affects every instance.
    /// </summary>
    public void Init() {
        MAX_PLAYER_COUNT = 4;
        NULL_CC_INDEX = 999;
        NULL_PLAYER_INDEX = 99;
        MAX_DIST = 99999.99f;
        MAX_SHOT_COUNT = 999;
        STOP_NORMAL_BALL_SPEED = 0.3f;
        STOP_TEEBOX_BALL_SPEED = 0.2f;
        STOP_FAIRWAY_BALL_SPEED = 0.2f;
        STOP_ROUGH_BALL_SPEED = 0.3f;
        STOP_HEAVYROUGH_BALL_SPEED = 0.4f;
        STOP_BUNKER_BALL_SPEED = 1.0f;
        STOP_APRON_BALL_SPEED = 0.25f;
        STOP_GREEN_BALL_SPEED = 0.2f;
        STOP_HOLECUP_BALL_SPEED = 0.2f;
        STOP_ROAD_BALL_SPEED = 0.1f;
        BASE_BALL_PHYSIC_MASS = 1.0f;
        BASE_BALL_PHYSIC_PUTTING_MASS = 1.0f;
        BASE_BALL_PHYSIC_DRAG = 0.75f;
        BASE_BALL_PHYSIC_PUTTING_DRAG = 0.15f;
        BASE_BALL_PHYSIC_ANGULAR_DRAG = 0.5f;
        BASE_BALL_PHYSIC_PUTTING_ANGULAR_DRAG = 0.5f;
        M2Y = 1.093613f;
        CM2FT = 0.032808f;
        FT2CM = 30.48f;
        Y2M = 0.9144f;
        Y2CM = 91.44f;
        CM2Y = 0.010936f;
        M2CM = 100.0f;
        Y2FT = 3.000001f;
        M2MPH = 2.2356f;
        M2MPS = 0.000621f;
        MPH2MS = 0.44704f;
        M2FT = 3.28084f;
        INC2M = 0.0254f;
        FT2M = 0.3048f;
        MM2INC = 0.03937f;
        CM2INC = 0.393701f;
        KMH2MS = 0.277779f;
        CM2M = 0.01f;
    }

    public float GetBaseHolecupRadius() {
        return m_HoleCupRadius;
    }

    /// <summary>
    /// Returns the radius set by the last GetPuttingLevelHolecupRaidus call, or 0.125 if none has
    /// run.
    /// </summary>
    public float GetCurrentHolecupRadius() {
        return m_CurrentHoleCupRadius;
    }

    /// <summary>
    /// Stores a level-scaled copy of the base radius in m_CurrentHoleCupRadius and returns it, so
    /// later GetCurrentHolecupRadius calls see the same value. With a base of 0.125, PL_1 gives
    /// 0.1875, PL_2 gives about 0.1667, PL_3 about 0.1458, PL_4 0.125 and PL_5 about 0.1042.
    /// </summary>
    public float GetPuttingLevelHolecupRaidus(GolfParameter.PUTTING_LEVEL nPL) {
        switch (nPL) {
        case GolfParameter.PUTTING_LEVEL.PL_1:
            m_CurrentHoleCupRadius = m_HoleCupRadius * 1.5f;
            break;
        case GolfParameter.PUTTING_LEVEL.PL_2:
            m_CurrentHoleCupRadius = m_HoleCupRadius * (4.0f / 3.0f);
            break;
        case GolfParameter.PUTTING_LEVEL.PL_3:
            m_CurrentHoleCupRadius = m_HoleCupRadius * (7.0f / 6.0f);
            break;
        case GolfParameter.PUTTING_LEVEL.PL_4:
            m_CurrentHoleCupRadius = m_HoleCupRadius * (6.0f / 6.0f);
            break;
        case GolfParameter.PUTTING_LEVEL.PL_5:
            m_CurrentHoleCupRadius = m_HoleCupRadius * (5.0f / 6.0f);
            break;
        };
        // For a level that no case matches, the field keeps its previous value, and that value is
        // what gets returned.
        return m_CurrentHoleCupRadius;
    }
}
