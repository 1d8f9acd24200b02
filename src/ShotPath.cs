/*
 * Turns this object's child waypoints plus the hole cup into a path on the ground and measures
 * playing distance along it. Init must come first; StartHole then snaps each waypoint onto the
 * terrain, splits the path into points 5 units apart, and precomputes each tee box's distance to
 * the hole. ComputeDistanceIPPoint builds that distance by calling GetShotPosi repeatedly, hopping
 * toward the hole no farther than one club's reach each time and summing the horizontal hops.
 */
using UnityEngine;
using System.Collections.Generic;
using ObnoTro;

public class ShotPath : MonoBehaviour {


    private GameProcess m_comGameProc;

    /// <summary>
    /// Child waypoints in order, followed by the hole transform that StartHole appends; snapping
    /// moves these transforms in place.
    /// </summary>
    private List<Transform> m_ShotPath;
    /// <summary>
    /// GetShotPosi scans it from the end, so the hole must stay the last entry.
    /// </summary>
    private List<Vector3> m_vShotPointList; // 5미터 단위로 나눈 vector3 권장장타 지점을 판단하기 위해 리스트로 관리한다. 

    // 정보 업데이트 해야하는 것
    private Transform m_HoleTransform;              // 홀컵

    /// <summary>
    /// Indexed by tee type; allocated once and kept across Init calls, so it holds the previous
    /// hole's values until StartHole recomputes them.
    /// </summary>
    private float[]   m_TeeToHoleDist;  // 티부터 홀컵까지 거리, 홀별로 변경해야하므로 미리계산

    public void Init() {

        m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();

        if (m_ShotPath != null)
        {
            m_ShotPath.Clear();
        }
        else
        {
            m_ShotPath = new List<Transform>();
        }

        if (m_vShotPointList != null)
        {
            m_vShotPointList.Clear();
        }
        else
        {
            m_vShotPointList = new List<Vector3>();
        }

        m_HoleTransform = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi();

        if (m_TeeToHoleDist == null)
        {
            m_TeeToHoleDist = new float[(int)GolfParameter._TEE_BOX_TYPE.TBOX_TYPE_MAX];
        }
       
    }

    // 홈로드 시 ShotPath 정보 업데이트
    public void StartHole()
    {
        // Unity puts this object's own Transform first among the results, and the next line drops
        // it before the hole is appended.
        gameObject.GetComponentsInChildren<Transform>(m_ShotPath);
        m_ShotPath.RemoveAt(0);
        m_ShotPath.Add(m_HoleTransform);
       
        short i;
        for(i=0;i<m_ShotPath.Count;++i) {
            RaycastHit hitInfo;    // 레이케스트 히트 인포
            // Inverted on the next line, so the ray hits everything except the ball, flag and pole
            // layers.
            int layermask = 1 << LayerMask.NameToLayer("Ball")|1 << LayerMask.NameToLayer("Flag")| 1 << LayerMask.NameToLayer("Pole");
            layermask = ~layermask;
            
            // Cast from 10 above each point; a point with no hit keeps its position, and ground
            // more than 10 above the point is missed.
            bool raycast = Physics.Raycast(new Vector3(m_ShotPath[i].position.x,m_ShotPath[i].position.y+10f,m_ShotPath[i].position.z), Vector3.down, out hitInfo, Mathf.Infinity, layermask);

            if (raycast==true)
            {   
                // Lifts the point one ball radius above the hit; the appended hole transform is
                // moved the same way.
                m_ShotPath[i].position = new Vector3(hitInfo.point.x
                                                , hitInfo.point.y + m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetGolfBallRadius()
                                                , hitInfo.point.z);
            }

        }

        // Must run before the distance pass, which walks the 5-unit list built here.
        DivideShotPathDetailData();
        ComputeTeeBoxToHolecupDistance(); // 홀컵 정보을 셋팅해 준후 호출되야함 주의
    }


