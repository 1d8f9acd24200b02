/*
 * Drives one golf ball through a shot and the play flow around it, as a state machine on
 * m_PlayStatus that ProcessBall steps from Update. ShotProcess adjusts the launch values by lie,
 * player grade and putting level. It then either gives them to GolfBall_CarryEngine for a flight
 * or, on green or apron, sets the Rigidbody velocity directly. A flight ends at a forward raycast
 * hit, rolling ends at a per-surface stop speed, and a mode-specific StopBallMove routine records
 * the result and picks the next state. Init must run first, because Update and FixedUpdate return
 * while m_comGameProc is null.
 */
using UnityEngine;
using System.Collections.Generic;
using com.kleberswf.lib.core;

/// <summary>
/// 골프볼 객체를 관리한다.
/// </summary>
public class Ball_Mana : MonoBehaviour {

	/// <summary>
	/// Every other manager is reached through GetComPointer() on this object. Update and
	/// FixedUpdate return at once while it is null, so nothing moves until Init has found the
	/// GameProcess object.
	/// </summary>
	[HideInInspector] public GameProcess		m_comGameProc = null;		// 컨트롤러에 대한 포인터

	/// <summary>
	/// Created with new in Init rather than taken from a GameObject. It computes the airborne part
	/// of a full shot. BegineCarryBall starts it, ProcessBall polls IsBallMove and FrameMove each
	/// frame, MoveCarryBall reads its position, speed and spin, and StopBallMove halts it when the
	/// ball stops or leaves play.
	/// </summary>
	[HideInInspector] private GolfBall_CarryEngine m_comCarryEngine	= null;

	/// <summary>
	/// The renderer and sphere collider come from the GameObject named "Ball", while the transform,
	/// trail and Rigidbody come from the object this component sits on. The renderer is hidden when
	/// the ball enters water or hits a dart target, and shown again in the result and next-player
	/// states. The collider is switched off only while a rescue raycast is cast from above the
	/// ball.
	/// </summary>
	[HideInInspector] private Renderer		m_comBallRenderer		= null;
	[HideInInspector] private Transform		m_comBallTransform		= null;
	private SphereCollider					m_comBallSphereCollider	= null;
	[HideInInspector] public TrailRenderer	m_comTrailRender		= null;
	[HideInInspector] public Rigidbody		m_comBallRigidbody		= null;

	/// <summary>
	/// Ball position when ShotProcess accepts a shot. MoveCarryBall measures carry as the
	/// horizontal distance from here, with the current point lowered to this height.
	/// </summary>
	[HideInInspector] public Vector3	m_StartBallPosi;						// 골프볼의 시작방향
	/// <summary>
	/// Position at the end of the previous MoveCarryBall or MoveRunBall frame. m_BallDir and the
	/// water-entry test take their direction from it, and each of those methods overwrites it as
	/// its last step.
	/// </summary>
	[HideInInspector] public Vector3	m_BeforeBallPosi;						// 골프볼의 이전 위치 저장
	/// <summary>
	/// Latest ball position, copied from the carry engine or the Rigidbody. Stop routines pass it
	/// to SetupBall, and water handling records it as the entry point.
	/// </summary>
	[HideInInspector] public Vector3	m_CurrentBallPosi;						// 골프볼의 현재 위치 저장
	/// <summary>
	/// Point where the run phase starts: the first forward-ray hit of a flight, or the start point
	/// for a putt. MoveRunBall measures run distance from here, at this height.
	/// </summary>
	[HideInInspector] public Vector3	m_BouncePosi;							// 골프볼의 바운스 지점
	/// <summary>
	/// Normalized motion between the previous and current frame positions. A forward ray along it
	/// detects the landing during a flight. Normalize returns the zero vector when the two
	/// positions match.
	/// </summary>
	[HideInInspector] public Vector3	m_BallDir;								// 골프볼의 방향

	/// <summary>
	/// Carry, run and total are zeroed in Init and ShotProcess. Total equals carry during the
	/// flight and carry plus run while rolling, and the stop routines pass it to the user object's
	/// StopBall.
	/// </summary>
	[HideInInspector] private float		m_CarryDist;							// 골프볼의 캐리비거리
	[HideInInspector] private float		m_RunDist;								// 골프볼의 런비거리
	[HideInInspector] private float		m_TotDist;								// 골프볼의 전체비거리

	//골프볼 물리엔진 설정
	
	public float		m_fBallRadius			= 0.020575f;				// 볼의 지라름
	public float		m_fPuttingStartDrag		= 0.25f;
	/// <summary>
	/// These hold their inspector values only until the first putt, because ShotProcess overwrites
	/// both for every putt from the ball speed and green speed. MoveRunBall waits
	/// m_fPuttingRunDragAddTime seconds after the putt, then multiplies the drag by
	/// m_fPuttingRunDragWeight on each frame the ball touches green or apron.
	/// </summary>
	public float		m_fPuttingRunDragAddTime= 2f;
	public float		m_fPuttingRunDragWeight	= 1.01f;

	/// <summary>
	/// Shared delay clock. A state that ends after a pause stores Time.time here and the pause
	/// length in m_fMultiPurposeCheckTime, and a later state moves on once Time.time minus this
	/// reaches that length. During the run phase the same clock times the start of extra drag, and
	/// END_HOLECUP compares against a fixed 3 s instead.
	/// </summary>
	private float		m_fMultiPurposeTimer = 0f;							// 다목적 타이머 0: 사용안함
	private float		m_fMultiPurposeCheckTime = 0f;						// 다목적 체크 시간

	/// <summary>
	/// Current state, read by ProcessBall each frame. Init resets it directly; otherwise it changes
	/// through SetPlayStatus, which other objects also call. The many states with empty cases wait
	/// for such a call.
	/// </summary>
	PLAY_STATUS			m_PlayStatus = PLAY_STATUS.PSTATUS_NULL;			// 현재 Play 상태
	/// <summary>
	/// Record of the current shot. SetShotInfo refills it before each shot and StartShot hands a
	/// copy to the user object. The first landing adds the landing angle, and the stop routines add
	/// the off-pin distance.
	/// </summary>
	SHOTINFO			m_ShotInfo;											// 샷 정보

	/// <summary>
	/// True only for shots started on green or apron. While the ball is off the ground it keeps
	/// m_nRollingCnt at 3, and in MoveRunBall it selects the putting drag growth.
	/// </summary>
	[HideInInspector] private bool		m_bPutting = false;					// 1:퍼팅  0:기타 Club
	/// <summary>
	/// Optional marker shown over the hole while the ball is within 50 horizontal units of it.
	/// Every use checks it for null.
	/// </summary>
	public GameObject	m_comHolecupPosiParticle	= null;
	/// <summary>
	/// Cleared in ShotProcess and set when the hole-in sound plays. The sound therefore plays once
	/// per shot, even though the cup check runs on every frame the ball touches the cup.
	/// </summary>
	private bool		m_bOutputHoleInSound		= false;

	/// <summary>
	/// Ball position at the end of the last FixedUpdate, also reset when a shot starts. It gives
	/// the motion direction for the dart-zone ray, the water entry direction and the slope check in
	/// MoveRunBall.
	/// </summary>
	private Vector3		m_FixedUpdate_BeforeBallPosi;						// FixedUpdate 에서의 볼의 이전 위치
	private Vector3		m_FixedUpdate_BallDir;
	/// <summary>
	/// Last accepted rolling direction, seeded with the flattened shot direction. MoveRunBall
	/// compares the y of each new direction with this to detect a sudden upward kink.
	/// </summary>
	private Vector3		m_FixedOldBallDir;									// 이전 이동 방향
	/// <summary>
	/// Number of frames the ball has spent within 1.5 radii of the ground in the current contact.
	/// Full shots start at 0. Putting shots start at 3 and are reset to 3, so for them the slope
	/// check needs no contact frames first.
	/// </summary>
	private short		m_nRollingCnt;										// 구르고 있는 횟수
	/// <summary>
	/// Time.time when a putt was struck. For the first 0.1 s after it, FixedUpdate holds a putter
	/// ball down onto green or apron.
	/// </summary>
	private float		m_fPuttingBadBounceCheckStartTime;					// 퍼팅시 튀는 볼 체크 시작 시간

	/// <summary>
	/// States stepped by ProcessBall. Only some of them have work there. The rest, including the
	/// NETPLAY and DR states, have empty cases, and the ball stays in them until another caller
	/// uses SetPlayStatus.
	/// </summary>
	public enum PLAY_STATUS {
		PSTATUS_NULL=0,
		PSTATUS_BEFORE_PLAYGAME,
		PSTATUS_READY,
		PSTATUS_SHOT,
		PSTATUS_CARRY_BALL,
		PSTATUS_RUN_BALL,
		PSTATUS_READY_STOP_BALL,
		PSTATUS_STOP_BALL,
		PSTATUS_SHOW_SHOT_RESULT,
		PSTATUS_SHOW_TROPHY_AWARD_BEFORE,
		PSTATUS_SHOW_TROPHY_AWARD,
		PSTATUS_SHOW_TROPHY_AWARD_FINISH,
		PSTATUS_NETPLAY_SHOT,
		PSTATUS_NETPLAY_CARRY_BALL,
		PSTATUS_NETPLAY_RUN_BALL,
		PSTATUS_NETPLAY_STOP_BALL,
		PSTATUS_REFRESH_PLAYER,
		PSTATUS_NEXT_PLAYER,
		PSTATUS_DR_NEXT_PLAYER,
		PSTATUS_DR_NEXT_POSITION,
		PSTATUS_DR_MOVE_NEXT_POSITION,
		PSTATUS_NEXT_POSITION,
		PSTATUS_MOVE_NEXT_POSITION,
		PSTATUS_READY_SHOW_HOLECUP,
		PSTATUS_SHOW_HOLECUP,
		PSTATUS_END_HOLECUP,
		PSTATUS_WAIT_ALL_OPPONENT_PLAYER_HOLEOUT,
		PSTATUS_BALL_PICKUP,
		PSTATUS_BEFORE_HOLE,
		PSTATUS_NEXT_HOLE,
		PSTATUS_NEXT_HOLE_SHOW_SCORECARD,
		PSTATUS_END_HOLE,
		PSTATUS_EMPTY_BALLITEM,
		PSTATUS_FINISH_STROKEGAME,
	}

	/// 샷관련 정보
	public struct SHOTINFO {
		/// <summary>
		/// A plain value type, so GetShotInfo and StartShot hand out copies and changes to a copy
		/// do not reach m_ShotInfo. SetShotInfo fills club, speed, side angle, launch angle and
		/// spins, and zeroes most other fields through InitShotInfo.
		/// </summary>
		public GolfClub._CLUB_KIND		nClubType;				// 선택 Club Type
		
		public float	fBallSpeed;								// 볼 스피드
		public float	fClubSpeed;								// 볼 헤드 스피드
		public float	fClubAngle;								// 볼 헤드 각도
		/// <summary>
		/// Holds the side angle passed to SetShotInfo.
		/// </summary>
		public float	fBallAngle;								// 볼 각도
		
		public float	fLaunchAngle;							// 발사각
		public float	fClubPathAngle;							// Club Path Angle
		public GolfParameter.BALLPATH	nBallPath;						// 볼의 방향
		public float	fBackSpin;								// Back Spin
		public float	fSideSpin;								// Side Spin
		public float	fRifleSpin;								// 볼이 수직으로 굴러가는 회전 값이 높을수록 비거리가 길어진다
		public GolfParameter.HITPOINT	nHitPoint;						// Hit Point
		public float	fTempo;									// 비치볼 템포 속도값
		public float	fBallPath;								// 볼 Path Angle
		public GolfParameter.HEADFACE	nClubFace;						// Club Face Angle

		public int		nBackPath;								// 백핏 / 오핏 검사 ( 외부에서 읽어서 사용하지 않지만 확인의 편의를 위해서 보관함 )
		public float	fDist;									// 비치볼에 치는 포인트의 길이 ( 외부에서 읽어서 사용하지 않지만 확인의 편의를 위해서 보관함 )
		public float	fOriginalDist;
		public float	fOriginalLaunchAngle;
		public float	fOriginalBallAngle;

		public float	fCT_BallSpeed;							// CT 볼스피드 값
		public float	fCT_LaunchAngle;						// CT 발사각 값

		public float	fShowScreenBallAngle;					// 화면에 표시하는 볼 각도
		public float	fOriginalBallSpeed;						// 라이에 따라 조정된 볼 스피드
		public Vector3	vShotDirection;							// 샷한 방향

		/// <summary>
		/// The stop routines write this from ComputeOffpinDist, and the first landing writes
		/// fLandingAngle from ComputeLandingAngle. InitShotInfo leaves both as they were.
		/// </summary>
		public float	fOffpinDist;							// 오핀거리
		public float	fLandingAngle;							// 랜딩앵글
	} ;


	/// 초기화
	public void Init()
	{
		// GameObject.Find looks objects up by name, so scene objects named "GameProcess" and
		// "Ball" must exist. If one is missing, GetComponent is called on null and Init throws
		// before the rest is set up.
		m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();

		// Each call to Init replaces any earlier carry engine with a fresh one.
		m_comCarryEngine = new GolfBall_CarryEngine();
		m_comCarryEngine.Init();

		m_comBallRenderer		= GameObject.Find("Ball").GetComponent<Renderer>();
		m_comBallSphereCollider	= GameObject.Find("Ball").GetComponent<SphereCollider>();
		m_comBallTransform		= GetComponent<Transform>();
		m_comTrailRender		= GetComponent<TrailRenderer>();
		// Unity's transparent queue starts at 3000, so 3010 draws the trail after transparent
		// materials that use the default value.
		m_comTrailRender.material.renderQueue = 3010;
		m_comBallRigidbody		= GetComponent<Rigidbody>();
		// Raises the Rigidbody's default angular velocity cap so that the spin copied from the
		// carry engine at landing is not clamped.
		m_comBallRigidbody.maxAngularVelocity=100000f;
		m_BeforeBallPosi		= new Vector3(0.0f, 0.0f, 0.0f);
		m_CurrentBallPosi		= new Vector3(0.0f, 0.0f, 0.0f);
		m_BouncePosi			= new Vector3(0.0f, 0.0f, 0.0f);
		m_BallDir				= new Vector3(0.0f, 0.0f, 0.0f);

		m_PlayStatus = PLAY_STATUS.PSTATUS_NULL;
		// Diameter scale: 0.020575 × 2 = 0.04115 on each axis.
		m_comBallTransform.localScale = new Vector3(m_fBallRadius*2f, m_fBallRadius*2f, m_fBallRadius*2f);

		m_ShotInfo.vShotDirection = new Vector3(0f, 0f, 0f);

		m_CarryDist = 0f;
		m_RunDist	= 0f;
		m_TotDist	= 0f;
		m_fMultiPurposeTimer = 0f;

		m_fMultiPurposeCheckTime	= 0f;

		// The hole marker starts hidden, and FixedUpdate shows it when the ball comes near the
		// hole.
		if( m_comHolecupPosiParticle )
		{
			m_comHolecupPosiParticle.SetActive(false);
		}
	}// Init()

	// Unity Code
	private void FixedUpdate(){
		// Same guards as Update: no physics-step work before Init has run and before the asset
		// bundles are loaded.
		if( m_comGameProc == null )
		{
			return;
		}
		if( m_comGameProc.IsCompleteLoadAssetsBundle() == false )
		{
			return;
		}

		// Distance to the hole is measured in the horizontal plane by copying the hole's y into
		// the ball position. A ball at (30, 5, 40) with the hole at the origin is exactly 50 away,
		// so the marker shows. SetActive is called only when the state changes, and the marker is
		// placed at the hole raised by m_HoleCupHeight.
		if( m_comHolecupPosiParticle && m_comBallTransform )
		{
			Transform tHolecupPosi = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi();
			Vector3 vHoleInPosi = tHolecupPosi.position;
			Vector3 vBallPosi = m_comBallTransform.position;
			vBallPosi.y = vHoleInPosi.y;
			float fDist = Vector3.Magnitude( vHoleInPosi - vBallPosi );
			if( fDist <= 50f )
			{
				if( m_comHolecupPosiParticle.activeSelf == false )
				{
					m_comHolecupPosiParticle.transform.position = new Vector3( vHoleInPosi.x, vHoleInPosi.y+m_comGameProc.GetComPointer().GetConstants_Pointer().m_HoleCupHeight, vHoleInPosi.z );
					m_comHolecupPosiParticle.SetActive(true);
				}
			}
			else
			{
				if( m_comHolecupPosiParticle.activeSelf == true )
				{
					m_comHolecupPosiParticle.SetActive(false);
				}
			}
		}


		// 펀골프 타겟 찾기 처리
		if( m_PlayStatus == PLAY_STATUS.PSTATUS_CARRY_BALL || 
			m_PlayStatus == PLAY_STATUS.PSTATUS_RUN_BALL )
		{
			// These ball checks run only while the ball is flying or rolling.
			RaycastHit hit;
			// Every raycast in this class uses this mask: all layers except Ball, Flag and Pole.
			// Rays therefore report terrain and targets and pass through the ball, flag and pole.
			int layerMask = 1 << LayerMask.NameToLayer("Ball") 
							| 1 << LayerMask.NameToLayer("Flag")
							| 1 << LayerMask.NameToLayer("Pole");
            layerMask = ~layerMask;

			Vector3	vBallPosi = m_comBallTransform.position;

			// Direction of motion since the last FixedUpdate. If the ball has not moved, Normalize
			// returns the zero vector.
			Vector3	vBallDirection = Vector3.Normalize( vBallPosi - m_FixedUpdate_BeforeBallPosi );

			GolfClub._CLUB_KIND clubType = m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetCurrentSelectClubType();
			// Two putter-only adjustments during the run, both based on the ground directly below
			// the ball.
			if( clubType == GolfClub._CLUB_KIND.PUTTER &&
				m_PlayStatus == PLAY_STATUS.PSTATUS_RUN_BALL )
			{
				if( Physics.Raycast(	m_comBallTransform.position, Vector3.down, out hit, Mathf.Infinity, layerMask) )
				{
					// 퍼팅시에 날리면 잠시동안은 GREEN이나 APRON에 붙어있게끔.. 
					if( (Time.time-m_fPuttingBadBounceCheckStartTime) <= 0.1f )
					{
						// For the first 0.1 s after a putt, the ball is pulled down if it floats
						// more than 1.1 radii above green or apron. With the default radius that
						// limit is about 0.0226, so a ball 0.03 above the surface is set back to
						// 0.020575 above it.
						if( (hit.collider.tag == "Green" || hit.collider.tag == "Apron") )
						{
							if( vBallPosi.y > hit.point.y + (m_comGameProc.GetComPointer().GetBall_Mana_Pointer().m_fBallRadius*1.1f) )
							{
								vBallPosi.y = hit.point.y + m_comGameProc.GetComPointer().GetBall_Mana_Pointer().m_fBallRadius;
								m_comBallRigidbody.position = vBallPosi;
							}
						}
					}
					// 홀컵일대는 중력가속도가 2배가 되도록-_-;;
					else
					{
						// Physics.gravity is global, so doubling it over the cup affects every
						// Rigidbody in the scene. ShotProcess and each StopBallMove routine set it
						// back to -9.81.
						if( hit.collider.tag == "Holecup" )
						{
							Physics.gravity = new Vector3(0f,-19.62f,0f);
						}
						else
						{
							Physics.gravity = new Vector3(0f,-9.81f,0f);
						}
					}
				}
			}

			// Dart-zone play in QuaveVex mode: a 0.1-unit ray ahead of the ball ends the shot when
			// it meets a dart frame or plane.
			if( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX &&
				m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlayMainType() == (short)QuaveVexInfo._Funny_Golf_Play_Type.FGT_DARTZONE )
			{
				if( Physics.Raycast(	vBallPosi, vBallDirection, out hit, 0.1f, layerMask) )
				{
					if( hit.collider.tag == "QuaveVex_DartZone_Frame" ||
						hit.collider.tag == "QuaveVex_DartZone_Plane" )
					{
						// The TargetScore component gives the points. Without it no score or
						// particle is produced, but the shot still ends below.
						TargetScore	scorePlane = hit.collider.gameObject.GetComponent<TargetScore>();
						if( scorePlane )
						{
							m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().StopBallResult_DartZone_Result( (short)scorePlane.GetScore() );
							// Sleep freezes the Rigidbody at once and the renderer is hidden, so
							// the ball disappears into the target.
							m_comBallRigidbody.Sleep();

							if( m_comBallRenderer )
							{
								m_comBallRenderer.enabled = false;
							}

							// 타겟 방향으로 파티클이 출력되도록...
							Vector3	vEffectDirection = -vBallDirection;
							// The particle sits 0.3 units from the hit point, back toward where
							// the ball came from. The direction is made level so the particle does
							// not sink or rise.
							vEffectDirection.y = 0f;
							vEffectDirection = Vector3.Normalize( vEffectDirection );

							// 파티클 출력
							Vector3	vEffectPosi = hit.point + vEffectDirection * 0.3f;
							// Score bands choose the particle. A score of 0 or less gives GOD on
							// the frame and MISS on the plane; 1–10 gives RING, 11–20 SMALLDRING,
							// 21–49 INNER, and 50 or more DOUBLE. A score of 15 therefore shows
							// SMALLDRING.
							if( scorePlane.GetScore() <= 0 )
							{
								if( hit.collider.tag == "QuaveVex_DartZone_Frame" )
								{
									// GOD
									m_comGameProc.GetComPointer().GetQuaveVex_Particle_Pointer().ShowQuaveVex_Particle( (short)QuaveVex_Particle._QUAVEVEX_PARTICLE.FP_Px_DART_GOD, vEffectPosi );
								}
								else
								{
									// MISS
									m_comGameProc.GetComPointer().GetQuaveVex_Particle_Pointer().ShowQuaveVex_Particle( (short)QuaveVex_Particle._QUAVEVEX_PARTICLE.FP_Px_DART_MISS, vEffectPosi );
								}
							}
							else if( scorePlane.GetScore() <= 10 )
							{
								m_comGameProc.GetComPointer().GetQuaveVex_Particle_Pointer().ShowQuaveVex_Particle( (short)QuaveVex_Particle._QUAVEVEX_PARTICLE.FP_Px_DART_RING, vEffectPosi );
							}
							else if( scorePlane.GetScore() <= 20 )
							{
								m_comGameProc.GetComPointer().GetQuaveVex_Particle_Pointer().ShowQuaveVex_Particle( (short)QuaveVex_Particle._QUAVEVEX_PARTICLE.FP_Px_DART_SMALLDRING, vEffectPosi );
							}
							else if( scorePlane.GetScore() < 50 )
							{
								m_comGameProc.GetComPointer().GetQuaveVex_Particle_Pointer().ShowQuaveVex_Particle( (short)QuaveVex_Particle._QUAVEVEX_PARTICLE.FP_Px_DART_INNER, vEffectPosi );
							}
							else	// 50 = Double Bullseye
							{
								m_comGameProc.GetComPointer().GetQuaveVex_Particle_Pointer().ShowQuaveVex_Particle( (short)QuaveVex_Particle._QUAVEVEX_PARTICLE.FP_Px_DART_DOUBLE, vEffectPosi );
							}

						}

						// The shot ends where the last carry or run frame left m_CurrentBallPosi,
						// not at the hit point. The state jumps straight to STOP_BALL without the
						// READY_STOP_BALL pause.
						m_comCarryEngine.StopBallMove();
						SetupBall( m_CurrentBallPosi );
						m_fMultiPurposeTimer = Time.time;
						m_fMultiPurposeCheckTime = 1.0f;
						SetPlayStatus( PLAY_STATUS.PSTATUS_STOP_BALL );
					}
				}
			}

		}

		// 볼의 이전 좌표 구함
		m_FixedUpdate_BeforeBallPosi = m_comBallTransform.position;
	}// FixedUpdate()


