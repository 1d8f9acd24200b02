/*
 * Runs a club-selection dialog. Each button handler reads the current player's lie and the game
 * mode, then either refuses the click by returning early or passes the club to ChangeClub and
 * hides the dialog. ChangeClub hands the club to the golf club object, reached through the
 * GameProcess component that Init finds, and then asks GameProcess to run
 * SearchFitShotDirAndPolePosi. In driving-range mode it first saves the club's array index to
 * PlayerPrefs, under a key built from the sub-game and the target distance. Init must run before
 * any handler, because every handler reads the GameProcess reference that Init stores.
 */
using UnityEngine;
using UnityEngine.UI;
using com.kleberswf.lib.core;
// ==========================================================================
//	클래스		: 골프채 선택 창을 구성하는 함수 및 변수 정의
// ==========================================================================
public class SelectGolfClub_UI : MonoBehaviour {

    /// <summary>
    /// Only Init sets this. Every other method reaches the game mode, user, driving range and club
    /// objects through it, so calling any of them before Init throws a NullReferenceException.
    /// </summary>
    GameProcess m_comGameProc;
    public Text		textTitle;					// text	: 타이틀
	/// <summary>
	/// Must run once before the dialog is used. The title is read from the string table with id
	/// 138. The GameProcess component is found by object name, so if no scene object has that exact
	/// name, Find returns null and the GetComponent call throws.
	/// </summary>
	public void Init()
	{
		textTitle.text = SingletonMonoBehaviour<StringTable>.Instance.GetString( 138 );
		m_comGameProc = GameObject.Find( "GameProcess" ).GetComponent<GameProcess>();
	}
    /// <summary>
    /// Shows or hides the whole dialog object and leaves the selected club unchanged. The click
    /// handlers hide the dialog the same way after a successful change.
    /// </summary>
    public void ShowDialog(bool show)
    {
        gameObject.SetActive( show );
    }
	/// <summary>
	/// Applies a club choice. Only in driving-range mode does it also remember the choice per
	/// sub-game and target distance. In every mode it then selects the club and runs the shot
	/// search. bSensClubInfoToSensor goes unchanged to SelectCurClubIdx, and every handler in this
	/// class passes true.
	/// </summary>
	public void ChangeClub( GolfClub._CLUB_KIND club, bool bSensClubInfoToSensor = true )
	{
        if( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE )
        {
            int             clubIndex       =   -1;
            bool            checkArraykey   =   true;
            int             shotCount       =   m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetShotCount();
            DrivingRange._DR_SubGame_Type   subGameMode  =   m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode();

            // Saving is skipped in the Par3 sub-game once at least one shot has been counted, so
            // only a choice made while the count is 0 is stored there. In the putting sub-game
            // saving is skipped at any shot count.
            if( subGameMode == DrivingRange._DR_SubGame_Type.DRST_Par3  &&  shotCount > 0 )
            {
                checkArraykey = false;
            }
            else if( subGameMode == DrivingRange._DR_SubGame_Type.DRST_Putting )
            {
                checkArraykey = false;
            }

            if( checkArraykey == true )
            {
                // The target distance is cast to short, so a fractional value such as 150.7
                // becomes 150 in the key. Distances that differ only in their fraction therefore
                // share one saved entry.
                short   targetDist  =   ( short )( m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetTargetDist() );
                // Formatting an enum writes the member name, so sub-game DRST_Par3 with distance
                // 150 gives the key DRMode_SubGame_ClubType_DRST_Par3_150. Each sub-game and
                // distance pair has its own entry, and a later save overwrites an earlier one.
                string  strKey      =   string.Format( "DRMode_SubGame_ClubType_{0}_{1}", subGameMode, targetDist );
                clubIndex           =   m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetGolfClubTypeToArrayIndex( club );

                // When the lookup returns -1, nothing is written and any value already stored
                // under the key is left as it was.
                if( clubIndex != -1 )
                {
                    // SetInt only updates Unity's preference store. Nothing here calls
                    // PlayerPrefs.Save, so the value reaches storage whenever Unity next saves its
                    // preferences.
                    PlayerPrefs.SetInt( strKey, clubIndex );
                }
            }
        }

        // This runs in every mode, including the driving-range cases above that skipped saving.
        m_comGameProc.GetComPointer().GetGolfClub_Pointer().SelectCurClubIdx( club, bSensClubInfoToSensor );

        // Called after the selection, so anything it reads about the current club already reflects
        // the new one.
        m_comGameProc.SearchFitShotDirAndPolePosi();
    }
	/// <summary>
	/// The driver is refused on the green or apron in every mode. In stroke and stroke exercise
	/// modes it is also refused when IsCurrentPlayerTShot returns false. In driving range it is
	/// refused unless the sub-game is DRST_Driver. Any other mode allows it anywhere except the
	/// green and apron.
	/// </summary>
	public void OnClick_Driver()
	{
		if( m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_GREEN ||
			m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_APRON )
			return;
        // True means the click is refused: the method returns before ChangeClub and leaves the
        // dialog open.
        bool checkCanUse = false;
        if(m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode()
            == GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE_EXERSICE
            || m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode()
            == GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE)
        {
            // Example: in stroke mode, a player off the green whose IsCurrentPlayerTShot is false
            // gets the flag set, so the driver button does nothing.
            if (!m_comGameProc.GetComPointer().GetUser_Pointer().IsCurrentPlayerTShot() )
                checkCanUse = true;
        }
        else if(m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE &&
           m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() != DrivingRange._DR_SubGame_Type.DRST_Driver)
            checkCanUse = true ; 
        if (checkCanUse)
            return;
		// The club is applied before the dialog is hidden, so a refused click leaves both the club
		// and the dialog as they were.
		ChangeClub( GolfClub._CLUB_KIND.WOOD1, true );
		this.gameObject.SetActive( false );
	}
	/// <summary>
	/// The woods, irons and wedges below all use this rule. They are refused on the green or apron,
	/// and in driving range they are refused in the DRST_Driver and DRST_Putting sub-games. Stroke
	/// and other modes add no check. The handlers differ only in the club kind passed to
	/// ChangeClub, so a rule change has to be repeated in each one.
	/// </summary>
	public void OnClick_W3()
	{
		if( m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_GREEN ||
			m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_APRON )
			return;
        bool checkCanUse = false;
        // Unlike the driver, there is no IsCurrentPlayerTShot check here, so in stroke mode this
        // club is accepted at any point off the green and apron.
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
          {
            if (m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Driver
                || m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Putting)
                checkCanUse = true ; 
        }
        if (checkCanUse)
            return;
		ChangeClub( GolfClub._CLUB_KIND.WOOD3, true );
		this.gameObject.SetActive( false );
	}
	/// <summary>
	/// Same rule as OnClick_W3, applying WOOD5.
	/// </summary>
	public void OnClick_W5()
	{
		if( m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_GREEN ||
			m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_APRON )
			return;
        bool checkCanUse = false;
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
          {
            if (m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Driver
                || m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Putting)
                checkCanUse = true ; 
        }
        if (checkCanUse)
            return;
		ChangeClub( GolfClub._CLUB_KIND.WOOD5, true );
		this.gameObject.SetActive( false );
	}
	/// <summary>
	/// Same rule as OnClick_W3, applying WOOD7.
	/// </summary>
	public void OnClick_W7()
	{
		if( m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_GREEN ||
			m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_APRON )
			return;
        bool checkCanUse = false;
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
          {
            if (m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Driver
                || m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Putting)
                checkCanUse = true ; 
        }
        if (checkCanUse)
            return;
		ChangeClub( GolfClub._CLUB_KIND.WOOD7, true );
		this.gameObject.SetActive( false );
	}
	/// <summary>
	/// IRON3 through IRON9 follow the same rule as OnClick_W3 and differ only in the club kind they
	/// apply.
	/// </summary>
	public void OnClick_IRON3()
	{
		if( m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_GREEN ||
			m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_APRON )
			return;
        bool checkCanUse = false;
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
          {
            if (m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Driver
                || m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Putting)
                checkCanUse = true ; 
        }
        if (checkCanUse)
            return;
		ChangeClub( GolfClub._CLUB_KIND.IRON3, true );
		this.gameObject.SetActive( false );
	}
	public void OnClick_IRON4()
	{
		if( m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_GREEN ||
			m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_APRON )
			return;
        bool checkCanUse = false;
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
          {
            if (m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Driver
                || m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Putting)
                checkCanUse = true ; 
        }
        if (checkCanUse)
            return;
		ChangeClub( GolfClub._CLUB_KIND.IRON4, true );
		this.gameObject.SetActive( false );
	}
	public void OnClick_IRON5()
	{
		if( m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_GREEN ||
			m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_APRON )
			return;
        bool checkCanUse = false;
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
          {
            if (m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Driver
                || m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Putting)
                checkCanUse = true ; 
        }
        if (checkCanUse)
            return;
		ChangeClub( GolfClub._CLUB_KIND.IRON5, true );
		this.gameObject.SetActive( false );
	}
	public void OnClick_IRON6()
	{
		if( m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_GREEN ||
			m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_APRON )
			return;
        bool checkCanUse = false;
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
          {
            if (m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Driver
                || m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Putting)
                checkCanUse = true ; 
        }
        if (checkCanUse)
            return;
		ChangeClub( GolfClub._CLUB_KIND.IRON6, true );
		this.gameObject.SetActive( false );
	}
	public void OnClick_IRON7()
	{
		if( m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_GREEN ||
			m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_APRON )
			return;
        bool checkCanUse = false;
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
          {
            if (m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Driver
                || m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Putting)
                checkCanUse = true ; 
        }
        if (checkCanUse)
            return;
		ChangeClub( GolfClub._CLUB_KIND.IRON7, true );
		this.gameObject.SetActive( false );
	}
	public void OnClick_IRON8()
	{
		if( m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_GREEN ||
			m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_APRON )
			return;
        bool checkCanUse = false;
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
          {
            if (m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Driver
                || m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Putting)
                checkCanUse = true ; 
        }
        if (checkCanUse)
            return;
		ChangeClub( GolfClub._CLUB_KIND.IRON8, true );
		this.gameObject.SetActive( false );
	}
	public void OnClick_IRON9()
	{
		if( m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_GREEN ||
			m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_APRON )
			return;
        bool checkCanUse = false;
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
          {
            if (m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Driver
                || m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Putting)
                checkCanUse = true ; 
        }
        if (checkCanUse)
            return;
		ChangeClub( GolfClub._CLUB_KIND.IRON9, true );
		this.gameObject.SetActive( false );
	}
	/// <summary>
	/// The wedges PW, GW, SW and LW follow the same rule as OnClick_W3 and differ only in the club
	/// kind they apply.
	/// </summary>
	public void OnClick_PW()
	{
		if( m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_GREEN ||
			m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_APRON )
			return;
        bool checkCanUse = false;
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
          {
            if (m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Driver
                || m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Putting)
                checkCanUse = true ; 
        }
        if (checkCanUse)
            return;
		ChangeClub( GolfClub._CLUB_KIND.PW, true );
		this.gameObject.SetActive( false );
	}
	public void OnClick_GW()
	{
		if( m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_GREEN ||
			m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_APRON )
			return;
        bool checkCanUse = false;
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
          {
            if (m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Driver
                || m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Putting)
                checkCanUse = true ; 
        }
        if (checkCanUse)
            return;
		ChangeClub( GolfClub._CLUB_KIND.GW, true );
		this.gameObject.SetActive( false );
	}
	public void OnClick_SW()
	{
		if( m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_GREEN ||
			m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_APRON )
			return;
        bool checkCanUse = false;
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
          {
            if (m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Driver
                || m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Putting)
                checkCanUse = true ; 
        }
        if (checkCanUse)
            return;
		ChangeClub( GolfClub._CLUB_KIND.SW, true );
		this.gameObject.SetActive( false );
	}
	public void OnClick_LW()
	{
		if( m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_GREEN ||
			m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround() == GolfParameter._TerrainPosi.TP_APRON )
			return;
        bool checkCanUse = false;
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
          {
            if (m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Driver
                || m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Putting)
                checkCanUse = true ; 
        }
        if (checkCanUse)
            return;
		ChangeClub( GolfClub._CLUB_KIND.LW, true );
		this.gameObject.SetActive( false );
	}
	public void OnClick_PUTTER()
	{
        // The putter is allowed in stroke modes only on the green or apron. In the driving range
        // it is allowed only in the putting sub-game. In quavevex it is allowed only when the main
        // play type is 1. Any other mode allows it with no lie check.
        bool checkCanUse = false;
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE_EXERSICE
            || m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE)
        {
            if (m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround()
                != GolfParameter._TerrainPosi.TP_APRON && m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround()!= GolfParameter._TerrainPosi.TP_GREEN)
                checkCanUse = true ;
        }
        else if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
         {
            if (m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() != DrivingRange._DR_SubGame_Type.DRST_Putting)
                checkCanUse = true; 
        }
        else if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX)
        {
            // The value 1 is compared as the raw main play type returned by the quavevex info.
            if (m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlayMainType() != 1 )
                checkCanUse = true; 
        }
        // Example: in driving range with sub-game DRST_Driver, the driving-range branch sets the
        // flag, so the method returns here and the dialog stays open.
        if (checkCanUse)
            return;
		// On success the putter goes through the same ChangeClub path as every other club. Driving
		// range accepts the putter only in the putting sub-game, and ChangeClub skips saving
		// there, so a putter choice is never written to PlayerPrefs.
		ChangeClub( GolfClub._CLUB_KIND.PUTTER, true );
		this.gameObject.SetActive( false );
	}
	/// <summary>
	/// Hides the dialog without calling ChangeClub, so the club selected before the dialog opened
	/// stays in use.
	/// </summary>
	public void OnClick_Close()
	{
		this.gameObject.SetActive( false );
	}
}
