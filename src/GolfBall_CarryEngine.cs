using UnityEngine;
using System.Collections.Generic;

[RequireComponent (typeof (GolfParameter))]

public class GolfBall_CarryEngine
{
    // 게임 프로세스
    private GameProcess m_comGameProc;

    /// <summary>
    /// Builds the whole trajectory in one call at shot start; the lists below hold its output, one
    /// entry per replayed frame.
    /// </summary>
    private CarryEngine m_ScriptCarryEngine;

    // 궤적 데이터의 벡터
    [HideInInspector] public List<double> m_vec_X;   // 좌,우
    /// <summary>
    /// Engine Y is distance along the shot direction; the engine works in a frame where Y is
    /// forward and Z is up, unlike Unity.
    /// </summary>
    [HideInInspector] public List<double> m_vec_Y;   // 앞, 뒤
    /// <summary>
    /// Engine Z is height; it becomes Unity Y, added to the start height.
    /// </summary>
    [HideInInspector] public List<double> m_vec_Z;   // 상, 하

    /// <summary>
    /// All these lists are indexed by the same fly index, so they are expected to be the same
    /// length.
    /// </summary>
    [HideInInspector] public List<double> m_vec_tout;                // 경과시간
    [HideInInspector] public List<double> m_vec_vVx, m_vec_vVy, m_vec_vVz;      // 공의 속도
    [HideInInspector] public List<double> m_vec_vWx, m_vec_vWy, m_vec_vWz;      // 공의 각속도

	// 기본 경로
	private string m_strPath;
	
	// 전체 파일 경로
	private string m_strFullFN;

    // 공이 움직임 여부
    private bool m_bBallMove;

    // 현재 비행 인덱스
    private int m_nCurFlyIndex;

    /// <summary>
    /// Caps one frame's delta time so a long hitch does not add a large jump to the spin
    /// accumulator.
    /// </summary>
    private float m_fMaxElapsedTime;    // 프레임의 차이가 있었을때, 프레임 처리를 위해. 즉, 일정 프레임의 한계 허용치:
    private float m_fTotElapsedTime;    // 지나온 전체 시간

    private Vector3 m_vBallPosi;    // 현재 볼 위치
    private Vector3 m_vStartBallPosi;       // 시작 볼 위치
    private Vector3 m_vShotDir;             // 샷 방향
    private Vector3 m_vSpeed;       // 볼 속도
    private Vector3 m_vOriginalAngSpeed;    // 이건, 외부에서 볼 컨트롤용.
    private Vector3 m_vAngSpeed;    // 볼 각속도(x, y, z축만)
    private Vector3 m_vZeroAngSpeed;        // 시작할때의 각속도
    private Vector3 m_vAddAngSpeed;     // 누적 각속도
    private Matrix4x4 m_matWorld;       // 볼 로테이션 행렬

	// 초기화:
	public void  Init()
	{
        // 게임 프로세스
        m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();

        m_ScriptCarryEngine = new CarryEngine();

        m_vec_X = new List<double>();
        m_vec_Y = new List<double>();
        m_vec_Z = new List<double>();

        m_vec_tout = new List<double>();
        m_vec_vVx = new List<double>();
        m_vec_vVy = new List<double>();
        m_vec_vVz = new List<double>();
        m_vec_vWx = new List<double>();
        m_vec_vWy = new List<double>();
        m_vec_vWz = new List<double>();

        // 공 움직임 여부
        m_bBallMove = false;

        // 현재 비행 인덱스
        m_nCurFlyIndex = 0;

        m_fMaxElapsedTime = 0.05f;    // 프레임의 차이가 있었을때, 프레임 처리를 위해. 즉, 일정 프레임의 한계 허용치:
        m_fTotElapsedTime = 0.0f;    // 지나온 전체 시간

        m_vBallPosi = new Vector3(0, 0, 0);
        m_vStartBallPosi = new Vector3(0, 0, 0);
        m_vShotDir = new Vector3(0, 0, 0);
        m_vSpeed = new Vector3(0, 0, 0);
        m_vOriginalAngSpeed = new Vector3(0, 0, 0);
        m_vAngSpeed = new Vector3(0, 0, 0);
        m_vZeroAngSpeed = new Vector3(0, 0, 0);
        m_vAddAngSpeed = new Vector3(0, 0, 0);
        m_matWorld = new Matrix4x4();
    }

