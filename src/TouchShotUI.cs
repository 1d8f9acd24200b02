/*
 * Runs a tap-timed shot input in which up to four circular gauges (launch angle, ball speed, club
 * in-path and club out-path) each sweep a value back and forth between a minimum and a maximum.
 * Each tap freezes the current gauge and moves to the next one, and the captured values are then
 * turned into a shot. Gauge changes go through ChangeTouchShotState, which only records the
 * target. Update then applies it in ChangingTouchShotState, which shows that gauge's panel, writes
 * the step summary and resets the gauge's data, before UpdateShotValue advances and draws the
 * active gauge. Putters skip the angle and path gauges: InitTouchShotValue starts them on ball
 * speed and the ball-speed tap fires the shot. Club, tee box, lie, distance and speed-unit values
 * are all read through the GameProcess component found in Awake.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using com.kleberswf.lib.core;

/// <summary>
/// Each gauge has its own root panel, data record and set of needle and pie objects assigned in the
/// Inspector, and only the root for m_CurrnetTouchShotState is left active.
/// </summary>
public class TouchShotUI : MonoBehaviour
{
    /// <summary>
    /// Holds one gauge's sweep: fCurrentValue moves between fMinValue and fMaxValue by fGaugeSpeed
    /// per second, scaled by Time.deltaTime, and reverses at each end, while fBestValue places the
    /// recommended marker.
    /// </summary>
    public class InputTouchShotData
    {
        public float fMinValue;         //szDefine
        public float fMaxValue;         //szDefine
        public float fBestValue;         //szDefine
        public float fCurrentValue;
        /// <summary>
        /// Direction of the next step: VUD_UP adds and VUD_DOWN subtracts, and UpdateShotValue
        /// flips it when the value reaches an end of the range.
        /// </summary>
        public VALUE_UP_DOWN nAddCurrentValue;
        public float fGaugeSpeed;      //0~Max : 0.1sec
    }

    /// <summary>
    /// Gauge states in the order a non-putter shot steps through them on successive taps; TSS_NULL
    /// is the state before the first requested change has been applied.
    /// </summary>
    public enum TOUCH_SHOT_STATE
    {
        TSS_NULL = 0,
        TSS_LAUNCH_ANGLE,
        TSS_BALL_SPEED,
        TSS_CLUB_IN_PATH,
        TSS_CLUB_OUT_PATH
    }
    public enum VALUE_UP_DOWN
    {
        VUD_UP = 0,
        VUD_DOWN = 1
    }

    //public vars
    public GameObject comLaunchAngleRoot;
    public GameObject comBallSpeedRoot;
    public GameObject comClubInPathRoot;
    public GameObject comClubOutPathRoot;
    /// <summary>
    /// Awake replaces these with fresh instances, so values set in the Inspector are not kept; each
    /// record is reset again by its InitTouchShot_ method when its gauge becomes active.
    /// </summary>
    public InputTouchShotData clsLaunchAngleData;
    public InputTouchShotData clsBallSpeedData;
    public InputTouchShotData clsClubInPathData;
    public InputTouchShotData clsClubOutPathData;
    /// <summary>
    /// Launch-angle gauge parts: the range arc and current pie are filled as degrees over a full
    /// circle, and the needles are rotated to 180 plus the value in degrees.
    /// </summary>
    public GameObject comLaunchAngle_MinMaxArea;
    public GameObject comLaunchAngle_MinAngle;
    public GameObject comLaunchAngle_BestAngle;
    public GameObject comLaunchAngle_CurrentPie;
    public GameObject comLaunchAngle_CurrentBackAngle;
    public GameObject comLaunchAngle_CurrentAngle;
    public GameObject comLaunchAngle_CurrentMaxAngle;
    public GameObject comBallSpeed_Player;          // 퍼팅이 아닌 샷
    public GameObject comBallSpeed_PutterPlayer;    // 퍼팅 일때
    /// <summary>
    /// Ball-speed gauge parts: unlike the angle gauge, these are drawn over a fixed arc of 260
    /// degrees, or 60 for a putter, rather than using the speed as degrees.
    /// </summary>
    public GameObject comBallSpeed_MinMaxArea;
    public GameObject comBallSpeed_MinSpeed;
    public GameObject comBallSpeed_BestSpeed;
    public GameObject comBallSpeed_CurrentPie;
    public GameObject comBallSpeed_CurrentBackSpeed;
    public GameObject comBallSpeed_CurrentSpeed;
    /// <summary>
    /// Path gauge parts: the Up pie is shown for values of zero or more and the Down pie for
    /// negative values, never both at once.
    /// </summary>
    public GameObject comClubInPath_CurrentUpPieAngle;
    public GameObject comClubInPath_CurrentDownPieAngle;
    public GameObject comClubInPath_CurrentBackAngle;
    public GameObject comClubInPath_CurrentAngle;
    public GameObject comClubOutPath_CurrentUpPieAngle;
    public GameObject comClubOutPath_CurrentDownPieAngle;
    public GameObject comClubOutPath_CurrentBackAngle;
    public GameObject comClubOutPath_CurrentAngle;
    public Text textLaunchAngleTitle;
    public Text textLaunchAngleValue;
    public Text textBallSpeedTitle;
    public Text textBallSpeedValue;
    /// <summary>
    /// The two max-speed labels always hold the same text, and UpdateShotValue shows the putter
    /// label only when a putter is selected.
    /// </summary>
    public Text textBallSpeedMaxValue;
    public Text textBallSpeedPutterMaxValue;
    public Text textClubInPathTitle;
    public Text textClubInPathValue;
    public Text textClubOutPathTitle;
    public Text textClubOutPathValue;
    /// <summary>
    /// Step summary shown with the gauges: the values already captured, plus a rich-text marker
    /// with the current step number.
    /// </summary>
    public Text textShotUI_StepText;

    //private vars
    private GameProcess m_comGameProc;
    /// <summary>
    /// Change requests are deferred: ChangeTouchShotState sets this flag and the target state, and
    /// the next Update applies them.
    /// </summary>
    private bool m_bChangeTouchShotState;
    private TOUCH_SHOT_STATE m_ChangeTouchShotState;
    /// <summary>
    /// The gauge currently shown and advanced; both Click_UIShot and UpdateShotValue branch on it.
    /// </summary>
    private TOUCH_SHOT_STATE m_CurrnetTouchShotState;
    /// <summary>
    /// Helpers assigned from outside: GetSpinScript is read only in ProcessStartShot, and
    /// GetShotScript only on the launch-angle tap.
    /// </summary>
    public GetSpin GetSpinScript;
    public ShotData GetShotScript;

    /// <summary>
    /// Recommended ball speed, used only to place the best-speed marker. It starts at 0, which
    /// leaves the marker at the maximum until InitTouchShotValue (for a putter) or the launch-angle
    /// tap writes it.
    /// </summary>
    private float m_fRecommendBallSpeed;
    private float m_fRecommendfLaunchAngle;

    #region Default

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        //private vars
        m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();
        // The GameObject named GameProcess must exist when Awake runs, because every later step
        // reads game data through it. Starting at TSS_NULL ensures that the first real request
        // differs from the current state and so runs its set-up.
        m_bChangeTouchShotState = false;
        m_ChangeTouchShotState = TOUCH_SHOT_STATE.TSS_NULL;
        m_CurrnetTouchShotState = TOUCH_SHOT_STATE.TSS_NULL;

        comLaunchAngleRoot.SetActive(false);
        comBallSpeedRoot.SetActive(false);
        comClubInPathRoot.SetActive(false);
        comClubOutPathRoot.SetActive(false);

        // New records start with every field at zero and the direction at VUD_UP; the real ranges
        // are filled in when each gauge is entered.
        clsLaunchAngleData = new InputTouchShotData();
        clsBallSpeedData = new InputTouchShotData();
        clsClubInPathData = new InputTouchShotData();
        clsClubOutPathData = new InputTouchShotData();
        textShotUI_StepText.text = string.Empty;

        // This only queues the launch-angle gauge, which becomes visible on the first Update.
        ChangeTouchShotState(TOUCH_SHOT_STATE.TSS_LAUNCH_ANGLE);

        SetText();
    }

    /// <summary>
    /// Gauge titles come from the StringTable singleton by numeric id, one id for each of the four
    /// gauges.
    /// </summary>
    private void SetText()
    {
        textLaunchAngleTitle.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(501);
        textBallSpeedTitle.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(502);
        textClubInPathTitle.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(503);
        textClubOutPathTitle.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(504);
    }

    #endregion // Default

    #region Calculate
    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {
        // The pending state change is applied before the value update, so a newly entered gauge is
        // advanced and drawn from its reset values in the same frame.
        ChangingTouchShotState();

        UpdateShotValue();
    }

    /// <summary>
    /// Changes the state of the touch shot.
    /// </summary>
    /// <param name="state">State.</param>
    private void ChangeTouchShotState(TOUCH_SHOT_STATE state)
    {
        // Only records the request. Requesting the state that is already current leaves the gauge
        // untouched and the flag set, because ChangingTouchShotState acts only when the two states
        // differ.
        m_ChangeTouchShotState = state;
        m_bChangeTouchShotState = true;
    }

    /// <summary>
    /// Changings the state of the touch shot.
    /// </summary>
    private void ChangingTouchShotState()
    {
        // Together, the flag and the inequality check make each request for a new state run the
        // set-up below once.
        if (m_bChangeTouchShotState && m_ChangeTouchShotState != m_CurrnetTouchShotState)
        {
            m_CurrnetTouchShotState = m_ChangeTouchShotState;
            m_bChangeTouchShotState = false;

            // Hiding every root first ensures that only the root for the new state stays active.
            comLaunchAngleRoot.SetActive(false);
            comBallSpeedRoot.SetActive(false);
            comClubInPathRoot.SetActive(false);
            comClubOutPathRoot.SetActive(false);

            switch (m_CurrnetTouchShotState)
            {
                case TOUCH_SHOT_STATE.TSS_LAUNCH_ANGLE:
                    comLaunchAngleRoot.SetActive(true);

                    //set init value
                    GolfClub._CLUB_KIND nClubKind_2 = m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetCurrentSelectClubType();
                    // The launch-angle gauge is sized from the selected club's loft;
                    // InitTouchShot_LaunchAngle clamps it.
                    GolfClub.CLUB_INFO clsClubInfo = new GolfClub.CLUB_INFO();
                    m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetClubInfo(nClubKind_2, ref clsClubInfo);
                    // The step text uses Unity rich-text color tags; at step 1 no values have been
                    // captured yet, so only the marker is shown.
                    textShotUI_StepText.text = "<color=#00A3E6FF>▶1</color>";
                    InitTouchShot_LaunchAngle(clsClubInfo.fLoftAng);
                    break;

                case TOUCH_SHOT_STATE.TSS_BALL_SPEED:
                    comBallSpeedRoot.SetActive(true);

                    //set init value
                    GolfParameter._TEE_BOX_TYPE TeeBox = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerTeeBox();
                    // Ball-speed set-up reads the club's max ball speed for the player's tee box,
                    // and the tee-box enum is cast directly to the array index.
                    GolfClub._CLUB_KIND nClubKind = m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetCurrentSelectClubType();
                    GolfClub.CLUB_INFO clsClubInfo1 = new GolfClub.CLUB_INFO();
                    m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetClubInfo(nClubKind, ref clsClubInfo1);
                    // A putter reaches this gauge as its first step, so its summary has no launch
                    // angle and shows step 1, while other clubs show the captured angle and step
                    // 2. The putter's max is the table value, and other clubs get 5 more; for
                    // example, a table value of 40 gives 45, with 32 passed as the best speed.
                    if (nClubKind == GolfClub._CLUB_KIND.PUTTER)
                    {
                        textShotUI_StepText.text = "<color=#00A3E6FF>▶1</color>";
                        InitTouchShot_BallSpeed(clsClubInfo1.fMaxBallSpeed[(int)TeeBox], clsClubInfo1.fMaxBallSpeed[(int)TeeBox] * 0.8f);
                    }
                    else
                    {
                        textShotUI_StepText.text = string.Format("⊙ {0:F1}º\r\n<color=#00A3E6FF>▶2</color>", clsLaunchAngleData.fCurrentValue);
                        InitTouchShot_BallSpeed(clsClubInfo1.fMaxBallSpeed[(int)TeeBox] + 5.0f, clsClubInfo1.fMaxBallSpeed[(int)TeeBox] * 0.8f);
                    }
                    break;

                case TOUCH_SHOT_STATE.TSS_CLUB_IN_PATH:
                    comClubInPathRoot.SetActive(true);

                    // Speeds are kept in m/s, and for the mph setting only the displayed number is
                    // multiplied by the M2MPH constant.
                    if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitSpeed() == CCManager.UNIT_SPEED_KIND.UNIT_MS)
                    {
                        textShotUI_StepText.text = string.Format("⊙ {0:F1}º     ⊙ {1:F1}m/s\r\n<color=#00A3E6FF>▶3</color>", clsLaunchAngleData.fCurrentValue, clsBallSpeedData.fCurrentValue);
                    }
                    else
                    {
                        textShotUI_StepText.text = string.Format("⊙ {0:F1}º     ⊙ {1:F1}mph\r\n<color=#00A3E6FF>▶3</color>", clsLaunchAngleData.fCurrentValue, clsBallSpeedData.fCurrentValue * m_comGameProc.GetComPointer().GetConstants_Pointer().M2MPH);
                    }

                    // The path gauges do not depend on the club: they start at 0 in a fixed -25 to
                    // 25 range.
                    InitTouchShot_ClubInPathAngle();
                    break;

                case TOUCH_SHOT_STATE.TSS_CLUB_OUT_PATH:
                    comClubOutPathRoot.SetActive(true);

                    // Same summary as the in-path step, with the step marker advanced to 4.
                    if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitSpeed() == CCManager.UNIT_SPEED_KIND.UNIT_MS)
                    {
                        textShotUI_StepText.text = string.Format("⊙ {0:F1}º     ⊙ {1:F1}m/s\r\n<color=#00A3E6FF>▶4</color>", clsLaunchAngleData.fCurrentValue, clsBallSpeedData.fCurrentValue);
                    }
                    else
                    {
                        textShotUI_StepText.text = string.Format("⊙ {0:F1}º     ⊙ {1:F1}mph\r\n<color=#00A3E6FF>▶4</color>", clsLaunchAngleData.fCurrentValue, clsBallSpeedData.fCurrentValue * m_comGameProc.GetComPointer().GetConstants_Pointer().M2MPH);
                    }

                    InitTouchShot_ClubOutPathAngle();
                    break;
            }
        }
    }

    /// <summary>
    /// Updates the shot value.
    /// </summary>
    private void UpdateShotValue()
    {
        // Runs every frame for the active gauge only. The other gauges keep the value they were
        // frozen at, and ProcessStartShot later reads those values.
        switch (m_CurrnetTouchShotState)
        {
            case TOUCH_SHOT_STATE.TSS_LAUNCH_ANGLE:
                //아이언이 기본에서 가장 각도가 크기때문에 아이언을 기준으로 각 클럽의 Angle보다 크면 Current을 최대로 Add하게 된다.
                GolfClub._CLUB_KIND nClubKind_2 = m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetCurrentSelectClubType();
                GolfClub.CLUB_INFO clsClubInfo = new GolfClub.CLUB_INFO();
                m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetClubInfo(nClubKind_2, ref clsClubInfo);

                // Range and best mark are rebuilt from the club data every frame, replacing what
                // InitTouchShot_LaunchAngle set. Here the loft is not clamped, and the best mark
                // comes from the club's recommended launch angle rather than from 80% of the loft.
                clsLaunchAngleData.fMinValue = 0.0f;
                clsLaunchAngleData.fMaxValue = clsClubInfo.fLoftAng + 5.0f;
                clsLaunchAngleData.fBestValue = clsClubInfo.fRecommendLaunchAngle;
                // The max-angle label is rotated by the max value itself, without the 180 offset
                // that the needles use.
                comLaunchAngle_CurrentMaxAngle.transform.localEulerAngles = new Vector3(0.0f, 0.0f, clsLaunchAngleData.fMaxValue);
                Text comLaunchAngle_Text = comLaunchAngle_CurrentMaxAngle.GetComponent<Text>();
                comLaunchAngle_Text.text = string.Format("{0:F1}º", clsLaunchAngleData.fMaxValue);

                // Sweep speed is scaled by this club's max over the LW loft, so every club takes
                // the same time, LW loft divided by fGaugeSpeed, to go from 0 to its own max.
                // Example: at 40 per second, a ratio of 0.5 moves 20 degrees per second.
                float fClubTop = m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetClubLoftAngle(GolfClub._CLUB_KIND.LW);
                float fLaunchAngleRatio = clsLaunchAngleData.fMaxValue / fClubTop;

                if (clsLaunchAngleData.nAddCurrentValue == VALUE_UP_DOWN.VUD_UP)
                {
                    clsLaunchAngleData.fCurrentValue += clsLaunchAngleData.fGaugeSpeed * Time.deltaTime * fLaunchAngleRatio;

                    // Reaching either end clamps the value and reverses direction, which produces
                    // the back-and-forth sweep.
                    if (clsLaunchAngleData.fCurrentValue >= clsLaunchAngleData.fMaxValue)
                    {
                        clsLaunchAngleData.fCurrentValue = clsLaunchAngleData.fMaxValue;
                        clsLaunchAngleData.nAddCurrentValue = VALUE_UP_DOWN.VUD_DOWN;
                    }
                }
                else
                {
                    clsLaunchAngleData.fCurrentValue -= clsLaunchAngleData.fGaugeSpeed * Time.deltaTime * fLaunchAngleRatio;

                    if (clsLaunchAngleData.fCurrentValue <= clsLaunchAngleData.fMinValue)
                    {
                        clsLaunchAngleData.fCurrentValue = clsLaunchAngleData.fMinValue;
                        clsLaunchAngleData.nAddCurrentValue = VALUE_UP_DOWN.VUD_UP;
                    }

                    // Covers a max that has dropped below the current value between frames, such
                    // as after the selected club changes; the up branch already clamps through its
                    // own >= check.
                    if (clsLaunchAngleData.fCurrentValue > clsLaunchAngleData.fMaxValue)
                    {
                        clsLaunchAngleData.fCurrentValue = clsLaunchAngleData.fMaxValue;
                    }
                }

                //최대 범주 영역
                Image comLaunchAngle_MinMaxArea_Image = comLaunchAngle_MinMaxArea.GetComponent<Image>();
                // Fill is degrees over a full circle, so a 15-degree max fills 15/360, about 0.042
                // of the image.
                comLaunchAngle_MinMaxArea_Image.fillAmount = clsLaunchAngleData.fMaxValue / 360.0f;

                //Current Angle
                //원 그래프
                Image comLaunchAngle_CurrentPie_Image = comLaunchAngle_CurrentPie.GetComponent<Image>();
                // The pie is measured from the minimum, which is 0 here, so a current value of 7.5
                // fills 7.5/360.
                comLaunchAngle_CurrentPie_Image.fillAmount = (clsLaunchAngleData.fCurrentValue - clsLaunchAngleData.fMinValue) / 360.0f;

                //Angle
                comLaunchAngle_MinAngle.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 180.0f + clsLaunchAngleData.fMinValue);
                // Every angle needle is offset by 180, so a value of 0 is drawn at a rotation of
                // 180 and 8 at 188; the back and front current needles share one rotation.
                comLaunchAngle_BestAngle.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 180.0f + clsLaunchAngleData.fBestValue);
                comLaunchAngle_CurrentBackAngle.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 180.0f + clsLaunchAngleData.fCurrentValue);
                comLaunchAngle_CurrentAngle.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 180.0f + clsLaunchAngleData.fCurrentValue);

                //Value
                textLaunchAngleValue.text = string.Format("{0:F1}º", clsLaunchAngleData.fCurrentValue);
                break;

            // As with the angle gauge, range and best mark are rebuilt from the club table every
            // frame, and this path does not apply the 71 cap that InitTouchShot_BallSpeed uses.
            case TOUCH_SHOT_STATE.TSS_BALL_SPEED:
                GolfParameter._TEE_BOX_TYPE TeeBox = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerTeeBox();
                GolfClub._CLUB_KIND nClubKind = m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetCurrentSelectClubType();
                GolfClub.CLUB_INFO clsClubInfo1 = new GolfClub.CLUB_INFO();
                // The recommendation becomes a fraction of the max only when it is positive and
                // below the max; otherwise this stays 1 and the best mark sits at the max.
                // Example: a max of 10 and a recommendation of 2.5 give 0.25 and an fBestValue of
                // 2.5.
                float RecommendBallSpeedRatio = 1.0f;
                m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetClubInfo(nClubKind, ref clsClubInfo1);

                clsBallSpeedData.fMinValue = 0.0f;
                // The putter max is the table value and other clubs get 5 more, matching the
                // set-up in ChangingTouchShotState so that the range stays the same when the gauge
                // is entered.
                if (nClubKind == GolfClub._CLUB_KIND.PUTTER)
                {
                    clsBallSpeedData.fMaxValue = clsClubInfo1.fMaxBallSpeed[(int)TeeBox];
                }
                else
                {
                    clsBallSpeedData.fMaxValue = clsClubInfo1.fMaxBallSpeed[(int)TeeBox] + 5.0f;
                }

                //최적 볼스피드 비율 계산
                if (m_fRecommendBallSpeed > 0.0f && m_fRecommendBallSpeed < clsBallSpeedData.fMaxValue)
                {
                    RecommendBallSpeedRatio = m_fRecommendBallSpeed / clsBallSpeedData.fMaxValue;
                }

                clsBallSpeedData.fBestValue = clsBallSpeedData.fMaxValue * RecommendBallSpeedRatio;

                //앞 텍스트(애니메이션)
                if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitSpeed() == CCManager.UNIT_SPEED_KIND.UNIT_MS)
                {
                    // The current-value text is written again after the gauge moves below, so this
                    // first write is replaced within the same frame.
                    textBallSpeedValue.text = string.Format("{0:F1}m/s", clsBallSpeedData.fCurrentValue);
                }
                else
                {
                    textBallSpeedValue.text = string.Format("{0:F1}mph", clsBallSpeedData.fCurrentValue * m_comGameProc.GetComPointer().GetConstants_Pointer().M2MPH);
                }
                //뒤 텍스트(최대값)
                if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitSpeed() == CCManager.UNIT_SPEED_KIND.UNIT_MS)
                {
                    // The putter max label is given the same text as the normal one, and the
                    // branch below decides which of the two is visible.
                    textBallSpeedMaxValue.text = string.Format("{0:F1}m/s", clsBallSpeedData.fMaxValue);
                    textBallSpeedPutterMaxValue.text = textBallSpeedMaxValue.text;
                }
                else
                {
                    textBallSpeedMaxValue.text = string.Format("{0:F1}mph", clsBallSpeedData.fMaxValue * m_comGameProc.GetComPointer().GetConstants_Pointer().M2MPH);
                    textBallSpeedPutterMaxValue.text = textBallSpeedMaxValue.text;
                }

                //우드가 기본에서 가장 힘있는 각도이기 때문에 우드를 기준으로 각 클럽의 BallSpeed보다 크면 Current을 최대로 Add하게 된다.
                float fClubMaxWood1 = m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetMaxBallSpeed(GolfClub._CLUB_KIND.WOOD1, TeeBox);
                // Sweep speed is scaled by this club's max over the WOOD1 max for the same tee
                // box, so every non-putter crosses from 0 to its max in the same time, the WOOD1
                // max divided by fGaugeSpeed. A putter halves the rate and takes twice as long.
                float fBallSpeedRatio = clsBallSpeedData.fMaxValue / fClubMaxWood1;

                // The arc size in degrees over which the whole speed range is drawn: 260 for full
                // shots and 60 for a putter. The branches also swap the max label and the player
                // figure between their putter and non-putter versions.
                float fDesColorBalkAngle = 260.0f;
                if (nClubKind == GolfClub._CLUB_KIND.PUTTER)
                {
                    fDesColorBalkAngle = 60.0f;

                    // 퍼터는 게이지 속도를 절반으로 줄인다.
                    fBallSpeedRatio *= 0.5f;

                    textBallSpeedMaxValue.transform.gameObject.SetActive(false);
                    textBallSpeedPutterMaxValue.transform.gameObject.SetActive(true);

                    comBallSpeed_Player.SetActive(false);
                    comBallSpeed_PutterPlayer.SetActive(true);
                }
                else
                {
                    fDesColorBalkAngle = 260.0f;

                    textBallSpeedMaxValue.transform.gameObject.SetActive(true);
                    textBallSpeedPutterMaxValue.transform.gameObject.SetActive(false);

                    comBallSpeed_Player.SetActive(true);
                    comBallSpeed_PutterPlayer.SetActive(false);
                }

                // Same bounce as the angle gauge: the value is clamped at either end and its
                // direction reversed.
                if (clsBallSpeedData.nAddCurrentValue == VALUE_UP_DOWN.VUD_UP)
                {
                    clsBallSpeedData.fCurrentValue += clsBallSpeedData.fGaugeSpeed * Time.deltaTime * fBallSpeedRatio;

                    if (clsBallSpeedData.fCurrentValue >= clsBallSpeedData.fMaxValue)
                    {
                        clsBallSpeedData.fCurrentValue = clsBallSpeedData.fMaxValue;
                        clsBallSpeedData.nAddCurrentValue = VALUE_UP_DOWN.VUD_DOWN;
                    }
                }
                else
                {
                    clsBallSpeedData.fCurrentValue -= clsBallSpeedData.fGaugeSpeed * Time.deltaTime * fBallSpeedRatio;

                    if (clsBallSpeedData.fCurrentValue <= clsBallSpeedData.fMinValue)
                    {
                        clsBallSpeedData.fCurrentValue = clsBallSpeedData.fMinValue;
                        clsBallSpeedData.nAddCurrentValue = VALUE_UP_DOWN.VUD_UP;
                    }
                }

                //최대 범주 영역
                Image comBallSpeed_MinMaxArea_Image = comBallSpeed_MinMaxArea.GetComponent<Image>();
                // The range arc fill is set by the arc size, not by speed: 260/360 is about 0.72
                // and 60/360 about 0.17.
                comBallSpeed_MinMaxArea_Image.fillAmount = fDesColorBalkAngle / 360.0f;

                //Current Value
                //원 그래프
                Image comBallSpeed_CurrentPie_Image = comBallSpeed_CurrentPie.GetComponent<Image>();
                // The current pie fills the same share of the arc as the value is of the max.
                // Example: 25 of a max of 50 on the 260 arc fills 0.5 × 0.722, about 0.36.
                comBallSpeed_CurrentPie_Image.fillAmount = clsBallSpeedData.fCurrentValue / clsBallSpeedData.fMaxValue * (fDesColorBalkAngle / 360.0f);

                //Angle
                comBallSpeed_MinSpeed.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 90.0f + 0);
                // Speed needles start at 90 and turn the negative way as speed rises. In the
                // example above, the current needle sits at 90 − 130 = −40, and a recommendation
                // ratio of 0.25 puts the best marker at 90 − 65 = 25.
                comBallSpeed_BestSpeed.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 90.0f + 1 * -fDesColorBalkAngle * RecommendBallSpeedRatio);
                comBallSpeed_CurrentBackSpeed.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 90.0f + (clsBallSpeedData.fCurrentValue / clsBallSpeedData.fMaxValue * -fDesColorBalkAngle));
                comBallSpeed_CurrentSpeed.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 90.0f + (clsBallSpeedData.fCurrentValue / clsBallSpeedData.fMaxValue * -fDesColorBalkAngle));
                //Value
                if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitSpeed() == CCManager.UNIT_SPEED_KIND.UNIT_MS)
                {
                    textBallSpeedValue.text = string.Format("{0:F1}m/s", clsBallSpeedData.fCurrentValue);
                }
                else
                {
                    textBallSpeedValue.text = string.Format("{0:F1}mph", clsBallSpeedData.fCurrentValue * m_comGameProc.GetComPointer().GetConstants_Pointer().M2MPH);
                }
                break;

            case TOUCH_SHOT_STATE.TSS_CLUB_IN_PATH:
                // Path gauges sweep at a constant fGaugeSpeed with no club scaling; at 30 per
                // second, going from 0 to 25 takes about 0.83 s and a full −25 to 25 pass about
                // 1.67 s.
                if (clsClubInPathData.nAddCurrentValue == VALUE_UP_DOWN.VUD_UP)
                {
                    clsClubInPathData.fCurrentValue += clsClubInPathData.fGaugeSpeed * Time.deltaTime;

                    if (clsClubInPathData.fCurrentValue >= clsClubInPathData.fMaxValue)
                    {
                        clsClubInPathData.fCurrentValue = clsClubInPathData.fMaxValue;
                        clsClubInPathData.nAddCurrentValue = VALUE_UP_DOWN.VUD_DOWN;
                    }
                }
                else
                {
                    clsClubInPathData.fCurrentValue -= clsClubInPathData.fGaugeSpeed * Time.deltaTime;

                    if (clsClubInPathData.fCurrentValue <= clsClubInPathData.fMinValue)
                    {
                        clsClubInPathData.fCurrentValue = clsClubInPathData.fMinValue;
                        clsClubInPathData.nAddCurrentValue = VALUE_UP_DOWN.VUD_UP;
                    }
                }

                //Current Angle
                //원 그래프
                if (clsClubInPathData.fCurrentValue >= 0.0f)
                {
                    // The sign picks which pie is shown and the magnitude fills it; for example,
                    // −12 shows the Down pie filled 12/360, about 0.033.
                    Image comClubInPath_CurrentUpPieAngle_Image = comClubInPath_CurrentUpPieAngle.GetComponent<Image>();
                    comClubInPath_CurrentUpPieAngle_Image.fillAmount = Mathf.Abs(clsClubInPathData.fCurrentValue) / 360.0f;
                    comClubInPath_CurrentUpPieAngle.SetActive(true);
                    comClubInPath_CurrentDownPieAngle.SetActive(false);
                }
                else
                {
                    Image comClubInPath_CurrentDownPieAngle_Image = comClubInPath_CurrentDownPieAngle.GetComponent<Image>();
                    comClubInPath_CurrentDownPieAngle_Image.fillAmount = Mathf.Abs(clsClubInPathData.fCurrentValue) / 360.0f;
                    comClubInPath_CurrentUpPieAngle.SetActive(false);
                    comClubInPath_CurrentDownPieAngle.SetActive(true);
                }

                //Angle
                comClubInPath_CurrentBackAngle.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 90.0f + clsClubInPathData.fCurrentValue);
                // In-path needles use a base of 90, so a value of 0 is drawn at 90 and 10 at 100.
                comClubInPath_CurrentAngle.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 90.0f + clsClubInPathData.fCurrentValue);
                //Value
                textClubInPathValue.text = string.Format("{0:F1}º", clsClubInPathData.fCurrentValue);
                break;

            // Same bounce and pie logic as the in-path gauge, applied to the out-path data record.
            case TOUCH_SHOT_STATE.TSS_CLUB_OUT_PATH:
                if (clsClubOutPathData.nAddCurrentValue == VALUE_UP_DOWN.VUD_UP)
                {
                    clsClubOutPathData.fCurrentValue += clsClubOutPathData.fGaugeSpeed * Time.deltaTime;

                    if (clsClubOutPathData.fCurrentValue >= clsClubOutPathData.fMaxValue)
                    {
                        clsClubOutPathData.fCurrentValue = clsClubOutPathData.fMaxValue;
                        clsClubOutPathData.nAddCurrentValue = VALUE_UP_DOWN.VUD_DOWN;
                    }
                }
                else
                {
                    clsClubOutPathData.fCurrentValue -= clsClubOutPathData.fGaugeSpeed * Time.deltaTime;

                    if (clsClubOutPathData.fCurrentValue <= clsClubOutPathData.fMinValue)
                    {
                        clsClubOutPathData.fCurrentValue = clsClubOutPathData.fMinValue;
                        clsClubOutPathData.nAddCurrentValue = VALUE_UP_DOWN.VUD_UP;
                    }
                }

                //Current Angle
                //원 그래프
                if (clsClubOutPathData.fCurrentValue >= 0.0f)
                {
                    Image comClubOutPath_CurrentUpPieAngle_Image = comClubOutPath_CurrentUpPieAngle.GetComponent<Image>();
                    comClubOutPath_CurrentUpPieAngle_Image.fillAmount = Mathf.Abs(clsClubOutPathData.fCurrentValue) / 360.0f;
                    comClubOutPath_CurrentUpPieAngle.SetActive(true);
                    comClubOutPath_CurrentDownPieAngle.SetActive(false);
                }
                else
                {
                    Image comClubOutPath_CurrentDownPieAngle_Image = comClubOutPath_CurrentDownPieAngle.GetComponent<Image>();
                    comClubOutPath_CurrentDownPieAngle_Image.fillAmount = Mathf.Abs(clsClubOutPathData.fCurrentValue) / 360.0f;
                    comClubOutPath_CurrentUpPieAngle.SetActive(false);
                    comClubOutPath_CurrentDownPieAngle.SetActive(true);
                }

                //Angle
                comClubOutPath_CurrentBackAngle.transform.localEulerAngles = new Vector3(0.0f, 0.0f, -90.0f + clsClubOutPathData.fCurrentValue);
                // Out-path needles use a base of −90 instead, so a value of 0 is drawn at −90 and
                // 10 at −80.
                comClubOutPath_CurrentAngle.transform.localEulerAngles = new Vector3(0.0f, 0.0f, -90.0f + clsClubOutPathData.fCurrentValue);
                //Value
                textClubOutPathValue.text = string.Format("{0:F1}º", clsClubOutPathData.fCurrentValue);
                break;
        }
    }

    /// <summary>
    /// Inits the touch shot_ launch angle.
    /// </summary>
    /// <param name="fLoftAngle">F loft angle.</param>
    private void InitTouchShot_LaunchAngle(float fLoftAngle)
    {
        // The loft is clamped to 0..65, so the max is at most 70. Example: a loft of 10 gives a 0
        // to 15 range, a best value of 8 and a start at 5, moving up at 40 per second.
        if (fLoftAngle < 0.0f)
        {
            fLoftAngle = 0.0f;
        }
        if (fLoftAngle > 65.0f)
        {
            fLoftAngle = 65.0f;
        }

        clsLaunchAngleData.fMinValue = 0.0f;
        clsLaunchAngleData.fMaxValue = fLoftAngle + 5.0f;
        clsLaunchAngleData.fBestValue = fLoftAngle * 0.8f;    //set loft angle
        clsLaunchAngleData.fCurrentValue = 5.0f;
        clsLaunchAngleData.nAddCurrentValue = VALUE_UP_DOWN.VUD_UP;
        clsLaunchAngleData.fGaugeSpeed = 40.0f;

        // The max label is placed and filled here so that it is correct before the first
        // UpdateShotValue, which then rewrites it every frame.
        comLaunchAngle_CurrentMaxAngle.transform.localEulerAngles = new Vector3(0.0f, 0.0f, clsLaunchAngleData.fMaxValue);
        Text comLaunchAngle_Text = comLaunchAngle_CurrentMaxAngle.GetComponent<Text>();
        comLaunchAngle_Text.text = string.Format("{0:F1}º", clsLaunchAngleData.fMaxValue);
    }

    /// <summary>
    /// Inits the touch shot_ ball speed.
    /// </summary>
    /// <param name="fClubMaxSpeed">F club max speed.</param>
    /// <param name="fBestBallSpeed">F best ball speed.</param>
    private void InitTouchShot_BallSpeed(float fClubMaxSpeed, float fBestBallSpeed)
    {
        // The max is clamped to 0..71 and the best value is raised to at least 0 before being
        // stored.
        if (fClubMaxSpeed < 0.0f)
        {
            fClubMaxSpeed = 0.0f;
        }
        if (fClubMaxSpeed > 71.0f)
        {
            fClubMaxSpeed = 71.0f;
        }
        if (fBestBallSpeed < 0.0f)
        {
            fBestBallSpeed = 0.0f;
        }
        if (fBestBallSpeed > fClubMaxSpeed)
        {
            fBestBallSpeed = 71.0f;
        }

        clsBallSpeedData.fMinValue = 0.0f;
        clsBallSpeedData.fMaxValue = fClubMaxSpeed;
        // The best value stored is 80% of the passed-in best, which the callers already pass as
        // 80% of the table max; UpdateShotValue replaces it on the next frame.
        clsBallSpeedData.fBestValue = fBestBallSpeed * 0.8f;    //set Ball speed
        // The gauge starts at 0 and moves up at 50 per second, and the labels below show the start
        // value and the max in the chosen speed unit.
        clsBallSpeedData.fCurrentValue = 0.0f;
        clsBallSpeedData.nAddCurrentValue = VALUE_UP_DOWN.VUD_UP;
        clsBallSpeedData.fGaugeSpeed = 50.0f;

        if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitSpeed() == CCManager.UNIT_SPEED_KIND.UNIT_MS)
        {
            textBallSpeedValue.text = string.Format("{0:F1}m/s", clsBallSpeedData.fCurrentValue);
        }
        else
        {
            textBallSpeedValue.text = string.Format("{0:F1}mph", clsBallSpeedData.fCurrentValue * m_comGameProc.GetComPointer().GetConstants_Pointer().M2MPH);
        }

        if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitSpeed() == CCManager.UNIT_SPEED_KIND.UNIT_MS)
        {
            textBallSpeedMaxValue.text = string.Format("{0:F1}m/s", clsBallSpeedData.fMaxValue);
            textBallSpeedPutterMaxValue.text = textBallSpeedMaxValue.text;
        }
        else
        {
            textBallSpeedMaxValue.text = string.Format("{0:F1}mph", clsBallSpeedData.fMaxValue * m_comGameProc.GetComPointer().GetConstants_Pointer().M2MPH);
            textBallSpeedPutterMaxValue.text = textBallSpeedMaxValue.text;
        }
    }

    /// <summary>
    /// Inits the touch shot_ club in path angle.
    /// </summary>
    private void InitTouchShot_ClubInPathAngle()
    {
        // A symmetric range centred on 0 with the best mark at 0. Starting at 0 means the Up pie
        // is the one shown, so the Down pie is hidden here.
        clsClubInPathData.fMinValue = -25.0f;
        clsClubInPathData.fMaxValue = 25.0f;
        clsClubInPathData.fBestValue = 0.0f;
        clsClubInPathData.fCurrentValue = 0.0f;
        clsClubInPathData.nAddCurrentValue = VALUE_UP_DOWN.VUD_UP;
        clsClubInPathData.fGaugeSpeed = 30.0f;

        comClubInPath_CurrentDownPieAngle.SetActive(false);
    }

    /// <summary>
    /// Inits the touch shot_ club out path angle.
    /// </summary>
    private void InitTouchShot_ClubOutPathAngle()
    {
        // Same reset as the in-path gauge, applied to the out-path record and its Down pie.
        clsClubOutPathData.fMinValue = -25.0f;
        clsClubOutPathData.fMaxValue = 25.0f;
        clsClubOutPathData.fBestValue = 0.0f;
        clsClubOutPathData.fCurrentValue = 0.0f;
        clsClubOutPathData.nAddCurrentValue = VALUE_UP_DOWN.VUD_UP;
        clsClubOutPathData.fGaugeSpeed = 30.0f;

        comClubOutPath_CurrentDownPieAngle.SetActive(false);
    }

    /// <summary>
    /// Inits the touch shot value.
    /// </summary>
    public void InitTouchShotValue()
    {
        // Public entry that starts a new shot input. Putters go straight to the ball-speed gauge
        // with a recommended speed worked out from the distance to the hole, and other clubs go to
        // the launch-angle gauge. If the requested gauge is already current, nothing is reset.
        GolfClub._CLUB_KIND eClubKind;

        eClubKind = m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetCurrentSelectClubType();

        if (eClubKind == GolfClub._CLUB_KIND.PUTTER)
        {
            ChangeTouchShotState(TOUCH_SHOT_STATE.TSS_BALL_SPEED);

            float fBallToHoleDist;

            fBallToHoleDist = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerToHoleDist();

            // Below 0.4 the recommendation is fixed at 0.5, and above 30 it is fixed at 10.
            if (fBallToHoleDist < 0.4f)
            {
                m_fRecommendBallSpeed = 0.5f;
            }
            else if (fBallToHoleDist > 30.0f)
            {
                m_fRecommendBallSpeed = 10.0f;
            }
            else
            {
                // Finds the first step ii whose cubic value reaches the distance and maps it to ii
                // × 0.25 + 0.25. Step 1 gives about 0.396 and step 2 about 0.689, so a distance of
                // 0.5 yields 0.75. At step 30 the cubic reaches only about 26.26, so for distances
                // above that up to 30 no step matches, and m_fRecommendBallSpeed keeps its earlier
                // value.
                for (int ii = 1; ii <= 30; ii++)
                {
                    float fTime;

                    fTime = (-0.0008f * Mathf.Pow(ii, 3.0f)) + (0.0478f * Mathf.Pow(ii, 2.0f)) + (0.1548f * (ii)) + 0.1943f;

                    if (fTime >= fBallToHoleDist)
                    {
                        m_fRecommendBallSpeed = (ii * 0.25f) + 0.25f;
                        break;
                    }
                }
            }
        }
        else
        {
            ChangeTouchShotState(TOUCH_SHOT_STATE.TSS_LAUNCH_ANGLE);
        }
    }
    #endregion // Calculate

    #region Set Button
    /// <summary>
    /// Clicks the user interface shot.
    /// </summary>
    public void Click_UIShot()
    {
        // Taps are ignored unless the ball is ready, and in quavevex also while the score card is
        // shown.
        if (m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetPlayStatus() != Ball_Mana.PLAY_STATUS.PSTATUS_READY)
        {
            return;
        }
        if(m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX)
        {
            if(m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().IsShowScoreCard())
            {
                return;
            }
        }

        // Each accepted tap freezes the current gauge by leaving its state. For other clubs the
        // sequence is launch angle, speed, in-path, out-path, then the shot, while a putter fires
        // on its speed tap.
        switch (m_CurrnetTouchShotState)
        {
            case TOUCH_SHOT_STATE.TSS_LAUNCH_ANGLE:
                // The recommendation is computed as the launch angle is frozen, from the captured
                // angle and the distance to the pole, and it places the best-speed marker on the
                // next gauge.
                ChangeTouchShotState(TOUCH_SHOT_STATE.TSS_BALL_SPEED);

                GolfClub._CLUB_KIND nClubKind = m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetCurrentSelectClubType();

                float BallToPoleDist = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerPoleDist();

                bool IsPutter = false;

                if (nClubKind == GolfClub._CLUB_KIND.PUTTER)
                {
                    IsPutter = true;
                }

                m_fRecommendBallSpeed = GetShotScript.GetRecommendBallSpeed(IsPutter, BallToPoleDist, clsLaunchAngleData.fCurrentValue);

                break;

            case TOUCH_SHOT_STATE.TSS_BALL_SPEED:
                GolfClub._CLUB_KIND nClubKind_2 = m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetCurrentSelectClubType();
                if (nClubKind_2 == GolfClub._CLUB_KIND.PUTTER)
                {
                    // A putter has no path steps, so its speed tap fires the shot directly.
                    ProcessStartShot();
                }
                else
                {
                    ChangeTouchShotState(TOUCH_SHOT_STATE.TSS_CLUB_IN_PATH);
                }
                break;

            case TOUCH_SHOT_STATE.TSS_CLUB_IN_PATH:
                ChangeTouchShotState(TOUCH_SHOT_STATE.TSS_CLUB_OUT_PATH);
                break;

            case TOUCH_SHOT_STATE.TSS_CLUB_OUT_PATH:
                ProcessStartShot();
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Processes the start shot.
    /// </summary>
    private void ProcessStartShot()
    {
        // Reads the frozen gauge values and passes them to Ball_Mana.ShotProcess; for a putter
        // only the ball speed is sent, with every other argument set to 0.
        GolfClub._CLUB_KIND eClubKind;

        eClubKind = m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetCurrentSelectClubType();

        if (eClubKind == GolfClub._CLUB_KIND.PUTTER)
        {
            float BallSpeed = clsBallSpeedData.fCurrentValue;

            m_comGameProc.GetComPointer().GetBall_Mana_Pointer().ShotProcess(BallSpeed, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f);
        }
        else
        {
            float BallSpeed = clsBallSpeedData.fCurrentValue;

            // Backspin is derived from the captured speed and launch angle, with the third
            // argument passed as 0.
            float BackSpin = GetSpinScript.GetBackspinValue(BallSpeed, clsLaunchAngleData.fCurrentValue, 0);

            // The out-path value is sign-flipped before use, and this flipped value is both given
            // to the side-spin calculation and sent as the second ShotProcess argument; the
            // in-path value is used as captured.
            float clsClubOutPathData_value = (clsClubOutPathData.fCurrentValue * -1) ;

            float clsClubInPathData_value =  clsClubInPathData.fCurrentValue;

            float SideSpin = GetSpinScript.ComputeSideSpin_Osing(eClubKind, BallSpeed, clsLaunchAngleData.fCurrentValue, clsClubOutPathData_value, clsClubInPathData_value);

            // The side-spin result is also negated before the shot is sent, so the sign reaching
            // ShotProcess is the reverse of what ComputeSideSpin_Osing returned.
            SideSpin = SideSpin * -1;
            
            m_comGameProc.GetComPointer().GetBall_Mana_Pointer().ShotProcess(BallSpeed, clsClubOutPathData_value, clsLaunchAngleData.fCurrentValue, BackSpin, SideSpin, 0.0f);
        }
    }
    #endregion


    public void GetRecommendBallSpeed(ref float fBallSpeed, ref float fLaunchAngle)
    {
        // Returns a randomized suggested speed and launch angle for the current club without
        // touching any field, so repeated calls give different values. The distance comes from the
        // player-to-hole value, and UnityEngine.Random.Range with floats can return either bound.
        float BallToPoleDist;
        GolfClub._CLUB_KIND nClubKind = m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetCurrentSelectClubType();
        BallToPoleDist = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerToHoleDist();
        if (nClubKind == GolfClub._CLUB_KIND.PUTTER)   // 퍼터 속도
        {
            // Putter bands are 1 unit wide and are tested from the largest down, so the first band
            // the distance reaches wins, and anything under 2 falls to the last case.
            if(BallToPoleDist >= 20.0f)
            {
                fBallSpeed = UnityEngine.Random.Range(6.5f, 7.0f);
            }
            else if (BallToPoleDist >= 19.0f)
            {
                fBallSpeed = UnityEngine.Random.Range(6.3f, 6.8f);
            }
            else if (BallToPoleDist >= 18.0f)
            {
                fBallSpeed = UnityEngine.Random.Range(6.1f, 6.6f);
            }
            else if (BallToPoleDist >= 17.0f)
            {
                fBallSpeed = UnityEngine.Random.Range(5.9f, 6.4f);
            }
            else if (BallToPoleDist >= 16.0f)
            {
                fBallSpeed = UnityEngine.Random.Range(5.6f, 6.1f);
            }
            else if (BallToPoleDist >= 15.0f)
            {
                fBallSpeed = UnityEngine.Random.Range(5.3f, 5.8f);
            }
            else if (BallToPoleDist >= 14.0f)
            {
                fBallSpeed = UnityEngine.Random.Range(5.1f, 5.6f);
            }
            else if (BallToPoleDist >= 13.0f)
            {
                fBallSpeed = UnityEngine.Random.Range(4.8f, 5.3f);
            }
            else if (BallToPoleDist >= 12.0f)
            {
                fBallSpeed = UnityEngine.Random.Range(4.5f, 5.0f);
            }
            else if (BallToPoleDist >= 11.0f)
            {
                fBallSpeed = UnityEngine.Random.Range(4.3f, 4.8f);
            }
            else if ( BallToPoleDist >= 10.0f)
            {
                fBallSpeed = UnityEngine.Random.Range(4.0f, 4.5f);
            }
            else if (BallToPoleDist >= 9.0f)
            {
                fBallSpeed = UnityEngine.Random.Range(3.7f, 4.2f);
            }
            else if (BallToPoleDist >= 8.0f)
            {
                fBallSpeed = UnityEngine.Random.Range(3.4f, 3.9f);
            }
            else if (BallToPoleDist >= 7.0f)
            {
                fBallSpeed = UnityEngine.Random.Range(3.0f, 3.5f);
            }
            else if (BallToPoleDist >= 6.0f)
            {
                fBallSpeed = UnityEngine.Random.Range(2.7f, 3.2f);
            }
            else if (BallToPoleDist >= 5.0f)
            {
                fBallSpeed = UnityEngine.Random.Range(2.4f, 2.5f);
            }
            else if (BallToPoleDist >= 4.0f)
            {
                fBallSpeed = UnityEngine.Random.Range(2.1f, 2.6f);
            }
            else if (BallToPoleDist >= 3.0f)
            {
                fBallSpeed = UnityEngine.Random.Range(1.6f, 2.1f);
            }
            else if (BallToPoleDist >= 2.0f)
            {
                fBallSpeed = UnityEngine.Random.Range(1.2f, 1.7f);
            }
            else
            {
                fBallSpeed = UnityEngine.Random.Range(1.0f, 1.5f);
            }
            // Every putter result is scaled by 1.25 and given a launch angle of 0. Example: a
            // distance of 10.5 falls in the 4.0 to 4.5 band and becomes 5.0 to 5.625.
            fBallSpeed = fBallSpeed * 1.25f;
            fLaunchAngle = 0.0f;
        }
        else
        {
            // The lie inflates the distance before the band lookup: a bunker doubles it up to 50
            // and multiplies it by 5 beyond that, rough always multiplies it by 5, and any other
            // lie uses it unchanged. Example: rough at 30 becomes 150 and lands in the over-140
            // band.
            GolfParameter._TerrainPosi LiePosi = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround();
            if(LiePosi == GolfParameter._TerrainPosi.TP_BUNKER)
            {
                if (BallToPoleDist <= 50.0f)
                {
                    BallToPoleDist = BallToPoleDist * 2.0f;
                }
                else
                {
                    BallToPoleDist = BallToPoleDist * 5.0f;
                }
            }
            else if (LiePosi == GolfParameter._TerrainPosi.TP_ROUGH)
            {
                BallToPoleDist = BallToPoleDist * 5.0f;
            }

            // 비거리에 따른 볼스피드, 론치앵글
            if (BallToPoleDist >= 240)
            {
                // Bands are checked from the longest down, with the top band using >= 240 and the
                // rest a strict >. Example: a bunker at 60 becomes 300 and gets a speed of 60 to
                // 62 with an angle of 16 to 18, while an unmodified 40 gives 20 to 22 and 31 to
                // 33.
                fBallSpeed = UnityEngine.Random.Range(60.0f, 62.0f);
                fLaunchAngle = UnityEngine.Random.Range(16.0f,18.0f);
            }
            else if (BallToPoleDist > 220)
            {
                fBallSpeed = UnityEngine.Random.Range(60.0f, 62.0f);
                fLaunchAngle = UnityEngine.Random.Range(15.0f, 17.0f);
            }
            else if (BallToPoleDist > 200)
            {
                fBallSpeed = UnityEngine.Random.Range(60.0f, 62.0f);
                fLaunchAngle = UnityEngine.Random.Range(16.0f, 18.0f);
            }
            else if (BallToPoleDist > 180)
            {
                fBallSpeed = UnityEngine.Random.Range(55.0f, 57.0f);
                fLaunchAngle = UnityEngine.Random.Range(16.0f, 18.0f);
            }
            else if (BallToPoleDist > 160)
            {
                fBallSpeed = UnityEngine.Random.Range(50.0f, 52.0f);
                fLaunchAngle = UnityEngine.Random.Range(21.0f, 23.0f);
            }
            else if (BallToPoleDist > 140)
            {
                fBallSpeed = UnityEngine.Random.Range(45.0f, 47.0f);
                fLaunchAngle = UnityEngine.Random.Range(21.0f, 23.0f);
            }
            else if (BallToPoleDist > 120)
            {
                fBallSpeed = UnityEngine.Random.Range(40.0f, 42.0f);
                fLaunchAngle = UnityEngine.Random.Range(21.0f, 23.0f);
            }
            else if (BallToPoleDist > 95)
            {
                fBallSpeed = UnityEngine.Random.Range(35.0f, 37.0f);
                fLaunchAngle = UnityEngine.Random.Range(21.0f, 23.0f);
            }
            else if (BallToPoleDist > 72)
            {
                fBallSpeed = UnityEngine.Random.Range(30.0f, 32.0f);
                fLaunchAngle = UnityEngine.Random.Range(21.0f, 23.0f);
            }
            else if (BallToPoleDist > 55)
            {
                fBallSpeed = UnityEngine.Random.Range(27.0f, 29.0f);
                fLaunchAngle = UnityEngine.Random.Range(21.0f, 23.0f);
            }
            else if (BallToPoleDist > 48)
            {
                fBallSpeed = UnityEngine.Random.Range(25.0f, 27.0f);
                fLaunchAngle = UnityEngine.Random.Range(21.0f, 23.0f);
            }
            else if (BallToPoleDist > 39)
            {
                fBallSpeed = UnityEngine.Random.Range(20.0f, 22.0f);
                fLaunchAngle = UnityEngine.Random.Range(31.0f, 33.0f);
            }
            else if (BallToPoleDist > 20)
            {
                fBallSpeed = UnityEngine.Random.Range(15.0f, 17.0f);
                fLaunchAngle = UnityEngine.Random.Range(31.0f, 33.0f);
            }
            else if (BallToPoleDist > 10)
            {
                fBallSpeed = UnityEngine.Random.Range(10.0f, 12.0f);
                fLaunchAngle = UnityEngine.Random.Range(31.0f, 33.0f);
            }
            else if (BallToPoleDist > 2)
            {
                fBallSpeed = UnityEngine.Random.Range(5.0f, 7.0f);
                fLaunchAngle = UnityEngine.Random.Range(31.0f, 33.0f);
            }
            else
            {
                fBallSpeed = UnityEngine.Random.Range(4.0f, 6.0f);
                fLaunchAngle = UnityEngine.Random.Range(31.0f, 33.0f);
            }
        }
    }
}