	// Unity Code
	private void Update()
	{
		if( m_comGameProc == null )
		{
			return;
		}
		if( m_comGameProc.IsCompleteLoadAssetsBundle() == false )
		{
			return;
		}

		// Ball flight and state changes run once per rendered frame, not once per physics step.
		ProcessBall();

	}// Update()


	/// <summary>
	/// Reads the transform, so during a flight this is the carry engine's last position and while
	/// rolling it is the Rigidbody's.
	/// </summary>
	public Vector3 GetBallPosi()
	{
		return m_comBallTransform.position;
	}// GetBallPosi()


	/// Play Status Set
	public void SetPlayStatus(PLAY_STATUS oStatus)
	{
		// The transition is not checked: any state is taken, and the next ProcessBall acts on it.
		// Timers are not touched, so callers that need a delay set m_fMultiPurposeTimer
		// themselves.
		m_PlayStatus = oStatus;
	}// SetPlayStatus()

	/// Play Status Get
	public PLAY_STATUS GetPlayStatus()
	{
		return m_PlayStatus;
	}// GetPlayStatus()

	/// 다목적 강제 초기화
	public void InitPlayStatusMultiPurposeTimer()
	{
		// Restarts the delay clock and keeps the current wait length.
		m_fMultiPurposeTimer = Time.time;
	}// InitPlayStatusMultiPurposeTimer()
	

	/// 볼의 동작을 관리한다.
	private void ProcessBall()
	{

		bool		bRet = false;
		// The carry engine is advanced by the frame time because the flight runs from Update;
		// rolling is left to Unity physics.
		float		fDelta = Time.deltaTime;
		switch( m_PlayStatus )
		{
		case PLAY_STATUS.PSTATUS_NULL:
			// Putting the body to sleep on every frame keeps the idle ball from drifting before a
			// shot.
			m_comBallRigidbody.Sleep();
			break;
		case PLAY_STATUS.PSTATUS_BEFORE_PLAYGAME:
			
			break;
		case PLAY_STATUS.PSTATUS_READY:
			m_comBallRigidbody.Sleep();
			break;
		case PLAY_STATUS.PSTATUS_SHOT:
			// ShotProcess sets this state for full shots. StartShot stores the pre-shot player
			// data and plays the strike sound before the flight begins. Putts call StartShot
			// inside ShotProcess and go directly to RUN_BALL.
			StartShot();
			SetPlayStatus( PLAY_STATUS.PSTATUS_CARRY_BALL );
			break;
		case PLAY_STATUS.PSTATUS_CARRY_BALL:
			// While the engine reports no movement, the state just waits. FrameMove returning
			// false ends the flight. A forward-ray hit in MoveCarryBall can end it earlier by
			// switching to RUN_BALL itself.
			if( m_comCarryEngine.IsBallMove() )
			{
				// FrameMove receives the frame time and returns whether the flight continues; only
				// then does MoveCarryBall copy the new state onto the ball.
				bRet = m_comCarryEngine.FrameMove(fDelta);
				if( bRet )
				{
					MoveCarryBall();
				}
				else
				{
					SetPlayStatus( PLAY_STATUS.PSTATUS_RUN_BALL );
				}
			}
			break;
		case PLAY_STATUS.PSTATUS_RUN_BALL:
			MoveRunBall();
			break;
		case PLAY_STATUS.PSTATUS_READY_STOP_BALL:
			// Stop detection sets a 1 s wait before the result is processed.
			if( Time.time - m_fMultiPurposeTimer >= m_fMultiPurposeCheckTime )
			{
				SetPlayStatus( PLAY_STATUS.PSTATUS_STOP_BALL );
			}
			break;
		case PLAY_STATUS.PSTATUS_STOP_BALL:
			// From here the current player may take a mulligan; StartShot withdraws the option
			// from the previous shooter on the next shot. Each mode's stop routine ends by
			// switching to SHOW_SHOT_RESULT, so this case runs once per shot.
			m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerPossibleMulligan(true);
			if( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_TEST_PUTTING )
			{
				StopBallMove_TestPutting();
			}
			else if( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX )
			{
				StopBallMove_QuaveVex();
			}
			else if( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE )
			{
				StopBallMove_DrivingRange();
			}
			else
			{
				StopBallMove();
			}
			break;
		case PLAY_STATUS.PSTATUS_SHOW_SHOT_RESULT:
			// After the result delay the ball is shown again and play moves on. QuaveVex refreshes
			// the player, stroke play checks trophies first, and other modes go to the next
			// player.
			if( Time.time - m_fMultiPurposeTimer >= m_fMultiPurposeCheckTime )
			{
				if( m_comBallRenderer )
				{
					m_comBallRenderer.enabled = true;
				}

				if( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX )
				{
					SetPlayStatus( PLAY_STATUS.PSTATUS_REFRESH_PLAYER );
				}
				else if( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE )
				{
					SetPlayStatus( PLAY_STATUS.PSTATUS_SHOW_TROPHY_AWARD_BEFORE );
				}
				else
				{
					SetPlayStatus( PLAY_STATUS.PSTATUS_NEXT_PLAYER );
				}
			}
			break;
		case PLAY_STATUS.PSTATUS_SHOW_TROPHY_AWARD_BEFORE :
			// ShowTrophyWindowBefore picks SHOW_TROPHY_AWARD when a popup is open and
			// SHOW_TROPHY_AWARD_FINISH otherwise. SHOW_TROPHY_AWARD waits until
			// ShowTrophyWindowFinishBefore is called.
			ShowTrophyWindowBefore();
			break;
		case PLAY_STATUS.PSTATUS_SHOW_TROPHY_AWARD:
			break;
		case PLAY_STATUS.PSTATUS_SHOW_TROPHY_AWARD_FINISH:
			SetPlayStatus( PLAY_STATUS.PSTATUS_NEXT_PLAYER );
			break;
		case PLAY_STATUS.PSTATUS_NETPLAY_SHOT:
			break;
		case PLAY_STATUS.PSTATUS_NETPLAY_CARRY_BALL:
			break;
		case PLAY_STATUS.PSTATUS_NETPLAY_RUN_BALL:
			break;
		case PLAY_STATUS.PSTATUS_NETPLAY_STOP_BALL:
			break;
		case PLAY_STATUS.PSTATUS_REFRESH_PLAYER:
			// The flag pole collider enabled for the shot is switched off again. When
			// RefreshPlayer returns false the hole is over: the UI is cleared, the scorecard is
			// shown, and NEXT_HOLE follows after 5 s.
			if( m_comBallRenderer )
			{
				m_comBallRenderer.enabled = true;
			}
			m_comGameProc.GetComPointer().GetFlag_Pointer().EnableFlagPoleMeshCollider(false);
			// RefreshPlayer decides whether anyone still plays this hole, and its false branch is
			// the end of the hole.
			bool	bRetRefreshPlayer = m_comGameProc.RefreshPlayer();
			if( bRetRefreshPlayer )
			{
				// Without ball items the state parks in EMPTY_BALLITEM, which does nothing here;
				// the OK callback of the message box calls ProcessExitGame.
				if ( CheckBallItem() )
				{
					SetPlayStatus(PLAY_STATUS.PSTATUS_READY);
				}
				else
				{
					SetPlayStatus(PLAY_STATUS.PSTATUS_EMPTY_BALLITEM);
				}
			}
			else
			{
				m_comGameProc.GetComPointer().GetGolfCamera_Pointer().SetCameraKind( GolfCamera.CAMERA_KIND.CAM_NULL, GolfClub._CLUB_KIND.WOOD1 );
				m_comGameProc.EndHole();
				m_fMultiPurposeTimer = Time.time;
				m_fMultiPurposeCheckTime = 5f;
				m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowGroundUI( false, GolfParameter._TerrainPosi.TP_FAIRWAY );
				m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowBallStopUI( false, string.Empty );
				m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowForResultUI( false, ScoreCard.SCORE_RESULT.SR_PAR );
				m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowHoleOutResult( false, ScoreCard.SCORE_RESULT.SR_PAR );
				m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowReadyUI(false);
				m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowPlayUI(false);
				m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowScoreCardUI(true);
				SetPlayStatus(PLAY_STATUS.PSTATUS_NEXT_HOLE_SHOW_SCORECARD);
			}
			break;
		case PLAY_STATUS.PSTATUS_NEXT_PLAYER:
			// Same flow as REFRESH_PLAYER but through NextPlayer, and the green minimap is redrawn
			// for the new player.
			if( m_comBallRenderer )
			{
				m_comBallRenderer.enabled = true;
			}
			m_comGameProc.GetComPointer().GetFlag_Pointer().EnableFlagPoleMeshCollider(false);
			bool	bRetNextPlayer = m_comGameProc.NextPlayer();
			if( bRetNextPlayer )
			{
				// 미니맵을 다시 그린다..
				m_comGameProc.GetComPointer().GetGolfCamera_Pointer().MakeGreenMinimapTexture();
				// 연습장인경우
				if( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE )
				{
					// The driving range skips CheckBallItem, which would return true for it
					// anyway.
					SetPlayStatus(PLAY_STATUS.PSTATUS_READY);
				}
				else
				{
					if ( CheckBallItem() )
					{
						SetPlayStatus(PLAY_STATUS.PSTATUS_READY);
					}
					else
					{
						SetPlayStatus(PLAY_STATUS.PSTATUS_EMPTY_BALLITEM);
					}
				}
			}
			else
			{
				m_comGameProc.GetComPointer().GetGolfCamera_Pointer().SetCameraKind( GolfCamera.CAMERA_KIND.CAM_NULL, GolfClub._CLUB_KIND.WOOD1 );
				m_comGameProc.EndHole();
				m_fMultiPurposeTimer = Time.time;
				m_fMultiPurposeCheckTime = 5f;
				m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowGroundUI( false, GolfParameter._TerrainPosi.TP_FAIRWAY );
				m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowBallStopUI( false, string.Empty );
				m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowForResultUI( false, ScoreCard.SCORE_RESULT.SR_PAR );
				m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowHoleOutResult( false, ScoreCard.SCORE_RESULT.SR_PAR );
				m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowReadyUI(false);
				m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowPlayUI(false);
				m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowScoreCardUI(true);
				SetPlayStatus(PLAY_STATUS.PSTATUS_NEXT_HOLE_SHOW_SCORECARD);
			}
			break;
		case PLAY_STATUS.PSTATUS_DR_NEXT_PLAYER:
			break;
		case PLAY_STATUS.PSTATUS_DR_NEXT_POSITION:
			break;
		case PLAY_STATUS.PSTATUS_DR_MOVE_NEXT_POSITION:
			break;
		case PLAY_STATUS.PSTATUS_NEXT_POSITION:			// 볼 위치로 이동
			break;
		case PLAY_STATUS.PSTATUS_MOVE_NEXT_POSITION:	// 볼위치로 이동
			break;
		case PLAY_STATUS.PSTATUS_READY_SHOW_HOLECUP:	// 깃대, 깃발을 숨긴다
			break;
		case PLAY_STATUS.PSTATUS_SHOW_HOLECUP:
			break;
		case PLAY_STATUS.PSTATUS_END_HOLECUP:
			// Waits a fixed 3 s from m_fMultiPurposeTimer; m_fMultiPurposeCheckTime is not used
			// here.
			if( Time.time - m_fMultiPurposeTimer >= 3f )
			{
				EndShowIP();
			}
			break;
		case PLAY_STATUS.PSTATUS_WAIT_ALL_OPPONENT_PLAYER_HOLEOUT:
			break;
		case PLAY_STATUS.PSTATUS_BALL_PICKUP:
			break;
		case PLAY_STATUS.PSTATUS_BEFORE_HOLE:
			// If BeforeHole returns false, the state stays and BeforeHole is called again on the
			// next frame. For holes numbered above 1, the scorecard shows for 5 s first; otherwise
			// play goes straight to READY.
			bool	bRetBeforeHole = m_comGameProc.BeforeHole();
			if( bRetBeforeHole )
			{
				byte	nCurHole = m_comGameProc.GetComPointer().GetCCManager_Pointer().GetCurHole();
				if( nCurHole > 1 )
				{
					m_fMultiPurposeTimer = Time.time;
					m_fMultiPurposeCheckTime = 5f;
					m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowScoreCardUI(true);
					SetPlayStatus(PLAY_STATUS.PSTATUS_NEXT_HOLE_SHOW_SCORECARD);
				}
				else
				{
					SetPlayStatus(PLAY_STATUS.PSTATUS_READY);
				}
			}
			break;
		case PLAY_STATUS.PSTATUS_NEXT_HOLE:
			// True means the next hole is ready, and QuaveVex daily missions set up their game
			// type. False means no holes remain: the close button is offered, and
			// FINISH_STROKEGAME waits 25 s before exiting.
			bool	bRetNextHole = m_comGameProc.NextHole();
			if( bRetNextHole )
			{
				// 미니맵을 다시 그린다..
				m_comGameProc.GetComPointer().GetGolfCamera_Pointer().MakeGreenMinimapTexture();

				m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowScoreCardUI(false);
				SetPlayStatus(PLAY_STATUS.PSTATUS_READY);
				if( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX )
				{
					if( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetMissionKind() == GolfParameter.MISSION_KIND.MK_TODAY_MISSION_TARGETGOLF ||
						m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetMissionKind() == GolfParameter.MISSION_KIND.MK_TODAY_MISSION_BULLSEYE ||
						m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetMissionKind() == GolfParameter.MISSION_KIND.MK_TODAY_MISSION_DART )
					{
						// TodayMission is called first, then the game-type setup that matches the
						// mission kind.
						m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().TodayMission();

						// Today Mission에 따른 처리
						if( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetMissionKind() == GolfParameter.MISSION_KIND.MK_TODAY_MISSION_TARGETGOLF )
						{
							m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().TodayMission_TargetZone_100();
						}
						else if( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetMissionKind() == GolfParameter.MISSION_KIND.MK_TODAY_MISSION_BULLSEYE )
						{
							m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().TodayMission_PuttingBullsEye_50();
						}
						else if( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetMissionKind() == GolfParameter.MISSION_KIND.MK_TODAY_MISSION_DART )
						{
							m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().TodayMission_GolfDart_50();
						}
					}
				}
			}
			else
			{
				m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowScoreCardCloseButton(true);
				SetPlayStatus(PLAY_STATUS.PSTATUS_FINISH_STROKEGAME);
				m_fMultiPurposeTimer = Time.time;
				m_fMultiPurposeCheckTime = 25f;
			}
			break;
		case PLAY_STATUS.PSTATUS_NEXT_HOLE_SHOW_SCORECARD:
			// Shared wait before NEXT_HOLE. Its length is set by the state that showed the
			// scorecard, which is 5 s in every case here.
			if( Time.time - m_fMultiPurposeTimer >= m_fMultiPurposeCheckTime )
			{
				SetPlayStatus(PLAY_STATUS.PSTATUS_NEXT_HOLE);
			}
			break;

		case PLAY_STATUS.PSTATUS_END_HOLE:
			// Ends the hole and tries the next one right away, with no scorecard pause. When no
			// hole is left, stroke modes still show the scorecard first, while the others exit at
			// once.
			m_comGameProc.EndHole();
			bool	bRetHole = m_comGameProc.NextHole();
			if( bRetHole )
			{
				SetPlayStatus(PLAY_STATUS.PSTATUS_READY);
			}
			else
			{
				// Stroke 모드인경우는 여기서 바로 끝냄..
				if( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE_EXERSICE || 
					m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE )
				{
					m_comGameProc.GetComPointer().GetGolfCamera_Pointer().SetCameraKind( GolfCamera.CAMERA_KIND.CAM_NULL, GolfClub._CLUB_KIND.WOOD1 );
					m_fMultiPurposeTimer = Time.time;
					m_fMultiPurposeCheckTime = 5f;
					m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowGroundUI( false, GolfParameter._TerrainPosi.TP_FAIRWAY );
					m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowBallStopUI( false, string.Empty );
					m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowForResultUI( false, ScoreCard.SCORE_RESULT.SR_PAR );
					m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowHoleOutResult( false, ScoreCard.SCORE_RESULT.SR_PAR );
					m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowReadyUI(false);
					m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowPlayUI(false);
					m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowScoreCardUI(true);
					SetPlayStatus(PLAY_STATUS.PSTATUS_NEXT_HOLE_SHOW_SCORECARD);
				}
				else
				{
					// Modes other than the stroke modes leave the game as soon as the last hole
					// ends here.
					m_comGameProc.GetComPointer().GetGame_ReadyUI_Pointer().ProcessExitGame();
				}
			}
			break;

		case PLAY_STATUS.PSTATUS_EMPTY_BALLITEM:
			break;
		case PLAY_STATUS.PSTATUS_FINISH_STROKEGAME:
			// IsProcessExitGame prevents the exit from being started twice while this state keeps
			// running every frame.
			if( Time.time - m_fMultiPurposeTimer >= m_fMultiPurposeCheckTime && 
				m_comGameProc.GetComPointer().GetGame_ReadyUI_Pointer().IsProcessExitGame() == false)
			{
				m_comGameProc.GetComPointer().GetGame_ReadyUI_Pointer().ProcessExitGame();
			}
			break;
		}// switch( m_PlayStatus )

	}// ProcessBall()