    // 공 날리기 시작
    public void BegineCarryBall(Transform BallTransform, float fBallSpeed, float fSideAngle, float fLaunchAngle,
                            float fBackSpin, float fSideSpin, float fRifleSpin, bool bZeroBounce)
    {
        // Club rate multiplies the raw ball speed; 1.0 leaves it unchanged before the switch.
        float fRate = 1.0f;
        float fMoveSpeed = m_comGameProc.GetComPointer().GetGolfParameter_Pointer().BallMoveSpeed;
        Vector3 vWind = new Vector3(0, 0, 0);

        // 볼 위치
        m_vBallPosi = BallTransform.position;
        m_vStartBallPosi = BallTransform.position;

        // 샷 방향
        m_vShotDir = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerShotDirection();
        m_vShotDir.Normalize();

        // 공의 속도 - 클럽별 비율 적용
        switch (m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetCurrentSelectClubType())
        {
            // Only the driver and the putter have their own rate; every other club uses the
            // wood/iron rate.
            case GolfClub._CLUB_KIND.WOOD1:     // 드라이버
                fRate *= m_comGameProc.GetComPointer().GetGolfParameter_Pointer().DriverBallSpeedRate;
                break;

            case GolfClub._CLUB_KIND.PUTTER:	// 퍼터
                fRate *= m_comGameProc.GetComPointer().GetGolfParameter_Pointer().PutterBallSpeedRate;
                break;

            default:
                fRate *= m_comGameProc.GetComPointer().GetGolfParameter_Pointer().WoodIronBallSpeedRate;
                break;
        }

        // 파라미터 고려:
        fBallSpeed *= fRate;

        // 바람
        vWind = m_comGameProc.GetComPointer().GetWindMana_Pointer().Wind;

        // 궤적 데이터 구하기
        double dPosiX = 0.0;
        double dPosiY = 0.0;
        double dPosiZ = 0.0;
        double dT = 0.0;
        double dAngleX = 0.0;
        double dAngleY = 0.0;
        double dAngleZ = 0.0;
        double dResult1 = 0.0;
        double dResult2 = 0.0;
        int nTraceID = 0;

        // Fixed sign and zero compensation are passed through to the engine unchanged.
        int uSignData = 1;
        double uWigPredCmpen = 0.0;

		// Fills the trajectory lists by ref; wind X and Z are negated to match the engine's
		// left/right and forward axes.
		m_ScriptCarryEngine.GetTrajectoryVW( ref m_vec_X, ref m_vec_Y, ref m_vec_Z,
									ref m_vec_tout, ref m_vec_vVx, ref m_vec_vVy, ref m_vec_vVz,
									ref m_vec_vWx, ref m_vec_vWy, ref m_vec_vWz,
									ref dPosiX, ref dPosiY, ref dPosiZ,
									ref dT,
									ref dAngleX, ref dAngleY, ref dAngleZ,
									ref dResult1, ref dResult2,
									ref nTraceID, fBallSpeed, fLaunchAngle, fSideAngle, fBackSpin, fRifleSpin, fSideSpin, uWigPredCmpen, uSignData,
                                    -1.0f*vWind.x, vWind.y, -1.0f*vWind.z, fMoveSpeed, bZeroBounce );

		// 현재 비행 인덱스
        m_nCurFlyIndex = 0;
        // 지나온 시간
        m_fTotElapsedTime = 0.0f;
        // Replay restarts from index 0 with zero elapsed time every shot, so a new shot discards
        // any flight in progress.
        m_bBallMove = true;
    }

    // 공 날아가기 멈추기
    public void StopBallMove()
    {
        m_bBallMove = false;
    }

    // 공 움직임 여부
    public bool IsBallMove()
    {
        return m_bBallMove;
    }

    // 현재 볼 위치 얻기
    public Vector3 GetCurrentBallPosi()
    {
        return m_vBallPosi;
    }

    // 현재 볼 스피드 얻기
    public Vector3 GetCurrentBallSpeed()
    {
        return m_vSpeed;
    }

    // 현재 볼 각속도 얻기
    public Vector3 GetCurrentBallOriginalAngleSpeed()
    {
        return m_vOriginalAngSpeed;
    }

    // 현재 볼 각속도 얻기
    public Vector3 GetCurrentBallAngleSpeed()
    {
        return m_vAngSpeed;
    }

    // 현재 볼 매트릭스 회전행렬 얻기
    public Matrix4x4 GetCurrentBallMatrix()
    {
        return m_matWorld;
    }