    // 5미터 간격으로 분할된 샷패스 포인트창 리스트 생성
    // 생성시
    public void DivideShotPathDetailData()
    {
        Vector3 vLength = new Vector3();
        Vector3 vDirection = new Vector3();

        m_vShotPointList.Clear();

        // 홀이 하나일때(기본모드) 패스가 티샷포인트 하나로 되어있다. 그래서 제일마지막 홀컵위치를 넣어줌
        if (m_ShotPath.Count == 1)
        {
            m_vShotPointList.Add(m_ShotPath[0].transform.position);
            return;
        }

        float fLegth, fLenghCmp;
        int i = 0; ;
        for (i = 0; i < m_ShotPath.Count - 1; ++i)
        {   
            m_vShotPointList.Add(m_ShotPath[i].transform.position);
            vLength = m_ShotPath[i + 1].transform.position - m_ShotPath[i].transform.position;
            vDirection = vLength.normalized;

            fLegth = vLength.magnitude;
            fLenghCmp = 5f;

            vLength = m_ShotPath[i].transform.position;
            // Adds a mark every 5 units while it still fits: a 12-long segment adds marks at 5 and
            // 10, and its end comes in as the next segment's start.
            while (fLegth >= fLenghCmp)
            {
                vLength = vLength + (vDirection * 5f);
                m_vShotPointList.Add(vLength);
                // A segment whose length is a multiple of 5, e.g. 10, lists its end twice: once as
                // its last mark and again as the next start.
                fLenghCmp += 5f;
            }
        }

        // 마지막 홀컵까지 누적해서 나간다. 
        m_vShotPointList.Add(m_ShotPath[i].transform.position);
    }

    // 현재 홀의 샷패스 포인트 리스트를 받아갈 때 사용
    // 넘어가고 버튼을 사용해서 경로를 표시해줄때 사용 (~ 20150211)
    public void GetShotPathPointList( ref List<Vector3> vecShotPath )
    {
        // Copies the coarse waypoints, not the 5-unit points, and appends them to the caller's
        // list without clearing it.
        for( int i=0; i < m_ShotPath.Count; i++ )
        {
            vecShotPath.Add( m_ShotPath[i].position );
        }
    }

    // 각 티박스 별 홀컵과의 비거리. 이 함수는 홀별로 자주 호출되므로 다른함수에 비해 자주 호출되지 않고 
    // 홀세팅 시점에 미리 계산해놓는다
    public void ComputeTeeBoxToHolecupDistance()
    {
        GolfClub.CLUB_INFO clubinfo = new GolfClub.CLUB_INFO();
        Vector3 compareHolePosi = new Vector3();
        Vector3 teePos = new Vector3();
        int i = 0;
        float fWoodToHoleDist = 0.0f;

        for (i = 0; i < (int)GolfParameter._TEE_BOX_TYPE.TBOX_TYPE_MAX; ++i)
        {
            m_TeeToHoleDist[i] = 0f;
        }

        // 홀컵 위치를 임시로 변경
        compareHolePosi = m_HoleTransform.position;

        for (i = 0; i < (int)GolfParameter._TEE_BOX_TYPE.TBOX_TYPE_MAX; ++i)
        {            
            teePos = m_comGameProc.GetComPointer().GetTee_Pointer().GetTeePosition((GolfParameter._TEE_BOX_TYPE)i);
            // compareHolePosi is a Vector3 copy, so setting y leaves the hole in place and the
            // result is a horizontal distance.
            compareHolePosi.y = teePos.y;
            m_TeeToHoleDist[i] = Vector3.Magnitude(teePos - compareHolePosi);
        }        


        m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetClubInfo(GolfClub._CLUB_KIND.WOOD1, ref clubinfo);
        // The first distance entry of WOOD1 serves as the reach of each hop.
        fWoodToHoleDist = clubinfo.fDist[0];
        for (i = 0; i < (int)GolfParameter._TEE_BOX_TYPE.TBOX_TYPE_MAX; ++i)
        {
            teePos = m_comGameProc.GetComPointer().GetTee_Pointer().GetTeePosition((GolfParameter._TEE_BOX_TYPE)i);
            // Writes through ref into the same slot, replacing the straight-line value with the
            // distance measured along the path.
            ComputeDistanceIPPoint(teePos, fWoodToHoleDist, ref m_TeeToHoleDist[i]);
        }


    }

