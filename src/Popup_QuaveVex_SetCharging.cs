/*
 * Lets the player choose how much to charge before a game, either a number of game balls or a
 * number of minutes, and then rebuilds the game state from that choice. Init finds the GameProcess
 * hub and sets the starting values. ShowDialog sets the same values again and tells the sensor it
 * is not ready. The step buttons change either the ball value or the time value, clamp it to its
 * range, and copy it into m_nChargingValue while also recording which kind was changed last. OK
 * and TodayMission hide the popup, reset the shared game objects reached through GameProcess, copy
 * player names into the play screen and score cards, fill the ball counts and set the sensor back
 * to ready.
 */
using UnityEngine;
using com.kleberswf.lib.core;


public class Popup_QuaveVex_SetCharging : MonoBehaviour
{
    /// <summary>
    /// Set by whichever step button was pressed last. OK reads it to decide whether every player
    /// gets the chosen ball count or a count of 10000.
    /// </summary>
    QuaveVex_Type.QUAVEVEX_CHARGING_TYPE  m_nChargeType;

    /// <summary>
    /// Holds the ball value or the time value, whichever was changed last. The getter and the
    /// ball-count reset read this field, not the two separate fields.
    /// </summary>
    int         m_nChargingValue = 0;           // 게임볼 및 게임 시간 충전시 충전 수량 또는 시간 정보
        
	int			m_nChargingBallValue = 0;		// 게임 볼 충전 수량 정보
	int			m_nChargingTimeValue = 0;		// 게임 시간 충전 수량 정비

    /// <summary>
    /// These three values are only stored by SetChargePointValue and read back through the getters.
    /// Nothing in this class uses them to calculate a cost.
    /// </summary>
    uint        m_dwGameBallChargePoint = 0;    // 진행 중인 이벤트가 있으면 해당 정보를 받아서 충전비용을 갱신
    short       m_nTimeChargeBaseMinute = 0;    // 진행 중인 이벤트가 있으면 해당 정보를 받아서 충전비용을 갱신
    uint        m_dwTimeChargePoint = 0;        // 진행 중인 이벤트가 있으면 해당 정보를 받아서 충전비용을 갱신


    /// <summary>
    /// Stays null until Init runs. ShowDialog, cancel, OK and TodayMission all use it, so Init has
    /// to be called before any of them.
    /// </summary>
    GameProcess         m_comGameProc = null;


    public     void     Init()
    {
        m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();

        m_nChargeType = QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_GAMEBALL;

        
        // The starting ball value is the player's current ball item count, which does not have to
        // be a multiple of 10. The first step rounds it: for example, 35 plus UP_10 gives 45,
        // which rounds down to 40.
        int     nChargingValue = SingletonMonoBehaviour<ItemManager>.Instance.GetBallItemCount();
        m_nChargingValue = nChargingValue;

		m_nChargingBallValue = nChargingValue;	// 게임 볼 충전 수량 정보
		// Time starts at 5, its lower bound. Every time step and both clamps use multiples of 5,
		// so the rounding in the time handlers never changes the value.
		m_nChargingTimeValue = 5;		// 게임 시간 충전 수량 정비
    }

    public void ShowActive(bool show)
    {
        this.gameObject.SetActive( show );
    }

    /// <summary>
    /// Sets the same starting values as Init but does not look up GameProcess again. It sends false
    /// so the sensor is not ready while the popup is open; cancel, OK and TodayMission send true
    /// again.
    /// </summary>
    public void ShowDialog()
    {

        m_nChargeType = QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_GAMEBALL;

        int     nChargingValue = SingletonMonoBehaviour<ItemManager>.Instance.GetBallItemCount();
        m_nChargingValue = nChargingValue;

		m_nChargingBallValue = nChargingValue;	// 게임 볼 충전 수량 정보
		m_nChargingTimeValue = 5;		// 게임 시간 충전 수량 정비

        // This call uses m_comGameProc, so Init must already have run.
        m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().SendReadySignalToSensor(false);
    }