    // 프레임 이동
    // 리턴값이 true 면 아직 진행중이라는 뜻, false면 공이 멈췄다는 뜻!
    public bool FrameMove( float fElapsedTime )
    {
        Vector3 vMovePosi,vOrient,vCross;
        float px,pz,y0,z0,x,fGlideMove;
        float fSpeedX,fSpeedY,fSpeedZ;
        float fRollX,fRollY,fRollZ;


        // 공 움직임 여부
        if (!m_bBallMove)
		{
            // Returns false when no flight is active, so callers treat an idle ball the same as a
            // finished one.
            return m_bBallMove;
        }

        // 넘침 검사
        if( m_nCurFlyIndex >= m_vec_X.Count || m_nCurFlyIndex >= m_vec_Y.Count || m_nCurFlyIndex >= m_vec_Z.Count )
        {
            // Reaching the end of the position lists ends the flight; the velocity and spin lists
            // are read without their own bounds check.
            m_bBallMove = false;
            return m_bBallMove;
        }

        // 프레임 한계 허용치 적용
        if( m_fMaxElapsedTime < fElapsedTime )
        {
            // Example: a 0.2 s hitch is clamped to 0.05 s.
            fElapsedTime = m_fMaxElapsedTime;
        }

        // 궤적 데이터
        y0 = (float)m_vec_Y[m_nCurFlyIndex];
        z0 = (float)m_vec_Z[m_nCurFlyIndex];
        // Engine X is sideways drift; negated to match the side computed from the cross product
        // below.
        fGlideMove = (float)m_vec_X[m_nCurFlyIndex] * -1.0f;

        // 속도 데이터
        fSpeedY = (float)m_vec_vVy[m_nCurFlyIndex];
        fSpeedZ = (float)m_vec_vVz[m_nCurFlyIndex];
        fSpeedX = (float)m_vec_vVx[m_nCurFlyIndex] * -1.0f;

        // 각속도 데이터
        fRollY = (float)m_vec_vWy[m_nCurFlyIndex];
        fRollZ = (float)m_vec_vWz[m_nCurFlyIndex];
        fRollX = (float)m_vec_vWx[m_nCurFlyIndex] * -1.0f;

        // 샷 방향으로 전진 거리
        x = y0;
        // Forward distance is projected on the shot direction's X and Z; the shot direction's Y is
        // ignored.
        px = x * m_vShotDir.x;
        pz = x * m_vShotDir.z;

        // 볼의 현재위치 이동:
        vMovePosi.x = px + m_vStartBallPosi.x;
        vMovePosi.y = z0 + m_vStartBallPosi.y;
        vMovePosi.z = pz + m_vStartBallPosi.z;

        // 밀리는 방향:
        vOrient.x = 0.0f;
        vOrient.y = 1.0f;
        vOrient.z = 0.0f;
        // Shot direction crossed with world up gives the horizontal sideways axis; normalized so
        // drift is in world units. Example: shot direction (0,0,1) gives (1,0,0).
        vCross = Vector3.Cross(m_vShotDir, vOrient).normalized;

        vMovePosi.x = vMovePosi.x + vCross.x*fGlideMove;
        vMovePosi.z = vMovePosi.z + vCross.z*fGlideMove;

        // 이동자료 기록
        m_vBallPosi = vMovePosi;

        // 공의 현재 스피드 넣기
        x = fSpeedY;
        px = x * m_vShotDir.x;
        pz = x * m_vShotDir.z;
        m_vSpeed.x = px;
        m_vSpeed.y = fSpeedZ;
        m_vSpeed.z = pz;

		// 밀리는 방향:
        vOrient.x = 0.0f;
        vOrient.y = 1.0f;
        vOrient.z = 0.0f;
        vCross = Vector3.Cross( m_vShotDir,vOrient ).normalized;
        m_vSpeed.x = m_vSpeed.x + vCross.x*fSpeedX;
        m_vSpeed.z = m_vSpeed.z + vCross.z*fSpeedX;

        // Reorders the engine spin axes without the shot-direction rotation used for m_vAngSpeed.
        m_vOriginalAngSpeed = new Vector3( fRollX, -1.0f*fRollZ, fRollY );    // 이건, 외부에서 볼 컨트롤용.

        // 볼의 움직임의 각속도을 넣기
        // vBallAngSpeed 에는 회전 속도가 들어간다
        x = fRollY;
        px = x * m_vShotDir.x;
        pz = x * m_vShotDir.z;
        m_vAngSpeed.x = px;
        m_vAngSpeed.y = fRollZ;
        m_vAngSpeed.z = pz;

		// 밀리는 각속도
        vOrient.x = 0.0f;
        vOrient.y = 1.0f;
        vOrient.z = 0.0f;
        vCross = Vector3.Cross(m_vShotDir, vOrient).normalized ;
        m_vAngSpeed.x = m_vAngSpeed.x + vCross.x * fRollX;
        m_vAngSpeed.z = m_vAngSpeed.z + vCross.z * fRollX;

        // 매트릭스를 초기화
        m_matWorld = Matrix4x4.identity;

        // 시작할때의 각속도
        if( m_nCurFlyIndex == 0 )
        {
            // The spin of the first sample is kept and used for accumulation on every later frame.
            m_vZeroAngSpeed = m_vAngSpeed;
        }

        // Scales by 60 so a 1/60 s frame adds exactly one unit of the starting spin.
        m_vAddAngSpeed += m_vZeroAngSpeed * 60.0f * fElapsedTime;

        // 볼의 회전행렬 만들기
        m_matWorld.SetTRS(vMovePosi, Quaternion.Euler(new Vector3(m_vAngSpeed.y, m_vAngSpeed.x, -(m_vAngSpeed.z))), new Vector3(1,1,1));

        // 비행 인덱스 증가
        m_nCurFlyIndex++;

        // 지나온 시간 증가
        m_fTotElapsedTime += fElapsedTime;

        return m_bBallMove;
    }

}