    // 특정 위치에서 홀컵까지 거리를 현재 저장된 shotpath 기준으로 측정해준다. 
    // fClubDist 는 한번 에이밍에 갈수있는 최대거리
    public void ComputeDistanceIPPoint(Vector3 vStartPosi, float fClubDist, ref float fComputeDist)
    {
        Vector3 vPathPosi = new Vector3();
        Vector3 vResultPosi = new Vector3();
        Vector3 vStartPath = new Vector3();
        Vector3 vCompareHcPosi = new Vector3();
        
        bool ipResult = false;
        int nCircleCnt = 0;
        float distTmp = 0;
        byte curHole = m_comGameProc.GetComPointer().GetCCManager_Pointer().GetCurHole();
        // Par 3 takes the straight horizontal distance; any other par walks the path hop by hop.
        uint par = m_comGameProc.GetComPointer().GetScoreCard_Pointer().GetBasePar(curHole);
        // 위치를 평면으로 잡기 위한 HoleCup 위치
        vCompareHcPosi = m_HoleTransform.position;
		
        // MiniPar 케이스는 300m 인데 이조건계산은 픽스티 야드 이하 거리로 개산되므로 에러. 검토 필요
        // 우선 파3일 경우 바로 계산되게 처리
        if (par == 3u)
        {
            vCompareHcPosi.y = vStartPosi.y;
            fComputeDist = Vector3.Magnitude(vStartPosi - vCompareHcPosi);
            return;
        }

        fComputeDist = 0f;
        nCircleCnt = 0;

        vResultPosi = vStartPosi;

        // Take a straight, flat path 430 long from the start and a reach of 200: plain reach picks
        // land at 200 and 400, then the hole is in reach, so the total is 200 + 200 + 30 = 430.
        while (true)
        {
            ipResult = GetShotPosi(vResultPosi, fClubDist, ref vStartPath);
            vPathPosi = vStartPath;
            // Dropping the target to the current height makes each hop horizontal, and since the
            // next hop starts here, the height never changes.
            vPathPosi.y = vResultPosi.y;

            distTmp = Vector3.Magnitude(vResultPosi - vPathPosi);

            fComputeDist = fComputeDist + distTmp;

            // If the terrain search picks the hole, this stays false, and later hops from the hole
            // add 0 until the cap.
            if (ipResult)                           // 현재 요청위치에서 + 클럽사거리 비거리한정 내의 경로상 위치(+)            
            {
                break;
            }

            vResultPosi = vPathPosi;                               // 다음 수행할 요청위치

            ++nCircleCnt;
            // Stops after the 11th hop and keeps the sum reached so far.
            if (nCircleCnt > 10)
            {
                break;
            }
        }

    }