    public void SetChargePointValue(uint dwGameBallChargePoint, short nTimeChargeBaseMinute, uint dwTimeChargePoint)
    {
        m_dwGameBallChargePoint = dwGameBallChargePoint;
        m_nTimeChargeBaseMinute = nTimeChargeBaseMinute;
        m_dwTimeChargePoint = dwTimeChargePoint;
    }

    public uint GetGameBallChargePoint()
    {
        return m_dwGameBallChargePoint;
    }

    public short GetTimeChargeBaseMinute()
    {
        return m_nTimeChargeBaseMinute;
    }

    public uint GetTimeChargePoint()
    {
        return m_dwTimeChargePoint;
    }


    /// <summary>
    /// Sets the charge type to balls and sets both the ball value and the shared value to 20
    /// without range checks.
    /// </summary>
    public     void     SetGameBall(int count)
    {
        m_nChargeType = QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_GAMEBALL;

        m_nChargingBallValue = 20;     // 00:20
        m_nChargingValue = 20;

    }

    /// <summary>
    /// The value is lowered by 60, truncated to a multiple of 10 and raised to at least 10.
    /// Example: 35 minus 60 is -25. C# integer division truncates toward zero, so -25 becomes -20,
    /// and the minimum then makes it 10.
    /// </summary>
    public     void     OnClickPopup_GameBall_DOWN_60()
    {
        m_nChargeType = QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_GAMEBALL;

        m_nChargingBallValue -= 60;
        m_nChargingBallValue = m_nChargingBallValue / 10 * 10;

        if ( m_nChargingBallValue < 10 )
        {
            m_nChargingBallValue = 10;
        }

        m_nChargingValue = m_nChargingBallValue;
    }

    /// <summary>
    /// Example: 40 becomes 30. From 10 the result is 0, which the minimum raises back to 10.
    /// </summary>
    public void OnClickPopup_GameBall_DOWN_10()
    {
        m_nChargeType = QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_GAMEBALL;

        m_nChargingBallValue -= 10;
        m_nChargingBallValue = m_nChargingBallValue / 10 * 10;

        if ( m_nChargingBallValue < 10 )
        {
            m_nChargingBallValue = 10;
        }

        m_nChargingValue = m_nChargingBallValue;
    }



    /// <summary>
    /// The upper limit is 200. Example: 195 plus 10 is 205, which rounds to 200 and stays 200.
    /// </summary>
    public void OnClickPopup_GameBall_UP_10()
    {
        m_nChargeType = QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_GAMEBALL;

        m_nChargingBallValue += 10;
        m_nChargingBallValue = m_nChargingBallValue / 10 * 10;

        if ( m_nChargingBallValue >= 200)   // 00:20 x 10 
        {
            m_nChargingBallValue = 200;
        }

        m_nChargingValue = m_nChargingBallValue;

    }

    /// <summary>
    /// Example: 150 plus 60 is 210, which rounds to 210 and is then capped at 200.
    /// </summary>
    public void OnClickPopup_GameBall_UP_60()
    {
        m_nChargeType = QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_GAMEBALL;

        m_nChargingBallValue += 60;
        m_nChargingBallValue = m_nChargingBallValue / 10 * 10;
        if ( m_nChargingBallValue >= 200)   // 00:20 x 10 
        {
            m_nChargingBallValue = 200;
        }

        m_nChargingValue = m_nChargingBallValue;
    }


     

    /// <summary>
    /// Example: 20 minus 30 is -10. It is already a multiple of 5, and the minimum makes it 5.
    /// </summary>
    public void OnClickPopup_GameTime_DOWN_30()
    {
        m_nChargeType = QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME;

        m_nChargingTimeValue -= 30;
        m_nChargingTimeValue = m_nChargingTimeValue / 5 * 5 ;

        if ( m_nChargingTimeValue < 5)
        {
            m_nChargingTimeValue = 5;
        }

        m_nChargingValue = m_nChargingTimeValue;
    }