	//
	// 볼 비활성화
	//
	public void EnableGolfBallMeshCollider( bool enable )
	{
		// Only the renderer's enabled flag changes; the collider is left as it is.
		m_comBallRenderer.enabled = enable;
	}// EnableGolfBallMeshCollider()



    // IP 가 끝났으면 곧바로 다음 선수로 넘어가자
    public void EndShowIP()
    {
        // Records the current shooter in the first-shot honor order, then moves to REFRESH_PLAYER
        // for QuaveVex and to NEXT_PLAYER for all other modes.
        byte    playerIndex = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentShotPlayerIndex();
        m_comGameProc.GetComPointer().GetUser_Pointer().PushFirstShotHonor(playerIndex);
        if( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX )
        {
            m_comGameProc.GetComPointer().GetBall_Mana_Pointer().SetPlayStatus(PLAY_STATUS.PSTATUS_REFRESH_PLAYER);
        }
        else
        {
            m_comGameProc.GetComPointer().GetBall_Mana_Pointer().SetPlayStatus(PLAY_STATUS.PSTATUS_NEXT_PLAYER);
        }

    }// EndShowIP()


    /// 샷처리
    public void ShotProcess(float ballSpeed, float sideAngle, float launchAngle, float backSpin, float sideSpin, float rifleSpin)
    {

        // Shots are accepted only in READY; in other states the call does nothing, and the same
        // holds for QuaveVex while its scorecard is up.
        if (m_PlayStatus != PLAY_STATUS.PSTATUS_READY)
        {
            return;
        }

        // 펀골프이고 스코어카드를 보여주고 있으면 샷을 막자..
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX &&
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().IsShowScoreCard())
        {
            return;
        }


        m_bOutputHoleInSound = false;

        // Side spin changes sign before any scaling, so the flipped value is what the UI, SHOTINFO
        // and the carry engine receive.
        sideSpin *= -1f;

        GolfParameter._TerrainPosi curGround = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround();
        GolfClub._CLUB_KIND clubType = m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetCurrentSelectClubType();
        Vector3 vShotDirection = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerShotDirection();
        // The aim is flattened to the horizontal plane and normalized, so a slope at the ball does
        // not tilt the shot.
        vShotDirection = Vector3.Normalize(new Vector3(vShotDirection.x, 0f, vShotDirection.z));

        // The lie penalty below depends on the lie, the distance to the hole and the player level.
        float fDist = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerToHoleDist();

        /// 볼 스피드값 라이에 따라 보정
        float fDecrease = m_comGameProc.GetComPointer().GetGolfParameter_Pointer().GetDecrease(curGround, 
                                                                                               fDist,
                                                                                               this.m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerLevel());
        
        // The lie penalty is a fraction of the speed: a decrease of 0.1 turns 50 into 45.
        ballSpeed *= (1.0f - fDecrease);

        // 중력 설정
        Physics.gravity = new Vector3(0f,-9.81f ,0f);

        // Shots from green or apron become putts with a launch angle of zero. The putting level
        // scales side spin on levels 1–3 and side angle on levels 4–5, with level 5 unchanged. The
        // putt velocity below is built from side angle and speed only.
        if( curGround == GolfParameter._TerrainPosi.TP_GREEN ||
            curGround == GolfParameter._TerrainPosi.TP_APRON )
        {
            launchAngle = 0f;
            switch( m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetPuttingLevel() )
            {
            case GolfParameter.PUTTING_LEVEL.PL_1 :
                    sideSpin *= 0.4f;
                break;
            case GolfParameter.PUTTING_LEVEL.PL_2 :
                    sideSpin *= 0.5f;
                break;
            case GolfParameter.PUTTING_LEVEL.PL_3 :
                    sideSpin *= 0.8f;
                break;
            case GolfParameter.PUTTING_LEVEL.PL_4 :
                    sideAngle *= 0.9f;
                break;
            case GolfParameter.PUTTING_LEVEL.PL_5 :
                    sideAngle *= 1f;
                break;
            }
        }
        else
        {
            // Full shots are eased by grade. A tour pro is unchanged, pros and amateurs keep 85%
            // of side spin, and beginners keep half the side angle and 70% of side spin. A
            // beginner's 4° side angle becomes 2°.
            switch( m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerLevel() )
            {
            case GolfParameter.PLAYER_GRADE.PD_TOURPRO :
                break;
            case GolfParameter.PLAYER_GRADE.PD_PRO :
                    sideSpin *= 0.85f;
                break;
            case GolfParameter.PLAYER_GRADE.PD_AMATEUR :
                    sideSpin *= 0.85f;
                break;
            case GolfParameter.PLAYER_GRADE.PD_BEGINNER :
                    sideAngle *= 0.5f;
                    sideSpin *= 0.7f;
                break;
            }
        }
        // Reset here; only the putt branch below sets it back to true.
        m_bPutting = false;
        m_comBallRigidbody.WakeUp();
        // OB 영역 처치
        m_comGameProc.GetComPointer().GetOBArea_Pointer().InitOBArea();
        // Water 영역 처치
        m_comGameProc.GetComPointer().GetWaterArea_Pointer().InitWaterArea();
        // 폴을 숨겨버리자.
        m_comGameProc.GetComPointer().GetPole_Pointer().ShowPole( false );
        // 그리드 삭제
        m_comGameProc.GetComPointer().GetGreenGrid_Pointer().DeleteGreenGrid();
        // Above, the hazard areas are reset, the pole is hidden and the grid removed. Here the
        // play UI replaces the ready UI, and every distance readout starts at 0 for the new shot.
        m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowReadyUI(false);
        m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowPlayUI(true);
        m_comGameProc.GetComPointer().GetGame_ReadyUI_Pointer().HideBallReadyUI();
        m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowGroundUI(false, GolfParameter._TerrainPosi.TP_FAIRWAY );
        // The UI shows the adjusted speed and angles, including the flipped side spin.
        m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().SetShotInfo(ballSpeed, sideAngle, launchAngle, backSpin, sideSpin);
        m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().SetCarryDist(0f);
        m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().SetTotalDist(0f);
        m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().SetToHoleDist(0f);
        m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().SetOffPin(0f);
        m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().SetLandingAngle(0f);
        m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowBallStopUI( false, string.Empty );
        m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowForResultUI( false, ScoreCard.SCORE_RESULT.SR_PAR );
        m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowHoleOutResult( false, ScoreCard.SCORE_RESULT.SR_PAR );
        m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowBallCrossMark(true);
        m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowRunningToHoleDistText(false, 0f);
        if( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX )
        {
            if( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetMissionKind() == GolfParameter.MISSION_KIND.MK_TODAY_NONE )
            {
                // In quavevex a ball item is used only outside a today mission. Stroke play always
                // uses one. Other modes use none.
                SingletonMonoBehaviour<ItemManager>.Instance.UseBallItem( 1 );
            }
            // Clears the previous QuaveVex stop result and hides its window before the shot
            // starts.
            m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().BallStop_Result_Reset();
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowWindow( false );
        }
        else if( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE )
        {
            SingletonMonoBehaviour<ItemManager>.Instance.UseBallItem( 1 );
        }

        // All position seeds point at the ball's current spot, so the first frame's direction and
        // distance start from the shot point.
        m_CarryDist = 0f;
        m_RunDist	= 0f;
        m_TotDist	= 0f;
        m_StartBallPosi		= m_comBallTransform.position;
        m_BeforeBallPosi	= m_comBallTransform.position;
        
        // 볼의 이전 좌표 구함
        m_FixedUpdate_BeforeBallPosi = m_comBallTransform.position;

        // Seeded with the flattened aim, whose y is 0, so the first slope check compares against
        // level ground.
        m_FixedOldBallDir	= vShotDirection;		
        m_CurrentBallPosi	= m_comBallTransform.position;


        // Must come before StartShot, which copies m_ShotInfo into the user record. For putts that
        // happens below; for full shots it happens on the next frame through the SHOT state.
        SetShotInfo(ballSpeed, sideAngle, launchAngle, backSpin, sideSpin,rifleSpin);
        // The green height overlay is optional, hence the null check.
        if( m_comGameProc.GetComPointer().GetGreenColorHeight_Pointer() != null ) 
        {
            m_comGameProc.GetComPointer().GetGreenColorHeight_Pointer().EnableGreen( true );
            m_comGameProc.GetComPointer().GetGreenColorHeight_Pointer().ShowActive( false, 7.0f );
        }
        // The flag pole collides during the shot; REFRESH_PLAYER and NEXT_PLAYER turn its collider
        // off again.
        m_comGameProc.GetComPointer().GetFlag_Pointer().EnableFlagPoleMeshCollider( true );
        if( curGround == GolfParameter._TerrainPosi.TP_GREEN ||
            curGround == GolfParameter._TerrainPosi.TP_APRON)
            {
            // A putt has no carry, so its run distance is measured from where it was struck.
            m_BouncePosi = m_StartBallPosi;

            // 플래그 위치를 임시로 이동
            m_comGameProc.GetComPointer().GetFlag_Pointer().MoveFlagTempPosi();

            /// 물리엔진 변화
            m_comBallRigidbody.mass			= m_comGameProc.GetComPointer().GetConstants_Pointer().BASE_BALL_PHYSIC_PUTTING_MASS;
            // The drag taken from the constants is replaced further down by the speed-based
            // putting drag.
            m_comBallRigidbody.drag			= m_comGameProc.GetComPointer().GetConstants_Pointer().BASE_BALL_PHYSIC_PUTTING_DRAG;			
            

                m_comBallRigidbody.angularDrag =
                    m_comGameProc.GetComPointer().GetConstants_Pointer().BASE_BALL_PHYSIC_PUTTING_ANGULAR_DRAG;
            


            m_bPutting = true;
            // 바운스 처리 안함
            m_nRollingCnt = 3;

            // 세기에 따라 회전저항을 참조로...ㄷㄷ;;
            float	fPuttingMinSpeed		= 0.4f;
            // Putting tuning range: speeds from 0.4 to 6.2 map drag 0.24→0.20, the extra-drag
            // delay 0.1→5.0 s and the per-frame weight 1.030→1.010. Faster putts get less drag and
            // wait longer before it starts to grow.
            float	fPuttingMaxSpeed		= 6.2f;
            float	fPuttingStartDrag 		= 0.24f;
            float	fPuttingEndDrag			= 0.20f;
            float	fPuttingRunDragAddTime	= 0.1f;
            float	fPuttingRunDragMaxWeight= 5.0f;
            float	fPuttingRunDragWeight	= 1.030f;
            float	fPuttingRunDragMaxTotWeight= 1.010f;
            if( ballSpeed < fPuttingMinSpeed )
            {
                m_comBallRigidbody.drag			= fPuttingStartDrag;
                m_fPuttingRunDragAddTime		= fPuttingRunDragAddTime;
                m_fPuttingRunDragWeight			= fPuttingRunDragWeight;
            }
            else
            {
                // Mathf.Lerp clamps the rate to 0–1, so speeds above 6.2 use the end values. At
                // 3.3 the rate is (3.3−0.4)/5.8 = 0.5, giving drag 0.22, a delay of 2.55 s and a
                // weight of 1.020. Below 0.4 the start values apply and the green speed is not
                // used.
                float	fRate = (ballSpeed-fPuttingMinSpeed)/(fPuttingMaxSpeed-fPuttingMinSpeed);
                m_comBallRigidbody.drag			= Mathf.Lerp( fPuttingStartDrag, fPuttingEndDrag, fRate );
                m_fPuttingRunDragAddTime		= Mathf.Lerp( fPuttingRunDragAddTime, fPuttingRunDragMaxWeight, fRate );
                m_fPuttingRunDragWeight			= Mathf.Lerp( fPuttingRunDragWeight, fPuttingRunDragMaxTotWeight, fRate);

                // Green speed rescales the drag and the extra-drag delay. GS_1 multiplies drag by
                // 1.3 and the delay by 0.8, while GS_6 multiplies drag by 0.55 and the delay by
                // 1.3. From the 0.22 example, GS_1 gives 0.286 and 2.04 s.
                switch( m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetGreenTexture() )
                {
                case GolfParameter.GREEN_SPEED.GS_1 : 
                    m_comBallRigidbody.drag *= 1.3f;
                    m_fPuttingRunDragAddTime		*= 0.8f;
                    break;
                case GolfParameter.GREEN_SPEED.GS_2 : 
                    m_comBallRigidbody.drag *= 1.15f;
                    m_fPuttingRunDragAddTime		*= 0.9f;
                    break;
                case GolfParameter.GREEN_SPEED.GS_3 : 
                    m_comBallRigidbody.drag *= 1.0f;
                    m_fPuttingRunDragAddTime		*= 1f;
                    break;
                case GolfParameter.GREEN_SPEED.GS_4 : 
                    m_comBallRigidbody.drag *= 0.85f;
                    m_fPuttingRunDragAddTime		*= 1.1f;
                    break;
                case GolfParameter.GREEN_SPEED.GS_5 : 
                    m_comBallRigidbody.drag *= 0.7f;
                    m_fPuttingRunDragAddTime		*= 1.2f;
                    break;
                case GolfParameter.GREEN_SPEED.GS_6 : 
                    m_comBallRigidbody.drag *= 0.55f;
                    m_fPuttingRunDragAddTime		*= 1.3f;
                    break;
                }
            }
            
            // Floors and caps on the results. A 6.2 putt on GS_6 gives 0.20 × 0.55 = 0.11, which
            // is raised to 0.14 here.
            if( m_comBallRigidbody.drag < 0.14f )
            {
                m_comBallRigidbody.drag = 0.14f;
            }
            if( m_fPuttingRunDragAddTime > 10f )
            {
                m_fPuttingRunDragAddTime = 10f;
            }
            if( m_fPuttingRunDragWeight < 1.005f )
            {
                m_fPuttingRunDragWeight = 1.005f;
            }

            // 방향각도에 따라서 회전을 넣자
            Quaternion	quatSideAngle = Quaternion.Euler( 0f, sideAngle, 0f );
            // The aim is turned by the side angle about the vertical axis. In Unity's left-handed
            // frame a positive angle turns it clockwise seen from above, which is to the right of
            // travel.
            vShotDirection = quatSideAngle * vShotDirection;
            vShotDirection.y = 0f;



            // Ball Angular 초기화
            m_comBallRigidbody.angularVelocity	 = Vector3.zero;
            m_comBallRigidbody.rotation			 = Quaternion.identity; 
            // Spin and rotation are cleared, then the putt speed is scaled by PutterBallSpeedRate
            // and applied along the level aim.
            m_comBallRigidbody.velocity			 = vShotDirection * (ballSpeed*m_comGameProc.GetComPointer().GetGolfParameter_Pointer().PutterBallSpeedRate);
			if( m_comBallRigidbody.velocity.y > 0f )
			{
				m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().SetLaunchAngle(m_comBallRigidbody.velocity.y);
			}


            // Start of the run clock; MoveRunBall adds putting drag once this clock passes
            // m_fPuttingRunDragAddTime.
            m_fMultiPurposeTimer = Time.time;
            m_comTrailRender.time		= 0.3f;
            m_comTrailRender.startWidth	= 0.08f;
            m_comTrailRender.endWidth	= 0.003f;

            // Putts skip SHOT and CARRY_BALL: StartShot is called here and the ball rolls under
            // physics at once.
            StartShot();
			// The shot camera follows the putt, given the selected club type.
			m_comGameProc.GetComPointer().GetGolfCamera_Pointer().SetCameraKind( GolfCamera.CAMERA_KIND.CAM_SHOT, clubType );
            
            SetPlayStatus( PLAY_STATUS.PSTATUS_RUN_BALL );

            m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().SetLandingAngle(0.0f);
            // 『퍼팅』 Sound
            SoundMana.SOUND_TYPE soundStopBallType = SoundMana.SOUND_TYPE.SND_SHOT_PUTTER_SOFT;
            // The harder putting sound is chosen above a speed of 6, measured after the lie
            // decrease.
            if (ballSpeed >6f)
            {
                soundStopBallType = SoundMana.SOUND_TYPE.SND_SHOT_PUTTER_HARD;
            }
            m_comGameProc.GetComPointer().GetSoundMana_Pointer().OutputSound(soundStopBallType);

            // 퍼팅할때 날리면 잠시후 공이 붙어있음 ㄷㄷ
            m_fPuttingBadBounceCheckStartTime = Time.time;
        }
        else
        {
            /// 별도 파티클 출처
            if (curGround == GolfParameter._TerrainPosi.TP_BUNKER)
            {
                    // Bunker shots show a sand particle at the ball.
                    m_comGameProc.GetComPointer().GetNormal_Particle_Pointer().Show_Particle( Normal_Particle._NORMAL_PARTICLE.NP_SHOT_EFFECT_BUNKER, m_comBallTransform.position,2.0f );
            }

            
            /// 물리엔진 변화
            m_comBallRigidbody.mass			= m_comGameProc.GetComPointer().GetConstants_Pointer().BASE_BALL_PHYSIC_MASS;
            // Full shots use the base ball constants for mass, drag and angular drag.
            m_comBallRigidbody.drag			= m_comGameProc.GetComPointer().GetConstants_Pointer().BASE_BALL_PHYSIC_DRAG;			
            m_comBallRigidbody.angularDrag	= m_comGameProc.GetComPointer().GetConstants_Pointer().BASE_BALL_PHYSIC_ANGULAR_DRAG;

            // With a fixed camera the trail is long (20 s) and wide, so it shows the whole flight;
            // otherwise it stays short.
            if( m_comGameProc.GetComPointer().GetGolfCamera_Pointer().IsCameraFix() )
            {
                m_comTrailRender.time		= 20f;
                m_comTrailRender.startWidth	= 0.16f;
                m_comTrailRender.endWidth	= 0.03f;
            }
            else
            {
                m_comTrailRender.time		= 0.1f;
                m_comTrailRender.startWidth	= 0.08f;
                m_comTrailRender.endWidth	= 0.003f;
            }
            // The carry engine receives the adjusted values, and ProcessBall steps it from the
            // next frame on.
            m_comCarryEngine.BegineCarryBall( m_comBallTransform, ballSpeed, sideAngle, launchAngle, backSpin, sideSpin, rifleSpin, false );
            
            m_comGameProc.GetComPointer().GetGolfCamera_Pointer().SetCameraKind( GolfCamera.CAMERA_KIND.CAM_SHOT, clubType );
            // SHOT makes the next ProcessBall call StartShot and then switch to CARRY_BALL.
            SetPlayStatus( PLAY_STATUS.PSTATUS_SHOT );

            // Full shots need three ground-contact frames before the slope correction in
            // MoveRunBall applies.
            m_nRollingCnt = 0;
        }