    // 입력된 위치로부터 5미터 간격으로 잡은 경로의 리스트 중에 입력된 거리를 고려한 점 경로 
    // 리턴참이면 홀위치
    // 거리는 오르락 내리락 하기 때문에 순회하면서 타겟 위치를 찾아야 함.
    public bool GetShotPosi(Vector3 vBallPosi, float fClubDist, ref Vector3 vShotPosi)
    {
        int i, j;       
        Vector3 vPath, vPosi, vTmp;
        float fDist;
        bool bResult = false;

        // An empty list returns false and leaves vShotPosi untouched.
        j = m_vShotPointList.Count;
        if (j <= 0)
        {
            return false;
        }


        bool bHole = false;
        vTmp.x = m_vShotPointList[j - 1].x;
        vTmp.y = m_vShotPointList[j - 1].y;
        vTmp.z = m_vShotPointList[j - 1].z;

        bResult = false;

        bool bTshot = m_comGameProc.GetComPointer().GetUser_Pointer().IsCurrentPlayerTShot();
        int layermask = 1 << LayerMask.NameToLayer("Ball") | 1 << LayerMask.NameToLayer("Flag") | 1 << LayerMask.NameToLayer("Pole");
        layermask = ~layermask;
        // The terrain search runs only while the current player is on a tee shot and the ball is
        // in none of these states; it ignores vBallPosi, so its outcome is the same for every hop.
        if (bTshot && (
            m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetPlayStatus() != Ball_Mana.PLAY_STATUS.PSTATUS_SHOT &&
            m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetPlayStatus() != Ball_Mana.PLAY_STATUS.PSTATUS_CARRY_BALL &&
            m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetPlayStatus() != Ball_Mana.PLAY_STATUS.PSTATUS_RUN_BALL &&
            m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetPlayStatus() != Ball_Mana.PLAY_STATUS.PSTATUS_READY_STOP_BALL &&
            m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetPlayStatus() != Ball_Mana.PLAY_STATUS.PSTATUS_STOP_BALL &&
            m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetPlayStatus() != Ball_Mana.PLAY_STATUS.PSTATUS_SHOW_SHOT_RESULT
            ))
        {
            // Scans from the hole backward and takes the farthest-along point in reach whose
            // ground, hit from 100 above, is tagged Fairway, Aron or Green.
            for (i = j - 1; i >= 0; --i)
            {
                vPath.x = m_vShotPointList[i].x;
                vPath.y = m_vShotPointList[i].y;
                vPath.z = m_vShotPointList[i].z;

                fDist = Vector3.Magnitude(vPath - vBallPosi);
                if (fDist <= fClubDist)
                {

                    bool isBallonTerrain = false;
                    Vector3 dir = Vector3.down;
                    vTmp = vPath;
                    vTmp.y += 100f;
                    RaycastHit hitInfo;
                    // The ray starts 100 above the point and runs down to the first surface below
                    // it.
                    isBallonTerrain = Physics.Raycast(vTmp, dir, out hitInfo, Mathf.Infinity, layermask);

                    if (isBallonTerrain)
                    {
                        if (hitInfo.collider.tag != "Fairway" &&
                            hitInfo.collider.tag != "Aron" &&
                            hitInfo.collider.tag != "Green")
                        {
                            continue;
                        }
                        vTmp = vPath;
                        // A pick here skips the search below, so the return stays false even if
                        // the chosen point is the hole.
                        bResult = true;
                        break;
                    }
                }
            }
        }

        if (!bResult)
        {
            // Plain reach search: the farthest-along point within a straight 3D distance of
            // fClubDist, with no terrain test.
            for (i = j - 1; i >= 0; --i)
            {
                vPath.x = m_vShotPointList[i].x;
                vPath.y = m_vShotPointList[i].y;
                vPath.z = m_vShotPointList[i].z;

                fDist = Vector3.Magnitude(vPath - vBallPosi);
                if (fDist <= fClubDist)
                {
                    bResult = true;
                    vTmp = vPath;
                    break;
                }
            }
            // True only when the first point tried, the last entry, was in reach; with nothing in
            // reach, i ends at -1.
            if (i == j - 1)
            {
                bHole = true;
            }
        }

        // 모든 길이보다 홀이 가까이 있을경우

        if (!bResult && j>0)
        {
            // Nothing is in reach, so step fClubDist from the ball toward the first path point;
            // e.g. a first point 300 away with reach 200 gives a point 200 along that line.
            vPath.x = m_vShotPointList[0].x;
            vPath.y = m_vShotPointList[0].y;
            vPath.z = m_vShotPointList[0].z;

            fDist = Vector3.Magnitude(vPath - vBallPosi);
            if (fDist > fClubDist)
            {
                vPosi = Vector3.Normalize(vPath - vBallPosi);
                vTmp = vBallPosi + vPosi * fClubDist;
            }

        }



        
        vShotPosi = vTmp;
        return bHole;
    }

    public float GetTeeToHoleDist(GolfParameter._TEE_BOX_TYPE teeIndex)
    {

        float fInfDist = m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_DIST;

        // Out-of-range tee types return the MAX_DIST constant instead of indexing the array.
        if (teeIndex < GolfParameter._TEE_BOX_TYPE.TBOX_TYPE_R_REG || teeIndex >= GolfParameter._TEE_BOX_TYPE.TBOX_TYPE_MAX)
        {
            return fInfDist;
        }

        // A newly allocated array reads 0 until StartHole fills it, since Init only allocates it.
        fInfDist = m_TeeToHoleDist[(byte)teeIndex];

        return fInfDist;
    }

    public Vector3 GetFirstShotPathPoint()
    {
        if (m_ShotPath.Count == 0)
        {
            return new Vector3(0f,0f,0f);
        }

        return m_ShotPath[0].position;
    }

    public Vector3 GetLastShotPathPoint()
    {
        if (m_ShotPath.Count == 0)
        {
            return new Vector3(0f, 0f, 0f);
        }

        // After StartHole this is the hole transform's snapped position.
        return m_ShotPath[m_ShotPath.Count - 1].position;
    }

}