    public void OnClickPopup_GameTime_DOWN_5()
    {
        m_nChargeType = QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME;

        m_nChargingTimeValue -= 5;
        m_nChargingTimeValue = m_nChargingTimeValue / 5 * 5 ;

        if ( m_nChargingTimeValue < 5)
        {
            m_nChargingTimeValue = 5;
        }

        m_nChargingValue = m_nChargingTimeValue;
    }



    /// <summary>
    /// The upper limit is 240. Example: 235 plus 5 is 240, and another press keeps it at 240.
    /// </summary>
    public void OnClickPopup_GameTime_UP_5()
    {
        m_nChargeType = QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME;

        m_nChargingTimeValue += 5;

        m_nChargingTimeValue = m_nChargingTimeValue / 5 * 5 ;

        if ( m_nChargingTimeValue >= 240)
        {
            m_nChargingTimeValue = 240;
        }

        m_nChargingValue = m_nChargingTimeValue;

    }

    /// <summary>
    /// Example: 220 plus 30 is 250, which is capped at 240.
    /// </summary>
    public void OnClickPopup_GameTime_UP_30()
    {
        m_nChargeType = QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME;

        m_nChargingTimeValue += 30;

        m_nChargingTimeValue = m_nChargingTimeValue / 5 * 5 ;

        if ( m_nChargingTimeValue >= 240)
        {
            m_nChargingTimeValue = 240;
        }

        m_nChargingValue = m_nChargingTimeValue;
    }




    /// <summary>
    /// Closes the popup without changing any game state and sets the sensor back to ready. The
    /// chosen values stay stored until ShowDialog or Init resets them.
    /// </summary>
    public void OnClickPopup_QuaveVex_SetChargingEvent_CANCEL()
    {
        ShowActive( false );
        m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().SendReadySignalToSensor(true);
    }

    /// <summary>
    /// Hides the popup first, then rebuilds the round state in order: clear the game type input,
    /// reset QuaveVexInfo, set target distances, set the player count, copy names, then fill the
    /// ball count.
    /// </summary>
    public void OnClickPopup_QuaveVex_SetChargingEvent_OK()
    {
        // PlayerCount is read from User before the resets below, and SetPlayerCount writes it back
        // after InitQuaveVexInfo has run.
        ShowActive( false );

        // 참여 인원수, 
        byte   PlayerCount = m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerCount();


        // 게임타입 선택 화면 정보 초기화
        m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().ClearInputData();


            /////////////////////////////////////////////////////////////////////////////////////
            // QuaveVexInfo 초기화 
            /////////////////////////////////////////////////////////////////////////////////////
            m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetPossiblePlayQuaveVex( false );
            // InitQuaveVexInfo runs before SetPlayerCount and ResetHaveGameBallCount, so any values
            // it resets are written again below it.
            m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().InitQuaveVexInfo();


        
                /////////////////////////////////////////////////////////////////////////////////////
                // QuaveVex_Play 초기화 
                /////////////////////////////////////////////////////////////////////////////////////
                m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetTargetDistanceInfo();
                /////////////////////////////////////////////////////////////////////////////////////


        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetPlayerCount( PlayerCount );


        /////////////////////////////////////////////////////////////////////////////////////
        // 참여 멤버의 Name을 FunGomlf_Play, FunGomlf_Play_List,ScoreCard 에 설정
        /////////////////////////////////////////////////////////////////////////////////////
        byte            i;
        // One struct is reused for every player. GetPlayerInfo refills it through ref on each pass
        // of the loop.
        User.PLAYER_BASE_INFO       playerBaseInfo = new User.PLAYER_BASE_INFO();       // 멤버 기본 정보

        // Visits players 0 to PlayerCount - 1 and writes each name to four places: the play
        // screen, the play list and two score card types.
        for ( i = 0 ; i < PlayerCount ; i++ )
        {

            m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerInfo( i, ref playerBaseInfo );

            // QuaveVex_Play 에 정보 설정
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerName( i, playerBaseInfo.strName );
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerListName( i, playerBaseInfo.strName );

            // Score Type1 에 정보 설정
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerName( i, playerBaseInfo.strName );

            //터치 화면 선택형
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetPlayerName( i, playerBaseInfo.strName );
        }

        // For time charging, the ball count is set to 10000. Otherwise it is the chosen ball
        // value; for example, a choice of 40 sets the count to 40. In both cases the count is set
        // for every slot up to MAX_PLAYER_COUNT, not only for the current players.
        if ( m_nChargeType == QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME)
        {
            m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().ResetHaveGameBallCount( m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT, 10000 );
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().ResetHaveGameBallCount( m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT, m_nChargingValue );
        }

        // The sensor is set to ready only after all the state above has been rebuilt. The game
        // type screen, cleared earlier, is then shown.
        m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().SendReadySignalToSensor(true);
        m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().ShowDialog();

    }

