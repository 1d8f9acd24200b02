/*
 * Runs a golf driving-range practice scene: a MonoBehaviour that switches between seven sub-game
 * modes, places the ball and the hole cup for each, and keeps per-mode shot statistics on screen.
 * Init finds scene objects by name, builds the distance menu, the statistics panels and two
 * precomputed tables of sample ball spots around cups, then selects the Driver mode. A mode change
 * runs SetDRSubGameMode, then ChangeSubGameMode, which picks the hole layout and ground type and
 * calls FindTeePolePosi. That dispatches to a per-mode placer writing m_vBallPosi and m_vPolePosi,
 * which the getters below hand to the shot code. Shot results come back through SetShotInfo into
 * the statistics set for the current mode, and several sets share one group of on-screen labels,
 * so the set shown last decides what is displayed.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

using com.kleberswf.lib.core;

/// <summary>
/// No Unity message method is defined here, so Init must be called before any other member. The
/// fields it fills are dereferenced elsewhere without null checks.
/// </summary>
public class DrivingRange : MonoBehaviour
{
	/// <summary>
	/// Current sub-game mode. Every per-mode branch in this class and in the nested UI and
	/// statistics classes keys off this value.
	/// </summary>
	private _DR_SubGame_Type m_nDRSubGameMode			= _DR_SubGame_Type.DRST_Driver;
	private GameProcess m_comGameProc					= null;
	/// <summary>
	/// Two alternative hole layouts. ChangeSubGameMode leaves at most one of them active: Sub_1 for
	/// Driver and Iron, Sub_2 for the other five modes.
	/// </summary>
	private GameObject m_comHoleSub_1					= null;
	private GameObject m_comHoleSub_2					= null;
	/// <summary>
	/// Sixteen cover objects, where index i holds Hole1_Sub_Holecup(i+1)_Cover. The Lob, Bunker and
	/// Putting placers hide the cover at the cup index they chose. That index must therefore follow
	/// the same numbering: index 0 is cup 1.
	/// </summary>
	private List<GameObject> m_comHolecupCoverList		= null;
	
	/// <summary>
	/// Menu toggle flags. Each opener clears the other menu's flag, and SetShotInfo,
	/// OnClick_SelectSubGameMode and OnClick_SelectDistance clear theirs, so at most one menu is
	/// ever treated as open.
	/// </summary>
	private bool m_bShowSubGameMenuUI					= false;
	private bool m_bShowTargetDistUI					= false;
	private GameObject m_comSubGameMenuRootUI			= null;
	public  GameObject m_comDRMode_GameMenu_PracticeMode_Hide_BTN = null;
	/// <summary>
	/// Distance menu and statistics panels. SetDRSubGameMode passes every mode change on to both.
	/// </summary>
	private CDRMode_GameMenu_DistanceUI m_clsSubGameDistance = null;
	private CDRMode_StatisticsUI m_clsSubGameStatistics = null;
	
	// hole 
	private Vector3 m_vBallPosi							= Vector3.zero;
	/// <summary>
	/// Together with m_vBallPosi above, this holds the result of the latest placement.
	/// GetTeePolePosi, GetShotDir, GetTargetDist and GetTargetHeight read it. In Par3 mid-hole, the
	/// ball value is the lie of the last shot rather than a placed spot.
	/// </summary>
	private Vector3 m_vPolePosi							= Vector3.forward;
	
	/// <summary>
	/// Precomputed sample ball spots in bunkers and on greens around cups 1 to 15. They are built
	/// once in Init and read only by the Bunker and Putting placers.
	/// </summary>
	private CDRMode_BunkerShot_BaseInfo m_clsBunkerShot_BaseInfo = null;
	private CDRMode_Putting_BaseInfo m_clsPutting_BaseInfo = null;
	
	/// <summary>
	/// Starting ground type of the current mode, set by ChangeSubGameMode and again by the Par3
	/// placer. GetCurrentGround returns it in every case except Par3 mid-hole.
	/// </summary>
	private GolfParameter._TerrainPosi m_nCurGround 	= GolfParameter._TerrainPosi.TP_TEEBOX;
	
	//Today Exercises
	public Text m_TodayExercisesTitle;
    public Text m_TodayExercises_DriverStatic;
    public Text m_TodayExercises_IronStatic;
    public Text m_TodayExercises_ShortGameStatic;
    public Text m_TodayExercises_PuttingStatic;

    /// <summary>
    /// Value labels are filled by SetTodayExercisesValue. Each static label and its value label are
    /// recoloured as a pair by SetTodayExercisesGameMode.
    /// </summary>
    public Text m_TodayExercises_DriverValue;
    public Text m_TodayExercises_IronValue;
    public Text m_TodayExercises_ShortGameValue;
    public Text m_TodayExercises_PuttingValue;

	//drgameplay UI
	public DRGamePlay_GameMenu m_comDRGamePlay_GameMenu;

	/// <summary>
	/// Order matters here. GameObject.Find returns only active objects, so every name lookup,
	/// including those inside the nested Init calls, has to run before the menus and panels are
	/// deactivated later in this method or inside those Init calls.
	/// </summary>
	public void Init()
	{
		// If no GameProcess object exists, Find returns null and the GetComponent call throws a
		// NullReferenceException.
		m_comGameProc			= GameObject.Find("GameProcess").GetComponent<GameProcess>();
		m_comHoleSub_1			= GameObject.Find("Hole1_Sub_1");
		m_comHoleSub_2			= GameObject.Find("Hole1_Sub_2");
		m_comHolecupCoverList 	= new List<GameObject>();
		// Covers 1 to 16 are looked up. A missing one is stored as null, and ShowAllHolecupCover
		// and the placers skip null entries.
		for ( byte i = 0; i < 16 ; ++i )
		{
			string strHolecupCover = string.Format("Hole1_Sub_Holecup{0}_Cover", i + 1);
			m_comHolecupCoverList.Add(GameObject.Find(strHolecupCover));
		}
		
		m_bShowSubGameMenuUI			= false;
		m_bShowTargetDistUI			= false;
		// The mode is reset to None so that SetDRSubGameMode(Driver) below counts as a change.
		// With the field's initial Driver value that call would return without placing anything or
		// showing any panel.
		m_nDRSubGameMode						= _DR_SubGame_Type.DRST_None;
		m_comSubGameMenuRootUI		= GameObject.Find("DRMode_GameMenu_PracticeMode_Root");
		// The distance menu must exist before SetDRSubGameMode runs at the end, because that call
		// uses it for both the target distance and the button display.
		m_clsSubGameDistance = new CDRMode_GameMenu_DistanceUI();
		m_clsSubGameDistance.Init();
		
		m_clsSubGameStatistics = new CDRMode_StatisticsUI();
		m_clsSubGameStatistics.Init();
		
		// Both tables are built by raycasting around cups 1 to 15. The scene's colliders and their
		// Bunker and Green tags must therefore be in place when Init runs.
		m_clsBunkerShot_BaseInfo = new CDRMode_BunkerShot_BaseInfo();
		m_clsBunkerShot_BaseInfo.Init();
		m_clsPutting_BaseInfo = new CDRMode_Putting_BaseInfo();
		m_clsPutting_BaseInfo.Init();
		
		// Runs the full switch: picks the Sub_1 layout, places tee and cup, and shows the Driver
		// distance buttons and statistics panel. The next three lines then hide the practice menu,
		// its hide button and the distance buttons that this call left visible.
		SetDRSubGameMode(_DR_SubGame_Type.DRST_Driver);
		m_comSubGameMenuRootUI.SetActive(false);
		m_comDRMode_GameMenu_PracticeMode_Hide_BTN.SetActive(false);
		m_clsSubGameDistance.HideUI();

		//sub menu today mode on
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetMissionKind() == GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_DRIVER)
        {
			// A today-practice mission preselects its mode number: 1 Driver, 2 Iron, 5 Aproach, 7
			// Putting. For the driver mission the mode is already Driver, so
			// OnClick_SelectSubGameMode only closes the menu.
			OnClick_SelectSubGameMode(1);
		}
        else if ( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetMissionKind() == GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_IRON)
        {
			OnClick_SelectSubGameMode(2);
		}
        else if ( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetMissionKind() == GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_SHORTGAME)
        {
			OnClick_SelectSubGameMode(5);
		}
        else if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetMissionKind() == GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_PUTTING)
        {
			OnClick_SelectSubGameMode(7);
		}
		// The headings, the four counters and the highlight are filled last, after the mode is
		// final.
		SetTodayExercisesText();
        SetTodayExercisesValue();
        SetTodayExercisesGameMode();
	}

    /// <summary>
    /// Headings come from the shared string table by numeric id, one id per label.
    /// </summary>
    public void SetTodayExercisesText()
    {
        m_TodayExercisesTitle.text = StringTable.Instance.GetString(516); 
        m_TodayExercises_DriverStatic.text = StringTable.Instance.GetString(517);
        m_TodayExercises_IronStatic.text = StringTable.Instance.GetString(518);
        m_TodayExercises_ShortGameStatic.text = StringTable.Instance.GetString(519);
        m_TodayExercises_PuttingStatic.text = StringTable.Instance.GetString(520);
    }

    /// <summary>
    /// Each counter is written as a count over a fixed 50; for example, a driver count of 12 shows
    /// as "12/50". The counts are read from GameModeMana's today-game record on every call, so
    /// calling this again picks up changed counts.
    /// </summary>
    public void SetTodayExercisesValue()
    {
        GameModeMana._TODAY_GAME_INFO Exercises = GameModeMana.Instance.GetTodayGame();
        m_TodayExercises_DriverValue.text      = string.Format("{0}/50", Exercises.oTodayExercises.nDriverShotCount); 
        m_TodayExercises_IronValue.text        = string.Format("{0}/50", Exercises.oTodayExercises.nIronShotCount);
        m_TodayExercises_ShortGameValue.text   = string.Format("{0}/50", Exercises.oTodayExercises.nShortShotCount);
        m_TodayExercises_PuttingValue.text     = string.Format("{0}/50", Exercises.oTodayExercises.nPuttingShotCount);
    }

    /// <summary>
    /// Highlights one exercise pair. The mission kind decides when it is one of the four
    /// today-practice kinds. Otherwise the current mode decides: Driver, Iron and Putting map to
    /// their own pair, and every other mode, None included, maps to the short-game pair. Example:
    /// mission MK_NULL with mode Bunker highlights the short-game labels.
    /// </summary>
    public void SetTodayExercisesGameMode()
    {
        GolfParameter.MISSION_KIND nMission = GameModeMana.Instance.GetMissionKind();
        if (nMission != GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_DRIVER && nMission != GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_IRON && nMission != GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_SHORTGAME && nMission != GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_PUTTING)
        {
			if ( m_nDRSubGameMode == _DR_SubGame_Type.DRST_Driver )
				nMission = GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_DRIVER;
			else if ( m_nDRSubGameMode == _DR_SubGame_Type.DRST_Iron)
				nMission = GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_IRON;
			else if ( m_nDRSubGameMode == _DR_SubGame_Type.DRST_Putting)
				nMission = GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_PUTTING;
            else
				nMission = GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_SHORTGAME;
        }

        //Text TodayExercises default color
        m_TodayExercises_DriverStatic.color = new Color(242.0f / 255.0f, 255.0f / 255.0f, 122.0f / 255.0f, 1.0f);
        m_TodayExercises_IronStatic.color = new Color(242.0f / 255.0f, 255.0f / 255.0f, 122.0f / 255.0f, 1.0f);
        m_TodayExercises_ShortGameStatic.color = new Color(242.0f / 255.0f, 255.0f / 255.0f, 122.0f / 255.0f, 1.0f);
        m_TodayExercises_PuttingStatic.color = new Color(242.0f / 255.0f, 255.0f / 255.0f, 122.0f / 255.0f, 1.0f);

        m_TodayExercises_DriverValue.color = new Color(242.0f / 255.0f, 255.0f / 255.0f, 122.0f / 255.0f, 1.0f);
        m_TodayExercises_IronValue.color = new Color(242.0f / 255.0f, 255.0f / 255.0f, 122.0f / 255.0f, 1.0f);
        m_TodayExercises_ShortGameValue.color = new Color(242.0f / 255.0f, 255.0f / 255.0f, 122.0f / 255.0f, 1.0f);
        m_TodayExercises_PuttingValue.color = new Color(242.0f / 255.0f, 255.0f / 255.0f, 122.0f / 255.0f, 1.0f);

        // All eight labels were first set back to the default colour, so an earlier highlight does
        // not linger. Only the matched pair gets the highlight colour below, and a mission outside
        // the four kinds cannot reach here because it was replaced above.
        if ( nMission == GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_DRIVER )
        {
            m_TodayExercises_DriverStatic.color = new Color(255.0f / 255.0f, 58.0f / 255.0f, 0.0f / 255.0f, 1.0f);
            m_TodayExercises_DriverValue.color = new Color(255.0f / 255.0f, 58.0f / 255.0f, 0.0f / 255.0f, 1.0f);
        }
        else if ( nMission == GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_IRON )
        {
            m_TodayExercises_IronStatic.color = new Color(255.0f / 255.0f, 58.0f / 255.0f, 0.0f / 255.0f, 1.0f);
            m_TodayExercises_IronValue.color = new Color(255.0f / 255.0f, 58.0f / 255.0f, 0.0f / 255.0f, 1.0f);
        }
        else if ( nMission == GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_SHORTGAME)
        {
            m_TodayExercises_ShortGameStatic.color = new Color(255.0f / 255.0f, 58.0f / 255.0f, 0.0f / 255.0f, 1.0f);
            m_TodayExercises_ShortGameValue.color = new Color(255.0f / 255.0f, 58.0f / 255.0f, 0.0f / 255.0f, 1.0f);
        }
        else if ( nMission == GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_PUTTING)
        {
            m_TodayExercises_PuttingStatic.color = new Color(255.0f / 255.0f, 58.0f / 255.0f, 0.0f / 255.0f, 1.0f);
            m_TodayExercises_PuttingValue.color = new Color(255.0f / 255.0f, 58.0f / 255.0f, 0.0f / 255.0f, 1.0f);
        }
    }

    /// <summary>
    /// Does nothing when the mode is unchanged, so reselecting the current mode neither re-places
    /// the ball nor refreshes any panel. On a change the order is: scene and positions, then
    /// distance buttons, then the statistics panel, then the exercise highlight.
    /// </summary>
    public void SetDRSubGameMode(_DR_SubGame_Type subGameMode)
	{
		if ( m_nDRSubGameMode != subGameMode )
		{
			m_nDRSubGameMode 						= subGameMode;
			// Must follow the field update, because ChangeSubGameMode and the placers it reaches
			// branch on m_nDRSubGameMode and read the distance for it.
			ChangeSubGameMode();
			// This shows the new mode's distance buttons. Init and OnClick_SelectSubGameMode hide
			// them again afterwards.
			m_clsSubGameDistance.ChangeSubGameMode(m_nDRSubGameMode);
			m_clsSubGameStatistics.ChangeSubGameMode(m_nDRSubGameMode);
			SetTodayExercisesGameMode();
		}
	}
	
	public _DR_SubGame_Type GetDRSubGameMode()
	{
		return m_nDRSubGameMode;
	}
	
	/// <summary>
	/// Layout and ground per mode: Driver and Iron use Sub_1 from the tee box. Par3 and Aproach use
	/// Sub_2 from the fairway, Lob uses Sub_2 from the tee box, Bunker uses Sub_2 from the bunker,
	/// and Putting uses Sub_2 on the green. For None both layouts stay inactive and m_nCurGround
	/// keeps its previous value.
	/// </summary>
	private void ChangeSubGameMode()
	{
		// Both layouts are switched off first, so at most one is active once the chain below has
		// run.
		m_comHoleSub_1.SetActive(false);
		m_comHoleSub_2.SetActive(false);
		
		if ( m_nDRSubGameMode == _DR_SubGame_Type.DRST_Driver )
		{
			m_nCurGround 												= GolfParameter._TerrainPosi.TP_TEEBOX;
			m_comHoleSub_1.SetActive(true);
		}
		else if ( m_nDRSubGameMode == _DR_SubGame_Type.DRST_Iron )
		{
			m_nCurGround 												= GolfParameter._TerrainPosi.TP_TEEBOX;
			m_comHoleSub_1.SetActive(true);
		}
		else if ( m_nDRSubGameMode == _DR_SubGame_Type.DRST_Par3 )
		{
			m_nCurGround 												= GolfParameter._TerrainPosi.TP_FAIRWAY;
			m_comHoleSub_2.SetActive(true);
		}
		else if ( m_nDRSubGameMode == _DR_SubGame_Type.DRST_Lob )
		{
			m_nCurGround 												= GolfParameter._TerrainPosi.TP_TEEBOX;
			m_comHoleSub_2.SetActive(true);
		}
		else if ( m_nDRSubGameMode == _DR_SubGame_Type.DRST_Aproach )
		{
			m_nCurGround												= GolfParameter._TerrainPosi.TP_FAIRWAY;
			m_comHoleSub_2.SetActive(true);
		}
		else if ( m_nDRSubGameMode == _DR_SubGame_Type.DRST_Bunker )
		{
			m_nCurGround												= GolfParameter._TerrainPosi.TP_BUNKER;
			m_comHoleSub_2.SetActive(true);
		}
		else if ( m_nDRSubGameMode == _DR_SubGame_Type.DRST_Putting )
		{
			m_nCurGround 												= GolfParameter._TerrainPosi.TP_GREEN;
			m_comHoleSub_2.SetActive(true);
		}
		// The player's ground is set before placement. The Par3 placer sets it to fairway again
		// after it has placed the ball.
		m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerGround(m_nCurGround);
		
		FindTeePolePosi();
		
		// This runs after FindTeePolePosi, so the Par3 placement just made used the holeout flag
		// as it was left. The flag set here marks a fresh hole and takes effect on the next
		// FindTeePolePosi.
		if ( m_nDRSubGameMode == _DR_SubGame_Type.DRST_Par3 )
		{
			m_clsSubGameStatistics.m_clsStatisticsPar3.SetHoleout(true);
			m_clsSubGameStatistics.m_clsStatisticsPar3.ResetShot();
		}
	}
	
	/// <summary>
	/// Re-places ball and cup for the current mode. The flag pole collider is turned off and
	/// NextHole is called first. After the per-mode placer, the flag is moved to the holecup
	/// component's position and any concede line is removed. ChangeSubGameMode and NextPlayer both
	/// call this.
	/// </summary>
	public void FindTeePolePosi()
	{
		// With the pole collider off and the Ball, Flag and Pole layers masked out of the rays
		// below, none of these objects can stop a downward ground probe.
		m_comGameProc.GetComPointer().GetFlag_Pointer().EnableFlagPoleMeshCollider(false);
		m_comGameProc.GetComPointer().NextHole();
		
		if ( m_nDRSubGameMode == _DR_SubGame_Type.DRST_Driver )
		{
			FindTeePolePosi_Driver();
		}
		else if ( m_nDRSubGameMode == _DR_SubGame_Type.DRST_Iron )
		{
			FindTeePolePosi_Iron();
		}
		else if ( m_nDRSubGameMode == _DR_SubGame_Type.DRST_Par3 )
		{
			// In Par3 a new tee-to-cup layout is made only when the holeout flag is set. Mid-hole,
			// the ball position is read from where the player's ball lies and m_vPolePosi is left
			// as it was.
			if ( m_clsSubGameStatistics.m_clsStatisticsPar3.IsHoleout()  )
			{
				FindTeePolePosi_Par3();
                // Marks the new hole as in play. Later calls keep the ball's lie until a holeout
                // or a reset sets the flag again.
                m_clsSubGameStatistics.m_clsStatisticsPar3.SetHoleout(false);
			}
			else
			{
				m_vBallPosi = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerBallPosi();
			}
		}
		else if ( m_nDRSubGameMode == _DR_SubGame_Type.DRST_Lob )
		{
            FindTeePolePosi_Lob();
		}
		else if ( m_nDRSubGameMode == _DR_SubGame_Type.DRST_Aproach )
		{
            FindTeePolePosi_Aproach();
		}
		else if ( m_nDRSubGameMode == _DR_SubGame_Type.DRST_Bunker )
		{
            FindTeePolePosi_Bunker();
		}
		else if ( m_nDRSubGameMode == _DR_SubGame_Type.DRST_Putting )
		{
            FindTeePolePosi_Putting();
		}
		
		// The flag goes to the position reported by the holecup component, not to m_vPolePosi. In
		// the Par3, Lob and Aproach placers m_vPolePosi also carries a mesh-height offset.
		Vector3 vHolecupPosi = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi().position;
		m_comGameProc.GetComPointer().GetFlag_Pointer().SetFlagMove(vHolecupPosi);
		
		m_comGameProc.GetComPointer().GetConcede_Pointer().DestroyConcedeLine();
	}
	
	/// <summary>
	/// Shows every cover that was found. Each placer calls this first, and the Lob, Bunker and
	/// Putting placers then hide the cover of the cup they chose.
	/// </summary>
	public void ShowAllHolecupCover()
	{
		for ( byte i = 0; i < m_comHolecupCoverList.Count ; ++i )
		{
			if ( m_comHolecupCoverList[i] != null )
				m_comHolecupCoverList[i].SetActive(true);
		}
	}
	
	/// <summary>
	/// Height offset taken from a cup's mesh. A missing filter, a missing mesh or a mesh with no
	/// vertices returns the configured m_HoleCupHeight instead. Otherwise it scans the vertices'
	/// mesh-space z values, seeding from vertex 0 and comparing from index 1 for the greatest z.
	/// Reading .mesh gives the filter its own mesh instance in Unity.
	/// </summary>
	public float GetHolecupTopPosiValue(MeshFilter meshFilter)
	{
		if ( meshFilter == null )
			return m_comGameProc.GetComPointer().GetConstants_Pointer().m_HoleCupHeight;
		
		if ( meshFilter.mesh == null )
			return m_comGameProc.GetComPointer().GetConstants_Pointer().m_HoleCupHeight;
		
		if ( meshFilter.mesh.vertexCount == 0 )
			return m_comGameProc.GetComPointer().GetConstants_Pointer().m_HoleCupHeight;
		
		int i;
        float fMax = 0.0f;
        float fMin = 0.0f;
        // The vertex array is fetched once, because each read of mesh.vertices returns a new copy
        // of the array.
        Vector3[] vVertices = meshFilter.mesh.vertices;
        fMax = vVertices[0].z;
        fMin = vVertices[0].z;
        for ( i = 1 ; i < meshFilter.mesh.vertexCount ; ++i )
        {
        	if ( vVertices[i].z > fMax )
        		fMax = vVertices[i].z;
        }
        
        return fMax - fMin;
	}
	
	/// <summary>
	/// Keeps the tee on the white tee box and slides the shared HoleCupPosi transform along the
	/// tee-to-cup line to the driver distance. Example: tee (0,0,0), cup (10,3,300), distance 250.
	/// The cup is flattened to y 0, the direction is about (0.033,0,0.999), and the new cup spot is
	/// about (8.3,0,249.9) before the ground snap.
	/// </summary>
	public void FindTeePolePosi_Driver()
	{
		ShowAllHolecupCover();
		
		Transform transStart;
		Vector3 vTeePosi = m_comGameProc.GetComPointer().GetTee_Pointer().GetTeePosition(GolfParameter._TEE_BOX_TYPE.TBT_WHITE);
		transStart = GameObject.Find("HoleCupPosi").GetComponent<Transform>();
		Vector3 vHolecupPosi = transStart.position;
		// Flattening the cup to the tee's height keeps the direction horizontal, so fDist is laid
		// out over the ground plane rather than along a slope.
		vHolecupPosi.y = vTeePosi.y;
		Vector3 vDir = Vector3.Normalize(vHolecupPosi - vTeePosi);
		float fDist = m_clsSubGameDistance.GetTargetDist(m_nDRSubGameMode);
		// The transform itself is moved at the end, so the next call measures from the moved spot
		// and the bearing stays the same. With a distance of 0 the cup would land on the tee;
		// Vector3.Normalize then gets a zero vector and returns zero, so the cup stays at the tee
		// on later calls.
		vHolecupPosi = vTeePosi + vDir * fDist;
		RaycastHit comHit;
		// The mask has the Ball, Flag and Pole layer bits set and is then inverted, so the ray can
		// hit every other layer. For example, layers 8, 9 and 10 give 0x700, which inverts to
		// 0xFFFFF8FF.
		int nLayerMask = ( 1 << LayerMask.NameToLayer("Ball") ) | ( 1 << LayerMask.NameToLayer("Flag") ) | ( 1 << LayerMask.NameToLayer("Pole") );
		nLayerMask = ~nLayerMask;
		// The cup is dropped onto the ground by a ray cast straight down from 10 units above the
		// flat point. The ray has no lower limit. On a miss, the flat point at tee height is kept.
		if ( Physics.Raycast(new Vector3(vHolecupPosi.x, vHolecupPosi.y + 10.0f, vHolecupPosi.z), Vector3.down, out comHit, Mathf.Infinity, nLayerMask) )
		{
			vHolecupPosi = comHit.point;
		}
		transStart.position = vHolecupPosi;
		
		m_vBallPosi = vTeePosi;
		m_vPolePosi = vHolecupPosi;
		// Here the cup's top position is the ground point itself, with no cup-height offset,
		// unlike the Par3, Lob and Aproach placers.
		m_comGameProc.GetComPointer().GetHolecup_Pointer().SetHolecupPosi(transStart);
		m_comGameProc.GetComPointer().GetHolecup_Pointer().SetHolecupTopPosi(transStart.transform.position);
	}
	
	/// <summary>
	/// Same procedure as the driver placer, reading the stored distance for the current mode, which
	/// is Iron when FindTeePolePosi dispatches here.
	/// </summary>
	public void FindTeePolePosi_Iron()
	{
		ShowAllHolecupCover();
		
		Transform transStart;
		Vector3 vTeePosi = m_comGameProc.GetComPointer().GetTee_Pointer().GetTeePosition(GolfParameter._TEE_BOX_TYPE.TBT_WHITE);
		transStart = GameObject.Find("HoleCupPosi").GetComponent<Transform>();
		Vector3 vHolecupPosi = transStart.position;
		vHolecupPosi.y = vTeePosi.y;
		Vector3 vDir = Vector3.Normalize(vHolecupPosi - vTeePosi);
		float fDist = m_clsSubGameDistance.GetTargetDist(m_nDRSubGameMode);
		vHolecupPosi = vTeePosi + vDir * fDist;
		RaycastHit comHit;
		int nLayerMask = ( 1 << LayerMask.NameToLayer("Ball") ) | ( 1 << LayerMask.NameToLayer("Flag") ) | ( 1 << LayerMask.NameToLayer("Pole") );
		nLayerMask = ~nLayerMask;
		if ( Physics.Raycast(new Vector3(vHolecupPosi.x, vHolecupPosi.y + 10.0f, vHolecupPosi.z), Vector3.down, out comHit, Mathf.Infinity, nLayerMask) )
		{
			vHolecupPosi = comHit.point;
		}
		transStart.position = vHolecupPosi;
		
		m_vBallPosi = vTeePosi;
		m_vPolePosi = vHolecupPosi;
		m_comGameProc.GetComPointer().GetHolecup_Pointer().SetHolecupPosi(transStart);
		m_comGameProc.GetComPointer().GetHolecup_Pointer().SetHolecupTopPosi(transStart.transform.position);
	}
	
	/// <summary>
	/// Fixes the cup at Holecup16 and drops the ball at a random bearing on a circle of the Par3
	/// target distance around it. It keeps drawing bearings until the spot below lies on a collider
	/// tagged Fairway. It also sets the ground to fairway.
	/// </summary>
	public void FindTeePolePosi_Par3()
	{
		ShowAllHolecupCover();
		
		Transform transStart;
		Vector3 vBallPosi;
		Vector3 vHolecupPosi;
		
		float fRandDir = 0.0f;
		float fDist = 100.0f;
		
		transStart = GameObject.Find("Hole1_Sub_Holecup16_HoleCupPosi").GetComponent<Transform>();
		vHolecupPosi = transStart.position;
		RaycastHit comHit;
		int nLayerMask = ( 1 << LayerMask.NameToLayer("Ball") ) | ( 1 << LayerMask.NameToLayer("Flag") ) | ( 1 << LayerMask.NameToLayer("Pole") );
		nLayerMask = ~nLayerMask;
		if ( Physics.Raycast(new Vector3(vHolecupPosi.x, vHolecupPosi.y + 10.0f, vHolecupPosi.z), Vector3.down, out comHit, Mathf.Infinity, nLayerMask) )
		{
			vHolecupPosi = comHit.point;
		}
		
		fDist = m_clsSubGameDistance.GetTargetDist(m_nDRSubGameMode);
		// The probe height is set once, 100 units above the cup, and reused for every retry, so
		// each downward ray starts above terrain up to that height.
		vBallPosi.y = vHolecupPosi.y + 100.0f;
		while ( true )
		{
			fRandDir = Random.Range(0.0f, 360.0f);
			// Degrees are converted with π/180. Example: distance 100 and angle 90° give an x
			// offset of cos 90° × 100 = 0 and a z offset of sin 90° × 100 = 100, that is, straight
			// along +z from the cup.
			vBallPosi.x = vHolecupPosi.x + fDist * Mathf.Cos( 1.0f * 0.01745329251994329500f * fRandDir );
			vBallPosi.z = vHolecupPosi.z + fDist * Mathf.Sin( 1.0f * 0.01745329251994329500f * fRandDir );
			// No hit, or a hit on any other tag, draws a new angle. The loop exits only through
			// the fairway break, so it keeps drawing for as long as no fairway is found.
			if ( Physics.Raycast(vBallPosi, Vector3.down, out comHit, Mathf.Infinity, nLayerMask) )
			{
				if ( comHit.collider.tag == "Fairway" )
				{
					vBallPosi = comHit.point;
					// The ball is lifted by the value from GetGolfBallRadius so it rests on the
					// surface rather than being centred in it.
					vBallPosi.y = comHit.point.y + m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetGolfBallRadius();
					break;
				}
			}
		}
		
		if ( Physics.Raycast(new Vector3(vHolecupPosi.x, vHolecupPosi.y + 10.0f, vHolecupPosi.z), Vector3.down, out comHit, Mathf.Infinity, nLayerMask) )
		{
			vHolecupPosi = comHit.point;
			vHolecupPosi.y += m_comGameProc.GetComPointer().GetConstants_Pointer().m_HoleCupHeight;
		}
		// The pole position is the cup transform plus the mesh-derived top height. It is used both
		// for m_vPolePosi and for the holecup's top position.
		float fHolecupTopHeight = GetHolecupTopPosiValue(GameObject.Find("Hole1_Sub2_Holecup16").GetComponent<MeshFilter>());
		vHolecupPosi = transStart.position;
		vHolecupPosi.y += fHolecupTopHeight;
		m_vBallPosi = vBallPosi;
		m_vPolePosi = vHolecupPosi;
		m_comGameProc.GetComPointer().GetHolecup_Pointer().SetHolecupPosi(transStart);
		m_comGameProc.GetComPointer().GetHolecup_Pointer().SetHolecupTopPosi(vHolecupPosi);
		
		// This placer is also reached through NextPlayer after a holeout. Mid-hole the player's
		// ground follows the ball's lie, so a new hole sets it back to fairway here.
		m_nCurGround 												= GolfParameter._TerrainPosi.TP_FAIRWAY;
		m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerGround(m_nCurGround);
	}
	
	/// <summary>
	/// Picks one of cups 1 to 5 at random and lays the ball the Lob distance from it. The ball goes
	/// on the line from the cup toward a reference point, which the first half computes:
	/// WhiteTee2_Left's spot moved to the Lob distance from cup 1 and dropped to the ground. Only
	/// the bearing of that reference point is reused below.
	/// </summary>
	public void FindTeePolePosi_Lob()
	{
		ShowAllHolecupCover();
		
		Transform transStart;
		Vector3 vBallPosi, vHolecupPosi, vTeePosi, vDir;
		float fDist = 100.0f;
		
		transStart = GameObject.Find("WhiteTee2_Left").GetComponent<Transform>();
		vTeePosi = transStart.position;
		transStart = GameObject.Find("Hole1_Sub_Holecup1_HoleCupPosi").GetComponent<Transform>();
		vHolecupPosi = transStart.position;
		vHolecupPosi.y += m_comGameProc.GetComPointer().GetConstants_Pointer().m_HoleCupHeight;
		
		fDist = m_clsSubGameDistance.GetTargetDist(m_nDRSubGameMode);
		
		vTeePosi.y = vHolecupPosi.y;
		// The direction points from the cup toward the tee. With the cup at (0,0,0), the tee at
		// (0,0,-80) and a distance of 60, the point lands at (0,0,-60) and is then raised 100
		// units for the downward probe.
		vDir = Vector3.Normalize(vTeePosi - vHolecupPosi);
		vTeePosi = vHolecupPosi + vDir * fDist;
		vTeePosi.y += 100.0f;
		
		RaycastHit comHit;
		int nLayerMask = ( 1 << LayerMask.NameToLayer("Ball") ) | ( 1 << LayerMask.NameToLayer("Flag") ) | ( 1 << LayerMask.NameToLayer("Pole") );
		nLayerMask = ~nLayerMask;
		if ( Physics.Raycast(vTeePosi, Vector3.down, out comHit, Mathf.Infinity, nLayerMask) )
		{
			vTeePosi = comHit.point;
			vTeePosi.y = comHit.point.y + m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetGolfBallRadius();
		}
		
		// Random.Range with int bounds excludes the upper bound, so this gives 0 to 4. That value
		// names cups 1 to 5 and is also the index into the cover list.
		byte nSelectHolecupIdx = (byte)Random.Range(0, 5);
		if ( nSelectHolecupIdx == 0 )
			transStart = GameObject.Find("Hole1_Sub_Holecup1_HoleCupPosi").GetComponent<Transform>();
		else if ( nSelectHolecupIdx == 1 )
			transStart = GameObject.Find("Hole1_Sub_Holecup2_HoleCupPosi").GetComponent<Transform>();
		else if ( nSelectHolecupIdx == 2 )
			transStart = GameObject.Find("Hole1_Sub_Holecup3_HoleCupPosi").GetComponent<Transform>();
		else if ( nSelectHolecupIdx == 3 )
			transStart = GameObject.Find("Hole1_Sub_Holecup4_HoleCupPosi").GetComponent<Transform>();
		else if ( nSelectHolecupIdx == 4 )
			transStart = GameObject.Find("Hole1_Sub_Holecup5_HoleCupPosi").GetComponent<Transform>();
		else
			transStart = GameObject.Find("Hole1_Sub_Holecup1_HoleCupPosi").GetComponent<Transform>();
		vHolecupPosi = transStart.position;
		if ( Physics.Raycast(new Vector3(vHolecupPosi.x, vHolecupPosi.y + 10.0f, vHolecupPosi.z), Vector3.down, out comHit, Mathf.Infinity, nLayerMask) )
		{
			vHolecupPosi = comHit.point;
		}
		
		
		float fHolecupTopHeight;
		// The mesh used for the height follows the same index as the cup chosen above. Index 0
		// uses Hole1_Sub2_Holecup1, and so on.
		if ( nSelectHolecupIdx == 0 )
			fHolecupTopHeight = GetHolecupTopPosiValue(GameObject.Find("Hole1_Sub2_Holecup1").GetComponent<MeshFilter>());
		else if ( nSelectHolecupIdx == 1 )
			fHolecupTopHeight = GetHolecupTopPosiValue(GameObject.Find("Hole1_Sub2_Holecup2").GetComponent<MeshFilter>());
		else if ( nSelectHolecupIdx == 2 )
			fHolecupTopHeight = GetHolecupTopPosiValue(GameObject.Find("Hole1_Sub2_Holecup3").GetComponent<MeshFilter>());
		else if ( nSelectHolecupIdx == 3 )
			fHolecupTopHeight = GetHolecupTopPosiValue(GameObject.Find("Hole1_Sub2_Holecup4").GetComponent<MeshFilter>());
		else if ( nSelectHolecupIdx == 4 )
			fHolecupTopHeight = GetHolecupTopPosiValue(GameObject.Find("Hole1_Sub2_Holecup5").GetComponent<MeshFilter>());
		else
			fHolecupTopHeight = GetHolecupTopPosiValue(GameObject.Find("Hole1_Sub2_Holecup1").GetComponent<MeshFilter>());
		vHolecupPosi = transStart.position;
		vHolecupPosi.y += fHolecupTopHeight;
		
		// The second pass repeats the first from the chosen cup. The reference point is flattened
		// to the cup's height, moved to exactly fDist from that cup along the same bearing, and
		// dropped from 100 units up. On a miss, the ball keeps the unsnapped point 100 units
		// above.
		vTeePosi.y = vHolecupPosi.y;
		vDir = Vector3.Normalize(vTeePosi - vHolecupPosi);
		vTeePosi = vHolecupPosi + vDir * fDist;
		vTeePosi.y += 100.0f;
		
		if ( Physics.Raycast(vTeePosi, Vector3.down, out comHit, Mathf.Infinity, nLayerMask) )
		{
			vTeePosi = comHit.point;
			vTeePosi.y = comHit.point.y + m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetGolfBallRadius();
		}
		
		// The pole and the holecup top both use the chosen cup's transform position raised by its
		// mesh height.
		m_vBallPosi = vTeePosi;
		m_vPolePosi = vHolecupPosi;
		m_comGameProc.GetComPointer().GetHolecup_Pointer().SetHolecupPosi(transStart);
		m_comGameProc.GetComPointer().GetHolecup_Pointer().SetHolecupTopPosi(vHolecupPosi);
		
		// Uncovers only the chosen cup. With an index of 0 to 4, this is always one of the first
		// five covers.
		if ( nSelectHolecupIdx >= 0 && nSelectHolecupIdx < m_comHolecupCoverList.Count )
		{
			if ( m_comHolecupCoverList[nSelectHolecupIdx] != null )
				m_comHolecupCoverList[nSelectHolecupIdx].SetActive(false);
		}
	}
	
	/// <summary>
	/// Same ball search as the Par3 placer, around Holecup16 with the Aproach distance. It has no
	/// holeout gate and does not set the ground itself; ChangeSubGameMode sets fairway for this
	/// mode.
	/// </summary>
	public void FindTeePolePosi_Aproach()
	{
		ShowAllHolecupCover();
		
		Transform transStart;
		Vector3 vBallPosi;
		Vector3 vHolecupPosi;
		
		float fRandDir = 0.0f;
		float fDist = 100.0f;
		
		transStart = GameObject.Find("Hole1_Sub_Holecup16_HoleCupPosi").GetComponent<Transform>();
		vHolecupPosi = transStart.position;
		
		fDist = m_clsSubGameDistance.GetTargetDist(m_nDRSubGameMode);
		
		// As in the Par3 placer, the probe height is fixed once from the cup and reused for every
		// drawn angle.
		vBallPosi.y = vHolecupPosi.y + 100.0f;
		
		RaycastHit comHit;
		int nLayerMask = ( 1 << LayerMask.NameToLayer("Ball") ) | ( 1 << LayerMask.NameToLayer("Flag") ) | ( 1 << LayerMask.NameToLayer("Pole") );
		nLayerMask = ~nLayerMask;
		
		while ( true )
		{
			fRandDir = Random.Range(0.0f, 360.0f);
			vBallPosi.x = vHolecupPosi.x + fDist * Mathf.Cos( 1.0f * 0.01745329251994329500f * fRandDir );
			vBallPosi.z = vHolecupPosi.z + fDist * Mathf.Sin( 1.0f * 0.01745329251994329500f * fRandDir );
			if ( Physics.Raycast(vBallPosi, Vector3.down, out comHit, Mathf.Infinity, nLayerMask) )
			{
				if ( comHit.collider.tag == "Fairway" )
				{
					vBallPosi = comHit.point;
					vBallPosi.y = comHit.point.y + m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetGolfBallRadius();
					break;
				}
			}
		}
		
		if ( Physics.Raycast(new Vector3(vHolecupPosi.x, vHolecupPosi.y + 10.0f, vHolecupPosi.z), Vector3.down, out comHit, Mathf.Infinity, nLayerMask) )
		{
			vHolecupPosi = comHit.point;
			vHolecupPosi.y += m_comGameProc.GetComPointer().GetConstants_Pointer().m_HoleCupHeight;
		}
		float fHolecupTopHeight = GetHolecupTopPosiValue(GameObject.Find("Hole1_Sub2_Holecup16").GetComponent<MeshFilter>());
		vHolecupPosi = transStart.position;
		vHolecupPosi.y += fHolecupTopHeight;
		
		m_vBallPosi = vBallPosi;
		m_vPolePosi = vHolecupPosi;
		m_comGameProc.GetComPointer().GetHolecup_Pointer().SetHolecupPosi(transStart);
		m_comGameProc.GetComPointer().GetHolecup_Pointer().SetHolecupTopPosi(vHolecupPosi);
	}
	
	/// <summary>
	/// Takes a precomputed bunker spot at the bunker target distance from a random cup. Nothing
	/// changes unless that distance exactly equals one of the table's radii, 15 to 45 in steps of
	/// 5. The default 30 qualifies. Any other value leaves the previous ball and pole positions and
	/// leaves every cover shown.
	/// </summary>
	public void FindTeePolePosi_Bunker()
	{
		ShowAllHolecupCover();
		
		float fDist = m_clsSubGameDistance.GetTargetDist(m_nDRSubGameMode);
		bool bRet = false;
		Vector3 vBallPosi = Vector3.zero;
		Vector3 vHolecupPosi;
		Vector3 vHolecupTopPosi = Vector3.zero;
		// C# requires ref arguments to be assigned before the call. These values are replaced only
		// when GetShotPosi succeeds.
		GameObject comHolecupPosi = gameObject;
		Transform transStart;
		byte nSelectHolecupIdx = 0;
		
		RaycastHit comHit;
		int nLayerMask = ( 1 << LayerMask.NameToLayer("Ball") ) | ( 1 << LayerMask.NameToLayer("Flag") ) | ( 1 << LayerMask.NameToLayer("Pole") );
		nLayerMask = ~nLayerMask;
		
		// On success the outputs are the ground hit in a bunker, the cup's position object, the
		// cup's precomputed top position and the cup index (0 for cup 1).
		bRet = m_clsBunkerShot_BaseInfo.GetShotPosi(fDist, ref vBallPosi, ref comHolecupPosi, ref vHolecupTopPosi, ref nSelectHolecupIdx);
		if ( bRet == true )
		{
			m_vBallPosi = vBallPosi;
			// The table holds raw ground hits, so the ball is lifted by its radius here, as in the
			// other placers.
			m_vBallPosi.y += m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetGolfBallRadius();
			transStart = comHolecupPosi.GetComponent<Transform>();
			vHolecupPosi = transStart.position;
			// The pole is the ground under the cup transform, while the holecup top comes from the
			// table's mesh-height value, so the two positions may differ in height.
			if ( Physics.Raycast(new Vector3(vHolecupPosi.x, vHolecupPosi.y + 10.0f, vHolecupPosi.z), Vector3.down, out comHit, Mathf.Infinity, nLayerMask) )
			{
				vHolecupPosi = comHit.point;
			}
			m_vPolePosi = vHolecupPosi;
			m_comGameProc.GetComPointer().GetHolecup_Pointer().SetHolecupPosi(transStart);
			m_comGameProc.GetComPointer().GetHolecup_Pointer().SetHolecupTopPosi(vHolecupTopPosi);
			
			if ( nSelectHolecupIdx >= 0 && nSelectHolecupIdx < m_comHolecupCoverList.Count )
			{
				if ( m_comHolecupCoverList[nSelectHolecupIdx] != null )
					m_comHolecupCoverList[nSelectHolecupIdx].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Same steps as the bunker placer, but using the green table. Only exact radii match: 2, 4, 6,
	/// 8, 10, 15, 20, 25 or 30. The default 4 is among them.
	/// </summary>
	public void FindTeePolePosi_Putting()
	{
		ShowAllHolecupCover();
		
		float fDist = m_clsSubGameDistance.GetTargetDist(m_nDRSubGameMode);
		bool bRet = false;
		Vector3 vBallPosi = Vector3.zero;
		Vector3 vHolecupPosi;
		Vector3 vHolecupTopPosi = Vector3.zero;
		GameObject comHolecupPosi = gameObject;
		Transform transStart;
		byte nSelectHolecupIdx = 0;
		
		RaycastHit comHit;
		int nLayerMask = ( 1 << LayerMask.NameToLayer("Ball") ) | ( 1 << LayerMask.NameToLayer("Flag") ) | ( 1 << LayerMask.NameToLayer("Pole") );
		nLayerMask = ~nLayerMask;
		
		// A target distance that is not one of the listed radii returns false, and the ball, pole
		// and covers are left as they were.
		bRet = m_clsPutting_BaseInfo.GetShotPosi(fDist, ref vBallPosi, ref comHolecupPosi, ref vHolecupTopPosi, ref nSelectHolecupIdx);
		if ( bRet == true )
		{
			m_vBallPosi = vBallPosi;
			m_vBallPosi.y += m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetGolfBallRadius();
			transStart = comHolecupPosi.GetComponent<Transform>();
			vHolecupPosi = transStart.position;
			if ( Physics.Raycast(new Vector3(vHolecupPosi.x, vHolecupPosi.y + 10.0f, vHolecupPosi.z), Vector3.down, out comHit, Mathf.Infinity, nLayerMask) )
			{
				vHolecupPosi = comHit.point;
			}
			m_vPolePosi = vHolecupPosi;
			m_comGameProc.GetComPointer().GetHolecup_Pointer().SetHolecupPosi(transStart);
			m_comGameProc.GetComPointer().GetHolecup_Pointer().SetHolecupTopPosi(vHolecupTopPosi);
			
			if ( nSelectHolecupIdx >= 0 && nSelectHolecupIdx < m_comHolecupCoverList.Count )
			{
				if ( m_comHolecupCoverList[nSelectHolecupIdx] != null )
					m_comHolecupCoverList[nSelectHolecupIdx].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Returns the positions from the latest placement, or, mid-hole in Par3, the ball's last lie
	/// together with the unchanged pole.
	/// </summary>
	public void GetTeePolePosi(ref Vector3 vShotPosi, ref Vector3 vPolePosi)
	{
		vShotPosi = m_vBallPosi;
		vPolePosi = m_vPolePosi;
	}
	
	/// <summary>
	/// Returns the horizontal unit vector from ball to pole, after moving the ball to the pole's
	/// height. Example: ball (0,1,0) and pole (3,0,4) give (3,0,4)/5 = (0.6,0,0.8). When both
	/// positions share x and z the result is the zero vector.
	/// </summary>
	public Vector3 GetShotDir()
	{
		Vector3 vDir;
		Vector3 vBallPosi = m_vBallPosi;
		vBallPosi.y = m_vPolePosi.y;
		vDir = Vector3.Normalize(m_vPolePosi - vBallPosi);
		return vDir;
	}
	
	/// <summary>
	/// Mid-hole in Par3 (holeout flag false), the ground comes from the player's current lie. In
	/// every other case it is the mode's starting ground.
	/// </summary>
	public GolfParameter._TerrainPosi GetCurrentGround()
	{	
		if (  m_nDRSubGameMode == _DR_SubGame_Type.DRST_Par3  && m_clsSubGameStatistics.m_clsStatisticsPar3.IsHoleout() != true )
			return m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround();
		
		return m_nCurGround;
	}
	
	/// <summary>
	/// Mid-hole in Par3, returns the horizontal distance from ball to pole. In every other case it
	/// returns the stored target distance for the mode, which is 250 for None. Example: ball
	/// (0,2,30) and pole (0,0,70) give 40.
	/// </summary>
	public float GetTargetDist()
	{
		bool bRet = true;
		float fDist = 0.0f;
		if ( m_nDRSubGameMode == _DR_SubGame_Type.DRST_Par3 )
		{
			if ( m_clsSubGameStatistics.m_clsStatisticsPar3.IsHoleout() == true )
			{
				bRet = true;
			}
			else 
			{
				Vector3 vBallPosi = m_vBallPosi;
				vBallPosi.y = m_vPolePosi.y;
				fDist = Vector3.Magnitude(vBallPosi - m_vPolePosi);
				bRet = false;
			}
		}
		
		if ( bRet == true )
			fDist = m_clsSubGameDistance.GetTargetDist(m_nDRSubGameMode);
		
		return fDist;
	}
	
	/// <summary>
	/// Returns pole height minus ball height, positive when the pole is higher. Example: pole y
	/// 5.20 and ball y 0.02 give 5.18. It also logs both positions to four decimals and moves the
	/// HolecupPosi_Sphere and BallPosi_Sphere objects onto them when they exist.
	/// </summary>
	public float GetTargetHeight()
	{
		float fHeight = 0.0f;
		fHeight = m_vPolePosi.y - m_vBallPosi.y;
		SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[홀컵위치-3] P : " + string.Format("{0:F4}   {1:F4}   {2:F4}", m_vPolePosi.x, m_vPolePosi.y, m_vPolePosi.z));
		SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[홀컵위치-3] B : " + string.Format("{0:F4}   {1:F4}   {2:F4}", m_vBallPosi.x, m_vBallPosi.y, m_vBallPosi.z));
		GameObject obj = GameObject.Find("HolecupPosi_Sphere");
		if ( obj ) obj.transform.position = m_vPolePosi;
		obj = GameObject.Find("BallPosi_Sphere");
		if ( obj ) obj.transform.position = m_vBallPosi;
		return fHeight;
	}
	
	public void Reset()
	{
		
	}
	
	/// <summary>
	/// Re-runs placement for the current mode and returns 0 in every case. In Par3 this keeps the
	/// ball's lie unless the holeout flag is set.
	/// </summary>
	public byte NextPlayer()
	{
		byte nHoleNumber = 0;
		FindTeePolePosi();
		return nHoleNumber;
	}
	
	/// <summary>
	/// Records a finished shot in the current mode's statistics and closes both menus.
	/// fMultiPurposeCheckTime is passed by reference; among the statistics shown here, only a Par3
	/// holeout writes to it.
	/// </summary>
	public void SetShotInfo(ref float fMultiPurposeCheckTime, float ballSpeed, float dist, float carry, float launchAngle, float sideAngle, float offpin, float landingAngle, float sideSpin, float backSpin, bool putting, bool holein, float toHoleDist)
	{
		m_clsSubGameStatistics.SetShotInfo(ref  fMultiPurposeCheckTime, m_nDRSubGameMode, ballSpeed, dist, carry, launchAngle, sideAngle, offpin, landingAngle, sideSpin, backSpin, putting, holein, toHoleDist);
		m_comSubGameMenuRootUI.SetActive(false);
		m_comDRMode_GameMenu_PracticeMode_Hide_BTN.SetActive(false);
		m_clsSubGameDistance.HideUI();
		
		m_bShowSubGameMenuUI		= false;
		m_bShowTargetDistUI	= false;
	}
	
	/// <summary>
	/// Returns the strokes taken on the current Par3 hole, and 0 in every other mode.
	/// </summary>
	public int GetShotCount()
	{
		return m_clsSubGameStatistics.GetShotCount(m_nDRSubGameMode);
	}
	
	/// <summary>
	/// Toggles the practice-mode menu. Opening it shows the menu and its hide button and closes the
	/// distance buttons; closing hides both. The distance flag is cleared either way, so the next
	/// distance click opens that menu.
	/// </summary>
	public void OnClick_ShowSubGameMenu()
	{
		if ( m_bShowSubGameMenuUI == false )
		{
			m_comSubGameMenuRootUI.SetActive(true);
			m_comDRMode_GameMenu_PracticeMode_Hide_BTN.SetActive(true);
			m_clsSubGameDistance.HideUI();
			
		}
		else
		{
			m_comDRMode_GameMenu_PracticeMode_Hide_BTN.SetActive(false);
			m_comSubGameMenuRootUI.SetActive(false);
		}
		m_bShowSubGameMenuUI = !m_bShowSubGameMenuUI;
		m_bShowTargetDistUI = false;
	}
	
	/// <summary>
	/// Toggles the distance menu for the current mode. Opening refreshes the distance texts for the
	/// current length unit, shows this mode's buttons and closes the practice menu. Closing hides
	/// every distance button.
	/// </summary>
	public void OnClick_ShowTargetDistMenu()
	{
		if ( m_bShowTargetDistUI == false )
		{
			//반드시 초기화 위치를 이 위치 여야한다!!
			m_comDRGamePlay_GameMenu.ModifyDistText(m_nDRSubGameMode, m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength());
			
			// The distance class's ChangeSubGameMode is what shows the buttons. It first hides
			// every mode's root and then shows the current one.
			m_clsSubGameDistance.ChangeSubGameMode(m_nDRSubGameMode);
			m_comSubGameMenuRootUI.SetActive(false);
		}
		else
		{
			m_clsSubGameDistance.HideUI();
		}
		m_bShowTargetDistUI 		= !m_bShowTargetDistUI;
		m_bShowSubGameMenuUI			= false;
	}
	
	/// <summary>
	/// Takes a mode number from a button and ignores values outside 1 to 7. Selecting the current
	/// mode only closes the menu. On a real change it switches the mode, re-applies the stored
	/// distance, updates the mission kind and exercise labels, and sets the ball's play status to
	/// next player.
	/// </summary>
	public void OnClick_SelectSubGameMode(int subGameMode)
	{
		//todaypractice
		if ( subGameMode <= (int)_DR_SubGame_Type.DRST_None || subGameMode >= (int)_DR_SubGame_Type.DRST_MAX )
			return;
		
		if ( (int)m_nDRSubGameMode != subGameMode )
		{
			SetDRSubGameMode((_DR_SubGame_Type)subGameMode);
			// Storing the same distance again matters for its side effect, not its value:
			// OnClick_SelectDistance ends with HideUI, which closes the distance buttons that
			// SetDRSubGameMode has just shown.
			float distTarget = m_clsSubGameDistance.GetTargetDist((_DR_SubGame_Type)subGameMode);
			m_clsSubGameDistance.OnClick_SelectDistance((_DR_SubGame_Type)subGameMode, distTarget);
			//todaypractice
			GolfParameter.MISSION_KIND nMission = GolfParameter.MISSION_KIND.MK_NULL;
            // Mode 1 maps to the driver mission, 2 to iron, 7 to putting, and 3 to 6 (Par3, Lob,
            // Aproach, Bunker) to short game.
            if (subGameMode == 1)
            {
				nMission = GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_DRIVER;
			}
            else if (subGameMode == 2)
            {
				nMission = GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_IRON;
			}
			else if (subGameMode == 7)
			{
				nMission = GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_PUTTING;
			}
            else
            {
                nMission = GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_SHORTGAME;
			}
			GameModeMana.Instance.SetMissionKind(nMission);
			SetTodayExercisesValue();
			SetTodayExercisesGameMode();
            m_comGameProc.GetComPointer().GetBall_Mana_Pointer().SetPlayStatus(Ball_Mana.PLAY_STATUS.PSTATUS_NEXT_PLAYER);
		}
		
		m_comSubGameMenuRootUI.SetActive(false);
		m_comDRMode_GameMenu_PracticeMode_Hide_BTN.SetActive(false);
		m_bShowSubGameMenuUI = false;
	}
	
	/// <summary>
	/// Stores a new distance for the current mode. In Par3 the hole is reset first, so the next
	/// placement starts a new hole at the new distance rather than keeping the ball's lie. The
	/// distance buttons are then hidden and the play status is set to next player.
	/// </summary>
	public void OnClick_SelectDistance(float dist)
	{
		if ( m_nDRSubGameMode == _DR_SubGame_Type.DRST_Par3 )
		{
			m_clsSubGameStatistics.m_clsStatisticsPar3.SetHoleout(true);
			m_clsSubGameStatistics.m_clsStatisticsPar3.ResetShot();
		}
		// The player's ground is set back to the mode's starting ground, which matters in Par3,
		// where mid-hole it followed the ball's lie.
		m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerGround(m_nCurGround);
		m_clsSubGameDistance.OnClick_SelectDistance(m_nDRSubGameMode, dist);
		
		m_comGameProc.GetComPointer().GetBall_Mana_Pointer().SetPlayStatus(Ball_Mana.PLAY_STATUS.PSTATUS_NEXT_PLAYER);
		
		m_bShowTargetDistUI = false;
	}
	
	public void OnClick_ClearStatistics()
	{
		m_clsSubGameStatistics.ClearStatistics(m_nDRSubGameMode);
	}
	
	///////////////////////////////////////////////////////////////////////////////////
	public enum _DR_SubGame_Type : int
	{
		/// <summary>
		/// The numeric values matter. Buttons pass them as ints to OnClick_SelectSubGameMode, which
		/// accepts only values strictly between None (0) and MAX (8), that is, Driver 1 through
		/// Putting 7.
		/// </summary>
		DRST_None = 0,
		DRST_Driver,
		DRST_Iron,
		DRST_Par3,
		DRST_Lob,
		DRST_Aproach,
		DRST_Bunker,
		DRST_Putting,
		DRST_MAX
	}
	
	///////////////////////////////////////////////////////////////////////////////////
	public class CDRMode_GameMenu_DistanceUI
	{
		/// <summary>
		/// Distance menu objects: one hide button and one root per mode. ChangeSubGameMode shows
		/// the hide button plus the current mode's root, and HideUI hides all eight.
		/// </summary>
		public GameObject m_comDRMode_GameMenu_Distance_Hide_BTN		= null;
		public GameObject m_comDriverDistanceBTN						= null;
		public GameObject m_comIronDistanceBTN							= null;
		public GameObject m_comPar3DistanceBTN							= null;
		public GameObject m_comLobDistanceBTN							= null;
		public GameObject m_comAproachDistanceBTN						= null;
		public GameObject m_comBunkerDistanceBTN						= null;
		public GameObject m_comPuttingDistanceBTN						= null;
		/// <summary>
		/// Stored target distance per mode. It starts at these defaults and is replaced by
		/// OnClick_SelectDistance. The bunker and putting placers act only when the value equals
		/// one of their table radii, and both defaults, 30 and 4, are among them.
		/// </summary>
		public float m_fTargetDist_Driver								= 250.0f;
		public float m_fTargetDist_Iron									= 150.0f;
		public float m_fTargetDist_Par3									= 100.0f;
		public float m_fTargetDist_Lob									= 60.0f;
		public float m_fTargetDist_Aproach								= 30.0f;
		public float m_fTargetDist_Bunker								= 30.0f;
		public float m_fTargetDist_Putting								= 4.0f;
		
		public void Init()
		{
			m_comDRMode_GameMenu_Distance_Hide_BTN			= GameObject.Find("DRMode_GameMenu_Distance_Hide_BTN");
			m_comDriverDistanceBTN							= GameObject.Find("DRMode_GameMenu_Distance_Driver_Root");
			m_comIronDistanceBTN							= GameObject.Find("DRMode_GameMenu_Distance_Iron_Root");
			m_comPar3DistanceBTN							= GameObject.Find("DRMode_GameMenu_Distance_Par3_Root");
			m_comLobDistanceBTN								= GameObject.Find("DRMode_GameMenu_Distance_Lob_Root");
			m_comAproachDistanceBTN							= GameObject.Find("DRMode_GameMenu_Distance_Aproach_Root");
			m_comBunkerDistanceBTN							= GameObject.Find("DRMode_GameMenu_Distance_Bunker_Root");
			m_comPuttingDistanceBTN							= GameObject.Find("DRMode_GameMenu_Distance_Putting_Root");
		}
		
		/// <summary>
		/// Hides everything first, so only one mode's root is visible afterwards. For None only the
		/// hide button ends up shown.
		/// </summary>
		public void ChangeSubGameMode(_DR_SubGame_Type subGameMode)
		{
			HideUI();
			m_comDRMode_GameMenu_Distance_Hide_BTN.SetActive(true);
			if ( subGameMode == _DR_SubGame_Type.DRST_Driver )
			{
				m_comDriverDistanceBTN.SetActive(true);
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Iron )
			{
				m_comIronDistanceBTN.SetActive(true);
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Par3 )
			{
				m_comPar3DistanceBTN.SetActive(true);
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Lob )
			{
				m_comLobDistanceBTN.SetActive(true);
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Aproach )
			{
				m_comAproachDistanceBTN.SetActive(true);
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Bunker )
			{
				m_comBunkerDistanceBTN.SetActive(true);
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Putting )
			{
				m_comPuttingDistanceBTN.SetActive(true);
			}
		}
		
		public void HideUI()
		{
			m_comDRMode_GameMenu_Distance_Hide_BTN.SetActive(false);
			m_comDriverDistanceBTN.SetActive(false);
			m_comIronDistanceBTN.SetActive(false);
			m_comPar3DistanceBTN.SetActive(false);
			m_comLobDistanceBTN.SetActive(false);
			m_comAproachDistanceBTN.SetActive(false);
			m_comBunkerDistanceBTN.SetActive(false);
			m_comPuttingDistanceBTN.SetActive(false);
		}
		
		/// <summary>
		/// Stores dist for the given mode and closes the menu. For None nothing is stored, but the
		/// menu still closes.
		/// </summary>
		public void OnClick_SelectDistance(_DR_SubGame_Type subGameMode, float dist)
		{
			if ( subGameMode == _DR_SubGame_Type.DRST_Driver )
			{
				m_fTargetDist_Driver = dist;
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Iron )
			{
				m_fTargetDist_Iron = dist;
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Par3 )
			{
				m_fTargetDist_Par3 = dist;
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Lob )
			{
				m_fTargetDist_Lob = dist;
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Aproach )
			{
				m_fTargetDist_Aproach = dist;
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Bunker )
			{
				m_fTargetDist_Bunker = dist;
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Putting )
			{
				m_fTargetDist_Putting = dist;
			}
			HideUI();
		}
		
		/// <summary>
		/// Returns the stored distance for the mode, or 250 when the mode matches none of the seven
		/// (None or MAX).
		/// </summary>
		public float GetTargetDist(_DR_SubGame_Type subGameMode)
		{
			float fDist = 250.0f;
			if ( subGameMode == _DR_SubGame_Type.DRST_Driver )
			{
				fDist = m_fTargetDist_Driver;
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Iron )
			{
				fDist = m_fTargetDist_Iron;
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Par3 )
			{
				fDist = m_fTargetDist_Par3;
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Lob )
			{
				fDist = m_fTargetDist_Lob;
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Aproach )
			{
				fDist = m_fTargetDist_Aproach;
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Bunker )
			{
				fDist = m_fTargetDist_Bunker;
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Putting )
			{
				fDist = m_fTargetDist_Putting;
			}
			return fDist;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////////////
	public class CDRMode_Statistics_DriverIron
	{
		///////////////////////////////////////////////////////////////////////////////////
		public class _DR_ShotInfo_UI
		{
			/// <summary>
			/// Label objects for one statistics panel. The Driver and Iron instances both look up
			/// the same DRMode_Statistics_Driver_* objects, so they write into one shared panel.
			/// Which figures it shows depends on which instance refreshed it last.
			/// </summary>
			public GameObject comRoot = null;
			public string strTitle;
			
			public GameObject comTitle;
			public GameObject comShotCount;
/////////////////////////////////////////////////////////////////////////////////////////
			public GameObject comLast_BallSpeed;
			public GameObject comLast_Dist;
			public GameObject comLast_Carry;
			public GameObject comLast_LaunchAngle;
			public GameObject comLast_SideAngle;
			public GameObject comLast_Offpin;
			public GameObject comLast_Landing;
			public GameObject comLast_SideSpin;
			public GameObject comLast_BackSpin;
			
			public GameObject comAvg_BallSpeed;
			public GameObject comAvg_Dist;
			public GameObject comAvg_Carry;
			public GameObject comAvg_LaunchAngle;
			public GameObject comAvg_SideAngle;
			public GameObject comAvg_Offpin;
			public GameObject comAvg_Landing;
			public GameObject comAvg_SideSpin;
			public GameObject comAvg_BackSpin;
			
			public GameObject comMax_BallSpeed;
			public GameObject comMax_Dist;
			public GameObject comMax_Carry;
			public GameObject comMax_LaunchAngle;
			public GameObject comMax_SideAngle;
			public GameObject comMax_Offpin;
			public GameObject comMax_Landing;
			public GameObject comMax_SideSpin;
			public GameObject comMax_BackSpin;
		}
		
		///////////////////////////////////////////////////////////////////////////////////
		public class _DR_ShotInfo
		{
			/// <summary>
			/// One set of launch figures. It is used for the last shot, the running average and the
			/// shot with the longest carry.
			/// </summary>
			public float fBallSpeed;
			public float fDist;
			public float fCarry;
			public float fLaunchAngle;
			public float fSideAngle;
			public float fOffpin;
			public float fLandingAngle;
			public float fSideSpin;
			public float fBackSpin;	
			
			public _DR_ShotInfo()
			{
				Reset();
			}
			
			public void Reset()
			{
				fBallSpeed = 0.0f;
				fDist = 0.0f;
				fCarry = 0.0f;
				fLaunchAngle = 0.0f;
				fSideAngle = 0.0f;
				fOffpin = 0.0f;
				fLandingAngle = 0.0f;
				fSideSpin = 0.0f;
				fBackSpin = 0.0f;
			}
		}
		
		private GameProcess m_comGameProc							= null;
		
		/// <summary>
		/// Last shot, running average and best-carry shot. m_nAttempterCnt counts shots since the
		/// last Reset and is the divisor for the average.
		/// </summary>
		public _DR_ShotInfo m_oLastShot;
		public _DR_ShotInfo m_oAvgShot;
		public _DR_ShotInfo m_oMaxShot;
		
		public _DR_ShotInfo_UI m_oShotInfoUI;
		public ushort m_nAttempterCnt;
		
		/// <summary>
		/// Finds the labels by name while the panel is still active, then builds empty figure sets.
		/// Reset at the end writes zeros into the shared labels.
		/// </summary>
		public void Init(string title)
		{
			m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();
			
			m_oShotInfoUI = new _DR_ShotInfo_UI();
			m_oShotInfoUI.comRoot = GameObject.Find("DRMode_Statistics_DriverIron");
			m_oShotInfoUI.strTitle = title;
			m_oShotInfoUI.comTitle = GameObject.Find("DRMode_Statistics_Driver_Title");
			m_oShotInfoUI.comShotCount = GameObject.Find("DRMode_Statistics_Driver_ShoutCount");
			
			m_oShotInfoUI.comLast_BallSpeed = GameObject.Find("DRMode_Statistics_Driver_Last_BallSpeed");
			m_oShotInfoUI.comLast_Dist = GameObject.Find("DRMode_Statistics_Driver_Last_Dist");
			m_oShotInfoUI.comLast_Carry = GameObject.Find("DRMode_Statistics_Driver_Last_Carry");
			m_oShotInfoUI.comLast_LaunchAngle = GameObject.Find("DRMode_Statistics_Driver_Last_LaunchAngle");
			m_oShotInfoUI.comLast_SideAngle = GameObject.Find("DRMode_Statistics_Driver_Last_SideAngle");
			m_oShotInfoUI.comLast_Offpin = GameObject.Find("DRMode_Statistics_Driver_Last_Offpin");
			m_oShotInfoUI.comLast_Landing = GameObject.Find("DRMode_Statistics_Driver_Last_Landing");
			m_oShotInfoUI.comLast_SideSpin = GameObject.Find("DRMode_Statistics_Driver_Last_SideSpin");
			m_oShotInfoUI.comLast_BackSpin = GameObject.Find("DRMode_Statistics_Driver_Last_BackSpin");
			
			m_oShotInfoUI.comAvg_BallSpeed = GameObject.Find("DRMode_Statistics_Driver_Avg_BallSpeed");
			m_oShotInfoUI.comAvg_Dist = GameObject.Find("DRMode_Statistics_Driver_Avg_Dist");
			m_oShotInfoUI.comAvg_Carry = GameObject.Find("DRMode_Statistics_Driver_Avg_Carry");
			m_oShotInfoUI.comAvg_LaunchAngle = GameObject.Find("DRMode_Statistics_Driver_Avg_LaunchAngle");
			m_oShotInfoUI.comAvg_SideAngle = GameObject.Find("DRMode_Statistics_Driver_Avg_SideAngle");
			m_oShotInfoUI.comAvg_Offpin = GameObject.Find("DRMode_Statistics_Driver_Avg_Offpin");
			m_oShotInfoUI.comAvg_Landing = GameObject.Find("DRMode_Statistics_Driver_Avg_Landing");
			m_oShotInfoUI.comAvg_SideSpin = GameObject.Find("DRMode_Statistics_Driver_Avg_SideSpin");
			m_oShotInfoUI.comAvg_BackSpin = GameObject.Find("DRMode_Statistics_Driver_Avg_BackSpin");
			
			m_oShotInfoUI.comMax_BallSpeed = GameObject.Find("DRMode_Statistics_Driver_Max_BallSpeed");
			m_oShotInfoUI.comMax_Dist = GameObject.Find("DRMode_Statistics_Driver_Max_Dist");
			m_oShotInfoUI.comMax_Carry = GameObject.Find("DRMode_Statistics_Driver_Max_Carry");
			m_oShotInfoUI.comMax_LaunchAngle = GameObject.Find("DRMode_Statistics_Driver_Max_LaunchAngle");
			m_oShotInfoUI.comMax_SideAngle = GameObject.Find("DRMode_Statistics_Driver_Max_SideAngle");
			m_oShotInfoUI.comMax_Offpin = GameObject.Find("DRMode_Statistics_Driver_Max_Offpin");
			m_oShotInfoUI.comMax_Landing = GameObject.Find("DRMode_Statistics_Driver_Max_Landing");
			m_oShotInfoUI.comMax_SideSpin = GameObject.Find("DRMode_Statistics_Driver_Max_SideSpin");
			m_oShotInfoUI.comMax_BackSpin = GameObject.Find("DRMode_Statistics_Driver_Max_BackSpin");
			
			m_oLastShot = new _DR_ShotInfo();
			m_oAvgShot = new _DR_ShotInfo();
			m_oMaxShot = new _DR_ShotInfo();
			m_nAttempterCnt = 0;
			Reset();
		}
		
		public void Reset()
		{
			m_oLastShot.Reset();
			m_oAvgShot.Reset();
			m_oMaxShot.Reset();
			m_nAttempterCnt = 0;
			SetShotInfoUI();
		}
		
		/// <summary>
		/// Writes dashes into every figure label and "[ - ]" into the count, without touching the
		/// stored figures.
		/// </summary>
		public void ResetUI()
		{
			Text txt;
			txt = m_oShotInfoUI.comTitle.GetComponent<Text>();
			txt.text = m_oShotInfoUI.strTitle;
			txt = m_oShotInfoUI.comShotCount.GetComponent<Text>();
			txt.text = "[ - ]";
			
			/////////////////////////////////////////////////////////////////////////////////////////
			txt = m_oShotInfoUI.comLast_BallSpeed.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comLast_Dist.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comLast_Carry.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comLast_LaunchAngle.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comLast_SideAngle.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comLast_Offpin.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comLast_Landing.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comLast_SideSpin.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comLast_BackSpin.GetComponent<Text>();
			txt.text = "-";
			
			txt = m_oShotInfoUI.comAvg_BallSpeed.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comAvg_Dist.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comAvg_Carry.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comAvg_LaunchAngle.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comAvg_SideAngle.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comAvg_Offpin.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comAvg_Landing.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comAvg_SideSpin.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comAvg_BackSpin.GetComponent<Text>();
			txt.text = "-";
			
			txt = m_oShotInfoUI.comMax_BallSpeed.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comMax_Dist.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comMax_Carry.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comMax_LaunchAngle.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comMax_SideAngle.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comMax_Offpin.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comMax_Landing.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comMax_SideSpin.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comMax_BackSpin.GetComponent<Text>();
			txt.text = "-";
		}
		/// <summary>
		/// Writes the stored figures with one decimal, so 61.24 shows as "61.2", and the count as
		/// "[ n ]". The same panel serves both Driver and Iron, so the title line tells them apart.
		/// </summary>
		public void SetShotInfoUI()
		{
			Text txt;
			txt = m_oShotInfoUI.comTitle.GetComponent<Text>();
			txt.text = m_oShotInfoUI.strTitle;
			txt = m_oShotInfoUI.comShotCount.GetComponent<Text>();
			txt.text = string.Format("[ {0} ]", m_nAttempterCnt);
			
			/////////////////////////////////////////////////////////////////////////////////////////
			txt = m_oShotInfoUI.comLast_BallSpeed.GetComponent<Text>();
			// Ball speed is shown unchanged when the speed-unit setting is CUS_MPS. Otherwise it
			// is multiplied by the M2MPH constant. The average and maximum rows below follow the
			// same rule.
			if ( m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitSpeed() == GolfParameter.CONSTANTS_UNIT_SPEED.CUS_MPS)
				txt.text = string.Format("{0:F1}", m_oLastShot.fBallSpeed);
			else
				txt.text = string.Format("{0:F1}", m_oLastShot.fBallSpeed * m_comGameProc.GetComPointer().GetConstants_Pointer().M2MPH);
			txt = m_oShotInfoUI.comLast_Dist.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_oLastShot.fDist);
			txt = m_oShotInfoUI.comLast_Carry.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_oLastShot.fCarry);
			txt = m_oShotInfoUI.comLast_LaunchAngle.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_oLastShot.fLaunchAngle);
			txt = m_oShotInfoUI.comLast_SideAngle.GetComponent<Text>();
			// Side angle is shown as an arrow plus the absolute value: positive gets ▶, negative
			// gets ◀, and exactly 0 prints "0.0".
			if ( m_oLastShot.fSideAngle > 0.0f )
				txt.text = string.Format("▶{0:F1}", Mathf.Abs(m_oLastShot.fSideAngle));
			else if ( m_oLastShot.fSideAngle < 0.0f )
				txt.text = string.Format("◀{0:F1}", Mathf.Abs(m_oLastShot.fSideAngle));
			else
				txt.text = string.Format("0.0");
			txt = m_oShotInfoUI.comLast_Offpin.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_oLastShot.fOffpin);
			txt = m_oShotInfoUI.comLast_Landing.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_oLastShot.fLandingAngle);
			txt = m_oShotInfoUI.comLast_SideSpin.GetComponent<Text>();
			// Side spin uses the opposite arrows to side angle: a positive value gets ◀ and a
			// negative value gets ▶.
			if ( m_oLastShot.fSideSpin > 0.0f )
				txt.text = string.Format("◀{0:F1}", Mathf.Abs(m_oLastShot.fSideSpin));
			else if ( m_oLastShot.fSideSpin < 0.0f )
				txt.text = string.Format("▶{0:F1}", Mathf.Abs(m_oLastShot.fSideSpin));
			else
				txt.text = string.Format("0.0");
			txt = m_oShotInfoUI.comLast_BackSpin.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_oLastShot.fBackSpin);
			
			txt = m_oShotInfoUI.comAvg_BallSpeed.GetComponent<Text>();
			if ( m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitSpeed() == GolfParameter.CONSTANTS_UNIT_SPEED.CUS_MPS)
				txt.text = string.Format("{0:F1}", m_oAvgShot.fBallSpeed);
			else
				txt.text = string.Format("{0:F1}", m_oAvgShot.fBallSpeed * m_comGameProc.GetComPointer().GetConstants_Pointer().M2MPH);
			txt = m_oShotInfoUI.comAvg_Dist.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_oAvgShot.fDist);
			txt = m_oShotInfoUI.comAvg_Carry.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_oAvgShot.fCarry);
			txt = m_oShotInfoUI.comAvg_LaunchAngle.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_oAvgShot.fLaunchAngle);
			txt = m_oShotInfoUI.comAvg_SideAngle.GetComponent<Text>();
			if ( m_oAvgShot.fSideAngle > 0.0f )
				txt.text = string.Format("▶{0:F1}", Mathf.Abs(m_oAvgShot.fSideAngle));
			else if ( m_oAvgShot.fSideAngle < 0.0f )
				txt.text = string.Format("◀{0:F1}", Mathf.Abs(m_oAvgShot.fSideAngle));
			else
				txt.text = string.Format("0.0");
			txt = m_oShotInfoUI.comAvg_Offpin.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_oAvgShot.fOffpin);
			txt = m_oShotInfoUI.comAvg_Landing.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_oAvgShot.fLandingAngle);
			txt = m_oShotInfoUI.comAvg_SideSpin.GetComponent<Text>();
			if ( m_oAvgShot.fSideSpin > 0.0f )
				txt.text = string.Format("◀{0:F1}", Mathf.Abs(m_oAvgShot.fSideSpin));
			else if ( m_oAvgShot.fSideSpin < 0.0f )
				txt.text = string.Format("▶{0:F1}", Mathf.Abs(m_oAvgShot.fSideSpin));
			else
				txt.text = string.Format("0.0");
			txt = m_oShotInfoUI.comAvg_BackSpin.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_oAvgShot.fBackSpin);
			
			txt = m_oShotInfoUI.comMax_BallSpeed.GetComponent<Text>();
			if ( m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitSpeed() == GolfParameter.CONSTANTS_UNIT_SPEED.CUS_MPS)
				txt.text = string.Format("{0:F1}", m_oMaxShot.fBallSpeed);
			else
				txt.text = string.Format("{0:F1}", m_oMaxShot.fBallSpeed * m_comGameProc.GetComPointer().GetConstants_Pointer().M2MPH);
			txt = m_oShotInfoUI.comMax_Dist.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_oMaxShot.fDist);
			txt = m_oShotInfoUI.comMax_Carry.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_oMaxShot.fCarry);
			txt = m_oShotInfoUI.comMax_LaunchAngle.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_oMaxShot.fLaunchAngle);
			txt = m_oShotInfoUI.comMax_SideAngle.GetComponent<Text>();
			if ( m_oMaxShot.fSideAngle > 0.0f )
				txt.text = string.Format("▶{0:F1}", Mathf.Abs(m_oMaxShot.fSideAngle));
			else if ( m_oMaxShot.fSideAngle < 0.0f )
				txt.text = string.Format("◀{0:F1}", Mathf.Abs(m_oMaxShot.fSideAngle));
			else
				txt.text = string.Format("0.0");
			txt = m_oShotInfoUI.comMax_Offpin.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_oMaxShot.fOffpin);
			txt = m_oShotInfoUI.comMax_Landing.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_oMaxShot.fLandingAngle);
			txt = m_oShotInfoUI.comMax_SideSpin.GetComponent<Text>();
			if ( m_oMaxShot.fSideSpin > 0.0f )
				txt.text = string.Format("◀{0:F1}", Mathf.Abs(m_oMaxShot.fSideSpin));
			else if ( m_oMaxShot.fSideSpin < 0.0f )
				txt.text = string.Format("▶{0:F1}", Mathf.Abs(m_oMaxShot.fSideSpin));
			else
				txt.text = string.Format("0.0");
			txt = m_oShotInfoUI.comMax_BackSpin.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_oMaxShot.fBackSpin);
		}
		
		/// <summary>
		/// The count is incremented before the averages are computed, because ComputeAvgShot
		/// divides by the new count. For the first shot (count 1) the old average gets weight 0, so
		/// the average equals that shot.
		/// </summary>
		public void AddShotInfo(float ballSpeed, float dist, float carry, float launchAngle, float sideAngle, float offpin, float landingAngle, float sideSpin, float backSpin)
		{
			m_oLastShot.fBallSpeed = ballSpeed;
			m_oLastShot.fDist = dist;
			m_oLastShot.fCarry = carry;
			m_oLastShot.fLaunchAngle = launchAngle;
			m_oLastShot.fSideAngle = sideAngle;
			m_oLastShot.fOffpin = offpin;
			m_oLastShot.fLandingAngle = landingAngle;
			m_oLastShot.fSideSpin = sideSpin;
			m_oLastShot.fBackSpin = backSpin;
			
			++m_nAttempterCnt;
			
			ComputeAvgShot(ballSpeed, dist, carry, launchAngle, sideAngle, offpin, landingAngle, sideSpin, backSpin);
			ComputeMaxShot(ballSpeed, dist, carry, launchAngle, sideAngle, offpin, landingAngle, sideSpin, backSpin);
			
			SetShotInfoUI();
		}
		
		/// <summary>
		/// Incremental mean: new = (old × (n−1) + value) / n. Example: an average carry of 200
		/// after one shot and a second carry of 230 give (200 × 1 + 230) / 2 = 215. Offpin, side
		/// spin and back spin are averaged as absolute values, so left and right values do not
		/// cancel, while side angle keeps its sign.
		/// </summary>
		public void ComputeAvgShot(float ballSpeed, float dist, float carry, float launchAngle, float sideAngle, float offpin, float landingAngle, float sideSpin, float backSpin)
		{
			m_oAvgShot.fBallSpeed 		= (m_oAvgShot.fBallSpeed 		* (m_nAttempterCnt - 1) + ballSpeed) 						/ m_nAttempterCnt;
			m_oAvgShot.fDist 				= (m_oAvgShot.fDist 			* (m_nAttempterCnt - 1) + dist) 							/ m_nAttempterCnt;
			m_oAvgShot.fCarry 			= (m_oAvgShot.fCarry 			* (m_nAttempterCnt - 1) + carry) 						/ m_nAttempterCnt;
			m_oAvgShot.fLaunchAngle 		= (m_oAvgShot.fLaunchAngle 	* (m_nAttempterCnt - 1) + launchAngle) 	/ m_nAttempterCnt;
			m_oAvgShot.fSideAngle 		= (m_oAvgShot.fSideAngle 		* (m_nAttempterCnt - 1) + sideAngle) 		/ m_nAttempterCnt;
			m_oAvgShot.fOffpin 				= (m_oAvgShot.fOffpin 			* (m_nAttempterCnt - 1) + Mathf.Abs( offpin)) 					/ m_nAttempterCnt;
			m_oAvgShot.fLandingAngle 		= (m_oAvgShot.fLandingAngle 	* (m_nAttempterCnt - 1) + landingAngle) 	/ m_nAttempterCnt;
			m_oAvgShot.fSideSpin 			= (m_oAvgShot.fSideSpin 		* (m_nAttempterCnt - 1) + Mathf.Abs(sideSpin)) 					/ m_nAttempterCnt;
			m_oAvgShot.fBackSpin 			= (m_oAvgShot.fBackSpin 		* (m_nAttempterCnt - 1) + Mathf.Abs( backSpin)) 					/ m_nAttempterCnt;
		}
		
		/// <summary>
		/// The best shot is the one with the greatest carry, and all of its figures are copied
		/// together. A carry equal to the stored one keeps the earlier shot. After Reset the stored
		/// carry is 0, so the first shot with a positive carry fills this set.
		/// </summary>
		public void ComputeMaxShot(float ballSpeed, float dist, float carry, float launchAngle, float sideAngle, float offpin, float landingAngle, float sideSpin, float backSpin)
		{
			if ( carry > m_oMaxShot.fCarry )
			{
				m_oMaxShot.fBallSpeed = ballSpeed;
				m_oMaxShot.fDist = dist;
				m_oMaxShot.fCarry = carry;
				m_oMaxShot.fLaunchAngle = launchAngle;
				m_oMaxShot.fSideAngle = sideAngle;
				m_oMaxShot.fOffpin = offpin;
				m_oMaxShot.fLandingAngle = landingAngle;
				m_oMaxShot.fSideSpin = sideSpin;
				m_oMaxShot.fBackSpin = backSpin;	
			}
		}
	}
	
	///////////////////////////////////////////////////////////////////////////////////
	public class CDRMode_Statistics_Par3
	{
		///////////////////////////////////////////////////////////////////////////////////
		public class _DR_ShotInfo_UI
		{
			public GameObject comRoot = null;
			public string strTitle;
			
			public GameObject comTitle;
			public GameObject comShotCount;
			public GameObject comHoleinone;
			public GameObject comBirdie;
			public GameObject comPar;
			public GameObject comBogey;
			public GameObject comDoubleBogey;
			public GameObject comDoublePar;
			
			public GameObject comLast_PuttingCnt;
			public GameObject comAvg_PuttingCnt;
			public GameObject comMin_PuttingCnt;
		}
		
		///////////////////////////////////////////////////////////////////////////////////
		public class _DR_Par3_Score
		{
			/// <summary>
			/// Counts of finished holes by stroke total: 1 is a hole-in-one, 2 a birdie, 3 par, 4
			/// bogey, 5 double bogey, and 6 or more double par.
			/// </summary>
			public ushort nHoleinoneCnt;
			public ushort nBirdieCnt;
			public ushort nParCnt;
			public ushort nBogeyCnt;
			public ushort nDoubleBogeyCnt;
			public ushort nDoubleParCnt;
			
			public _DR_Par3_Score()
			{
				Reset();
			}
			
			public void Reset()
			{
				nHoleinoneCnt = 0;
				nBirdieCnt = 0;
				nParCnt = 0;
				nBogeyCnt = 0;
				nDoubleBogeyCnt = 0;
				nDoubleParCnt = 0;
			}
			
			/// <summary>
			/// Classifies a finished hole by its stroke count, bumps the matching counter, shows
			/// the result banner and sets fMultiPurposeCheckTime: 7 for a hole-in-one, 5 for a
			/// birdie and 3 otherwise. A negative count returns with no change. GameProcess is
			/// looked up by name on every call.
			/// </summary>
			public void AddHoleoutResult(ref float fMultiPurposeCheckTime, short shotCount)
			{
				if ( shotCount < 0 )
				{
					return;
				}
				GameProcess comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();
				if ( shotCount == 1 )
				{
					++nHoleinoneCnt;

					comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowHoleOutResult(true, ScoreCard.SCORE_RESULT.SR_HOLEINONE);
					fMultiPurposeCheckTime = 7.0f;
				}
				else if ( shotCount == 2 )
				{
					++nBirdieCnt;
					comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowHoleOutResult(true, ScoreCard.SCORE_RESULT.SR_BIRDIE);
					fMultiPurposeCheckTime = 5.0f;
				}
				else if ( shotCount == 3 )
				{
					++nParCnt;
					comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowHoleOutResult(true, ScoreCard.SCORE_RESULT.SR_PAR);
					fMultiPurposeCheckTime = 3.0f;
				}
				else if ( shotCount == 4 )
				{
					++nBogeyCnt;
					comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowHoleOutResult(true, ScoreCard.SCORE_RESULT.SR_BOGEY);
					fMultiPurposeCheckTime = 3.0f;
				}
				else if ( shotCount == 5 )
				{
					++nDoubleBogeyCnt;
					comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowHoleOutResult(true, ScoreCard.SCORE_RESULT.SR_DOUBLE_BOGEY);
					fMultiPurposeCheckTime = 3.0f;
				}
				else
				{
					++nDoubleParCnt;
					comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowHoleOutResult(true, ScoreCard.SCORE_RESULT.SR_DOUBLE_PAR);
					fMultiPurposeCheckTime = 3.0f;
				}
			}
		}
		
		public _DR_Par3_Score m_oPar3Result;
		
		public _DR_ShotInfo_UI m_oShotInfoUI;
		/// <summary>
		/// Putt figures are kept as ints, so the average uses integer division and is truncated.
		/// Example: putt counts of 1 and then 2 give (1 × 1 + 2) / 2 = 1.
		/// </summary>
		public int m_nLastPuttingCnt = 0;
		public int m_nAvgPuttingCnt = 0;
		public int m_nMinPuttingCnt = 0;
		
		/// <summary>
		/// Per-hole counters. m_nShotCnt and m_nPuttingCnt run across one hole and are cleared by
		/// ResetShot, while m_nAttempterCnt counts finished holes. m_bHoleout being true means no
		/// hole is in play, so the next placement starts a new one.
		/// </summary>
		public int m_nShotCnt = 0;
		public int m_nPuttingCnt = 0;
		public int m_nAttempterCnt;
		public bool m_bHoleout;
		
		public void Init(string title)
		{
			m_oShotInfoUI = new _DR_ShotInfo_UI();
			m_oShotInfoUI.comRoot = GameObject.Find("DRMode_Statistics_Par3");
			m_oShotInfoUI.strTitle = title;
			m_oShotInfoUI.comTitle = GameObject.Find("DRMode_Statistics_Par3_Title");
			m_oShotInfoUI.comShotCount = GameObject.Find("DRMode_Statistics_Par3_ShoutCount");
			m_oShotInfoUI.comHoleinone = GameObject.Find("DRMode_Statistics_Par3_Holeinone");
			m_oShotInfoUI.comBirdie = GameObject.Find("DRMode_Statistics_Par3_Birdie");
			m_oShotInfoUI.comPar = GameObject.Find("DRMode_Statistics_Par3_Par");
			m_oShotInfoUI.comBogey = GameObject.Find("DRMode_Statistics_Par3_Bogey");
			m_oShotInfoUI.comDoubleBogey = GameObject.Find("DRMode_Statistics_Par3_DoubleBogey");
			m_oShotInfoUI.comDoublePar = GameObject.Find("DRMode_Statistics_Par3_DoublePar");
			
			m_oShotInfoUI.comLast_PuttingCnt = GameObject.Find("DRMode_Statistics_Par3_Last_PuttingCount");
			m_oShotInfoUI.comAvg_PuttingCnt = GameObject.Find("DRMode_Statistics_Par3_Avg_PuttingCount");
			// The minimum putt count is written to the object found under this _Max_ name.
			m_oShotInfoUI.comMin_PuttingCnt = GameObject.Find("DRMode_Statistics_Par3_Max_PuttingCount");
			
			m_oPar3Result = new _DR_Par3_Score();
			Reset();
		}
		
		/// <summary>
		/// Clears every count and sets m_bHoleout, so the next placement starts a fresh hole, then
		/// writes the zeros to the panel.
		/// </summary>
		public void Reset()
		{
			m_oPar3Result.Reset();
			m_nLastPuttingCnt = 0;
			m_nAvgPuttingCnt = 0;
			m_nMinPuttingCnt = 0;
			
			m_nShotCnt = 0;
			m_nPuttingCnt = 0;
			m_nAttempterCnt = 0;
			m_bHoleout = true;
			
			SetShotInfoUI();
		}
		
		public void ResetUI()
		{
			Text txt;
			txt = m_oShotInfoUI.comTitle.GetComponent<Text>();
			txt.text = m_oShotInfoUI.strTitle;
			txt = m_oShotInfoUI.comShotCount.GetComponent<Text>();
			txt.text = "[ - ]";
			
			txt = m_oShotInfoUI.comHoleinone.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comBirdie.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comPar.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comBogey.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comDoubleBogey.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comDoublePar.GetComponent<Text>();
			txt.text = "-";
			
			txt = m_oShotInfoUI.comLast_PuttingCnt.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comAvg_PuttingCnt.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comMin_PuttingCnt.GetComponent<Text>();
			txt.text = "-";
		}
		
		public void SetShotInfoUI()
		{
			Text txt;
			txt = m_oShotInfoUI.comTitle.GetComponent<Text>();
			txt.text = m_oShotInfoUI.strTitle;
			txt = m_oShotInfoUI.comShotCount.GetComponent<Text>();
			txt.text = string.Format("[ {0} ]", m_nAttempterCnt);
			
			txt = m_oShotInfoUI.comHoleinone.GetComponent<Text>();
			txt.text = string.Format("{0}", m_oPar3Result.nHoleinoneCnt);
			txt = m_oShotInfoUI.comBirdie.GetComponent<Text>();
			txt.text = string.Format("{0}", m_oPar3Result.nBirdieCnt);
       		txt = m_oShotInfoUI.comPar.GetComponent<Text>();
			txt.text = string.Format("{0}", m_oPar3Result.nParCnt);
			txt = m_oShotInfoUI.comBogey.GetComponent<Text>();
			txt.text = string.Format("{0}", m_oPar3Result.nBogeyCnt);
			txt = m_oShotInfoUI.comDoubleBogey.GetComponent<Text>();
			txt.text = string.Format("{0}", m_oPar3Result.nDoubleBogeyCnt);
			txt = m_oShotInfoUI.comDoublePar.GetComponent<Text>();
			txt.text = string.Format("{0}", m_oPar3Result.nDoubleParCnt);
			
			txt = m_oShotInfoUI.comLast_PuttingCnt.GetComponent<Text>();
			txt.text = string.Format("{0}", m_nLastPuttingCnt);
			txt = m_oShotInfoUI.comAvg_PuttingCnt.GetComponent<Text>();
			txt.text = string.Format("{0}", m_nAvgPuttingCnt);
			txt = m_oShotInfoUI.comMin_PuttingCnt.GetComponent<Text>();
			txt.text = string.Format("{0}", m_nMinPuttingCnt);
		}
		
		
		
		/// <summary>
		/// Ends the current hole: stroke and putt counts go back to 0 and the holeout flag is set.
		/// Totals and score counters are kept.
		/// </summary>
		public void ResetShot()
		{
			m_nShotCnt = 0;
			m_nPuttingCnt = 0;
			m_bHoleout = true;
		}
		
		public void SetHoleout(bool holeout)
		{
			m_bHoleout = holeout;
		}
		
		public bool IsHoleout()
		{
			return m_bHoleout;
		}
		
		public int GetShotCount()
		{
			return (int)m_nShotCnt;
		}
		
		/// <summary>
		/// Counts the stroke and, if it was a putt, the putt. On holeout, the hole count and putt
		/// figures are updated before AddHoleoutResult classifies the strokes, and ResetShot clears
		/// the per-hole counts only afterwards, because both steps read them. Example: three
		/// strokes, two of them putts, holed: holes +1, last putts 2, par +1.
		/// </summary>
		public void AddShotInfo(ref float fMultiPurposeCheckTime, bool putting, bool holeout)
		{
			++m_nShotCnt;
			if ( putting )
				++m_nPuttingCnt;
			if ( holeout )
			{
				++m_nAttempterCnt;
				m_nLastPuttingCnt = m_nPuttingCnt;
				ComputeAvgPuttingShot();
				ComputeMinPuttingShot();
				
				m_oPar3Result.AddHoleoutResult(ref fMultiPurposeCheckTime, (short)m_nShotCnt);
				ResetShot();
			}
			SetShotInfoUI();
		}
		
		
		/// <summary>
		/// Divides by m_nAttempterCnt, which AddShotInfo increments first, so the divisor is at
		/// least 1 here.
		/// </summary>
		public void ComputeAvgPuttingShot()
		{
			m_nAvgPuttingCnt 		= (m_nAvgPuttingCnt 		* (m_nAttempterCnt - 1) + (int)m_nPuttingCnt) 				/ m_nAttempterCnt;
		}
		/// <summary>
		/// The first finished hole sets the minimum outright. Later holes replace it only with a
		/// smaller putt count.
		/// </summary>
		public void ComputeMinPuttingShot()
		{
			if ( m_nAttempterCnt == 1 || (int)m_nPuttingCnt < m_nMinPuttingCnt )
				m_nMinPuttingCnt 	= (int)m_nPuttingCnt;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////////////
	public class CDRMode_Statistics_ShotGame
	{
		///////////////////////////////////////////////////////////////////////////////////
		public class _DR_ShotInfo_UI
		{
			/// <summary>
			/// Labels for one short-game panel. The Lob, Aproach and Bunker instances all find the
			/// same DRMode_Statistics_Lob_* objects and share them, each writing its own title.
			/// </summary>
			public GameObject comRoot = null;
			public string strTitle;
			
			public GameObject comTitle;
			public GameObject comShotCount;
			/////////////////////////////////////////////////////////////////////////////////////////
			public GameObject comLast_ToHoleDist;
			public GameObject comAvg_ToHoleDist;
			public GameObject comMax_ToHoleDist;
		}
		
		public _DR_ShotInfo_UI m_oShotInfoUI;
		/// <summary>
		/// Distance-to-hole figures: last, running average and smallest. Despite the m_n prefix
		/// they are floats.
		/// </summary>
		public float m_nLastToHoleDist = 0.0f;
		public float m_nAvgToHoleDist = 0.0f;
		public float m_nMinToHoleDist = 0.0f;
		
		public int m_nAttempterCnt;
		
		public void Init(string title)
		{
			m_oShotInfoUI = new _DR_ShotInfo_UI();
			m_oShotInfoUI.comRoot = GameObject.Find("DRMode_Statistics_ShotGame");
			m_oShotInfoUI.strTitle = title;
			m_oShotInfoUI.comTitle = GameObject.Find("DRMode_Statistics_Lob_Title");
			m_oShotInfoUI.comShotCount = GameObject.Find("DRMode_Statistics_Lob_ShoutCount");
			/////////////////////////////////////////////////////////////////////////////////////////
			m_oShotInfoUI.comLast_ToHoleDist = GameObject.Find("DRMode_Statistics_Lob_Last_ToHoleDist");
			m_oShotInfoUI.comAvg_ToHoleDist = GameObject.Find("DRMode_Statistics_Lob_Avg_ToHoleDist");
			m_oShotInfoUI.comMax_ToHoleDist = GameObject.Find("DRMode_Statistics_Lob_Max_ToHoleDist");
			
			Reset();
		}
		
		public void Reset()
		{
			m_nLastToHoleDist = 0.0f;
			m_nAvgToHoleDist = 0.0f;
			m_nMinToHoleDist = 0.0f;
			m_nAttempterCnt = 0;
			SetShotInfoUI();
		}
		
		public void ResetUI()
		{
			Text txt;
			txt = m_oShotInfoUI.comTitle.GetComponent<Text>();
			txt.text = m_oShotInfoUI.strTitle;
			txt = m_oShotInfoUI.comShotCount.GetComponent<Text>();
			txt.text = "[ - ]";
			
			/////////////////////////////////////////////////////////////////////////////////////////
			txt = m_oShotInfoUI.comLast_ToHoleDist.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comAvg_ToHoleDist.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comMax_ToHoleDist.GetComponent<Text>();
			txt.text = "-";
		}
		
		public void SetShotInfoUI()
		{
			Text txt;
			txt = m_oShotInfoUI.comTitle.GetComponent<Text>();
			txt.text = m_oShotInfoUI.strTitle;
			txt = m_oShotInfoUI.comShotCount.GetComponent<Text>();
			txt.text = string.Format("[ {0} ]", m_nAttempterCnt);
			
			/////////////////////////////////////////////////////////////////////////////////////////
			txt = m_oShotInfoUI.comLast_ToHoleDist.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_nLastToHoleDist);
			txt = m_oShotInfoUI.comAvg_ToHoleDist.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_nAvgToHoleDist);
			// The object found as DRMode_Statistics_Lob_Max_ToHoleDist receives the smallest
			// distance.
			txt = m_oShotInfoUI.comMax_ToHoleDist.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_nMinToHoleDist);
		}
		
		public void ResetShot()
		{
		}
		
		/// <summary>
		/// Increments the count first, so the average divides by the new count. Example: distances
		/// of 5.0 and then 3.0 give averages of 5.0 and then (5.0 × 1 + 3.0) / 2 = 4.0, with a
		/// minimum of 3.0.
		/// </summary>
		public void AddShotInfo(float toHoleDist)
		{
			++m_nAttempterCnt;
			m_nLastToHoleDist = toHoleDist;
			
			ComputeAvgShot(toHoleDist);
			ComputeMinShot(toHoleDist);
			
			SetShotInfoUI();
			ResetShot();
		}
		
		public void ComputeAvgShot(float toHoleDist)
		{
			m_nAvgToHoleDist = (m_nAvgToHoleDist * (m_nAttempterCnt - 1) + toHoleDist) / m_nAttempterCnt;
		}
		/// <summary>
		/// The first attempt sets the minimum outright; after that, only a smaller distance
		/// replaces it.
		/// </summary>
		public void ComputeMinShot(float toHoleDist)
		{
			if ( m_nAttempterCnt == 1 || toHoleDist < m_nMinToHoleDist )
				m_nMinToHoleDist = toHoleDist;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////////////
	public class CDRMode_Statistics_Putting
	{
		///////////////////////////////////////////////////////////////////////////////////
		public class _DR_ShotInfo_UI
		{
			public GameObject comRoot = null;
			public string strTitle;
			
			public GameObject comTitle;
			public GameObject comShotCount;
			public GameObject comHoleinCnt;
			/////////////////////////////////////////////////////////////////////////////////////////
			public GameObject comLast_ToHoleDist;
			public GameObject comAvg_ToHoleDist;
			public GameObject comMax_ToHoleDist;
		}
		
		public _DR_ShotInfo_UI m_oShotInfoUI;
		public float m_nLastToHoleDist = 0.0f;
		public float m_nAvgToHoleDist = 0.0f;
		public float m_nMinToHoleDist = 0.0f;
		
		/// <summary>
		/// m_nHoleInCnt counts putts that went in. Every putt, holed or not, adds to the attempt
		/// count and the distance figures, and a holed putt's to-hole distance enters the average
		/// as given.
		/// </summary>
		public int m_nHoleInCnt = 0;
		public int m_nAttempterCnt;
		
		public void Init(string title)
		{
			m_oShotInfoUI = new _DR_ShotInfo_UI();
			m_oShotInfoUI.comRoot = GameObject.Find("DRMode_Statistics_Putting");
			m_oShotInfoUI.strTitle = title;
			m_oShotInfoUI.comTitle = GameObject.Find("DRMode_Statistics_Putting_Title");
			m_oShotInfoUI.comShotCount = GameObject.Find("DRMode_Statistics_Putting_ShoutCount");
			/////////////////////////////////////////////////////////////////////////////////////////
			m_oShotInfoUI.comLast_ToHoleDist = GameObject.Find("DRMode_Statistics_Putting_Last_ToHoleDist");
			m_oShotInfoUI.comAvg_ToHoleDist = GameObject.Find("DRMode_Statistics_Putting_Avg_ToHoleDist");
			m_oShotInfoUI.comMax_ToHoleDist = GameObject.Find("DRMode_Statistics_Putting_Max_ToHoleDist");
			m_oShotInfoUI.comHoleinCnt = GameObject.Find("DRMode_Statistics_Putting_HoleinCount");
			
			Reset();
		}
		
		public void Reset()
		{
			m_nLastToHoleDist = 0.0f;
			m_nAvgToHoleDist = 0.0f;
			m_nMinToHoleDist = 0.0f;
			m_nHoleInCnt = 0;
			m_nAttempterCnt = 0;
			SetShotInfoUI();
		}
		
		public void ResetUI()
		{
			Text txt;
			txt = m_oShotInfoUI.comTitle.GetComponent<Text>();
			txt.text = m_oShotInfoUI.strTitle;
			txt = m_oShotInfoUI.comShotCount.GetComponent<Text>();
			txt.text = "[ - ]";
			
			/////////////////////////////////////////////////////////////////////////////////////////
			txt = m_oShotInfoUI.comLast_ToHoleDist.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comAvg_ToHoleDist.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comMax_ToHoleDist.GetComponent<Text>();
			txt.text = "-";
			txt = m_oShotInfoUI.comHoleinCnt.GetComponent<Text>();
			txt.text = "-";
		}
		
		public void SetShotInfoUI()
		{
			Text txt;
			txt = m_oShotInfoUI.comTitle.GetComponent<Text>();
			txt.text = m_oShotInfoUI.strTitle;
			txt = m_oShotInfoUI.comShotCount.GetComponent<Text>();
			txt.text = string.Format("[ {0} ]", m_nAttempterCnt);
			
			/////////////////////////////////////////////////////////////////////////////////////////
			txt = m_oShotInfoUI.comLast_ToHoleDist.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_nLastToHoleDist);
			txt = m_oShotInfoUI.comAvg_ToHoleDist.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_nAvgToHoleDist);
			txt = m_oShotInfoUI.comMax_ToHoleDist.GetComponent<Text>();
			txt.text = string.Format("{0:F1}", m_nMinToHoleDist);
			txt = m_oShotInfoUI.comHoleinCnt.GetComponent<Text>();
			txt.text = string.Format("{0}", m_nHoleInCnt);
		}
		
		public void ResetShot()
		{
			
		}
		
		/// <summary>
		/// Updates the attempt count, the last distance and the hole-in count before the average
		/// and minimum, which divide by and test the new count.
		/// </summary>
		public void AddShotInfo(bool holein, float toHoleDist)
		{
			++m_nAttempterCnt;
			m_nLastToHoleDist = toHoleDist;
			
			if ( holein == true )
				++m_nHoleInCnt;
			
			ComputeAvgShot(toHoleDist);
			ComputeMinShot(toHoleDist);
		
			SetShotInfoUI();
			if ( holein == true )
				ResetShot();
		}
		
		public void ComputeAvgShot(float toHoleDist)
		{
			m_nAvgToHoleDist = (m_nAvgToHoleDist * (m_nAttempterCnt - 1) + toHoleDist) / m_nAttempterCnt;
		}
		public void ComputeMinShot(float toHoleDist)
		{
			if ( m_nAttempterCnt == 1 || toHoleDist < m_nMinToHoleDist )
				m_nMinToHoleDist = toHoleDist;
		}
	}

	///////////////////////////////////////////////////////////////////////////////////
	public class CDRMode_StatisticsUI
	{
		/// <summary>
		/// Panel roots. Init ends with HideUI, so they must be looked up while still active.
		/// </summary>
		public GameObject m_comDriverIronStatisticsRoot = null;
		public GameObject m_comPar3StatisticsRoot = null;
		public GameObject m_comShotGameStatisticsRoot = null;
		public GameObject m_comPuttingStatistics	 = null;
		
		/// <summary>
		/// Seven statistics sets sharing four panels: Driver and Iron share the driver-iron panel,
		/// Lob, Aproach and Bunker share the short-game panel, and Par3 and Putting each have their
		/// own.
		/// </summary>
		public CDRMode_Statistics_DriverIron m_clsStatisticsDriver = null;
		public CDRMode_Statistics_DriverIron m_clsStatisticsIron = null;
		public CDRMode_Statistics_Par3 m_clsStatisticsPar3 = null;
		public CDRMode_Statistics_ShotGame m_clsStatisticsLob = null;
		public CDRMode_Statistics_ShotGame m_clsStatisticsAproach = null;
		public CDRMode_Statistics_ShotGame m_clsStatisticsBunker = null;
		public CDRMode_Statistics_Putting m_clsStatisticsPutting = null;
		
		/// <summary>
		/// Each set's Init finds its labels and writes its zeros while the panels are still active.
		/// HideUI then hides the four roots last.
		/// </summary>
		public void Init()
		{
			m_comDriverIronStatisticsRoot = GameObject.Find("DRMode_Statistics_DriverIron");
			m_comPar3StatisticsRoot = GameObject.Find("DRMode_Statistics_Par3");
			m_comShotGameStatisticsRoot = GameObject.Find("DRMode_Statistics_ShotGame");
			m_comPuttingStatistics = GameObject.Find("DRMode_Statistics_Putting");
			
			m_clsStatisticsDriver = new CDRMode_Statistics_DriverIron();
			m_clsStatisticsDriver.Init("Driver shot");
			m_clsStatisticsIron = new CDRMode_Statistics_DriverIron();
			m_clsStatisticsIron.Init("Iron shot");
			m_clsStatisticsPar3 = new CDRMode_Statistics_Par3();
			m_clsStatisticsPar3.Init("Par3");
			m_clsStatisticsLob = new CDRMode_Statistics_ShotGame();
			m_clsStatisticsLob.Init("Lob shot");
			m_clsStatisticsAproach = new CDRMode_Statistics_ShotGame();
			m_clsStatisticsAproach.Init("Aproach shot");
			m_clsStatisticsBunker = new CDRMode_Statistics_ShotGame();
			m_clsStatisticsBunker.Init("Bunker shot");
			m_clsStatisticsPutting = new CDRMode_Statistics_Putting();
			m_clsStatisticsPutting.Init("Putting");
			
			HideUI();
		}
		
		/// <summary>
		/// Refreshes the selected set's figures before showing its panel, which puts the right
		/// set's numbers into a shared panel. For None all four panels stay hidden.
		/// </summary>
		public void ChangeSubGameMode(_DR_SubGame_Type subGameMode)
		{
			HideUI();
			if ( subGameMode == _DR_SubGame_Type.DRST_Driver )
			{
				m_clsStatisticsDriver.SetShotInfoUI();
				m_comDriverIronStatisticsRoot.SetActive(true);
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Iron )
			{
				m_clsStatisticsIron.SetShotInfoUI();
				m_comDriverIronStatisticsRoot.SetActive(true);
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Par3 )
			{
				m_clsStatisticsPar3.SetShotInfoUI();
				m_comPar3StatisticsRoot.SetActive(true);
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Lob )
			{
				m_clsStatisticsLob.SetShotInfoUI();
				m_comShotGameStatisticsRoot.SetActive(true);
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Aproach )
			{
				m_clsStatisticsAproach.SetShotInfoUI();
				m_comShotGameStatisticsRoot.SetActive(true);
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Bunker )
			{
				m_clsStatisticsBunker.SetShotInfoUI();
				m_comShotGameStatisticsRoot.SetActive(true);
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Putting )
			{
				m_clsStatisticsPutting.SetShotInfoUI();
				m_comPuttingStatistics.SetActive(true);
			}
		}
		
		public void HideUI()
		{
			m_comDriverIronStatisticsRoot.SetActive(false);
			m_comPar3StatisticsRoot.SetActive(false);
			m_comShotGameStatisticsRoot.SetActive(false);
			m_comPuttingStatistics.SetActive(false);
		}
		
		
		/// <summary>
		/// Routes a shot to the current mode's set. Driver and Iron take the launch figures, Par3
		/// takes the putting and holeout flags, Lob, Aproach and Bunker take only the to-hole
		/// distance, and Putting takes the holed flag and the distance. Arguments not used by that
		/// mode are ignored, and None records nothing.
		/// </summary>
		public void SetShotInfo(ref float fMultiPurposeCheckTime, _DR_SubGame_Type subGameMode, float ballSpeed, float dist, float carry, float launchAngle, float sideAngle, float offpin, float landingAngle, float sideSpin, float backSpin, bool putting, bool holein, float toHoleDist)
		{
			if ( subGameMode == _DR_SubGame_Type.DRST_Driver )
			{
				m_clsStatisticsDriver.AddShotInfo(ballSpeed, dist, carry, launchAngle, sideAngle, offpin, landingAngle, sideSpin, backSpin);
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Iron )
			{
				m_clsStatisticsIron.AddShotInfo(ballSpeed, dist, carry, launchAngle, sideAngle, offpin, landingAngle, sideSpin, backSpin);
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Par3 )
			{
				m_clsStatisticsPar3.AddShotInfo( ref fMultiPurposeCheckTime, putting, holein);
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Lob )
			{
				m_clsStatisticsLob.AddShotInfo(toHoleDist);
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Aproach )
			{
				m_clsStatisticsAproach.AddShotInfo(toHoleDist);
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Bunker )
			{
				m_clsStatisticsBunker.AddShotInfo(toHoleDist);
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Putting )
			{
				m_clsStatisticsPutting.AddShotInfo(holein, toHoleDist);
			}
		}
		
		/// <summary>
		/// Returns a nonzero value only in Par3, where it is the stroke count of the hole in play.
		/// </summary>
		public int GetShotCount(_DR_SubGame_Type subGameMode)
		{	
			int iRet = 0;
			if ( subGameMode == _DR_SubGame_Type.DRST_Par3 )
			{
				iRet = m_clsStatisticsPar3.GetShotCount();
			}
			return iRet;
		}
		
		/// <summary>
		/// Resets only the current mode's set. Its Reset rewrites the labels, so a shared panel
		/// shows the zeros at once.
		/// </summary>
		public void ClearStatistics(_DR_SubGame_Type subGameMode)
		{
			if ( subGameMode == _DR_SubGame_Type.DRST_Driver )
			{
				m_clsStatisticsDriver.Reset();
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Iron )
			{
				m_clsStatisticsIron.Reset();
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Par3 )
			{
				m_clsStatisticsPar3.Reset();
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Lob )
			{
				m_clsStatisticsLob.Reset();
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Aproach )
			{
				m_clsStatisticsAproach.Reset();
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Bunker )
			{
				m_clsStatisticsBunker.Reset();
			}
			else if ( subGameMode == _DR_SubGame_Type.DRST_Putting )
			{
				m_clsStatisticsPutting.Reset();
			}
		}
		
	}
	
	///////////////////////////////////////////////////////////////////////////////////
	public class CDRMode_BunkerShot_BaseInfo
	{
		///////////////////////////////////////////////////////////////////////////////////
		public class _BunkerAreaInfo
		{
			/// <summary>
			/// Sample ball spots in bunkers on one ring around one cup.
			/// </summary>
			public List<Vector3> vShotPosiList;
		}
		
		private GameProcess m_comGameProc;
		
		/// <summary>
		/// Index-aligned lists in which entry k describes cup k+1. They hold the cup's position
		/// object, its top position (transform plus mesh height) and, per radius, the bunker hits
		/// found on that ring.
		/// </summary>
		public List<GameObject> m_comHolecupList;
		public List<Vector3> m_vHolecupTopPosi;
		public List<_BunkerAreaInfo> m_vDist15m;
		public List<_BunkerAreaInfo> m_vDist20m;
		public List<_BunkerAreaInfo> m_vDist25m;
		public List<_BunkerAreaInfo> m_vDist30m;
		public List<_BunkerAreaInfo> m_vDist35m;
		public List<_BunkerAreaInfo> m_vDist40m;
		public List<_BunkerAreaInfo> m_vDist45m;
		
		/// <summary>
		/// For cups 1 to 15, records the cup and its top position. For each radius from 15 to 45 in
		/// steps of 5, it casts 72 rays, one every 5°, straight down from 100 units above the ring
		/// point, keeping hit points on colliders tagged Bunker. Example: a cup at (0,0,0), radius
		/// 15 and 90° probe from (0,100,15).
		/// </summary>
		public void Init()
		{
			m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();
			
			m_comHolecupList = new List<GameObject>();
			m_vHolecupTopPosi = new List<Vector3>();
			m_vDist15m = new List<_BunkerAreaInfo>();
			m_vDist20m = new List<_BunkerAreaInfo>();
			m_vDist25m = new List<_BunkerAreaInfo>();
			m_vDist30m = new List<_BunkerAreaInfo>();
			m_vDist35m = new List<_BunkerAreaInfo>();
			m_vDist40m = new List<_BunkerAreaInfo>();
			m_vDist45m = new List<_BunkerAreaInfo>();
			int byMask = ( 1 << LayerMask.NameToLayer("Ball") ) | ( 1 << LayerMask.NameToLayer("Flag") ) | ( 1 << LayerMask.NameToLayer("Pole") );
			byMask = ~byMask;
			
			short i, j, cnt;
			Vector3 vCenterPos;
			Vector3 vRadiusPosi;
			
			float fRadius;
			float fHolecupTopHeight;
			RaycastHit comHit;
			string strHolecup;
			
			cnt = 0;
			for ( i = 0 ; i < 15 ; ++i )
			{
				strHolecup = string.Format("Hole1_Sub_Holecup{0}_HoleCupPosi", (i + 1) );
				m_comHolecupList.Add(GameObject.Find(strHolecup));
				
				strHolecup = string.Format("Hole1_Sub2_Holecup{0}", (i + 1) );
				// If a Hole1_Sub2_Holecup object is missing, Find returns null and this line
				// throws. An object without a MeshFilter falls back to the default height instead.
				fHolecupTopHeight = GetHolecupTopPosiValue(GameObject.Find(strHolecup).GetComponent<MeshFilter>());
				vCenterPos = m_comHolecupList[cnt].GetComponent<Transform>().position;
				vCenterPos.y += fHolecupTopHeight;
				m_vHolecupTopPosi.Add(vCenterPos);
				
				m_vDist15m.Add(new _BunkerAreaInfo());
				m_vDist20m.Add(new _BunkerAreaInfo());
				m_vDist25m.Add(new _BunkerAreaInfo());
				m_vDist30m.Add(new _BunkerAreaInfo());
				m_vDist35m.Add(new _BunkerAreaInfo());
				m_vDist40m.Add(new _BunkerAreaInfo());
				m_vDist45m.Add(new _BunkerAreaInfo());
				
				m_vDist15m[cnt].vShotPosiList = new List<Vector3>();
				m_vDist20m[cnt].vShotPosiList = new List<Vector3>();
				m_vDist25m[cnt].vShotPosiList = new List<Vector3>();
				m_vDist30m[cnt].vShotPosiList = new List<Vector3>();
				m_vDist35m[cnt].vShotPosiList = new List<Vector3>();
				m_vDist40m[cnt].vShotPosiList = new List<Vector3>();
				m_vDist45m[cnt].vShotPosiList = new List<Vector3>();
				// The rings are centred on the cup transform itself, not on the raised top
				// position stored above.
				vCenterPos = m_comHolecupList[cnt].GetComponent<Transform>().position;
				
				fRadius = 15.0f;
				// j runs 0, 5, …, 355, giving 72 probes per ring. A cup with no bunker nearby gets
				// an empty list, which GetShotPosi skips.
				for ( j = 0 ; j < 360 ; j += 5 )
				{
					vRadiusPosi.x = vCenterPos.x + fRadius * Mathf.Cos( 1.0f * 0.01745329251994329500f * j );
					vRadiusPosi.y = vCenterPos.y + 100.0f;
					vRadiusPosi.z = vCenterPos.z + fRadius * Mathf.Sin( 1.0f * 0.01745329251994329500f * j );
					if ( Physics.Raycast(vRadiusPosi, Vector3.down, out comHit, Mathf.Infinity, byMask) )
					{
						if ( comHit.collider.tag == "Bunker" )
						{
							m_vDist15m[cnt].vShotPosiList.Add(comHit.point);
						}
					}
				}
				
				fRadius = 20.0f;
				for ( j = 0 ; j < 360 ; j += 5 )
				{
					vRadiusPosi.x = vCenterPos.x + fRadius * Mathf.Cos( 1.0f * 0.01745329251994329500f * j );
					vRadiusPosi.y = vCenterPos.y + 100.0f;
					vRadiusPosi.z = vCenterPos.z + fRadius * Mathf.Sin( 1.0f * 0.01745329251994329500f * j );
					if ( Physics.Raycast(vRadiusPosi, Vector3.down, out comHit, Mathf.Infinity, byMask) )
					{
						if ( comHit.collider.tag == "Bunker" )
						{
							m_vDist20m[cnt].vShotPosiList.Add(comHit.point);
						}
					}
				}
				
				fRadius = 25.0f;
				for ( j = 0 ; j < 360 ; j += 5 )
				{
					vRadiusPosi.x = vCenterPos.x + fRadius * Mathf.Cos( 1.0f * 0.01745329251994329500f * j );
					vRadiusPosi.y = vCenterPos.y + 100.0f;
					vRadiusPosi.z = vCenterPos.z + fRadius * Mathf.Sin( 1.0f * 0.01745329251994329500f * j );
					if ( Physics.Raycast(vRadiusPosi, Vector3.down, out comHit, Mathf.Infinity, byMask) )
					{
						if ( comHit.collider.tag == "Bunker" )
						{
							m_vDist25m[cnt].vShotPosiList.Add(comHit.point);
						}
					}
				}
				
				fRadius = 30.0f;
				for ( j = 0 ; j < 360 ; j += 5 )
				{
					vRadiusPosi.x = vCenterPos.x + fRadius * Mathf.Cos( 1.0f * 0.01745329251994329500f * j );
					vRadiusPosi.y = vCenterPos.y + 100.0f;
					vRadiusPosi.z = vCenterPos.z + fRadius * Mathf.Sin( 1.0f * 0.01745329251994329500f * j );
					if ( Physics.Raycast(vRadiusPosi, Vector3.down, out comHit, Mathf.Infinity, byMask) )
					{
						if ( comHit.collider.tag == "Bunker" )
						{
							m_vDist30m[cnt].vShotPosiList.Add(comHit.point);
						}
					}
				}
				

				
				fRadius = 35.0f;
				for ( j = 0 ; j < 360 ; j += 5 )
				{
					vRadiusPosi.x = vCenterPos.x + fRadius * Mathf.Cos( 1.0f * 0.01745329251994329500f * j );
					vRadiusPosi.y = vCenterPos.y + 100.0f;
					vRadiusPosi.z = vCenterPos.z + fRadius * Mathf.Sin( 1.0f * 0.01745329251994329500f * j );
					if ( Physics.Raycast(vRadiusPosi, Vector3.down, out comHit, Mathf.Infinity, byMask) )
					{
						if ( comHit.collider.tag == "Bunker" )
						{
							m_vDist35m[cnt].vShotPosiList.Add(comHit.point);
						}
					}
				}
				
				fRadius = 40.0f;
				for ( j = 0 ; j < 360 ; j += 5 )
				{
					vRadiusPosi.x = vCenterPos.x + fRadius * Mathf.Cos( 1.0f * 0.01745329251994329500f * j );
					vRadiusPosi.y = vCenterPos.y + 100.0f;
					vRadiusPosi.z = vCenterPos.z + fRadius * Mathf.Sin( 1.0f * 0.01745329251994329500f * j );
					if ( Physics.Raycast(vRadiusPosi, Vector3.down, out comHit, Mathf.Infinity, byMask) )
					{
						if ( comHit.collider.tag == "Bunker" )
						{
							m_vDist40m[cnt].vShotPosiList.Add(comHit.point);
						}
					}
				}
				fRadius = 45.0f;
				for ( j = 0 ; j < 360 ; j += 5 )
				{
					vRadiusPosi.x = vCenterPos.x + fRadius * Mathf.Cos( 1.0f * 0.01745329251994329500f * j );
					vRadiusPosi.y = vCenterPos.y + 100.0f;
					vRadiusPosi.z = vCenterPos.z + fRadius * Mathf.Sin( 1.0f * 0.01745329251994329500f * j );
					if ( Physics.Raycast(vRadiusPosi, Vector3.down, out comHit, Mathf.Infinity, byMask) )
					{
						if ( comHit.collider.tag == "Bunker" )
						{
							m_vDist45m[cnt].vShotPosiList.Add(comHit.point);
						}
					}
				}
				
				++cnt;
			}
		}
		
		/// <summary>
		/// Same computation as DrivingRange.GetHolecupTopPosiValue. The fallback height is read
		/// through this class's own GameProcess reference, which Init sets before the first call.
		/// </summary>
		public float GetHolecupTopPosiValue(MeshFilter meshFilter)
		{
			if ( meshFilter == null )
				return m_comGameProc.GetComPointer().GetConstants_Pointer().m_HoleCupHeight;
			
			if ( meshFilter.mesh == null )
				return m_comGameProc.GetComPointer().GetConstants_Pointer().m_HoleCupHeight;
			
			if ( meshFilter.mesh.vertexCount == 0 )
				return m_comGameProc.GetComPointer().GetConstants_Pointer().m_HoleCupHeight;
			
			int i;
            float fMax = 0.0f;
            float fMin = 0.0f;
            Vector3[] vVertices = meshFilter.mesh.vertices;
            fMax = vVertices[0].z;
            fMin = vVertices[0].z;
            for ( i = 1 ; i < meshFilter.mesh.vertexCount ; ++i )
            {
            	if ( vVertices[i].z > fMax )
            		fMax = vVertices[i].z;
            }
            
            return fMax - fMin;
		}
		
		/// <summary>
		/// Draws a random cup until it finds one whose ring for fTargetDist has at least one point,
		/// then a random point on that ring. It outputs the point, the cup object, its top position
		/// and its index. fTargetDist must equal a radius exactly (15, 20, …, 45); any other value
		/// returns false with the outputs untouched.
		/// </summary>
		public bool GetShotPosi(float fTargetDist, ref Vector3 vShotPosi, ref GameObject comHolecup, ref Vector3 vHolecupTopPosi, ref byte nSelectHolecupIdx)
		{
			bool bRet = false;
			short holecupCnt;
			short bunkerPosiCnt;
			short idxHolecup;
			short idx;
			
			if ( fTargetDist == 15.0f )
			{
				holecupCnt = (short)m_vDist15m.Count;
				while ( true )
				{
					idxHolecup = (short)Random.Range(0, holecupCnt);
					bunkerPosiCnt = (short)m_vDist15m[idxHolecup].vShotPosiList.Count;
					if ( bunkerPosiCnt > 0 )
					{
						idx = (short)Random.Range(0, bunkerPosiCnt);
						vShotPosi = m_vDist15m[idxHolecup].vShotPosiList[idx];
						comHolecup = m_comHolecupList[idxHolecup];
						vHolecupTopPosi = m_vHolecupTopPosi[idxHolecup];
						nSelectHolecupIdx = (byte)idxHolecup;
						bRet = true;
						break;
					}
				}
			}
			else if ( fTargetDist == 20.0f )
			{
				holecupCnt = (short)m_vDist20m.Count;
				while ( true )
				{
					idxHolecup = (short)Random.Range(0, holecupCnt);
					bunkerPosiCnt = (short)m_vDist20m[idxHolecup].vShotPosiList.Count;
					if ( bunkerPosiCnt > 0 )
					{
						idx = (short)Random.Range(0, bunkerPosiCnt);
						vShotPosi = m_vDist20m[idxHolecup].vShotPosiList[idx];
						comHolecup = m_comHolecupList[idxHolecup];
						vHolecupTopPosi = m_vHolecupTopPosi[idxHolecup];
						nSelectHolecupIdx = (byte)idxHolecup;
						bRet = true;
						break;
					}
				}
			}
			else if ( fTargetDist == 25.0f )
			{
				holecupCnt = (short)m_vDist25m.Count;
				while ( true )
				{
					idxHolecup = (short)Random.Range(0, holecupCnt);
					bunkerPosiCnt = (short)m_vDist25m[idxHolecup].vShotPosiList.Count;
					if ( bunkerPosiCnt > 0 )
					{
						idx = (short)Random.Range(0, bunkerPosiCnt);
						vShotPosi = m_vDist25m[idxHolecup].vShotPosiList[idx];
						comHolecup = m_comHolecupList[idxHolecup];
						vHolecupTopPosi = m_vHolecupTopPosi[idxHolecup];
						nSelectHolecupIdx = (byte)idxHolecup;
						bRet = true;
						break;
					}
				}
			}
			else if ( fTargetDist == 30.0f )
			{
				holecupCnt = (short)m_vDist30m.Count;
				while ( true )
				{
					idxHolecup = (short)Random.Range(0, holecupCnt);
					bunkerPosiCnt = (short)m_vDist30m[idxHolecup].vShotPosiList.Count;
					if ( bunkerPosiCnt > 0 )
					{
						idx = (short)Random.Range(0, bunkerPosiCnt);
						vShotPosi = m_vDist30m[idxHolecup].vShotPosiList[idx];
						comHolecup = m_comHolecupList[idxHolecup];
						vHolecupTopPosi = m_vHolecupTopPosi[idxHolecup];
						nSelectHolecupIdx = (byte)idxHolecup;
						bRet = true;
						break;
					}
				}
			}
			else if ( fTargetDist == 35.0f )
			{
				holecupCnt = (short)m_vDist35m.Count;
				while ( true )
				{
					idxHolecup = (short)Random.Range(0, holecupCnt);
					bunkerPosiCnt = (short)m_vDist35m[idxHolecup].vShotPosiList.Count;
					if ( bunkerPosiCnt > 0 )
					{
						idx = (short)Random.Range(0, bunkerPosiCnt);
						vShotPosi = m_vDist35m[idxHolecup].vShotPosiList[idx];
						comHolecup = m_comHolecupList[idxHolecup];
						vHolecupTopPosi = m_vHolecupTopPosi[idxHolecup];
						nSelectHolecupIdx = (byte)idxHolecup;
						bRet = true;
						break;
					}
				}
			}
			else if ( fTargetDist == 40.0f )
			{
				holecupCnt = (short)m_vDist40m.Count;
				while ( true )
				{
					idxHolecup = (short)Random.Range(0, holecupCnt);
					bunkerPosiCnt = (short)m_vDist40m[idxHolecup].vShotPosiList.Count;
					if ( bunkerPosiCnt > 0 )
					{
						idx = (short)Random.Range(0, bunkerPosiCnt);
						vShotPosi = m_vDist40m[idxHolecup].vShotPosiList[idx];
						comHolecup = m_comHolecupList[idxHolecup];
						vHolecupTopPosi = m_vHolecupTopPosi[idxHolecup];
						nSelectHolecupIdx = (byte)idxHolecup;
						bRet = true;
						break;
					}
				}
			}
			else if ( fTargetDist == 45.0f )
			{
				holecupCnt = (short)m_vDist45m.Count;
				while ( true )
				{
					idxHolecup = (short)Random.Range(0, holecupCnt);
					bunkerPosiCnt = (short)m_vDist45m[idxHolecup].vShotPosiList.Count;
					if ( bunkerPosiCnt > 0 )
					{
						idx = (short)Random.Range(0, bunkerPosiCnt);
						vShotPosi = m_vDist45m[idxHolecup].vShotPosiList[idx];
						comHolecup = m_comHolecupList[idxHolecup];
						vHolecupTopPosi = m_vHolecupTopPosi[idxHolecup];
						nSelectHolecupIdx = (byte)idxHolecup;
						bRet = true;
						break;
					}
				}
			}
			return bRet;
		}
	}

	///////////////////////////////////////////////////////////////////////////////////
	public class CDRMode_Putting_BaseInfo
	{
		///////////////////////////////////////////////////////////////////////////////////
		public class _PuttingAreaInfo
		{
			/// <summary>
			/// Sample ball spots on the green on one ring around one cup.
			/// </summary>
			public List<Vector3> vShotPosiList;
		}
		
		private GameProcess m_comGameProc;
		
		/// <summary>
		/// Index-aligned as in the bunker table: entry k describes cup k+1, with its position
		/// object, top position and green hits for each of nine radii.
		/// </summary>
		public List<GameObject> m_comHolecupList;
		public List<Vector3> m_vHolecupTopPosi;
		public List<_PuttingAreaInfo> m_vDist2m;
		public List<_PuttingAreaInfo> m_vDist4m;
		public List<_PuttingAreaInfo> m_vDist6m;
		public List<_PuttingAreaInfo> m_vDist8m;
		public List<_PuttingAreaInfo> m_vDist10m;
		public List<_PuttingAreaInfo> m_vDist15m;
		public List<_PuttingAreaInfo> m_vDist20m;
		public List<_PuttingAreaInfo> m_vDist25m;
		public List<_PuttingAreaInfo> m_vDist30m;
		
		/// <summary>
		/// Same construction as the bunker table, but with radii 2, 4, 6, 8, 10, 15, 20, 25 and 30,
		/// a probe every 10°, and only hits on colliders tagged Green kept. Example: a cup at
		/// (0,0,0), radius 2 and 0° probe from (2,100,0).
		/// </summary>
		public void Init()
		{
			m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();
			
			m_comHolecupList = new List<GameObject>();
			m_vHolecupTopPosi = new List<Vector3>();
			m_vDist2m = new List<_PuttingAreaInfo>();
			m_vDist4m = new List<_PuttingAreaInfo>();
			m_vDist6m = new List<_PuttingAreaInfo>();
			m_vDist8m = new List<_PuttingAreaInfo>();
			m_vDist10m = new List<_PuttingAreaInfo>();
			m_vDist15m = new List<_PuttingAreaInfo>();
			m_vDist20m = new List<_PuttingAreaInfo>();
			m_vDist25m = new List<_PuttingAreaInfo>();
			m_vDist30m = new List<_PuttingAreaInfo>();
			int byMask = ( 1 << LayerMask.NameToLayer("Ball") ) | ( 1 << LayerMask.NameToLayer("Flag") ) | ( 1 << LayerMask.NameToLayer("Pole") );
			byMask = ~byMask;
			
			short i, j, cnt;
			Vector3 vCenterPos;
			Vector3 vRadiusPosi;
			
			float fRadius;
			RaycastHit comHit;
			string strHolecup;
			
			float fHolecupTopHeight;
			cnt = 0;
			for ( i = 0 ; i < 15 ; ++i )
			{
				strHolecup = string.Format("Hole1_Sub_Holecup{0}_HoleCupPosi", (i + 1) );
				m_comHolecupList.Add(GameObject.Find(strHolecup));
				
				strHolecup = string.Format("Hole1_Sub2_Holecup{0}", (i + 1) );
				fHolecupTopHeight = GetHolecupTopPosiValue(GameObject.Find(strHolecup).GetComponent<MeshFilter>());
				vCenterPos = m_comHolecupList[cnt].GetComponent<Transform>().position;
				vCenterPos.y += fHolecupTopHeight;
				m_vHolecupTopPosi.Add(vCenterPos);
				
				m_vDist2m.Add(new _PuttingAreaInfo());
				m_vDist4m.Add(new _PuttingAreaInfo());
				m_vDist6m.Add(new _PuttingAreaInfo());
				m_vDist8m.Add(new _PuttingAreaInfo());
				m_vDist10m.Add(new _PuttingAreaInfo());
				m_vDist15m.Add(new _PuttingAreaInfo());
				m_vDist20m.Add(new _PuttingAreaInfo());
				m_vDist25m.Add(new _PuttingAreaInfo());
				m_vDist30m.Add(new _PuttingAreaInfo());
				
				m_vDist2m[cnt].vShotPosiList = new List<Vector3>();
				m_vDist4m[cnt].vShotPosiList = new List<Vector3>();
				m_vDist6m[cnt].vShotPosiList = new List<Vector3>();
				m_vDist8m[cnt].vShotPosiList = new List<Vector3>();
				m_vDist10m[cnt].vShotPosiList = new List<Vector3>();
				m_vDist15m[cnt].vShotPosiList = new List<Vector3>();
				m_vDist20m[cnt].vShotPosiList = new List<Vector3>();
				m_vDist25m[cnt].vShotPosiList = new List<Vector3>();
				m_vDist30m[cnt].vShotPosiList = new List<Vector3>();
				
				vCenterPos = m_comHolecupList[cnt].GetComponent<Transform>().position;
				
				fRadius = 2.0f;
				// j runs 0, 10, …, 350, giving 36 probes per ring. A ring that never touches the
				// green stays empty.
				for ( j = 0 ; j < 360 ; j += 10 )
				{
					vRadiusPosi.x = vCenterPos.x + fRadius * Mathf.Cos( 1.0f * 0.01745329251994329500f * j );
					vRadiusPosi.y = vCenterPos.y + 100.0f;
					vRadiusPosi.z = vCenterPos.z + fRadius * Mathf.Sin( 1.0f * 0.01745329251994329500f * j );
					if ( Physics.Raycast(vRadiusPosi, Vector3.down, out comHit, Mathf.Infinity, byMask) )
					{
						if ( comHit.collider.tag == "Green" )
						{
							m_vDist2m[cnt].vShotPosiList.Add(comHit.point);
						}
					}
				}
				
				fRadius = 4.0f;
				for ( j = 0 ; j < 360 ; j += 10 )
				{
					vRadiusPosi.x = vCenterPos.x + fRadius * Mathf.Cos( 1.0f * 0.01745329251994329500f * j );
					vRadiusPosi.y = vCenterPos.y + 100.0f;
					vRadiusPosi.z = vCenterPos.z + fRadius * Mathf.Sin( 1.0f * 0.01745329251994329500f * j );
					if ( Physics.Raycast(vRadiusPosi, Vector3.down, out comHit, Mathf.Infinity, byMask) )
					{
						if ( comHit.collider.tag == "Green" )
						{
							m_vDist4m[cnt].vShotPosiList.Add(comHit.point);
						}
					}
				}
				
				fRadius = 6.0f;
				for ( j = 0 ; j < 360 ; j += 10 )
				{
					vRadiusPosi.x = vCenterPos.x + fRadius * Mathf.Cos( 1.0f * 0.01745329251994329500f * j );
					vRadiusPosi.y = vCenterPos.y + 100.0f;
					vRadiusPosi.z = vCenterPos.z + fRadius * Mathf.Sin( 1.0f * 0.01745329251994329500f * j );
					if ( Physics.Raycast(vRadiusPosi, Vector3.down, out comHit, Mathf.Infinity, byMask) )
					{
						if ( comHit.collider.tag == "Green" )
						{
							m_vDist6m[cnt].vShotPosiList.Add(comHit.point);
						}
					}
				}
				
				fRadius = 8.0f;
				for ( j = 0 ; j < 360 ; j += 10 )
				{
					vRadiusPosi.x = vCenterPos.x + fRadius * Mathf.Cos( 1.0f * 0.01745329251994329500f * j );
					vRadiusPosi.y = vCenterPos.y + 100.0f;
					vRadiusPosi.z = vCenterPos.z + fRadius * Mathf.Sin( 1.0f * 0.01745329251994329500f * j );
					if ( Physics.Raycast(vRadiusPosi, Vector3.down, out comHit, Mathf.Infinity, byMask) )
					{
						if ( comHit.collider.tag == "Green" )
						{
							m_vDist8m[cnt].vShotPosiList.Add(comHit.point);
						}
					}
				}
				
				
				fRadius = 10.0f;
				for ( j = 0 ; j < 360 ; j += 10 )
				{
					vRadiusPosi.x = vCenterPos.x + fRadius * Mathf.Cos( 1.0f * 0.01745329251994329500f * j );
					vRadiusPosi.y = vCenterPos.y + 100.0f;
					vRadiusPosi.z = vCenterPos.z + fRadius * Mathf.Sin( 1.0f * 0.01745329251994329500f * j );
					if ( Physics.Raycast(vRadiusPosi, Vector3.down, out comHit, Mathf.Infinity, byMask) )
					{
						if ( comHit.collider.tag == "Green" )
						{
							m_vDist10m[cnt].vShotPosiList.Add(comHit.point);
						}
					}
				}
				
				
				fRadius = 15.0f;
				for ( j = 0 ; j < 360 ; j += 10 )
				{
					vRadiusPosi.x = vCenterPos.x + fRadius * Mathf.Cos( 1.0f * 0.01745329251994329500f * j );
					vRadiusPosi.y = vCenterPos.y + 100.0f;
					vRadiusPosi.z = vCenterPos.z + fRadius * Mathf.Sin( 1.0f * 0.01745329251994329500f * j );
					if ( Physics.Raycast(vRadiusPosi, Vector3.down, out comHit, Mathf.Infinity, byMask) )
					{
						if ( comHit.collider.tag == "Green" )
						{
							m_vDist15m[cnt].vShotPosiList.Add(comHit.point);
						}
					}
				}
				
				fRadius = 20.0f;
				for ( j = 0 ; j < 360 ; j += 10 )
				{
					vRadiusPosi.x = vCenterPos.x + fRadius * Mathf.Cos( 1.0f * 0.01745329251994329500f * j );
					vRadiusPosi.y = vCenterPos.y + 100.0f;
					vRadiusPosi.z = vCenterPos.z + fRadius * Mathf.Sin( 1.0f * 0.01745329251994329500f * j );
					if ( Physics.Raycast(vRadiusPosi, Vector3.down, out comHit, Mathf.Infinity, byMask) )
					{
						if ( comHit.collider.tag == "Green" )
						{
							m_vDist20m[cnt].vShotPosiList.Add(comHit.point);
						}
					}
				}
				
				fRadius = 25.0f;
				for ( j = 0 ; j < 360 ; j += 10 )
				{
					vRadiusPosi.x = vCenterPos.x + fRadius * Mathf.Cos( 1.0f * 0.01745329251994329500f * j );
					vRadiusPosi.y = vCenterPos.y + 100.0f;
					vRadiusPosi.z = vCenterPos.z + fRadius * Mathf.Sin( 1.0f * 0.01745329251994329500f * j );
					if ( Physics.Raycast(vRadiusPosi, Vector3.down, out comHit, Mathf.Infinity, byMask) )
					{
						if ( comHit.collider.tag == "Green" )
						{
							m_vDist25m[cnt].vShotPosiList.Add(comHit.point);
						}
					}
				}
				
				fRadius = 30.0f;
				for ( j = 0 ; j < 360 ; j += 10 )
				{
					vRadiusPosi.x = vCenterPos.x + fRadius * Mathf.Cos( 1.0f * 0.01745329251994329500f * j );
					vRadiusPosi.y = vCenterPos.y + 100.0f;
					vRadiusPosi.z = vCenterPos.z + fRadius * Mathf.Sin( 1.0f * 0.01745329251994329500f * j );
					if ( Physics.Raycast(vRadiusPosi, Vector3.down, out comHit, Mathf.Infinity, byMask) )
					{
						if ( comHit.collider.tag == "Green" )
						{
							m_vDist30m[cnt].vShotPosiList.Add(comHit.point);
						}
					}
				}
				
				++cnt;
			}
		}
		
		/// <summary>
		/// Same computation as the bunker table's version, with the same fallbacks to
		/// m_HoleCupHeight for a missing filter, a missing mesh or an empty mesh.
		/// </summary>
		public float GetHolecupTopPosiValue(MeshFilter meshFilter)
		{
			if ( meshFilter == null )
				return m_comGameProc.GetComPointer().GetConstants_Pointer().m_HoleCupHeight;
			
			if ( meshFilter.mesh == null )
				return m_comGameProc.GetComPointer().GetConstants_Pointer().m_HoleCupHeight;
			
			if ( meshFilter.mesh.vertexCount == 0 )
				return m_comGameProc.GetComPointer().GetConstants_Pointer().m_HoleCupHeight;
			
			int i;
            float fMax = 0.0f;
            float fMin = 0.0f;
            Vector3[] vVertices = meshFilter.mesh.vertices;
            fMax = vVertices[0].z;
            fMin = vVertices[0].z;
            for ( i = 1 ; i < meshFilter.mesh.vertexCount ; ++i )
            {
            	if ( vVertices[i].z > fMax )
            		fMax = vVertices[i].z;
            }
            
            return fMax - fMin;
		}
		
		/// <summary>
		/// Same random draw as the bunker version, with the green radii. bunkerPosiCnt holds the
		/// green point count here. A distance that matches no radius returns false and leaves the
		/// ref outputs as the caller passed them.
		/// </summary>
		public bool GetShotPosi(float fTargetDist, ref Vector3 vShotPosi, ref GameObject comHolecup, ref Vector3 vHolecupTopPosi, ref byte nSelectHolecupIdx)
		{
			bool bRet = false;
			short holecupCnt;
			short bunkerPosiCnt;
			short idxHolecup;
			short idx;
			
			if ( fTargetDist == 2.0f )
			{
				holecupCnt = (short)m_vDist2m.Count;
				while ( true )
				{
					idxHolecup = (short)Random.Range(0, holecupCnt);
					bunkerPosiCnt = (short)m_vDist2m[idxHolecup].vShotPosiList.Count;
					if ( bunkerPosiCnt > 0 )
					{
						idx = (short)Random.Range(0, bunkerPosiCnt);
						vShotPosi = m_vDist2m[idxHolecup].vShotPosiList[idx];
						comHolecup = m_comHolecupList[idxHolecup];
						vHolecupTopPosi = m_vHolecupTopPosi[idxHolecup];
						nSelectHolecupIdx = (byte)idxHolecup;
						bRet = true;
						break;
					}
				}
			}
			else if ( fTargetDist == 4.0f )
			{
				holecupCnt = (short)m_vDist4m.Count;
				while ( true )
				{
					idxHolecup = (short)Random.Range(0, holecupCnt);
					bunkerPosiCnt = (short)m_vDist4m[idxHolecup].vShotPosiList.Count;
					if ( bunkerPosiCnt > 0 )
					{
						idx = (short)Random.Range(0, bunkerPosiCnt);
						vShotPosi = m_vDist4m[idxHolecup].vShotPosiList[idx];
						comHolecup = m_comHolecupList[idxHolecup];
						vHolecupTopPosi = m_vHolecupTopPosi[idxHolecup];
						nSelectHolecupIdx = (byte)idxHolecup;
						bRet = true;
						break;
					}
				}
			}
			else if ( fTargetDist == 6.0f )
			{
				holecupCnt = (short)m_vDist6m.Count;
				while ( true )
				{
					idxHolecup = (short)Random.Range(0, holecupCnt);
					bunkerPosiCnt = (short)m_vDist6m[idxHolecup].vShotPosiList.Count;
					if ( bunkerPosiCnt > 0 )
					{
						idx = (short)Random.Range(0, bunkerPosiCnt);
						vShotPosi = m_vDist6m[idxHolecup].vShotPosiList[idx];
						comHolecup = m_comHolecupList[idxHolecup];
						vHolecupTopPosi = m_vHolecupTopPosi[idxHolecup];
						nSelectHolecupIdx = (byte)idxHolecup;
						bRet = true;
						break;
					}
				}
			}
			else if ( fTargetDist == 8.0f )
			{
				holecupCnt = (short)m_vDist8m.Count;
				while ( true )
				{
					idxHolecup = (short)Random.Range(0, holecupCnt);
					bunkerPosiCnt = (short)m_vDist8m[idxHolecup].vShotPosiList.Count;
					if ( bunkerPosiCnt > 0 )
					{
						idx = (short)Random.Range(0, bunkerPosiCnt);
						vShotPosi = m_vDist8m[idxHolecup].vShotPosiList[idx];
						comHolecup = m_comHolecupList[idxHolecup];
						vHolecupTopPosi = m_vHolecupTopPosi[idxHolecup];
						nSelectHolecupIdx = (byte)idxHolecup;
						bRet = true;
						break;
					}
				}
			}
			else if ( fTargetDist == 10.0f )
			{
				holecupCnt = (short)m_vDist10m.Count;
				while ( true )
				{
					idxHolecup = (short)Random.Range(0, holecupCnt);
					bunkerPosiCnt = (short)m_vDist10m[idxHolecup].vShotPosiList.Count;
					if ( bunkerPosiCnt > 0 )
					{
						idx = (short)Random.Range(0, bunkerPosiCnt);
						vShotPosi = m_vDist10m[idxHolecup].vShotPosiList[idx];
						comHolecup = m_comHolecupList[idxHolecup];
						vHolecupTopPosi = m_vHolecupTopPosi[idxHolecup];
						nSelectHolecupIdx = (byte)idxHolecup;
						bRet = true;
						break;
					}
				}
			}
			else if ( fTargetDist == 15.0f )
			{
				holecupCnt = (short)m_vDist15m.Count;
				while ( true )
				{
					idxHolecup = (short)Random.Range(0, holecupCnt);
					bunkerPosiCnt = (short)m_vDist15m[idxHolecup].vShotPosiList.Count;
					if ( bunkerPosiCnt > 0 )
					{
						idx = (short)Random.Range(0, bunkerPosiCnt);
						vShotPosi = m_vDist15m[idxHolecup].vShotPosiList[idx];
						comHolecup = m_comHolecupList[idxHolecup];
						vHolecupTopPosi = m_vHolecupTopPosi[idxHolecup];
						nSelectHolecupIdx = (byte)idxHolecup;
						bRet = true;
						break;
					}
				}
			}
			else if ( fTargetDist == 20.0f )
			{
				holecupCnt = (short)m_vDist20m.Count;
				while ( true )
				{
					idxHolecup = (short)Random.Range(0, holecupCnt);
					bunkerPosiCnt = (short)m_vDist20m[idxHolecup].vShotPosiList.Count;
					if ( bunkerPosiCnt > 0 )
					{
						idx = (short)Random.Range(0, bunkerPosiCnt);
						vShotPosi = m_vDist20m[idxHolecup].vShotPosiList[idx];
						comHolecup = m_comHolecupList[idxHolecup];
						vHolecupTopPosi = m_vHolecupTopPosi[idxHolecup];
						nSelectHolecupIdx = (byte)idxHolecup;
						bRet = true;
						break;
					}
				}
			}
			else if ( fTargetDist == 25.0f )
			{
				holecupCnt = (short)m_vDist25m.Count;
				while ( true )
				{
					idxHolecup = (short)Random.Range(0, holecupCnt);
					bunkerPosiCnt = (short)m_vDist25m[idxHolecup].vShotPosiList.Count;
					if ( bunkerPosiCnt > 0 )
					{
						idx = (short)Random.Range(0, bunkerPosiCnt);
						vShotPosi = m_vDist25m[idxHolecup].vShotPosiList[idx];
						comHolecup = m_comHolecupList[idxHolecup];
						vHolecupTopPosi = m_vHolecupTopPosi[idxHolecup];
						nSelectHolecupIdx = (byte)idxHolecup;
						bRet = true;
						break;
					}
				}
			}
			else if ( fTargetDist == 30.0f )
			{
				holecupCnt = (short)m_vDist30m.Count;
				while ( true )
				{
					idxHolecup = (short)Random.Range(0, holecupCnt);
					bunkerPosiCnt = (short)m_vDist30m[idxHolecup].vShotPosiList.Count;
					if ( bunkerPosiCnt > 0 )
					{
						idx = (short)Random.Range(0, bunkerPosiCnt);
						vShotPosi = m_vDist30m[idxHolecup].vShotPosiList[idx];
						comHolecup = m_comHolecupList[idxHolecup];
						vHolecupTopPosi = m_vHolecupTopPosi[idxHolecup];
						nSelectHolecupIdx = (byte)idxHolecup;
						bRet = true;
						break;
					}
				}
			}
			
			return bRet;
		}
	}
}