        // 볼의 이전 좌표 구함
        m_FixedUpdate_BeforeBallPosi = m_comBallTransform.position;

    }// ShotProcess()



    ///샷처리 시작하자떵
    public void StartShot()
    {
        // The player recorded as the previous shooter loses the mulligan option. The current ball
        // position is stored three ways: as the shot position, the before position and the drop
        // position, with the drop flag cleared.
        byte	oldPlayerIndex = m_comGameProc.GetComPointer().GetUser_Pointer().GetOldShotPlayerIndex();
        byte    playerIndex = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentShotPlayerIndex();

        m_comGameProc.GetComPointer().GetUser_Pointer().SetPlayerPossibleMulligan(oldPlayerIndex, false);
        // The player's position, ground and distance are saved before the shot, so OB, water or
        // quavevex can restore them.
        m_comGameProc.GetComPointer().GetUser_Pointer().SavePlayerBeforePlayInfo(playerIndex);
        GolfParameter._TerrainPosi  curTerrainPosi = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround();
        m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerOldGround(curTerrainPosi);
        float   fOldPlayerToHoleDist = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerToHoleDist();
        m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerOldToHoleDist(fOldPlayerToHoleDist);
        Vector3 oldBallPosi = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerBallPosi();
        m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerShotBallPosi(oldBallPosi);
        m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerBeforeBallPosi(oldBallPosi);
        m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerDrop(false);
        m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerDropBallPosi(oldBallPosi);
        // The shooting flag stays set until StopBallMove or StopBallMove_DrivingRange clears it.
        m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerShoting(true);
        m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerShotInfo( this.m_ShotInfo );


        /// 샷 송출
        GolfClub._CLUB_KIND     selectClubType = m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetCurrentSelectClubType();
        SoundMana.SOUND_TYPE    soundType = SoundMana.SOUND_TYPE.SND_NULL;
        GolfParameter._TerrainPosi  curForTingPosi = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround();
        bool    bTeeShot = m_comGameProc.GetComPointer().GetUser_Pointer().IsCurrentPlayerTShot();

        // Strike sound by club and lie. WOOD1 uses the tee sound on a tee shot whatever the lie,
        // and wedges in a bunker use the wood bunker sound. Every other club uses the iron sounds,
        // so an iron from rough plays IRON_ROUGH. The putter and unlisted lies leave SND_NULL,
        // which is still passed to OutputSound.
        switch( selectClubType )
        {
        case GolfClub._CLUB_KIND.WOOD1:
            if( bTeeShot )
            {
                soundType = SoundMana.SOUND_TYPE.SND_SHOT_WOOD_TEE;
            }
            else if( curForTingPosi == GolfParameter._TerrainPosi.TP_FAIRWAY || curForTingPosi == GolfParameter._TerrainPosi.TP_APRON )
            {
                soundType = SoundMana.SOUND_TYPE.SND_SHOT_WOOD_FAIRWAY;
            }
            else if( curForTingPosi == GolfParameter._TerrainPosi.TP_ROUGH || curForTingPosi == GolfParameter._TerrainPosi.TP_HEAVYROUGH  )
            {
                soundType = SoundMana.SOUND_TYPE.SND_SHOT_WOOD_ROUGH;
            }
            else if( curForTingPosi == GolfParameter._TerrainPosi.TP_BUNKER )
            {
                soundType = SoundMana.SOUND_TYPE.SND_SHOT_WOOD_BUNKER;
            }
            break;
        case GolfClub._CLUB_KIND.PW:
        case GolfClub._CLUB_KIND.GW:
        case GolfClub._CLUB_KIND.SW:
        case GolfClub._CLUB_KIND.LW:
            if( curForTingPosi == GolfParameter._TerrainPosi.TP_FAIRWAY || curForTingPosi == GolfParameter._TerrainPosi.TP_TEEBOX || curForTingPosi == GolfParameter._TerrainPosi.TP_APRON )
            {
                soundType = SoundMana.SOUND_TYPE.SND_SHOT_WEDGE_FAIRWAY;
            }
            else if( curForTingPosi == GolfParameter._TerrainPosi.TP_ROUGH || curForTingPosi == GolfParameter._TerrainPosi.TP_HEAVYROUGH  )
            {
                soundType = SoundMana.SOUND_TYPE.SND_SHOT_WEDGE_ROUGH;
            }
            else if( curForTingPosi == GolfParameter._TerrainPosi.TP_BUNKER )
            {
                soundType = SoundMana.SOUND_TYPE.SND_SHOT_WOOD_BUNKER;
            }
            break;
        case GolfClub._CLUB_KIND.PUTTER:
            break;
        default :
            if( curForTingPosi == GolfParameter._TerrainPosi.TP_TEEBOX )
            {
                soundType = SoundMana.SOUND_TYPE.SND_SHOT_IRON_TEE;
            }
            else if( curForTingPosi == GolfParameter._TerrainPosi.TP_FAIRWAY || curForTingPosi == GolfParameter._TerrainPosi.TP_APRON )
            {
                soundType = SoundMana.SOUND_TYPE.SND_SHOT_IRON_FAIRWAY;
            }
            else if( curForTingPosi == GolfParameter._TerrainPosi.TP_ROUGH || curForTingPosi == GolfParameter._TerrainPosi.TP_HEAVYROUGH  )
            {
                soundType = SoundMana.SOUND_TYPE.SND_SHOT_IRON_ROUGH;
            }
            else if( curForTingPosi == GolfParameter._TerrainPosi.TP_BUNKER )
            {
                soundType = SoundMana.SOUND_TYPE.SND_SHOT_IRON_BUNKER;
            }
            break;

        }

        m_comGameProc.GetComPointer().GetSoundMana_Pointer().OutputSound( soundType );

    }// StartShot()



	///비치볼 계산
	private void MoveCarryBall()
	{
		// TP_TEEBOX doubles as the value for which no ground UI is shown.
		GolfParameter._TerrainPosi curTerrainPosi = GolfParameter._TerrainPosi.TP_TEEBOX;
		Vector3	vBallPosi = m_comCarryEngine.GetCurrentBallPosi();
		Vector3	vBallSpeed = m_comCarryEngine.GetCurrentBallSpeed();
		Vector3	vAngleSpeed = m_comCarryEngine.GetCurrentBallAngleSpeed();


		// 볼의 위치를 갱신한다.
		m_comBallTransform.position = vBallPosi;


		// 볼의 앵글을 갱신한다.
		m_comBallTransform.Rotate( vAngleSpeed );
		// Rotate adds the engine's angle speed to the current orientation each frame, so the ball
		// spins visibly in flight.
		m_CurrentBallPosi = vBallPosi;

		m_BallDir = Vector3.Normalize( m_CurrentBallPosi-m_BeforeBallPosi );

        RaycastHit hit;

		int layerMask = 1 << LayerMask.NameToLayer("Ball") 
						| 1 << LayerMask.NameToLayer("Flag")
						| 1 << LayerMask.NameToLayer("Pole");
        layerMask = ~layerMask;
                       
		if( Physics.Raycast(	m_comBallTransform.position, Vector3.down, out hit, Mathf.Infinity, layerMask) )
		{
			// OB 영역 체크
			curTerrainPosi = m_comGameProc.GetComPointer().GetGolfParameter_Pointer().GetGroundType( hit.collider.tag );
			bool	bOB = false;
			bool	bWater = false;
			// OB wins over water, because the water test runs only when OB is false.
			bOB		= m_comGameProc.GetComPointer().GetOBArea_Pointer().PointInRegion( m_comBallTransform.position );
			if( bOB == false )
			{
				Vector3	vCurBallPosi = m_CurrentBallPosi;
				Vector3	vBeforeBallPosi = m_BeforeBallPosi;
				vCurBallPosi.y = vBeforeBallPosi.y;
				Vector3	vDir = Vector3.Normalize( vCurBallPosi - vBeforeBallPosi );
				// The water test uses this frame's move, flattened to the previous height, as its
				// direction.
				bWater	= m_comGameProc.GetComPointer().GetWaterArea_Pointer().PointInRegion( m_comBallTransform.position, vDir );
			}
			if( bOB )
			{
				curTerrainPosi = GolfParameter._TerrainPosi.TP_OB;
			}
			if( bWater )
			{
				curTerrainPosi = GolfParameter._TerrainPosi.TP_WATER;
			}
			if( curTerrainPosi != GolfParameter._TerrainPosi.TP_TEEBOX )
			{
				m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowGroundUI( true, curTerrainPosi );
			}
			// Within 0.1 above a WaterPlane the ball is treated as in the water. The entry point
			// and level direction are recorded for the drop search in StopBallMove, the ball is
			// hidden and stopped, and the result follows after 1 s.
			if( hit.distance <= 0.1f && hit.collider.tag == "WaterPlane" )
			{
				// 파티클 출력
				m_comGameProc.GetComPointer().GetNormal_Particle_Pointer().Show_Particle( Normal_Particle._NORMAL_PARTICLE.NP_BALLINWATER,m_CurrentBallPosi,2f );

				Vector3	vNewBalliPosi = m_CurrentBallPosi;
				Vector3	vOldBallPosi = m_FixedUpdate_BeforeBallPosi;
				vNewBalliPosi.y = vOldBallPosi.y;
				Vector3	vDir = Vector3.Normalize( vNewBalliPosi - vOldBallPosi );
				m_comGameProc.GetComPointer().GetWaterArea_Pointer().SetWaterArea( m_CurrentBallPosi, vDir );
				// The ball is pinned at its current position, not at the water surface point.
				m_comCarryEngine.StopBallMove();
				SetupBall( m_CurrentBallPosi );
				m_fMultiPurposeTimer = Time.time;
				m_fMultiPurposeCheckTime = 1.0f;
				if( m_comBallRenderer )
				{
					m_comBallRenderer.enabled = false;
				}
				SetPlayStatus( PLAY_STATUS.PSTATUS_READY_STOP_BALL );
			}
		}
		else
		{
            // hit를 잡지 못한경우 바닥을 뚫고 들어간경우 잡히지 않는 경우가 있다... 그래서 기존 포지션에서 100정도 높게 해서 잡아본다..
			SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog( Time.time + "  볼이 지면을 뚫고 들어간 상태" );
            // No ground below means the ball has passed through the surface. The ray is cast again
            // from 100 units higher with the ball's own collider off, and the ball is placed one
            // radius above what it meets. If nothing is found, the shot ends where the ball is.
            Vector3     tempPosi = m_comBallTransform.position;
            tempPosi.y += 100f;
            m_comBallSphereCollider.enabled = false;
            if( Physics.Raycast( tempPosi, Vector3.down, out hit, Mathf.Infinity, layerMask) )
            {
                m_comBallTransform.position = new Vector3( hit.point.x, hit.point.y+m_fBallRadius, hit.point.z );
                // 비치볼 로케이션 갱신
                m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerBallPosi( m_comBallTransform.position );
            }
            else
            {
                m_comCarryEngine.StopBallMove();
                SetupBall( m_CurrentBallPosi );
                m_fMultiPurposeTimer = Time.time;
                m_fMultiPurposeCheckTime = 1.0f;
                SetPlayStatus( PLAY_STATUS.PSTATUS_READY_STOP_BALL );
            }
            m_comBallSphereCollider.enabled = true;
		}

		
		// 진행 방향으로 충돌을 체크해서 바운스 처리
		if( Physics.Raycast(	m_comBallTransform.position, m_BallDir.normalized, out hit, 1.0f, layerMask) )
		{
            // A hit along the flight within 1 unit is the landing. Physics takes over at 85% of
            // the engine speed, with the engine's spin, the landing point becomes the bounce
            // point, and the run clock starts.
            m_comBallRigidbody.position = vBallPosi;
            m_comBallRigidbody.velocity = vBallSpeed*0.85f;
            m_comBallRigidbody.angularVelocity = vAngleSpeed;
			SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog( "[펀골프] " + Time.time + "     m_comBallRigidbody.angularVelocity = " + m_comBallRigidbody.angularVelocity );
            m_BouncePosi = vBallPosi;
		    m_fMultiPurposeTimer = Time.time;
		    SetPlayStatus( PLAY_STATUS.PSTATUS_RUN_BALL );
            // The landing angle is computed from the shot position and this frame's position and
            // hit point.
            m_ShotInfo.fLandingAngle = ComputeLandingAngle(m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerShotBallPosi(), m_comBallTransform.position, hit.point);
            m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().SetLandingAngle(m_ShotInfo.fLandingAngle);
            // A short trail for the rolling phase, unless the fixed camera keeps the long one.
            if( m_comGameProc.GetComPointer().GetGolfCamera_Pointer().IsCameraFix() == false )
            {
                m_comTrailRender.time		= 0.1f;
            }

            // 『공 지면에 떨어지는 소리』 Sound - 각 지형마다 파일이 따로 존재함. soundStopBallType변수에 따로 저장한후 지형에 맞는 소리로 출력하기로 함.
            SoundMana.SOUND_TYPE soundStopBallType = SoundMana.SOUND_TYPE.SND_NULL;
            // Bounce sound by surface and by the Rigidbody speed just set: an engine speed of 30
            // gives 25.5, which plays FAIRWAY_1 on fairway. Speeds of 5 or less leave SND_NULL.
            // Physic material names are compared with the " (Instance)" suffix that Unity adds
            // when collider.material is read.
            if (hit.collider.material.name == "TargetZone_Plane (Instance)")
            {
                if (m_comBallRigidbody.velocity.magnitude > 5)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_QUAVEVEX_TARGETZONE_PLANE;
            }
            else if(hit.collider.material.name == "TargetZone_Frame (Instance)")
            {
                if(m_comBallRigidbody.velocity.magnitude > 5)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_QUAVEVEX_TARGETZONE_PLANE;
            }
            else if(hit.collider.tag == "Fairway")
            {
                if (m_comBallRigidbody.velocity.magnitude > 25)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_FAIRWAY_1;
                else if (m_comBallRigidbody.velocity.magnitude > 21)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_FAIRWAY_2;
                else if (m_comBallRigidbody.velocity.magnitude > 17)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_FAIRWAY_3;
                else if (m_comBallRigidbody.velocity.magnitude > 13)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_FAIRWAY_4;
                else if (m_comBallRigidbody.velocity.magnitude > 9)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_FAIRWAY_5;
                else if (m_comBallRigidbody.velocity.magnitude > 5)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_FAIRWAY_5;
            }
            else if(hit.collider.tag == "Bunker")
            {
                if (m_comBallRigidbody.velocity.magnitude > 5)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_BUNKER_1;
            }
            else if (hit.collider.tag == "Apron" || hit.collider.tag == "Green" || hit.collider.tag == "Teebox")
            {
                if (m_comBallRigidbody.velocity.magnitude > 25)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_GREEN_1;
                else if (m_comBallRigidbody.velocity.magnitude > 15)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_GREEN_2;
                else if (m_comBallRigidbody.velocity.magnitude > 5)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_GREEN_3;
            }
            else if (hit.collider.tag == "Rough" || hit.collider.tag == "HeavyRough")
            {
                if (m_comBallRigidbody.velocity.magnitude > 25)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROUGH_1;
                else if (m_comBallRigidbody.velocity.magnitude > 21)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROUGH_2;
                else if (m_comBallRigidbody.velocity.magnitude > 17)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROUGH_3;
                else if (m_comBallRigidbody.velocity.magnitude > 13)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROUGH_4;
                else if (m_comBallRigidbody.velocity.magnitude > 9)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROUGH_5;
                else if (m_comBallRigidbody.velocity.magnitude > 5)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROUGH_6;
            }
            else if(hit.collider.tag == "Road")
            {
                if (m_comBallRigidbody.velocity.magnitude > 25)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROAD_1;
                else if (m_comBallRigidbody.velocity.magnitude > 21)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROAD_2;
                else if (m_comBallRigidbody.velocity.magnitude > 17)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROAD_3;
                else if (m_comBallRigidbody.velocity.magnitude > 13)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROAD_4;
                else if (m_comBallRigidbody.velocity.magnitude > 9)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROAD_5;
                else if (m_comBallRigidbody.velocity.magnitude > 5)
                    soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROAD_6;
            }
            m_comGameProc.GetComPointer().GetSoundMana_Pointer().OutputSound(soundStopBallType);

		}
		// Carry is the horizontal distance at the start height. From a start at the origin, a ball
		// at (30, 12, 40) has carried 50.
		vBallPosi.y = m_StartBallPosi.y;
		m_CarryDist	= Vector3.Magnitude( m_StartBallPosi-vBallPosi );
		// During the flight the total equals the carry.
		m_TotDist	= m_CarryDist;

		// The distance to the hole is also horizontal, with the ball moved to the hole's height.
		Transform	tHolecupPosi = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi();
		Vector3		vHolecupPosi = tHolecupPosi.position;
		Vector3		vToHoleRay;
		float		fToHoleDist;
		vBallPosi.y = vHolecupPosi.y;
		vToHoleRay = vHolecupPosi - vBallPosi;
		fToHoleDist = vToHoleRay.magnitude;
		vBallPosi = m_comBallTransform.position;


		// UI 처리
		m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().SetCarryDist( m_CarryDist );
		m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().SetTotalDist( m_TotDist );
		m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().SetToHoleDist( fToHoleDist );

		// 비치볼 로케이션 갱신
		m_comGameProc.GetComPointer().GetUser_Pointer().CarryBall( m_CurrentBallPosi, m_CarryDist, m_TotDist );
		// The user record, the camera store and the to-hole distance follow the ball each frame;
		// false marks the camera store as carry phase.
		m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerBallPosi( m_CurrentBallPosi );
        // 캐디 위치 갱신
        m_comGameProc.GetComPointer().GetGolfCamera_Pointer().StoreBallPosition(  m_CurrentBallPosi, false );
        m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerToHoleDist( fToHoleDist );
        m_BeforeBallPosi = m_CurrentBallPosi;
    }// MoveCarryBall()




	/// <summary>
	/// Rolling phase under Unity physics, called each frame in RUN_BALL. It updates distances and
	/// UI, smooths hops on slopes for full shots, and checks OB, water and falling through the
	/// ground. It also grows drag while the ball touches a surface and ends the shot at that
	/// surface's stop speed.
	/// </summary>
	private void MoveRunBall()
	{
		Vector3		vBallPosi;
		m_CurrentBallPosi = m_comBallTransform.position;
		m_BallDir = Vector3.Normalize( m_CurrentBallPosi-m_BeforeBallPosi );


		Transform	tHolecupPosi = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi();
		Vector3		vHolecupPosi;
		Vector3		vToHoleRay;
		float		fToHoleDist;
		vBallPosi = m_comBallTransform.position;
		vBallPosi.y = m_BouncePosi.y;
		// Run is the horizontal distance from the bounce point. With a carry of 150, a bounce at
		// (0, 0, 150) and the ball at (0, 1, 162), run is 12 and total is 162; putts have a carry
		// of 0.
		m_RunDist			= Vector3.Magnitude( m_BouncePosi - vBallPosi );
		m_TotDist			= m_CarryDist + m_RunDist;
		vHolecupPosi = tHolecupPosi.position;
		vBallPosi = m_comBallTransform.position;
		vHolecupPosi.y = vBallPosi.y;
		vToHoleRay = vHolecupPosi - vBallPosi;
		fToHoleDist = vToHoleRay.magnitude;
		vBallPosi = m_comBallTransform.position;

		// UI 처리
		m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().SetTotalDist( m_TotDist );
		m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().SetToHoleDist( fToHoleDist );

		// 비치볼 로케이션 갱신
		m_comGameProc.GetComPointer().GetUser_Pointer().RunBall( m_comBallTransform.position, m_RunDist, m_TotDist );
		// true marks the camera store as run phase.
		m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerBallPosi( m_CurrentBallPosi );
        // 캐디 위치 갱신
        m_comGameProc.GetComPointer().GetGolfCamera_Pointer().StoreBallPosition( m_CurrentBallPosi, true );
        m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerToHoleDist( fToHoleDist );


		// 경사를 따라 구른후 내려가는 부분에서 버벅거리는 부분때문에.. 이동 방향이 급격히 바뀌면 지면에 붙여서 점프를 하지 않도록 처리한다.
		RaycastHit hit;
		int layerMask = 1 << LayerMask.NameToLayer("Ball") 
						| 1 << LayerMask.NameToLayer("Flag")
						| 1 << LayerMask.NameToLayer("Pole");
        layerMask = ~layerMask;
		// Putter shots skip the slope handling. For other clubs within 1 unit of the ground,
		// frames within 1.5 radii count as rolling.
		if( Physics.Raycast(	m_comBallTransform.position, Vector3.down, out hit, Mathf.Infinity, layerMask) )
		{
            GolfClub._CLUB_KIND clubtype = m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetCurrentSelectClubType();
            if (clubtype == GolfClub._CLUB_KIND.PUTTER)
            { }
            else if( hit.distance <= 1f )
            {

                Vector3	vCurBallDir = m_comBallTransform.position;
                Vector3	vBeforeBallDir = m_FixedUpdate_BeforeBallPosi;
                Vector3	vDir = Vector3.Normalize( vCurBallDir - vBeforeBallDir );

                // 구르고 있을 경우..
                if( hit.distance <= (m_comGameProc.GetComPointer().GetBall_Mana_Pointer().m_fBallRadius*1.5f) )
                {
                    m_nRollingCnt++;
                }


                // After 3 rolling frames, a level or rising move whose y is 0.2 or more above the
                // last accepted direction is treated as a hop. The ball is put back on the ground
                // and keeps its speed along the old horizontal heading, with a tenth of the new
                // rise. Old y −0.1 and new y 0.15 differ by 0.25, which triggers it.
                if( m_nRollingCnt >= 3 && vDir.y >= 0f )
                {
                    // 이전 이동방향 대비 차이가 많이 나면..
                    if( (vDir.y-m_FixedOldBallDir.y) >= 0.2f )
                    {
                        Vector3	vBallPosiTemp = hit.point;
                        vBallPosiTemp.y += m_comGameProc.GetComPointer().GetBall_Mana_Pointer().m_fBallRadius;
                        m_comBallTransform.position = vBallPosiTemp;
                        Vector3 vBallSpeedTemp = m_comBallRigidbody.velocity;
                        Vector3  vAdjustMoveDir = Vector3.Normalize( new Vector3(m_FixedOldBallDir.x, (vDir.y*0.1f), m_FixedOldBallDir.z) );
                        m_comBallRigidbody.velocity		= vBallSpeedTemp.magnitude * vAdjustMoveDir.normalized;
                        m_comBallRigidbody.position = vBallPosiTemp;


                        // After a correction the old heading is kept, not the kinked one.
                        vDir = Vector3.Normalize( m_FixedOldBallDir );
                    }
                    else
                    {
                        m_FixedOldBallDir = vDir;
                    }
                }
                else
                {
                    // Before 3 rolling frames, or while descending, each new direction is accepted
                    // as the reference.
                    m_FixedOldBallDir = vDir;
                }

                // 볼이 Rolling 상태가 아니면 바운스 처리 수치를 갱신해준다.
                if( hit.distance > (m_fBallRadius*2f) )
                {
                    // When the ball is more than 2 radii off the ground, the count restarts: at 3
                    // for putting shots, so they keep the correction, and at 0 for the rest.
                    if( m_bPutting )
                    {
                        m_nRollingCnt = 3;
                    }
                    else
                    {
                        m_nRollingCnt = 0;
                    }
                }
            }
            else
            {
                // When the ball is farther than 1 unit from the ground, the count restarts the
                // same way.
                if( m_bPutting )
                {
                    m_nRollingCnt = 3;
                }
                else
                {
                    m_nRollingCnt = 0;
                }
            }
			
			
			// 그린일 경우 홀컵과의 거리 표시
			if( hit.collider.tag == "Green" || hit.collider.tag == "Apron" )
			{
				// While the ball rolls on green or apron, the live to-hole text is shown.
				m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowRunningToHoleDistText(true, fToHoleDist);
			}
			else
			{
				m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowRunningToHoleDistText(false, 0f);
			}
			
			GolfParameter._TerrainPosi curTerrainPosi = GolfParameter._TerrainPosi.TP_TEEBOX;
			curTerrainPosi = m_comGameProc.GetComPointer().GetGolfParameter_Pointer().GetGroundType( hit.collider.tag );
			bool	bOB = false;
			bool	bWater = false;
			// Same OB and water test as in the flight.
			bOB		= m_comGameProc.GetComPointer().GetOBArea_Pointer().PointInRegion( m_comBallTransform.position );
			if( bOB == false )
			{
				Vector3	vCurBallPosi = m_CurrentBallPosi;
				Vector3	vBeforeBallPosi = m_BeforeBallPosi;
				vCurBallPosi.y = vBeforeBallPosi.y;
				Vector3	vDir = Vector3.Normalize( vCurBallPosi - vBeforeBallPosi );
				bWater	= m_comGameProc.GetComPointer().GetWaterArea_Pointer().PointInRegion( m_comBallTransform.position, vDir );
			}
			if( bOB )
			{
				curTerrainPosi = GolfParameter._TerrainPosi.TP_OB;
			}
			if( bWater )
			{
				curTerrainPosi = GolfParameter._TerrainPosi.TP_WATER;
			}


			// 그린에서 퍼팅후 굴러서 WATER에 넣을경우 그린 중간에 공이 멈춰서 인식을 못하는 경우가 있어 추가함
			if( hit.distance <= 0.1f && hit.collider.tag == "WaterPlane" )
			{
				// 파티클 출력
				m_comGameProc.GetComPointer().GetNormal_Particle_Pointer().Show_Particle( Normal_Particle._NORMAL_PARTICLE.NP_BALLINWATER, m_CurrentBallPosi,2f );

				// Same water stop as in the flight, with the entry direction taken from the last
				// FixedUpdate position.
				Vector3	vNewBalliPosi = m_CurrentBallPosi;
				Vector3	vOldBallPosi = m_FixedUpdate_BeforeBallPosi;
				vNewBalliPosi.y = vOldBallPosi.y;
				Vector3	vDir = Vector3.Normalize( vNewBalliPosi - vOldBallPosi );
				m_comGameProc.GetComPointer().GetWaterArea_Pointer().SetWaterArea( m_CurrentBallPosi, vDir );
				m_comCarryEngine.StopBallMove();
				SetupBall( m_CurrentBallPosi );
				m_fMultiPurposeTimer = Time.time;
				m_fMultiPurposeCheckTime = 1.0f;
				if( m_comBallRenderer )
				{
					m_comBallRenderer.enabled = false;
				}
				SetPlayStatus( PLAY_STATUS.PSTATUS_READY_STOP_BALL );

			}

			if( curTerrainPosi != GolfParameter._TerrainPosi.TP_TEEBOX )
			{
				m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowGroundUI( true, curTerrainPosi );
			}

			// Surface contact within 2 radii makes the drag grow each frame, compounding.
			// Target-zone plane ×1.09 and bunker ×1.2 apply at once. Putts on green or apron use
			// ×m_fPuttingRunDragWeight after their delay, other green rolls ×1.015 after 1 s,
			// other surfaces ×1.03 after 1 s. As this runs per rendered frame, 1.03 over 60 frames
			// gives about ×5.9 in one second.
			if( hit.distance <= (m_fBallRadius*2f) )
			{
				if( hit.collider.material.name == "TargetZone_Plane (Instance)" )
				{
					m_comBallRigidbody.drag *= 1.09f;
				}
				else if( hit.collider.tag == "Green" || hit.collider.tag == "Apron" )
				{
					if( m_bPutting )
					{
						// 일정시간이 지난후부터 공기저항 계산을 추가한다.
						if( Time.time - m_fMultiPurposeTimer > m_fPuttingRunDragAddTime )
						{
							// 퍼팅 공기 저항력을 높인다.
							m_comBallRigidbody.drag *= m_fPuttingRunDragWeight;
						}
					}
					else
					{
						if( Time.time - m_fMultiPurposeTimer > 1.0f )
						{
							m_comBallRigidbody.drag *= 1.015f;
						}
					}
				}
				else if( hit.collider.tag == "Bunker" )
				{
					m_comBallRigidbody.drag *= 1.2f;
				}
				else
				{
					if( Time.time - m_fMultiPurposeTimer > 1.0f )
					{
						m_comBallRigidbody.drag *= 1.03f;
					}
				}

				// Stop test: each surface tag is compared with its own stop-speed constant. The
				// last clause applies the green stop speed to any surface, so a ball slower than
				// that stops wherever it is. A stop goes through READY_STOP_BALL with a 1 s wait.
				if( ( hit.collider.tag == "Apron"			&& m_comBallRigidbody.velocity.magnitude <= m_comGameProc.GetComPointer().GetConstants_Pointer().STOP_APRON_BALL_SPEED ) ||
					( hit.collider.tag == "Bunker"			&& m_comBallRigidbody.velocity.magnitude <= m_comGameProc.GetComPointer().GetConstants_Pointer().STOP_BUNKER_BALL_SPEED ) ||
					( hit.collider.tag == "Fairway"			&& m_comBallRigidbody.velocity.magnitude <= m_comGameProc.GetComPointer().GetConstants_Pointer().STOP_FAIRWAY_BALL_SPEED ) ||
					( hit.collider.tag == "Green"			&& m_comBallRigidbody.velocity.magnitude <= m_comGameProc.GetComPointer().GetConstants_Pointer().STOP_GREEN_BALL_SPEED ) ||
					( hit.collider.tag == "HeavyRough"		&& m_comBallRigidbody.velocity.magnitude <= m_comGameProc.GetComPointer().GetConstants_Pointer().STOP_HEAVYROUGH_BALL_SPEED ) ||
					( hit.collider.tag == "Holecup"			&& m_comBallRigidbody.velocity.magnitude <= m_comGameProc.GetComPointer().GetConstants_Pointer().STOP_HOLECUP_BALL_SPEED ) ||
					( hit.collider.tag == "Road"			&& m_comBallRigidbody.velocity.magnitude <= m_comGameProc.GetComPointer().GetConstants_Pointer().STOP_ROAD_BALL_SPEED ) ||
					( hit.collider.tag == "Rough"			&& m_comBallRigidbody.velocity.magnitude <= m_comGameProc.GetComPointer().GetConstants_Pointer().STOP_ROUGH_BALL_SPEED ) ||
					( hit.collider.tag == "Teebox"			&& m_comBallRigidbody.velocity.magnitude <= m_comGameProc.GetComPointer().GetConstants_Pointer().STOP_TEEBOX_BALL_SPEED ) ||
					( hit.collider.tag == "UnderWater"		&& m_comBallRigidbody.velocity.magnitude <= m_comGameProc.GetComPointer().GetConstants_Pointer().STOP_UNDERWATER_BALL_SPEED ) ||
					(										m_comBallRigidbody.velocity.magnitude <= m_comGameProc.GetComPointer().GetConstants_Pointer().STOP_GREEN_BALL_SPEED ) )
				{
					
					// Stopping pins the ball and waits 1 s in READY_STOP_BALL before the mode's
					// stop routine runs.
					m_comCarryEngine.StopBallMove();
					SetupBall( m_CurrentBallPosi );
					m_fMultiPurposeTimer = Time.time;
					m_fMultiPurposeCheckTime = 1.0f;
					SetPlayStatus( PLAY_STATUS.PSTATUS_READY_STOP_BALL );

				}

				// 『공 지면에 떨어지는 소리』 Sound - 각 지형마다 파일이 따로 존재함. soundStopBallType변수에 따로 저장한후 지형에 맞는 소리로 출력하기로 함.
				SoundMana.SOUND_TYPE soundStopBallType = SoundMana.SOUND_TYPE.SND_NULL;
				// Contact sounds follow the flight's table, except that green, apron and teebox
				// have no entry here and the cup has its own case. A sound is requested on every
				// contact frame.
				if (hit.collider.material.name == "TargetZone_Plane (Instance)")
				{
					if (m_comBallRigidbody.velocity.magnitude > 5)
						soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_QUAVEVEX_TARGETZONE_PLANE;
				}
				else if(hit.collider.material.name == "TargetZone_Frame (Instance)")
				{
					if(m_comBallRigidbody.velocity.magnitude > 5)
						soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_QUAVEVEX_TARGETZONE_PLANE;
				}
				else if(hit.collider.tag == "Fairway")
				{
					if (m_comBallRigidbody.velocity.magnitude > 25)
						soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_FAIRWAY_1;
					else if (m_comBallRigidbody.velocity.magnitude > 21)
						soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_FAIRWAY_2;
					else if (m_comBallRigidbody.velocity.magnitude > 17)
						soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_FAIRWAY_3;
					else if (m_comBallRigidbody.velocity.magnitude > 13)
						soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_FAIRWAY_4;
					else if (m_comBallRigidbody.velocity.magnitude > 9)
						soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_FAIRWAY_5;
					else if (m_comBallRigidbody.velocity.magnitude > 5)
						soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_FAIRWAY_5;
				}
				else if(hit.collider.tag == "Bunker")
				{
					if (m_comBallRigidbody.velocity.magnitude > 5)
						soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_BUNKER_1;
				}
				else if (hit.collider.tag == "Rough" || hit.collider.tag == "HeavyRough")
				{
					if (m_comBallRigidbody.velocity.magnitude > 25)
						soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROUGH_1;
					else if (m_comBallRigidbody.velocity.magnitude > 21)
						soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROUGH_2;
					else if (m_comBallRigidbody.velocity.magnitude > 17)
						soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROUGH_3;
					else if (m_comBallRigidbody.velocity.magnitude > 13)
						soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROUGH_4;
					else if (m_comBallRigidbody.velocity.magnitude > 9)
						soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROUGH_5;
					else if (m_comBallRigidbody.velocity.magnitude > 5)
						soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROUGH_6;
				}
				else if(hit.collider.tag == "Road")
				{
					if (m_comBallRigidbody.velocity.magnitude > 25)
						soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROAD_1;
					else if (m_comBallRigidbody.velocity.magnitude > 21)
						soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROAD_2;
					else if (m_comBallRigidbody.velocity.magnitude > 17)
						soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROAD_3;
					else if (m_comBallRigidbody.velocity.magnitude > 13)
						soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROAD_4;
					else if (m_comBallRigidbody.velocity.magnitude > 9)
						soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROAD_5;
					else if (m_comBallRigidbody.velocity.magnitude > 5)
						soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_ROAD_6;
				}
				else if(hit.collider.tag == "Holecup")
				{

					// A hole-in counts when the ball is within twice the putting level's cup
					// radius of the hole point, measured in 3D. The to-hole readout then drops to
					// 0.
					float	fHoleCupDist = Vector3.Magnitude( tHolecupPosi.position - m_comBallTransform.position );
					GolfParameter.PUTTING_LEVEL	putLevel = m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetPuttingLevel();
					float	fHoleRadius = m_comGameProc.GetComPointer().GetConstants_Pointer().GetPuttingLevelHolecupRaidus( putLevel );
					if( fHoleCupDist <= (fHoleRadius*2f) )
					{
						m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().SetToHoleDist( 0.0f );                        
						// 한번만 사운드 나오게 조정
						if (m_bOutputHoleInSound == false)
						{
							soundStopBallType = SoundMana.SOUND_TYPE.SND_BALL_BOUNCE_HOLEIN_1;
							m_bOutputHoleInSound = true;
						}
					}

				}
				m_comGameProc.GetComPointer().GetSoundMana_Pointer().OutputSound(soundStopBallType);
			}// if( hit.distance <= (m_fBallRadius*2.0f) )
		}
		else
		{
            // Same rescue as in the flight.
            SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog( Time.time + "  볼이 지면을 뚫고 들어간 상태" );
            // hit를 잡지 못한경우 바닥을 뚫고 들어간경우 잡히지 않는 경우가 있다... 그래서 기존 포지션에서 100정도 높게 해서 잡아본다..
            Vector3     tempPosi = m_comBallTransform.position;
            tempPosi.y += 100f;
            m_comBallSphereCollider.enabled = false;
            if( Physics.Raycast( tempPosi, Vector3.down, out hit, Mathf.Infinity, layerMask) )
            {
                m_comBallTransform.position = new Vector3( hit.point.x, hit.point.y+m_fBallRadius, hit.point.z );
                // 비치볼 로케이션 갱신
                m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerBallPosi( m_comBallTransform.position );
            }
            else
            {
                m_comCarryEngine.StopBallMove();
                SetupBall( m_CurrentBallPosi );
                m_fMultiPurposeTimer = Time.time;
                m_fMultiPurposeCheckTime = 1.0f;
                SetPlayStatus( PLAY_STATUS.PSTATUS_READY_STOP_BALL );
            }
            // The collider is switched back on whatever the rescue ray found.
            m_comBallSphereCollider.enabled = true;
		}

		// 볼의 이전 좌표 저장
		m_BeforeBallPosi = m_CurrentBallPosi;

	}// MoveRunBall()

	

	/// 볼의 이동을 중단한다.
	public void StopBallMove_TestPutting()
	{
		// Test-putting stop: the ball is halted and the player is put back where the putt was
		// struck, on green, so every putt repeats from one spot.
		Physics.gravity = new Vector3(0f,-9.81f ,0f);
		

		m_comTrailRender.time		= 0.3f;


		m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowBallCrossMark(false);
		m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowRunningToHoleDistText(false, 0f);

		m_comBallRigidbody.AddForce( new Vector3(0f, 0f, 0f) );
		m_comBallRigidbody.AddRelativeForce( new Vector3(0f, 0f, 0f) );
		m_comBallRigidbody.AddTorque( new Vector3(0f,0f,0f) );
		m_comBallRigidbody.AddRelativeTorque( new Vector3(0f,0f,0f) );
		m_comCarryEngine.StopBallMove();

		m_comBallRigidbody.Sleep();
		SetupBall( m_CurrentBallPosi );

		// The shot position and the old to-hole distance saved by StartShot are restored.
		Vector3	tOldBallPosi = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerShotBallPosi();
		byte	playerIndex = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentShotPlayerIndex();
		float	fOldBallToHoleDist = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerOldToHoleDist();
		// 이전 Ball 위치로 설정
		m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerToHoleDist( fOldBallToHoleDist );

		GolfParameter._TerrainPosi	curTerrainPosi;
		curTerrainPosi = GolfParameter._TerrainPosi.TP_GREEN;
		// StopBall records this shot's total distance with a green lie before the position is
		// reset.
		m_comGameProc.GetComPointer().GetUser_Pointer().StopBall( m_TotDist, curTerrainPosi );
		m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerBallPosi( tOldBallPosi );
		m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerGround(	curTerrainPosi );


		// The honor order is updated after every test putt.
		m_comGameProc.GetComPointer().GetUser_Pointer().PushShotHonor( playerIndex );

		m_comGameProc.GetComPointer().GetGolfCamera_Pointer().SetCameraKind( GolfCamera.CAMERA_KIND.CAM_NULL, GolfClub._CLUB_KIND.WOOD1 );
		m_fMultiPurposeTimer = Time.time;
		// m_fMultiPurposeCheckTime is left as stop detection set it, which is 1 s on the paths in
		// this class. SHOW_SHOT_RESULT then goes to NEXT_PLAYER, because this mode is neither
		// QuaveVex nor stroke.
		SetPlayStatus(PLAY_STATUS.PSTATUS_SHOW_SHOT_RESULT);

	}// StopBallMove_TestPutting()




	/// 볼의 이동을 중단한다.
	public void StopBallMove_QuaveVex()
	{
		bool	bResult = false;
        // Result code for QuaveVex. It is set to FGR_IN right below, and only target-zone scoring
        // changes it. The literal 5 is used when a scored target matches none of the known tags.
        short   nStopBallResult = 5;

		short	nPlayMainIndex = m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlayMainType();

		RaycastHit	hit;
		int layerMask = 1 << LayerMask.NameToLayer("Ball") 
						| 1 << LayerMask.NameToLayer("Flag")
						| 1 << LayerMask.NameToLayer("Pole");
		layerMask = ~layerMask;

		// 중력 설정
		Physics.gravity = new Vector3(0f,-9.81f ,0f);

		m_comTrailRender.time		= 0.3f;


        nStopBallResult = (short)QuaveVexInfo._Funny_Golf_Result.FGR_IN;
		if( nPlayMainIndex == (short)QuaveVexInfo._Funny_Golf_Play_Type.FGT_TARGETZONE )
		{
			// Target zone: the tag under the resting ball decides the result.
			if( Physics.Raycast(	m_comBallTransform.position, Vector3.down, out hit, Mathf.Infinity, layerMask) )
			{
                bResult = false;
                // A ball resting on a frame is credited with the best target within 1 unit.
                // Seventy-two rays at 5° steps are cast from 1 unit above the ball, then one more
                // ray at the best angle fetches that target's collider. If no ray finds a score
                // above 0, the angle stays 0°.
                if( hit.collider.tag == "QuaveVex_Target_Red_Frame" || 
                    hit.collider.tag == "QuaveVex_Target_Gold_Frame" ||
                    hit.collider.tag == "QuaveVex_Target_Green_Frame" ||
                    hit.collider.tag == "QuaveVex_Target_Blue_Frame" ||
                    hit.collider.tag == "QuaveVex_Target_Pink_Frame" ||
                    hit.collider.tag == "QuaveVex_Target_Tile_Frame" )
                {
                    // 1m 반경의 영역에 대해서 서로 타겟에서 포인트가 가장 큰쪽을 찾자..
                    short       i;
                    ushort      nBestSearchDegree, nBestSearchScore;
                    Vector3     vBasePosi = m_comBallTransform.position;
                    vBasePosi.y += 1.0f;
                    nBestSearchScore      = 0;
                    nBestSearchDegree     = 0;
                    Vector3     vCheckDist;
                    // 5도 간격으로 차를 벌려서 레이져를 쏜후 점수가 가장 큰 방향으로 결정
                    for( i=0; i<360; i+=5 )
                    {
                        // 0.017453292 converts degrees to radians.
                        vCheckDist.x = vBasePosi.x + 1.0f * Mathf.Cos( 0.017453292f * i );
                        vCheckDist.y = vBasePosi.y;
                        vCheckDist.z = vBasePosi.z + 1.0f * Mathf.Sin( 0.017453292f * i );
        	            if( Physics.Raycast(	vCheckDist, Vector3.down, out hit, Mathf.Infinity, layerMask) )
        	            {
                            if( hit.collider && hit.collider.gameObject )
                            {
                                TargetScore tgtScore = hit.collider.gameObject.GetComponent<TargetScore>();
                                if( tgtScore && nBestSearchScore < tgtScore.GetScore() )
                                {
                                    nBestSearchScore = tgtScore.GetScore();
                                    nBestSearchDegree = (ushort)i;
                                }
                            }
        	            }
                    }

                    // 가장 점수가 높은 영역의 도수를 기반으로 다시 레이져를 쏴서 Pointer를 얻어냄
                    vCheckDist.x = vBasePosi.x + 1.0f * Mathf.Cos( 0.017453292f * nBestSearchDegree );
                    vCheckDist.y = vBasePosi.y;
                    vCheckDist.z = vBasePosi.z + 1.0f * Mathf.Sin( 0.017453292f * nBestSearchDegree );
					Physics.Raycast(	vCheckDist, Vector3.down, out hit, Mathf.Infinity, layerMask);
                }
				// If the final ray found nothing, collider is null, no result is reported, and
				// nStopBallResult stays FGR_IN.
				if( hit.collider && hit.collider.gameObject )
				{
					TargetScore	scorePlane = hit.collider.gameObject.GetComponent<TargetScore>();
                    if( scorePlane )
                    {
						// Red frames and Red_1 to Red_9 give FGR_NO. Gold, green, blue and pink
						// frames or planes give their colour's code, and a tile frame or plane
						// gives FGR_IN. Each test runs only while no earlier one has matched.
						nStopBallResult = 5;
						if( hit.collider.tag == "QuaveVex_Target_Red_Frame" )
						{
							bResult = true;
							nStopBallResult = (short)QuaveVexInfo._Funny_Golf_Result.FGR_NO;
						}
						if( bResult == false )
						{
							bResult = hit.collider.tag == "QuaveVex_Target_Red_1" ? true : false;
							if( bResult == true )
							{
								nStopBallResult = (short)QuaveVexInfo._Funny_Golf_Result.FGR_NO;
							}
						}
						if( bResult == false )
						{
							bResult = hit.collider.tag == "QuaveVex_Target_Red_2" ? true : false;
							if( bResult == true )
							{
								nStopBallResult = (short)QuaveVexInfo._Funny_Golf_Result.FGR_NO;
							}
						}
						if( bResult == false )
						{
							bResult = hit.collider.tag == "QuaveVex_Target_Red_3" ? true : false;
							if( bResult == true )
							{
								nStopBallResult = (short)QuaveVexInfo._Funny_Golf_Result.FGR_NO;
							}
						}
						if( bResult == false )
						{
							bResult = hit.collider.tag == "QuaveVex_Target_Red_4" ? true : false;
							if( bResult == true )
							{
								nStopBallResult = (short)QuaveVexInfo._Funny_Golf_Result.FGR_NO;
							}
						}
						if( bResult == false )
						{
							bResult = hit.collider.tag == "QuaveVex_Target_Red_5" ? true : false;
							if( bResult == true )
							{
								nStopBallResult = (short)QuaveVexInfo._Funny_Golf_Result.FGR_NO;
							}
						}
						if( bResult == false )
						{
							bResult = hit.collider.tag == "QuaveVex_Target_Red_6" ? true : false;
							if( bResult == true )
							{
								nStopBallResult = (short)QuaveVexInfo._Funny_Golf_Result.FGR_NO;
							}
						}
						if( bResult == false )
						{
							bResult = hit.collider.tag == "QuaveVex_Target_Red_7" ? true : false;
							if( bResult == true )
							{
								nStopBallResult = (short)QuaveVexInfo._Funny_Golf_Result.FGR_NO;
							}
						}
						if( bResult == false )
						{
							bResult = hit.collider.tag == "QuaveVex_Target_Red_8" ? true : false;
							if( bResult == true )
							{
								nStopBallResult = (short)QuaveVexInfo._Funny_Golf_Result.FGR_NO;
							}
						}
						if( bResult == false )
						{
							bResult = hit.collider.tag == "QuaveVex_Target_Red_9" ? true : false;
							if( bResult == true )
							{
								nStopBallResult = (short)QuaveVexInfo._Funny_Golf_Result.FGR_NO;
							}
						}
						if( bResult == false )
						{
							bResult = hit.collider.tag == "QuaveVex_Target_Gold_Frame" ? true : false;
							if( bResult == true )
							{
								nStopBallResult = (short)QuaveVexInfo._Funny_Golf_Result.FGR_GLOD;
							}
						}
						if( bResult == false )
						{
							bResult = hit.collider.tag == "QuaveVex_Target_Gold_Plane" ? true : false;
							if( bResult == true )
							{
								nStopBallResult = (short)QuaveVexInfo._Funny_Golf_Result.FGR_GLOD;
							}
						}
						if( bResult == false )
						{
							bResult = hit.collider.tag == "QuaveVex_Target_Green_Frame" ? true : false;
							if( bResult == true )
							{
								nStopBallResult = (short)QuaveVexInfo._Funny_Golf_Result.FGR_GREEN;
							}
						}
						if( bResult == false )
						{
							bResult = hit.collider.tag == "QuaveVex_Target_Green_Plane" ? true : false;
							if( bResult == true )
							{
								nStopBallResult = (short)QuaveVexInfo._Funny_Golf_Result.FGR_GREEN;
							}
						}
						if( bResult == false )
						{
							bResult = hit.collider.tag == "QuaveVex_Target_Blue_Frame" ? true : false;
							if( bResult == true )
							{
								nStopBallResult = (short)QuaveVexInfo._Funny_Golf_Result.FGR_BLUE;
							}
						}
						if( bResult == false )
						{
							bResult = hit.collider.tag == "QuaveVex_Target_Blue_Plane" ? true : false;
							if( bResult == true )
							{
								nStopBallResult = (short)QuaveVexInfo._Funny_Golf_Result.FGR_BLUE;
							}
						}
						if( bResult == false )
						{
							bResult = hit.collider.tag == "QuaveVex_Target_Pink_Frame" ? true : false;
							if( bResult == true )
							{
								nStopBallResult = (short)QuaveVexInfo._Funny_Golf_Result.FGR_PINK;
							}
						}
						if( bResult == false )
						{
							bResult = hit.collider.tag == "QuaveVex_Target_Pink_Plane" ? true : false;
							if( bResult == true )
							{
								nStopBallResult = (short)QuaveVexInfo._Funny_Golf_Result.FGR_PINK;
							}
						}
						if( bResult == false )
						{
							bResult = hit.collider.tag == "QuaveVex_Target_Tile_Frame" ? true : false;
							if( bResult == true )
							{
								nStopBallResult = (short)QuaveVexInfo._Funny_Golf_Result.FGR_IN;
							}
						}
						if( bResult == false )
						{
							bResult = hit.collider.tag == "QuaveVex_Target_Tile_Plane" ? true : false;
							if( bResult == true )
							{
								nStopBallResult = (short)QuaveVexInfo._Funny_Golf_Result.FGR_IN;
							}
						}

						// 현재플레이중인 서브모드 확인
						short	nPlaySubIndex = m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlaySubType();
						// TargetZone와 Score
						if( nPlaySubIndex == (short)QuaveVexInfo._Funny_Golf_Play_TargetZone_SubType.FGTT_HIGHSCORE )
						{
							// The sub-modes use the result differently. HIGHSCORE and DRIVETOTILE
							// score by the TargetScore value: HIGHSCORE gives 0 on a tile,
							// DRIVETOTILE gives 0 off one. ALLCOLOR and STRAIGHT pass the result
							// code, and ALLIN passes the red target number 1–9.
							if( nStopBallResult == (short)QuaveVexInfo._Funny_Golf_Result.FGR_IN )
							{
								m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().StopBallResult_Target_HighScore( 0 );
							}
							else
							{
								m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().StopBallResult_Target_HighScore( (short)scorePlane.GetScore() );
							}
						}
						else if( nPlaySubIndex == (short)QuaveVexInfo._Funny_Golf_Play_TargetZone_SubType.FGTT_ALLCOLOR )
						{
							m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().StopBallResult_Target_AllColor( nStopBallResult );
						}
						else if( nPlaySubIndex == (short)QuaveVexInfo._Funny_Golf_Play_TargetZone_SubType.FGTT_ALLIN )
						{
							// Matches the tag against QuaveVex_Target_Red_1 to Red_9; other tags
							// report nothing.
							for( short i=0; i<9; i++ )
							{
								string	strFunnyGolfTarget = string.Format( "QuaveVex_Target_Red_{0}", (i+1) );
								if( hit.collider.tag == strFunnyGolfTarget )
								{
									m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().StopBallResult_Target_AllIn( (short)(i+1) );
									break;
								}
							}
						}
						else if( nPlaySubIndex == (short)QuaveVexInfo._Funny_Golf_Play_TargetZone_SubType.FGTT_DRIVETOTILE )
						{
							if( nStopBallResult == (short)QuaveVexInfo._Funny_Golf_Result.FGR_IN )
							{
								m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().StopBallResult_Target_DriveToTile( (short)scorePlane.GetScore() );
							}
							else
							{
								m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().StopBallResult_Target_DriveToTile( 0 );
							}
						}
						else if( nPlaySubIndex == (short)QuaveVexInfo._Funny_Golf_Play_TargetZone_SubType.FGTT_STRAIGHT )
						{
							m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().StopBallResult_Target_Straight( nStopBallResult );
						}
                    }
                }
            }
        }
		if( nPlayMainIndex == (short)QuaveVexInfo._Funny_Golf_Play_Type.FGT_BULLSEYE )
		{
			bool	bIn = false;

			// Bullseye: a ray no longer than 2 radii must meet the Holecup tag for a hole-in.
			if( Physics.Raycast(	m_comBallTransform.position, Vector3.down, out hit, (m_fBallRadius*2f), layerMask) )
			{
				if( hit.collider.tag == "Holecup" )
				{
					bIn = true;
				}
			}

			// 현재플레이중인 서브모드 확인
			short	nPlaySubIndex = m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlaySubType();
			if( nPlaySubIndex == (short)QuaveVexInfo._Funny_Golf_Play_PuttingBullsEye_SubType.FGPBT_HOLEINONE )
			{
				// Other bullseye sub-modes report nothing from here.
				m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().StopBallResult_Putting_HoleInOne( bIn );
			}
		}

		// From here on, the stop is the same for every QuaveVex type.
		m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowBallCrossMark(false);
		m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowRunningToHoleDistText(false, 0f);

		m_comBallRigidbody.AddForce( new Vector3(0f, 0f, 0f) );
		m_comBallRigidbody.AddRelativeForce( new Vector3(0f, 0f, 0f) );
		m_comBallRigidbody.AddTorque( new Vector3(0f,0f,0f) );
		m_comBallRigidbody.AddRelativeTorque( new Vector3(0f,0f,0f) );
		m_comCarryEngine.StopBallMove();

		m_comBallRigidbody.Sleep();
		SetupBall( m_CurrentBallPosi );


        
		// QuaveVexInfo receives the shot position and the result code. The player is then restored
		// to the shot position with a TEEBOX lie, so the next attempt starts from the same place.
		Vector3	tOldBallPosi = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerShotBallPosi();
		byte	playerIndex = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentShotPlayerIndex();
		float	fOldBallToHoleDist = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerOldToHoleDist();

		// 펀골프에 따른 처리
		m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().StopBall( tOldBallPosi, nStopBallResult );

		// 이전 Ball 위치로 설정
		m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerToHoleDist( fOldBallToHoleDist );



		GolfParameter._TerrainPosi	curTerrainPosi;
		curTerrainPosi = GolfParameter._TerrainPosi.TP_TEEBOX;
		// StopBall records this shot's total distance with a TEEBOX lie before the position
		// returns to the shot point.
		m_comGameProc.GetComPointer().GetUser_Pointer().StopBall( m_TotDist, curTerrainPosi );
		m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerBallPosi( tOldBallPosi );
		m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerGround(	curTerrainPosi );


		m_comGameProc.GetComPointer().GetUser_Pointer().PushShotHonor( playerIndex );

		// CAM_NULL with WOOD1 releases the shot camera.
		m_comGameProc.GetComPointer().GetGolfCamera_Pointer().SetCameraKind( GolfCamera.CAMERA_KIND.CAM_NULL, GolfClub._CLUB_KIND.WOOD1 );



		Vector3	ballPresentPosi = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerShotBallPosi();
		ballPresentPosi.y = tOldBallPosi.y;
		// In quavevex both positions come from the shot position, so this direction is the
		// normalized zero vector.
		Vector3 vStopPosiDire = Vector3.Normalize( tOldBallPosi - ballPresentPosi );
		m_ShotInfo.fOffpinDist = ComputeOffpinDist( m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerShotDirection(), vStopPosiDire, m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerTotDist() );
		m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().SetOffPin(m_ShotInfo.fOffpinDist);

		// The result is shown for 3 s before SHOW_SHOT_RESULT moves on. Quavevex then goes to
		// REFRESH_PLAYER, not NEXT_PLAYER.
		m_fMultiPurposeCheckTime = 3f;
		m_fMultiPurposeTimer = Time.time;
		SetPlayStatus(PLAY_STATUS.PSTATUS_SHOW_SHOT_RESULT);

	}// StopBallMove_QuaveVex()




	/// 드라이빙레인지 볼의 이동을 중단한다.
	public void StopBallMove_DrivingRange()
	{
		// Driving-range stop: the ball stays where it stopped, the lie is read for the report, and
		// the DrivingRange object receives the shot figures.
		Physics.gravity = new Vector3(0f,-9.81f ,0f);


		m_comTrailRender.time		= 0.3f;


		m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowBallCrossMark(false);
		m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowRunningToHoleDistText(false, 0f);

		m_comBallRigidbody.AddForce( new Vector3(0f, 0f, 0f) );
		m_comBallRigidbody.AddRelativeForce( new Vector3(0f, 0f, 0f) );
		m_comBallRigidbody.AddTorque( new Vector3(0f,0f,0f) );
		m_comBallRigidbody.AddRelativeTorque( new Vector3(0f,0f,0f) );
		m_comCarryEngine.StopBallMove();

		m_comBallRigidbody.Sleep();
		SetupBall( m_CurrentBallPosi );


		Vector3		ballPresentPosi;
		Vector3		holecupPresentPosi;
		Vector3		vToHoleRay;
		float		fToHoleDist		= 0f;
		bool		bPin			= false;


		ballPresentPosi = m_CurrentBallPosi;
		Transform	tHolecupPosi = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi();
		holecupPresentPosi = tHolecupPosi.position;
		// Horizontal distance to the hole, with the ball moved to the hole's height.
		ballPresentPosi.y = holecupPresentPosi.y;
		vToHoleRay = holecupPresentPosi - ballPresentPosi;
		fToHoleDist = vToHoleRay.magnitude;
		GolfParameter._TerrainPosi	curTerrainPosi = GolfParameter._TerrainPosi.TP_FAIRWAY;
		RaycastHit	hit;
		int layerMask = 1 << LayerMask.NameToLayer("Ball") 
						| 1 << LayerMask.NameToLayer("Flag")
						| 1 << LayerMask.NameToLayer("Pole");
		layerMask = ~layerMask;
		// Only a surface within 2 radii counts, and with none the lie stays FAIRWAY. Holecup gives
		// TP_HOLEIN and sets the to-hole distance to 0.
		if( Physics.Raycast(	m_comBallTransform.position, Vector3.down, out hit, (m_fBallRadius*2f), layerMask) )
		{
			// 멈춘 지형 판단
			if( hit.collider.tag == "Apron" )
			{
				curTerrainPosi = GolfParameter._TerrainPosi.TP_APRON;
			}
			else if( hit.collider.tag == "Bunker" )
			{
				curTerrainPosi = GolfParameter._TerrainPosi.TP_BUNKER;
			}
			else if( hit.collider.tag == "Fairway" )
			{
				curTerrainPosi = GolfParameter._TerrainPosi.TP_FAIRWAY;
			}
			else if( hit.collider.tag == "Green" )
			{
				curTerrainPosi = GolfParameter._TerrainPosi.TP_GREEN;
			}
			else if( hit.collider.tag == "HeavyRough" )
			{
				curTerrainPosi = GolfParameter._TerrainPosi.TP_HEAVYROUGH;
			}
			else if( hit.collider.tag == "Holecup" )
			{
				curTerrainPosi = GolfParameter._TerrainPosi.TP_HOLEIN;
				bPin = true;
			}
			else if( hit.collider.tag == "Road" )
			{
				curTerrainPosi = GolfParameter._TerrainPosi.TP_WAY;
			}
			else if( hit.collider.tag == "Rough" )
			{
				curTerrainPosi = GolfParameter._TerrainPosi.TP_ROUGH;
			}
			else if( hit.collider.tag == "Teebox" )
			{
				curTerrainPosi = GolfParameter._TerrainPosi.TP_TEEBOX;
			}
		}


		bool	bOB = false;
		bool	bWater = false;
		// The area flags override the tag. Water is checked after OB, so it wins when both are
		// set.
		bOB		= m_comGameProc.GetComPointer().GetOBArea_Pointer().IsOBArea();
		if( bOB )
		{
			curTerrainPosi = GolfParameter._TerrainPosi.TP_OB;
		}
		bWater	= m_comGameProc.GetComPointer().GetWaterArea_Pointer().IsWaterArea();
		if( bWater )
		{
			curTerrainPosi = GolfParameter._TerrainPosi.TP_WATER;
		}

		// The user record gets this shot's distance and lie; the ball stays where it stopped.
		m_comGameProc.GetComPointer().GetUser_Pointer().StopBall( m_TotDist, curTerrainPosi );
		m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerGround(	curTerrainPosi );
		m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerShoting(false);

		// 1 s is the default result delay. SetShotInfo on the DrivingRange object receives it by
		// ref and may change it before the timer starts.
		m_fMultiPurposeCheckTime = 1.0f;

		if( bPin == true )
		{
			fToHoleDist = 0f;
		}
		m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerToHoleDist( fToHoleDist );

		Vector3	shotBallPosi = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerShotBallPosi();
		shotBallPosi.y = ballPresentPosi.y;
		// Direction from the shot point to the stop point, both at the stop height, compared with
		// the aim in ComputeOffpinDist.
		Vector3 vStopPosiDire = Vector3.Normalize( ballPresentPosi - shotBallPosi );
		m_ShotInfo.fOffpinDist = ComputeOffpinDist( m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerShotDirection(), vStopPosiDire, m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerTotDist() );
		m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().SetOffPin(m_ShotInfo.fOffpinDist);
		
		// 퍼팅연습장..
		bool	bPutting = false;
		if( m_ShotInfo.nClubType == GolfClub._CLUB_KIND.PUTTER )
		{
			bPutting = true;
		}

		// The range report receives speed, total and carry distance, launch and side angle,
		// off-pin, landing angle and spins, plus the putter flag, the pin hit and the to-hole
		// distance.
		m_comGameProc.GetComPointer().GetDrivingRange_Pointer().SetShotInfo( ref m_fMultiPurposeCheckTime, m_ShotInfo.fBallSpeed, m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerTotDist(), m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerCarryDist() , m_ShotInfo.fLaunchAngle, m_ShotInfo.fBallAngle, m_ShotInfo.fOffpinDist, m_ShotInfo.fLandingAngle, m_ShotInfo.fSideSpin, m_ShotInfo.fBackSpin, bPutting, bPin, fToHoleDist );

		m_fMultiPurposeTimer = Time.time;
		SetPlayStatus(PLAY_STATUS.PSTATUS_SHOW_SHOT_RESULT);


		// 드라이빙레인지 말고 오늘의 연습을 했는지 체크하고 오늘의 연습 카운트를 증가시키자
		GolfParameter.MISSION_KIND	missionkind = SingletonMonoBehaviour<GameModeMana>.Instance.GetMissionKind();
		// The today-exercise counter gets a practice mission. If the current mission is already
		// one it is kept; otherwise one is derived from the range sub-mode: driver, iron, short
		// game (par 3, lob, approach or bunker) or putting. A sub-mode outside these keeps the
		// current mission kind.
		if( missionkind != GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_DRIVER &&
			missionkind != GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_IRON &&
			missionkind != GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_SHORTGAME &&
			missionkind != GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_PUTTING )
		{
			switch( m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode() )
			{
			case DrivingRange._DR_SubGame_Type.DRST_Driver :
				missionkind = GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_DRIVER;
				break;
			case DrivingRange._DR_SubGame_Type.DRST_Iron :
				missionkind = GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_IRON;
				break;
			case DrivingRange._DR_SubGame_Type.DRST_Par3 :
			case DrivingRange._DR_SubGame_Type.DRST_Lob :
			case DrivingRange._DR_SubGame_Type.DRST_Aproach :
			case DrivingRange._DR_SubGame_Type.DRST_Bunker :
				missionkind = GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_SHORTGAME;
				break;
			case DrivingRange._DR_SubGame_Type.DRST_Putting :
				missionkind = GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_PUTTING;
				break;
			}
		}
		// The counter is given the transform of the object named "Canvas", found by name on each
		// stop.
		GameObject parentCanvas = GameObject.Find("Canvas");
		SingletonMonoBehaviour<GameModeMana>.Instance.ProcessTodayExercisesShotCount(missionkind,parentCanvas.transform);
		m_comGameProc.GetComPointer().GetDrivingRange_Pointer().SetTodayExercisesValue();

	}// StopBallMove_DrivingRange()


	/// 볼의 이동을 중단한다.
	public void StopBallMove()
	{
		// Course stop: scores the stroke with penalties and the concede and double-par rules, sets
		// the lie, and moves the ball for OB, water or road before the result shows.
		Physics.gravity = new Vector3(0f,-9.81f ,0f);


		m_comTrailRender.time		= 0.3f;


		m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowBallCrossMark(false);

		m_comBallRigidbody.AddForce( new Vector3(0f, 0f, 0f) );
		m_comBallRigidbody.AddRelativeForce( new Vector3(0f, 0f, 0f) );
		m_comBallRigidbody.AddTorque( new Vector3(0f,0f,0f) );
		m_comBallRigidbody.AddRelativeTorque( new Vector3(0f,0f,0f) );
		m_comCarryEngine.StopBallMove();

		m_comBallRigidbody.Sleep();
		SetupBall( m_CurrentBallPosi );

		string	stopBallResultString = string.Empty;
		Vector3		ballPresentPosi,holecupPresentPosi;
		Vector3		vToHoleRay;
		float		fToHoleDist;

		byte	playerIndex;


		// Course settings are read once per stop: the auto hole-out rule, concede on/off and its
		// distance, and this hole's par.
		GolfParameter.HOLEOUT_TYPE	autoHoleOut = m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetAutoHoleOut();
		bool		bConceed = m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_IsUseConcede();
		float		fConceed = m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetConcede();
		byte		curHole = m_comGameProc.GetComPointer().GetCCManager_Pointer().GetCurHole();
		byte basePar = m_comGameProc.GetComPointer().GetScoreCard_Pointer().GetBasePar(curHole);
		bool		bHoleOut = false;
		bool		bOnGreen = false;
		bool		bRoad = false;
		
		playerIndex = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentShotPlayerIndex();

		// Strokes for this stop start at 1, the shot itself. Penalties and a concede add to it
		// before it is added to the player's count.
		ushort      nStopCount = 1;
		ballPresentPosi = m_CurrentBallPosi;
		Transform	tHolecupPosi = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi();
		holecupPresentPosi = tHolecupPosi.position;
		ballPresentPosi.y = holecupPresentPosi.y;
		vToHoleRay = holecupPresentPosi - ballPresentPosi;
		fToHoleDist = vToHoleRay.magnitude;
		// Horizontal to-hole distance from the resting point, stored before any relocation below
		// replaces it.
		m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerToHoleDist( fToHoleDist );
		bOnGreen = false;
		bool	bApron = false;
		GolfParameter._TerrainPosi	curTerrainPosi;
        GolfParameter._TerrainPosi	oldTerrainPosi = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerOldGround();
        curTerrainPosi = GolfParameter._TerrainPosi.TP_FAIRWAY;
		RaycastHit	hit;
		int layerMask = 1 << LayerMask.NameToLayer("Ball") 
						| 1 << LayerMask.NameToLayer("Flag")
						| 1 << LayerMask.NameToLayer("Pole");
		layerMask = ~layerMask;
		// The tag within 2 radii under the ball sets the lie, the result text and the flags; apron
		// counts as green only within 70 units of the hole. If no surface is within reach, the lie
		// stays FAIRWAY and the text stays empty.
		if( Physics.Raycast(	m_comBallTransform.position, Vector3.down, out hit, (m_fBallRadius*2f), layerMask) )
		{
			stopBallResultString = hit.collider.tag;
			curTerrainPosi = m_comGameProc.GetComPointer().GetGolfParameter_Pointer().GetGroundType( hit.collider.tag );

			// 홀컵과 70m 이내인 에이프런은 그린과 같이 처리
			if( hit.collider.tag == "Apron" )
			{
				if( fToHoleDist < 70f )
				{
					bApron = true;
				}
			}
			else if( hit.collider.tag == "Green" )
			{
                bOnGreen = true;
			}
			else if( hit.collider.tag == "Holecup" )
			{
				bHoleOut = true;
			}
			else if( hit.collider.tag == "Road" )
			{
				bRoad = true;
			}
		}

		bool	bOB = false;
		bool	bWater = false;
		bOB		= m_comGameProc.GetComPointer().GetOBArea_Pointer().IsOBArea();
        // OB and water each add one penalty stroke and keep the pre-shot lie. If both are set they
        // add two, and the text shows Water.
        if (bOB == true)
        {
            nStopCount++;
            curTerrainPosi = oldTerrainPosi;
            stopBallResultString = "OB";
        }
		bWater	= m_comGameProc.GetComPointer().GetWaterArea_Pointer().IsWaterArea();
        if (bWater == true)
        {
            nStopCount++;
            curTerrainPosi = oldTerrainPosi;
            stopBallResultString = "Water";
        }

		// StopBall receives the total distance and the lie, which is the pre-shot lie after OB or
		// water.
		m_comGameProc.GetComPointer().GetUser_Pointer().StopBall( m_TotDist, curTerrainPosi );
		m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerGround(	curTerrainPosi );





		/// 컨시드값 출력
		if(	bHoleOut == false )
		{
			// A concede applies only when the ball is not in the cup. Within the conceded distance
			// the hole is finished and the remaining putt is counted, so a concede of 1.0 with 0.8
			// to go gives a stop count of 2.
			if( bConceed )
			{
				if( fConceed >= fToHoleDist )
				{
					bHoleOut = true;
					nStopCount++;
					m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerConcedeHoleOut( true );
					m_comGameProc.GetComPointer().GetSoundMana_Pointer().OutputSound(SoundMana.SOUND_TYPE.SND_STOPBALL_CONCEDE);
				}
			}
		}
		else
		{
			// A real hole-in clears any concede mark.
			m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerConcedeHoleOut( false );
		}
		/// 타수를 더함
		m_comGameProc.GetComPointer().GetUser_Pointer().AddCurrentPlayerShotCount( (byte)nStopCount );

		// 미리 타수가 도달한 경우에는.. 다음 샷을 하기전에 홀아웃 처리 해버리자..
		if( autoHoleOut == GolfParameter.HOLEOUT_TYPE.HOT_DOUBLEPAR )
		{
			// Double-par limit: once the count reaches twice par minus one without holing, one
			// more stroke is added and the hole ends. On a par 4, a count of 7 becomes 8 and the
			// player holes out.
			if( bHoleOut == false )
			{
				if( m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerShotCount() >= basePar*2-1 )
				{
					bHoleOut = true;
					m_comGameProc.GetComPointer().GetUser_Pointer().AddCurrentPlayerShotCount( 1 );
				}
			}
		}

		// The hole-out flag is stored after the concede and double-par rules have been applied.
		m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerHoleOut( bHoleOut );


		// Clears the shooting flag set in StartShot.
		m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerShoting(false);



		Vector3	ballPresentPosi2 = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerShotBallPosi();
		ballPresentPosi2.y = ballPresentPosi.y;
		// Off-pin uses the horizontal direction from the shot point to the stop point.
		Vector3 vStopPosiDire = Vector3.Normalize( ballPresentPosi - ballPresentPosi2 );
		m_ShotInfo.fOffpinDist = ComputeOffpinDist( m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerShotDirection(), vStopPosiDire, m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerTotDist() );
		m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().SetOffPin(m_ShotInfo.fOffpinDist);

		// 홀 OUT 처리
		m_fMultiPurposeCheckTime = 1f;
		// Result delay: 1 s by default, 7 s for a hole-in-one or albatross, 5 s for an eagle or
		// birdie, and 3 s for par through double par. An unlisted result keeps 1 s. A hole-out
		// reports 0 to the hole.
		if( bHoleOut )
		{
			short		holeOutResult = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerHoleOutResult();
			// The score result comes from the hole number and the player's hole-out result, and it
			// also picks the delay below.
			ScoreCard.SCORE_RESULT	scoreResult = m_comGameProc.GetComPointer().GetScoreCard_Pointer().GetResultTextIndex( curHole, holeOutResult );
			m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowHoleOutResult( true, scoreResult );
			switch( scoreResult )
			{
			case ScoreCard.SCORE_RESULT.SR_HOLEINONE :
				m_fMultiPurposeCheckTime = 7.0f;
				break;
			case ScoreCard.SCORE_RESULT.SR_ALBATROSS :
				m_fMultiPurposeCheckTime = 7.0f;
				break;
			case ScoreCard.SCORE_RESULT.SR_EAGLE :
				m_fMultiPurposeCheckTime = 5.0f;
				break;
			case ScoreCard.SCORE_RESULT.SR_BIRDIE :
				m_fMultiPurposeCheckTime = 5.0f;
				break;
			case ScoreCard.SCORE_RESULT.SR_PAR :
				m_fMultiPurposeCheckTime = 3.0f;
				break;
			case ScoreCard.SCORE_RESULT.SR_BOGEY :
				m_fMultiPurposeCheckTime = 3.0f;
				break;
			case ScoreCard.SCORE_RESULT.SR_DOUBLE_BOGEY :
				m_fMultiPurposeCheckTime = 3.0f;
				break;
			case ScoreCard.SCORE_RESULT.SR_TRIPLE_BOGEY :
				m_fMultiPurposeCheckTime = 3.0f;
				break;
			case ScoreCard.SCORE_RESULT.SR_QUADRUPLEBOGEY :
				m_fMultiPurposeCheckTime = 3.0f;
				break;
			case ScoreCard.SCORE_RESULT.SR_QUINTRUPLEBOGEY :
				m_fMultiPurposeCheckTime = 3.0f;
				break;
			case ScoreCard.SCORE_RESULT.SR_DOUBLE_PAR :
				m_fMultiPurposeCheckTime = 3.0f;
				break;
			}

            // 거리를 0으로 처리해서 넘기도록 한다.
            m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerToHoleDist( 0f );
		}
		else
		{
			// 그린일 경우 || 어프로치에 공이 놓였을때
			if( (bOnGreen == true || bApron == true) && m_comGameProc.GetComPointer().GetUser_Pointer().IsCurrentPlayerOnGreen() )
			{
				// 이때 타수가 파 이내면 NiceOn을 출력해준다.
				m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerOnGreen(false);
				// nStopCount is reused here for the player's total stroke count, so NiceOn appears
				// when the green was reached in par strokes or fewer.
				nStopCount = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerShotCount();
				if( nStopCount <= basePar )
				{
					stopBallResultString = "NiceOn";
				}
				else
				{
					stopBallResultString = string.Empty;
				}
			}


			// Any text of two or more characters is shown, including plain tags such as Fairway as
			// well as OB, Water and NiceOn, and the result wait becomes 2 s.
			if( stopBallResultString.Length > 1 )
			{
				m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowBallStopUI( true, stopBallResultString );
				m_fMultiPurposeCheckTime = 2f;
			}

            /// 가령 Mulligan이나 OB인 상황에서 재처리를 시도할경우 첫발을 포함하기 때문에 문제점 수정
			if( m_comGameProc.GetComPointer().GetUser_Pointer().IsCurrentPlayerTShot() && bOB == false )
			{
				// An OB tee shot stays a tee shot, so the replay is still treated as one.
				m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerTShot(false);
			}
			if( bOB == true )
			{
				// OB: the player is put back at the shot position with the pre-shot lie and
				// distance.
				m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerGround(m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerOldGround());
				m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerToHoleDist(m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerOldToHoleDist());
				m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerBallPosi( m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerShotBallPosi() );
			}
			if( bWater == true )
			{
                Vector3     vTempHoleCupDist;
                // Water drop: starting 5 units back from the entry point against the entry
                // direction, a ray from 100 units up is cast every 1 unit until it meets a
                // playable tag. The ball goes there, one radius up, with a new distance and lie.
                // If 150 units are reached first, the player returns to the shot position as for
                // OB. An entry at (10, 0, 10) moving along +z is first tried at (10, 100, 5).
                vTempHoleCupDist = m_comGameProc.GetComPointer().GetWaterArea_Pointer().GetBallInWaterPosi();
                Vector3  vTempHoleCupDire = m_comGameProc.GetComPointer().GetWaterArea_Pointer().GetBallInWaterDirection();
                vTempHoleCupDire.y = 0f;
                vTempHoleCupDire *= (-1f);
                float   fTempAddDist = 5f;
                while(true)
                {
                    Vector3 vTempPosi;
                    vTempPosi = vTempHoleCupDist + (vTempHoleCupDire*fTempAddDist);
                    vTempPosi.y += 100f;
                    if( Physics.Raycast( vTempPosi, Vector3.down, out hit, Mathf.Infinity, layerMask) )
                    {
                        if( hit.collider.tag == "Apron" ||
                            hit.collider.tag == "Bunker" ||
                            hit.collider.tag == "Fairway" ||
                            hit.collider.tag == "Green" ||
                            hit.collider.tag == "HeavyRough" ||
                            hit.collider.tag == "Rough" ||
                            hit.collider.tag == "TeeBox" ||
                            hit.collider.tag == "Thicket" )
                        {
                            Vector3  newPosi = hit.point;
                            newPosi.y += m_fBallRadius;
                            m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerBallPosi( newPosi );
                            newPosi.y = holecupPresentPosi.y;
                            vToHoleRay = holecupPresentPosi - newPosi;
                            fToHoleDist = vToHoleRay.magnitude;
                            m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerToHoleDist( fToHoleDist );
                            GolfParameter._TerrainPosi    waterTerrainPosi = m_comGameProc.GetComPointer().GetGolfParameter_Pointer().GetGroundType( hit.collider.tag );
                            m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerGround( waterTerrainPosi );
                            break;
                        }
                    }
                    fTempAddDist += 1f;

                    if( fTempAddDist >= 150.0f )
                    {
                        m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerGround(m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerOldGround());
                        m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerToHoleDist(m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerOldToHoleDist());
                        m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerBallPosi( m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerShotBallPosi() );
                        break;
                    }
                }

            }

            // 도로에 멈춘 경우 주변의 가장 가까운 지면으로 볼을 옮긴다.
            if( bRoad == true )
            {
                // Road: rings from radius 1 to 9.5 in steps of 0.5 are probed every 5°, from 5
                // units above the ball, nearest ring first. The first playable surface found gets
                // the ball, and if none is found the ball stays on the road.
                bool    bFound = false;
                Vector3 vSearchPosi, newPosi;
                for( float fRadius = 1f; fRadius < 10f; fRadius += 0.5f )
                {
                    for( float fDegree = 0f; fDegree < 360f; fDegree += 5f )
                    {
                        vSearchPosi.x = m_CurrentBallPosi.x + Mathf.Cos( 0.017453292f * fDegree ) * fRadius;
                        vSearchPosi.y = m_CurrentBallPosi.y + 5f;
                        vSearchPosi.z = m_CurrentBallPosi.z + Mathf.Sin( 0.017453292f * fDegree ) * fRadius;
                        if( Physics.Raycast( vSearchPosi, Vector3.down, out hit, Mathf.Infinity, layerMask) )
                        {
                            if( hit.collider.tag == "Apron" ||
                                hit.collider.tag == "Bunker" ||
                                hit.collider.tag == "Fairway" ||
                                hit.collider.tag == "Green" ||
                                hit.collider.tag == "HeavyRough" ||
                                hit.collider.tag == "Rough" ||
                                hit.collider.tag == "TeeBox" ||
                                hit.collider.tag == "Thicket" )
                            {
                                newPosi = hit.point;
                                newPosi.y += m_fBallRadius;
                                m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerBallPosi( newPosi );
                                newPosi.y = holecupPresentPosi.y;
                                vToHoleRay = holecupPresentPosi - newPosi;
                                fToHoleDist = vToHoleRay.magnitude;
                                m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerToHoleDist( fToHoleDist );
                                GolfParameter._TerrainPosi    roadTerrainPosi = m_comGameProc.GetComPointer().GetGolfParameter_Pointer().GetGroundType( hit.collider.tag );
                                m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerGround( roadTerrainPosi );
                                bFound = true;
                                break;
                            }
                        }
                    }
                    if( bFound )
                    {
                        break;
                    }
                }
            }

            // The honor order is updated only when the hole is not finished.
            m_comGameProc.GetComPointer().GetUser_Pointer().PushShotHonor( playerIndex );
        }


        m_fMultiPurposeTimer = Time.time;
		SetPlayStatus(PLAY_STATUS.PSTATUS_SHOW_SHOT_RESULT);

    }// StopBallMove()



	/// 트로피에 대한 판단
	public void ShowTrophyWindowBefore()
	{
		bool		bMakeTrophy			= false;

		// Trophies are checked only for player index 0 and only after a hole-out. Each trophy is
		// sent to the item manager, then the popup opens. If it cannot open, the main canvas
		// returns and play goes on without waiting.
		byte	playerIndex = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentShotPlayerIndex();
		// 1P만 체크하자
		if( 0 == playerIndex )
		{
			byte	curHole = m_comGameProc.GetComPointer().GetCCManager_Pointer().GetCurHole();
			// 홀아웃 결과
			short	oldPlayerHoleOutResult = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerHoleOutResult();
			ScoreCard.SCORE_RESULT	scoreResult = m_comGameProc.GetComPointer().GetScoreCard_Pointer().GetResultTextIndex( curHole, oldPlayerHoleOutResult );
            // 홀인했을 경우
			bool	bHoleOut = m_comGameProc.GetComPointer().GetUser_Pointer().IsCurrentPlayerHoleOut();
			if( bHoleOut )
			{
				// 트로피 획득했는지 체크
				List<GameModeMana.TROPHY_TYPE>	lsGetTrophyType = m_comGameProc.GetComPointer().GetUser_Pointer().CheckTrophy( playerIndex, curHole, scoreResult );
				if( lsGetTrophyType.Count > 0 )
				{
					for( short i=0; i<lsGetTrophyType.Count; i++ )
					{
						SingletonMonoBehaviour<ItemManager>.Instance.SendAwardTrophy(lsGetTrophyType[i]);
					}

					// 캔버스 켜주고
					m_comGameProc.ShowTrophyCanvas();
					// Popup 출력에 실패하면 메인으로 복귀
					bool	bRet = m_comGameProc.GetComPointer().GetTrophyManagement_Pointer().ShowTrophyPopupWindow( lsGetTrophyType );
					if( bRet == false )
					{
						m_comGameProc.ShowMainCanvas();
					}
					else
					{
						bMakeTrophy = true;
					}
				}
			}
		}
		
		if( bMakeTrophy == false )
		{
			// Without a popup, the finish state is entered at once.
			SetPlayStatus( PLAY_STATUS.PSTATUS_SHOW_TROPHY_AWARD_FINISH );
		}
		else
		{
			SetPlayStatus( PLAY_STATUS.PSTATUS_SHOW_TROPHY_AWARD );
		}

    }// ShowTrophyWindowBefore()


	/// 트로피에 대한 판단 마지막
	public void ShowTrophyWindowFinishBefore()
	{
		// Ends the wait in SHOW_TROPHY_AWARD; ProcessBall then moves on to the next player.
		SetPlayStatus( PLAY_STATUS.PSTATUS_SHOW_TROPHY_AWARD_FINISH );

	}// ShowTrophyWindowFinishBefore()





    /// 오핀 거리 계산
    public float ComputeOffpinDist(Vector3 vShotDir, Vector3 vStopBallDir, float fTotalDist)
    {
        float	fRetDist;
		// Sideways miss as the total distance times the sine of the angle between the aim and the
		// stop direction; 200 units at 3° gives about 10.47. Vector3.Angle returns 0–180°, so a
		// ball that went straight back also gives 0.
		float	fDegree = Vector3.Angle( vShotDir, vStopBallDir );
		fRetDist = fTotalDist * Mathf.Sin( fDegree*0.017453292f );
		return fRetDist;
    }// ComputeOffpinDist()



    /// 랜딩 엥글 계산
    public float ComputeLandingAngle( Vector3 vShotPosi, Vector3 vBallPosi, Vector3 vHitPosi )
    {
        float	fLandingAngle = 0f;
		// The shot point is lowered to the hit height, so the forward direction is level. A shot
		// at (0, 0, 0), a ball at (0, 1, 99) and a hit at (0, 0, 100) give a landing angle of 45°.
		vShotPosi.y = vHitPosi.y;
		Vector3	vForvardDir = Vector3.Normalize( vHitPosi - vShotPosi );
		Vector3	vLandingDir = Vector3.Normalize( vHitPosi - vBallPosi );
		fLandingAngle = Vector3.Angle( vForvardDir, vLandingDir );
        return fLandingAngle;
    }// ComputeLandingAngle()




	/// Result에서 사용하는 샷뷰
	public void ShowShotResult()
	{
	}// ShowShotResult()

	/// 볼  트랜스폼, 물리엔진 초기화
	public void SetupBall(Vector3 vBallPosi)
	{
		// Moves the transform directly and puts the Rigidbody to sleep; the stop routines use this
		// to pin the ball at its last position.
		m_comBallTransform.position = vBallPosi;
		m_comBallTransform.rotation = new Quaternion(0f, 0f, 0f ,0f );
		
		m_comBallRigidbody.Sleep();

	}// SetupBall()



	/// 샷정보 초기화
	public void InitShotInfo()
	{
		// Resets the fields that SetShotInfo and the keyboard generator use; the landing angle,
		// off-pin distance and back path are not touched.
		m_ShotInfo.nClubType		= GolfClub._CLUB_KIND.WOOD1;
		m_ShotInfo.fBallSpeed		= 0.0f;
		m_ShotInfo.fClubSpeed		= 0.0f;
		m_ShotInfo.fClubAngle		= 0.0f;
		m_ShotInfo.fBallAngle		= 0.0f;
		m_ShotInfo.fLaunchAngle		= 0.0f;
		m_ShotInfo.fClubPathAngle	= 0.0f;
		m_ShotInfo.nBallPath		= GolfParameter.BALLPATH.PATH_STRAIGHT;
		m_ShotInfo.fBackSpin		= 0.0f;
		m_ShotInfo.fSideSpin		= 0.0f;

		m_ShotInfo.fRifleSpin		= 0.0f;

		m_ShotInfo.nHitPoint		= GolfParameter.HITPOINT.HIT_CENTER;
		m_ShotInfo.fTempo			= 0.0f;
		m_ShotInfo.fBallPath		= 0.0f;
		m_ShotInfo.nClubFace		= GolfParameter.HEADFACE.FACE_SQUARE;

		m_ShotInfo.fDist			= 0.0f;
		m_ShotInfo.fOriginalDist	= 0.0f;

		m_ShotInfo.fOriginalLaunchAngle	= 0.0f;
		m_ShotInfo.fOriginalBallAngle	= 0.0f;

		m_ShotInfo.fCT_BallSpeed	= 0.0f;
		m_ShotInfo.fCT_LaunchAngle	= 0.0f;
		m_ShotInfo.fShowScreenBallAngle = 0.0f;

		m_ShotInfo.fOriginalBallSpeed = 0.0f;
		m_ShotInfo.vShotDirection.Set( 0f, 0f, 0f );

	}// InitShotInfo()

	///구체 반지름
	public float GetGolfBallRadius()
	{
		return m_fBallRadius;
	}// GetGolfBallRadius()

	/// <summary>
	/// Rebuilds m_ShotInfo, after InitShotInfo clears it, from the club selected now and the
	/// adjusted values that ShotProcess passes.
	/// </summary>
	public void SetShotInfo( float fBallSpeed , float fSideAngle, float fLaunchAngle, float fBackSpin, float fSideSpin, float fRifleSpine )
	{
		InitShotInfo();
		m_ShotInfo.nClubType		= m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetCurrentSelectClubType();
		m_ShotInfo.fBallSpeed		= fBallSpeed;
		m_ShotInfo.fBallAngle		= fSideAngle;
		m_ShotInfo.fLaunchAngle		= fLaunchAngle;
		m_ShotInfo.fBackSpin		= fBackSpin;
		m_ShotInfo.fSideSpin		= fSideSpin;
		m_ShotInfo.fRifleSpin		= fRifleSpine;

	}// SetShotInfo()


	/// <summary>
	/// Copies the whole struct out, so later changes to m_ShotInfo do not reach the caller's copy.
	/// </summary>
	public void GetShotInfo( ref SHOTINFO shotInfo )
	{
		shotInfo = m_ShotInfo;
	}// GetShotInfo()

	/// 키보드를 이용한 샷 값 계산
	public void GetSpinSensorKeyboardShotValue( ref SHOTINFO oShotInfo)
	{
		/// Shot 출처
		float fDist;
        // Random shot values for keyboard play, chosen from the distance to the hole. Only speed,
        // side angle, launch angle and spins of the caller's struct are written.
        GolfClub._CLUB_KIND clubType = m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetCurrentSelectClubType();

        fDist = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerToHoleDist();

        // Putter: the speed range comes from a table in 1-unit bands, from 20 or more down to
        // below 2. The speed is then multiplied by 1.15 and by (1 + pole height × 0.1), with 1
        // used if the result is 0 or less. At 7.4 units a draw of 3.2 becomes 3.68, and with a
        // pole height of 0.5 it becomes 3.864.
        if( clubType == GolfClub._CLUB_KIND.PUTTER )
        {
            if(fDist >= 20)
            {
                // Each band draws a speed and a side angle within ±1; the band for 5 and above
                // spans only 2.4–2.5.
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 6.5f, 7f );
				oShotInfo.fBallAngle = UnityEngine.Random.Range(-1.0f, 1.0f);
            }
			else if(fDist >= 19)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 6.3f, 6.8f );
				oShotInfo.fBallAngle = UnityEngine.Random.Range(-1.0f, 1.0f);
            }
			else if(fDist >= 18)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 6.1f, 6.6f );
				oShotInfo.fBallAngle = UnityEngine.Random.Range(-1.0f, 1.0f);
            }
			else if(fDist >= 17)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 5.9f, 6.4f );
				oShotInfo.fBallAngle = UnityEngine.Random.Range(-1.0f, 1.0f);
            }
			else if(fDist >= 16)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 5.6f, 6.1f );
				oShotInfo.fBallAngle = UnityEngine.Random.Range(-1.0f, 1.0f);
            }
            else if(fDist >= 15)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 5.3f, 5.8f );
				oShotInfo.fBallAngle = UnityEngine.Random.Range(-1.0f, 1.0f);
            }
			else if(fDist >= 14)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 5.1f, 5.6f );
				oShotInfo.fBallAngle = UnityEngine.Random.Range(-1.0f, 1.0f);
            }
			else if(fDist >= 13)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 4.8f, 5.3f );
				oShotInfo.fBallAngle = UnityEngine.Random.Range(-1.0f, 1.0f);
            }
            else if(fDist >= 12)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 4.5f, 5f );
                oShotInfo.fBallAngle = UnityEngine.Random.Range(-1.0f, 1.0f);
            }
            else if(fDist >= 11)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 4.3f, 4.8f );
				oShotInfo.fBallAngle = UnityEngine.Random.Range(-1.0f, 1.0f);
            }
			else if(fDist >= 10)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 4f, 4.5f );
				oShotInfo.fBallAngle = UnityEngine.Random.Range(-1.0f, 1.0f);
            }
            else if(fDist >= 9)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 3.7f, 4.2f );
                oShotInfo.fBallAngle = UnityEngine.Random.Range(-1.0f, 1.0f);
            }
            else if(fDist >= 8)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 3.4f, 3.9f );
				oShotInfo.fBallAngle = UnityEngine.Random.Range(-1.0f, 1.0f);
            }
            else if(fDist >= 7)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 3f, 3.5f );
                oShotInfo.fBallAngle = UnityEngine.Random.Range(-1.0f, 1.0f);
            }
            else if(fDist >= 6)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 2.7f, 3.2f );
				oShotInfo.fBallAngle = UnityEngine.Random.Range(-1.0f, 1.0f);
            }
            else if(fDist >= 5)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 2.4f, 2.5f );
				oShotInfo.fBallAngle = UnityEngine.Random.Range(-1.0f, 1.0f);
            }
            else if(fDist >= 4)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 2.1f, 2.6f );
				oShotInfo.fBallAngle = UnityEngine.Random.Range(-1.0f, 1.0f);
            }
            else if(fDist >= 3)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 1.6f, 2.1f );
				oShotInfo.fBallAngle = UnityEngine.Random.Range(-1.0f, 1.0f);
            }
            else if(fDist >= 2)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 1.2f, 1.7f );
				oShotInfo.fBallAngle = UnityEngine.Random.Range(-1.0f, 1.0f);
            }
            else
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 1f, 1.5f );
				oShotInfo.fBallAngle = UnityEngine.Random.Range(-1.0f, 1.0f);
            }
			oShotInfo.fBallSpeed *= 1.15f;
			float	fPoleHeight = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerPoleHeight();
			oShotInfo.fBallSpeed = oShotInfo.fBallSpeed * (1f + (fPoleHeight*0.1f));
			if( oShotInfo.fBallSpeed <= 0f )
			{
				oShotInfo.fBallSpeed = 1f;
			}
            oShotInfo.fBackSpin = 0.0f;
            oShotInfo.fSideSpin = 0.0f;
			// ShotProcess overwrites this launch angle of 30 with 0 when the ball lies on green or
			// apron.
			oShotInfo.fLaunchAngle = 30.0f;

		}
		else
		{
			// Other clubs: bunker and rough lengthen the distance used for the lookup, bunker ×1.3
			// up to 50 and ×1.1 beyond, rough ×1.2. From 100 units in rough the lookup uses 120,
			// which is not above 120, so it falls to the 35–37 band.
			GolfParameter._TerrainPosi cForTingPosi = this.m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround();
			if(cForTingPosi == GolfParameter._TerrainPosi.TP_BUNKER)
            {
				if( fDist <= 50f )
				{
					fDist *= 1.3f;
				}
				else
				{
					fDist *= 1.1f;
				}
            }
            else if (cForTingPosi == GolfParameter._TerrainPosi.TP_ROUGH)
            {
                fDist *= 1.2f;
            }

            // Band bounds are ≥240, then >220, >200 and so on down to >2. Each band also sets the
            // launch angle, a side angle within ±2°, back spin of 3300–3500 and side spin within
            // ±400.
            if(fDist >= 240)
            {
				oShotInfo.fBallSpeed = UnityEngine.Random.Range( 60f, 62f );
                oShotInfo.fLaunchAngle = UnityEngine.Random.Range( 16f, 18f);
                oShotInfo.fBallAngle = UnityEngine.Random.Range(-2.0f, 2.0f);
				oShotInfo.fBackSpin = UnityEngine.Random.Range(3300f, 3500f);
                oShotInfo.fSideSpin = UnityEngine.Random.Range(-400.0f, 400.0f);
            }
            else if(fDist > 220)
            {
				oShotInfo.fBallSpeed = UnityEngine.Random.Range( 60f, 62f );
                oShotInfo.fLaunchAngle = UnityEngine.Random.Range( 15f, 17f);
                oShotInfo.fBallAngle = UnityEngine.Random.Range(-2.0f, 2.0f);
				oShotInfo.fBackSpin = UnityEngine.Random.Range(3300f, 3500f);
                oShotInfo.fSideSpin = UnityEngine.Random.Range(-400.0f, 400.0f);
            }
            else if(fDist > 200)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 60f, 62f );
                oShotInfo.fLaunchAngle = UnityEngine.Random.Range( 16f, 18f);
                oShotInfo.fBallAngle = UnityEngine.Random.Range(-2.0f, 2.0f);
                oShotInfo.fBackSpin = UnityEngine.Random.Range(3300f, 3500f);
                oShotInfo.fSideSpin = UnityEngine.Random.Range(-400.0f, 400.0f);
            }
			else if(fDist > 180)
            {
				oShotInfo.fBallSpeed = UnityEngine.Random.Range( 55f, 57f );
                oShotInfo.fLaunchAngle = UnityEngine.Random.Range( 16f, 18f);
                oShotInfo.fBallAngle = UnityEngine.Random.Range(-2.0f, 2.0f);
				oShotInfo.fBackSpin = UnityEngine.Random.Range(3300f, 3500f);
                oShotInfo.fSideSpin = UnityEngine.Random.Range(-400.0f, 400.0f);
            }
			else if(fDist > 160)
            {
				oShotInfo.fBallSpeed = UnityEngine.Random.Range( 50f, 52f );
                oShotInfo.fLaunchAngle = UnityEngine.Random.Range( 21f, 23f);
                oShotInfo.fBallAngle = UnityEngine.Random.Range(-2.0f, 2.0f);
                oShotInfo.fBackSpin = UnityEngine.Random.Range(3300f, 3500f);
                oShotInfo.fSideSpin = UnityEngine.Random.Range(-400.0f, 400.0f);
            }
            else if(fDist > 140)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 45f, 47f );
                oShotInfo.fLaunchAngle = UnityEngine.Random.Range( 21f, 23f);
                oShotInfo.fBallAngle = UnityEngine.Random.Range(-2.0f, 2.0f);
                oShotInfo.fBackSpin = UnityEngine.Random.Range(3300f, 3500f);
                oShotInfo.fSideSpin = UnityEngine.Random.Range(-400.0f, 400.0f);
            }
            else if(fDist > 120)
            {
				oShotInfo.fBallSpeed = UnityEngine.Random.Range( 40f, 42f );
                oShotInfo.fLaunchAngle = UnityEngine.Random.Range( 21f, 23f);
                oShotInfo.fBallAngle = UnityEngine.Random.Range(-2.0f, 2.0f);
                oShotInfo.fBackSpin = UnityEngine.Random.Range(3300f, 3500f);
                oShotInfo.fSideSpin = UnityEngine.Random.Range(-400.0f, 400.0f);
            }
            else if(fDist > 95)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 35f, 37f );
                oShotInfo.fLaunchAngle = UnityEngine.Random.Range( 21f, 23f);
                oShotInfo.fBallAngle = UnityEngine.Random.Range(-2.0f, 2.0f);
                oShotInfo.fBackSpin = UnityEngine.Random.Range(3300f, 3500f);
                oShotInfo.fSideSpin = UnityEngine.Random.Range(-400.0f, 400.0f);
            }
            else if(fDist > 72)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 30f, 32f );
                oShotInfo.fLaunchAngle = UnityEngine.Random.Range( 21f, 23f);
                oShotInfo.fBallAngle = UnityEngine.Random.Range(-2.0f, 2.0f);
                oShotInfo.fBackSpin = UnityEngine.Random.Range(3300f, 3500f);
                oShotInfo.fSideSpin = UnityEngine.Random.Range(-400.0f, 400.0f);
            }
            else if(fDist > 55)
            {
				oShotInfo.fBallSpeed = UnityEngine.Random.Range( 27f, 29f );
                oShotInfo.fLaunchAngle = UnityEngine.Random.Range( 21f, 23f);
                oShotInfo.fBallAngle = UnityEngine.Random.Range(-2.0f, 2.0f);
                oShotInfo.fBackSpin = UnityEngine.Random.Range(3300f, 3500f);
                oShotInfo.fSideSpin = UnityEngine.Random.Range(-400.0f, 400.0f);
            }
            else if(fDist > 48)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 25f, 27f );
                oShotInfo.fLaunchAngle = UnityEngine.Random.Range( 21f, 23f);
                oShotInfo.fBallAngle = UnityEngine.Random.Range(-2.0f, 2.0f);
                oShotInfo.fBackSpin = UnityEngine.Random.Range(3300f, 3500f);
                oShotInfo.fSideSpin = UnityEngine.Random.Range(-400.0f, 400.0f);
            }
            else if(fDist > 39)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 20f, 22f );
                oShotInfo.fLaunchAngle = UnityEngine.Random.Range( 31f, 33f);
                oShotInfo.fBallAngle = UnityEngine.Random.Range(-2.0f, 2.0f);
                oShotInfo.fBackSpin = UnityEngine.Random.Range(3300f, 3500f);
                oShotInfo.fSideSpin = UnityEngine.Random.Range(-400.0f, 400.0f);
            }
            else if(fDist > 20)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 15f, 17f );
                oShotInfo.fLaunchAngle = UnityEngine.Random.Range( 31f, 33f);
                oShotInfo.fBallAngle = UnityEngine.Random.Range(-2.0f, 2.0f);
                oShotInfo.fBackSpin = UnityEngine.Random.Range(3300f, 3500f);
                oShotInfo.fSideSpin = UnityEngine.Random.Range(-400.0f, 400.0f);
            }
            else if(fDist > 10)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 10f, 12f );
                oShotInfo.fLaunchAngle = UnityEngine.Random.Range( 31f, 33f);
                oShotInfo.fBallAngle = UnityEngine.Random.Range(-2.0f, 2.0f);
                oShotInfo.fBackSpin = UnityEngine.Random.Range(3300f, 3500f);
                oShotInfo.fSideSpin = UnityEngine.Random.Range(-400.0f, 400.0f);
            }
            else if(fDist > 2.0f)
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 5f, 7f );
                oShotInfo.fLaunchAngle = UnityEngine.Random.Range( 31f, 33f);
                oShotInfo.fBallAngle = UnityEngine.Random.Range(-2.0f, 2.0f);
                oShotInfo.fBackSpin = UnityEngine.Random.Range(3300f, 3500f);
                oShotInfo.fSideSpin = UnityEngine.Random.Range(-400.0f, 400.0f);
            }
            else
            {
                oShotInfo.fBallSpeed = UnityEngine.Random.Range( 4f, 6f );
                oShotInfo.fLaunchAngle = UnityEngine.Random.Range( 31f, 33f);
                oShotInfo.fBallAngle = UnityEngine.Random.Range(-2.0f, 2.0f);
                oShotInfo.fBackSpin = UnityEngine.Random.Range(3300f, 3500f);
                oShotInfo.fSideSpin = UnityEngine.Random.Range(-400.0f, 400.0f);
            }

			///스핀값 무작위 출력
			if( UnityEngine.Random.Range(0, 4) == 0 )
            {
				// Random.Range with ints excludes the upper bound, so this wider side angle and
				// side spin replaces the table values on about one shot in four.
				oShotInfo.fBallAngle = UnityEngine.Random.Range(-5f, 5f);
                oShotInfo.fSideSpin = UnityEngine.Random.Range(-1000.0f, 1000.0f);
            }
        }


		if( clubType == GolfClub._CLUB_KIND.PUTTER )
		{
			// Keyboard putts start straight: the random side angle from the table is replaced with
			// 0.
			oShotInfo.fBallAngle = 0f;
		}
	}// GetSpinSensorKeyboardShotValue()

	/// 볼 아이템 체크
	public bool CheckBallItem()
	{
		// 드라이빙 레인지라면 그냥 패스
		if( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE )
		{
			// The driving range and today-mission quavevex never check ball items.
			return true;
		}
		// Mission Kind 로 처리되는 펀골프도 처리 안함
		if( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX &&
			m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetMissionKind() != GolfParameter.MISSION_KIND.MK_TODAY_NONE )
		{
			return true;
		}

		// With no ball left, a message box is created under the ready UI with an OK button whose
		// callback exits the game, and returning false sends the caller to EMPTY_BALLITEM. If the
		// created object has no MessageBox component, no popup shows but false is still returned.
		if( SingletonMonoBehaviour<ItemManager>.Instance.GetBallItemCount() <= 0  )
		{
			// 팝업창 출력
			GameObject	objMessageBox = (GameObject)Instantiate( SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject() );
			MessageBox	msgBox = objMessageBox.GetComponent<MessageBox>();
			if( msgBox ) 
			{
				string	strMessage = string.Empty;
				// The message joins three string-table entries on separate lines.
				strMessage = string.Format("{0}\r\n{1}\r\n{2}", SingletonMonoBehaviour<StringTable>.Instance.GetString(281), SingletonMonoBehaviour<StringTable>.Instance.GetString(282), SingletonMonoBehaviour<StringTable>.Instance.GetString(167) );
				
				objMessageBox.transform.SetParent( m_comGameProc.GetComPointer().GetGame_ReadyUI_Pointer().transform );
				objMessageBox.transform.localPosition = Vector3.zero;
				objMessageBox.transform.localScale = Vector3.one;
				// The callback passed here is callbackFunc_EmptyBallItem_ExitGame, and the text is
				// centred.
				msgBox.ShowMessageBox( MessageBox.ICON_TYPE.IT_NO_BALL_ITEM, MessageBox.BUTTON_TYPE.BT_OK,
										SingletonMonoBehaviour<StringTable>.Instance.GetString(223), 
										strMessage, 
										SingletonMonoBehaviour<StringTable>.Instance.GetString(168), string.Empty, string.Empty,
										callbackFunc_EmptyBallItem_ExitGame, null, null, TextAnchor.MiddleCenter );
			}

			return false;
		}

		return true;

	}// CheckBallItem()



	/// Empty Ball Item 
	public void callbackFunc_EmptyBallItem_ExitGame()
	{
		// Leaves the game from the empty-ball popup; meanwhile ProcessBall stays in
		// EMPTY_BALLITEM, which does nothing.
		m_comGameProc.GetComPointer().GetGame_ReadyUI_Pointer().ProcessExitGame();

	}// callbackFunc_EmptyBallItem_ExitGame()


}