    public QuaveVex_Type.QUAVEVEX_CHARGING_TYPE   GetChargeType()
    {
        return m_nChargeType;
    }

    public int          GetChargeValue()
    {
        return m_nChargingValue;
    }



    /// <summary>
    /// Skips the adjustable choice and uses a fixed ball charge: 12 for the dart daily mission and
    /// 20 for every other mission kind. It then rebuilds the state in the same order as OK.
    /// </summary>
    public     void        TodayMission()
    {
        ShowActive( false );

        m_nChargeType = QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_GAMEBALL;

        // The mission kind comes from the game mode manager reached through GameProcess, so Init
        // must already have run.
        if ( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetMissionKind() == GolfParameter.MISSION_KIND.MK_TODAY_MISSION_DART )
        {
            m_nChargingBallValue = 12;     // 다트
            m_nChargingValue = 12;
        }
        else
        {
            m_nChargingBallValue = 20;     // JQK 
            m_nChargingValue = 20;
        }

        // 참여 인원수, 
        byte   PlayerCount = m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerCount();


        // 게임타입 선택 화면 정보 초기화
        m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().ClearInputData();


            /////////////////////////////////////////////////////////////////////////////////////
            // QuaveVexInfo 초기화 
            /////////////////////////////////////////////////////////////////////////////////////
            m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetPossiblePlayQuaveVex( false );
            // As in OK, InitQuaveVexInfo runs before SetPlayerCount and ResetHaveGameBallCount, so
            // those later calls decide the final values.
            m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().InitQuaveVexInfo();


        
                /////////////////////////////////////////////////////////////////////////////////////
                // QuaveVex_Play 초기화 
                /////////////////////////////////////////////////////////////////////////////////////
                m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetTargetDistanceInfo();
                /////////////////////////////////////////////////////////////////////////////////////


        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetPlayerCount( PlayerCount );


        /////////////////////////////////////////////////////////////////////////////////////
        // 참여 멤버의 Name을 FunGomlf_Play, FunGomlf_Play_List,ScoreCard 에 설정
        /////////////////////////////////////////////////////////////////////////////////////
        byte            i;
        User.PLAYER_BASE_INFO       playerBaseInfo = new User.PLAYER_BASE_INFO();       // 멤버 기본 정보

        // Same name copy as in OK: one entry per current player in each of the four places.
        for ( i = 0 ; i < PlayerCount ; i++ )
        {

            m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerInfo( i, ref playerBaseInfo );

            // QuaveVex_Play 에 정보 설정
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerName( i, playerBaseInfo.strName );
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerListName( i, playerBaseInfo.strName );

            // Score Type1 에 정보 설정
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerName( i, playerBaseInfo.strName );

            //터치 화면 선택형
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetPlayerName( i, playerBaseInfo.strName );
        }

        if ( m_nChargeType == QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME)
        {
            m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().ResetHaveGameBallCount( m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT, 10000 );
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().ResetHaveGameBallCount( m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT, m_nChargingValue );
        }

        // Unlike OK, this does not open the game type screen. It only sets the sensor back to
        // ready after the reset.
        m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().SendReadySignalToSensor(true);
    }



}
