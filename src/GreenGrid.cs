/*
 * Draws a grid of lines with sliding bars that follows the putting-green surface, running from the
 * ball to a few rows past the hole, and animates each bar down the slope of its grid segment. A
 * caller stores a request through one of the two Ready methods. Update then deletes the previous
 * grid, waits while the golf camera reports that it is making the green minimap texture, and runs
 * MakeGreenGrid once. MakeGreenGrid briefly swaps the flag pole for a flat square collider over
 * the cup and places every point with a downward ray. It fills a renderer list and a data list for
 * the lines and another pair for the bars. Init must run before anything else, because every other
 * member uses the GameProcess reference or the lists it creates.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Builds and animates the putting-green grid. A build is requested through ReadyMakeGreenGrid or
/// ReadyMakeGreenGridBeforeNextPlayer and runs later, in Update. Every grid object is found again
/// through its renderer, and the generated names stay unique within one build.
/// </summary>
public class GreenGrid : MonoBehaviour
{
    /// <summary>
    /// Per-object record. Lines set only strName. Bars also carry the state Update animates:
    /// vPosition1 is the higher end of the segment, vGridBarDirection is the unit direction from it
    /// toward the lower end, fGridBarSpeed is the slide speed in units per second, fBarSize is the
    /// drawn length and fMoveLength is the current offset from vPosition1.
    /// </summary>
    public class _GREEN_GRID_DATA
    {
        public string strName;
        public Vector3 vGridBarDirection;
        public float fGridBarSpeed;
        public float fBarSize;

        /// <summary>
        /// vPosition2 is filled at build time, but Update rebuilds the far end each frame from
        /// vPosition1, the offset and fBarSize.
        /// </summary>
        public Vector3 vPosition1;
        public Vector3 vPosition2;
        /// <summary>
        /// Grows by fGridBarSpeed times the frame time and drops back to 0 once it passes 1 minus
        /// fBarSize.
        /// </summary>
        public float fMoveLength;
    };

    //객채 참조 
    [HideInInspector]
    GameProcess m_comGameProc;

    /// <summary>
    /// Spacing in world units between samples along a line. Row and column origins step by whole
    /// multiples of shotDirection, vRight or vLeft without this factor, so they match the sample
    /// spacing only while this stays 1.
    /// </summary>
    public float m_fInterval = 1f;
    /// <summary>
    /// Cells on each side of the centre line. Each cross line takes this count plus one samples per
    /// side, and this many lengthwise columns are built on each side.
    /// </summary>
    public byte m_nHorizantalCount = 3;
    /// <summary>
    /// Extra rows added to the rounded ball-to-hole distance, so the grid reaches past the hole.
    /// </summary>
    public byte m_nVerticalCount = 4;
    /// <summary>
    /// Drawn length of the sliding bar on cross segments. Lengthwise segments use
    /// m_fVertGridBarSize instead.
    /// </summary>
    public float m_fGridBarSize = 0.1f;
    public float m_fVertGridBarSize = 0.15f;
    public Color m_colGrid = new Color(0, 0, 0, 1);
    public Color m_colGridBar = new Color(1, 1, 1, 1);

    /// <summary>
    /// Lift added to every accepted hit point, so lines and bars sit just above the surface their
    /// rays landed on.
    /// </summary>
    float m_fAddHeightValue = 0.025f;

    /// <summary>
    /// Renderers of the lines. ShowGreenGrid and DeleteGreenGrid reach the grid objects only
    /// through this list and the bar list below.
    /// </summary>
    public List<LineRenderer> m_comLineRendererList;
    /// <summary>
    /// Renderers of the bars, index-aligned with m_oGreenGridData_Bar. Update pairs entry i of both
    /// lists, so a bar must always be added to both together.
    /// </summary>
    public List<LineRenderer> m_comLineRendererList_Bar;

    /// <summary>
    /// Pending build request. The Ready methods set it, and Update clears it once it has called
    /// MakeGreenGrid.
    /// </summary>
    bool m_bMakeGreenGrid = false;
    /// <summary>
    /// Arguments of the last accepted request, replayed into MakeGreenGrid by Update.
    /// </summary>
    Vector3 m_vBallPosi;
    Vector3 m_vHolePosi;
    Vector3 m_vShotDirection;
    float m_fToHoleDist;

    /// <summary>
    /// One name-only entry per line, in creation order.
    /// </summary>
    public List<_GREEN_GRID_DATA> m_oGreenGridData;
    /// <summary>
    /// One animation record per bar renderer, in the same order as m_comLineRendererList_Bar.
    /// </summary>
    public List<_GREEN_GRID_DATA> m_oGreenGridData_Bar;

    public void Init()
    {
        // GameProcess is found by object name. Find returns null when no object has that name, and
        // the GetComponent call on it then throws.
        m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();

        m_comLineRendererList = new List<LineRenderer>();
        m_comLineRendererList_Bar = new List<LineRenderer>();

        m_oGreenGridData = new List<_GREEN_GRID_DATA>();
        m_oGreenGridData_Bar = new List<_GREEN_GRID_DATA>();

        // Drops any pending request, so a re-Init never builds with stale arguments.
        m_bMakeGreenGrid = false;
    }

    /// <summary>
    /// Toggles every grid and bar object through its renderer. A renderer that no longer exists is skipped.
    /// </summary>
    public void ShowGreenGrid(bool show)
    {
        for (short i = 0; i < m_comLineRendererList.Count; i++)
        {
            GameObject go = m_comLineRendererList[i] != null ? m_comLineRendererList[i].gameObject : null;
            if (go != null)
            {
                go.SetActive(show);
            }
        }

        for (short i = 0; i < m_comLineRendererList_Bar.Count; i++)
        {
            GameObject go = m_comLineRendererList_Bar[i] != null ? m_comLineRendererList_Bar[i].gameObject : null;
            if (go != null)
            {
                go.SetActive(show);
            }
        }
    }

    /// <summary>
    /// Queues a build without checking the ball's play status. MakeGreenGrid checks it again when
    /// Update runs, so the request builds nothing if the ball is not ready by then, yet the flag is
    /// still cleared.
    /// </summary>
    public void ReadyMakeGreenGridBeforeNextPlayer(
                    Vector3 ballPosi, Vector3 holePosi, Vector3 shotDirection, float toHoleDist)
    {
        // In test putting mode the request is ignored entirely, so neither a rebuild nor the
        // deletion that precedes it happens, and any grid already shown stays.
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode()
            == GolfParameter.PLAYMODE_ENUM.PLAYMODE_TEST_PUTTING)
            return;

        m_bMakeGreenGrid = true;
        m_vBallPosi = ballPosi;
        m_vHolePosi = holePosi;
        m_vShotDirection = shotDirection;
        m_fToHoleDist = toHoleDist;
    }

    /// <summary>
    /// Same as ReadyMakeGreenGridBeforeNextPlayer, but a request is accepted only while the ball is
    /// in PSTATUS_READY. A rejected call leaves the flag and the stored arguments untouched, so an
    /// earlier pending request still runs.
    /// </summary>
    public void ReadyMakeGreenGrid(
                    Vector3 ballPosi, Vector3 holePosi, Vector3 shotDirection, float toHoleDist)
    {
        if (m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetPlayStatus()
            != Ball_Mana.PLAY_STATUS.PSTATUS_READY)
            return;

        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() 
            == GolfParameter.PLAYMODE_ENUM.PLAYMODE_TEST_PUTTING)
            return;

        // Accepting a request overwrites the stored one, so only the latest arguments reach
        // MakeGreenGrid.
        m_bMakeGreenGrid = true;
        m_vBallPosi = ballPosi;
        m_vHolePosi = holePosi;
        m_vShotDirection = shotDirection;
        m_fToHoleDist = toHoleDist;
    }




    //--------------------------------------------------------------------------------------------
    //	Name	:	
    //	Input	:	
    //	content	:	
    //	return  :   
    //	note	:	그리드 만든다.
    //--------------------------------------------------------------------------------------------
    void MakeGreenGrid(Vector3 ballPosi, Vector3 holePosi, Vector3 shotDirection, float toHoleDist)
    {
        // Update has already deleted the old grid before calling this, so returning here leaves no
        // grid on screen until the next accepted request.
        if (m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetPlayStatus()
            != Ball_Mana.PLAY_STATUS.PSTATUS_READY) //준비상태가 아니면 패스
            return;

        RaycastHit hit;
        Vector3 rayOrigin;
        GameObject goFlagPole = null;
        GameObject goFlagPoleCollider = null;

        // Bitmask of the Ball, Flag and Pole layers, inverted on the next line so every downward
        // ray below can hit any layer except those three.
        int layerMask = (1 << LayerMask.NameToLayer("Ball")) |
                        (1 << LayerMask.NameToLayer("Flag")) |
                        (1 << LayerMask.NameToLayer("Pole"));
        layerMask = ~layerMask;


        //그리드 만들때는 임시 삭제 하고 만든다.
        GameObject.DestroyObject(GameObject.Find("HoleCupPlane"));
        // The pole and its collider stay inactive for the whole build and are reactivated at the
        // end. The references are kept because GameObject.Find does not return inactive objects.
        goFlagPole = GameObject.Find("Flag_Pole");
        if (goFlagPole != null)
        {
            goFlagPole.SetActive(false);
        }
        goFlagPoleCollider = GameObject.Find("Flag_PoleCollider");
        if (goFlagPoleCollider != null)
        {
            goFlagPoleCollider.SetActive(false);
        }

        //그리드 만들때는 홀컵을 평면으로 했었는데 기둥에 그리드가 만들어지는게 있어서
        //사각으로 만들어준다.
        //평면은 기둥이나 무엇에 가리지 않게 하기 위해 임시로 홀컵을 평면으로 해줬었다.
        //이젠 사각으로 해준다.
        GameObject NewHoleCupPlane = new GameObject("HoleCupPlane");
        // The square gets a MeshCollider and the HoleCupPlane tag. That tag is in the accepted
        // list of every grid ray, so samples over the cup land on this flat square instead of
        // dropping into the hole.
        MeshCollider comMeshCol = NewHoleCupPlane.AddComponent<MeshCollider>();
        MeshFilter comMeshFil = NewHoleCupPlane.AddComponent<MeshFilter>();
        NewHoleCupPlane.transform.tag = "HoleCupPlane";
        NewHoleCupPlane.tag = "HoleCupPlane";

        List<Vector3> listVertices = new List<Vector3>();
        List<int> listIndices = new List<int>();
        List<Vector3> listNormals = new List<Vector3>();

        // The putting level chosen in the environment settings selects the cup radius.
        GolfParameter.PUTTING_LEVEL iLevel
            = m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetPuttingLevel();
        float fHoleRadius = m_comGameProc.GetComPointer().GetConstants_Pointer().GetPuttingLevelHolecupRaidus(iLevel);

        // Despite the variable name, this is twice the radius, and it is used as the square's
        // half-width. A radius of 0.05 puts the corners 0.1 from the hole centre on x and z,
        // giving a 0.2 by 0.2 square.
        float fHalfHoleRadius = fHoleRadius * 2;
        float fHoleCupHeight = m_comGameProc.GetComPointer().GetConstants_Pointer().m_HoleCupHeight;

        // Each corner is cast down from 100 units above the hole. On a hit the corner sits on the
        // surface. On a miss it ends at the hole height minus the cup height, because holePosi.y +
        // 100 - (100 + height) leaves -height. The corners go in the order -x-z, -x+z, +x+z, +x-z.
        rayOrigin = new Vector3(holePosi.x - fHalfHoleRadius, holePosi.y + 100f, holePosi.z - fHalfHoleRadius);
        if (Physics.Raycast(rayOrigin, Vector3.down, out hit, Mathf.Infinity, layerMask))
        {
            rayOrigin = hit.point;
        }
        else
        {
            rayOrigin.y = rayOrigin.y - (100 + fHoleCupHeight);
        }
        listVertices.Add(rayOrigin);

        rayOrigin = new Vector3(holePosi.x - fHalfHoleRadius, holePosi.y + 100f, holePosi.z + fHalfHoleRadius);
        if (Physics.Raycast(rayOrigin, Vector3.down, out hit,
            Mathf.Infinity, layerMask))
        {
            rayOrigin = hit.point;
        }
        else
        {
            rayOrigin.y = rayOrigin.y - (100 + fHoleCupHeight);
        }
        listVertices.Add(rayOrigin);

        rayOrigin = new Vector3(holePosi.x + fHalfHoleRadius, holePosi.y + 100f, holePosi.z + fHalfHoleRadius);
        if (Physics.Raycast(rayOrigin, Vector3.down, out hit,
            Mathf.Infinity, layerMask))
        {
            rayOrigin = hit.point;
        }
        else
        {
            rayOrigin.y = rayOrigin.y - (100 + fHoleCupHeight);
        }
        listVertices.Add(rayOrigin);

        rayOrigin = new Vector3(holePosi.x + fHalfHoleRadius, holePosi.y + 100f, holePosi.z - fHalfHoleRadius);
        if (Physics.Raycast(rayOrigin, Vector3.down, out hit,
            Mathf.Infinity, layerMask))
        {
            rayOrigin = hit.point;
        }
        else
        {
            rayOrigin.y = rayOrigin.y - (100 + fHoleCupHeight);
        }
        listVertices.Add(rayOrigin);

        // Triangles (0,1,3) and (1,2,3) split the square along the diagonal from corner 1 to
        // corner 3.
        listIndices.Add(0);
        listIndices.Add(1);
        listIndices.Add(3);

        listIndices.Add(1);
        listIndices.Add(2);
        listIndices.Add(3);

        // All four normals point straight up, whatever the slope of the surface the corners landed
        // on.
        listNormals.Add(new Vector3(0, 1, 0));
        listNormals.Add(new Vector3(0, 1, 0));
        listNormals.Add(new Vector3(0, 1, 0));
        listNormals.Add(new Vector3(0, 1, 0));

        comMeshFil.mesh.Clear();
        comMeshFil.mesh.vertices = listVertices.ToArray();
        comMeshFil.mesh.triangles = listIndices.ToArray();
        comMeshFil.mesh.normals = listNormals.ToArray();
        comMeshFil.mesh.Optimize();

        // The collider is given the mesh only after vertices and triangles are filled, because a
        // MeshCollider builds its shape from the mesh data present when sharedMesh is set.
        comMeshCol.sharedMesh = comMeshFil.mesh;


        //그리드 만들때는 공도 보이지 않게 한다.
        GameObject ballGo = GameObject.Find("Ball");
        // The ball is deactivated while the rays are cast and reactivated after the last grid
        // object is built.
        if (ballGo != null)
        {
            ballGo.SetActive(false);
        }

        // Update calls DeleteGreenGrid just before this, which empties the renderer lists, so
        // clearing the data lists here lets all four lists restart empty and the bar pair stay
        // aligned.
        m_oGreenGridData.Clear();
        m_oGreenGridData_Bar.Clear();

        Vector3 v1, v2, v3, v4;
        Vector3 vRight, vLeft;
        short i, k;
        short iGridCount = 0;
        float fInitY;

        // Rounds the distance half up. RoundToInt rounds x.5 to even, so the correction applies
        // only on those ties: 2.5 gives 2, then 3, while 3.5 gives 4 with a difference of -0.5.
        // With the default 4 extra rows, a distance of 6.3 gives 10, and rows run from 0 to 10.
        short horizCount = (short)Mathf.RoundToInt(toHoleDist);
        if (toHoleDist - horizCount >= 0.5f)
        {
            horizCount++;
        }
        horizCount += m_nVerticalCount;

        //옆 방향
        vRight = Vector3.Cross(shotDirection, Vector3.up);

        //반대쪽 옆 방향
        vLeft = Vector3.Cross(Vector3.up, shotDirection);

        // vRight and vLeft above are the two opposite horizontal perpendiculars of shotDirection.
        // For shotDirection (0,0,1), vRight is (-1,0,0), and both have unit length only when
        // shotDirection is a horizontal unit vector.
        float fLineSize;
        float fGridBarThickness;

        // Grid width settings 1 to 4 pick increasing line and bar widths, and any other value
        // falls back to the widths of setting 2.
        if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetGreenGridWidth() == 1)
        {
            fLineSize = 0.008f;
            fGridBarThickness = 0.02f;
        }
        else if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetGreenGridWidth() == 2)
        {
            fLineSize = 0.01f;
            fGridBarThickness = 0.03f;
        }
        else if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetGreenGridWidth() == 3)
        {
            fLineSize = 0.02f;
            fGridBarThickness = 0.04f;
        }
        else if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetGreenGridWidth() == 4)
        {
            fLineSize = 0.03f;
            fGridBarThickness = 0.05f;
        }
        else
        {
            fLineSize = 0.01f;
            fGridBarThickness = 0.03f;
        }

        // One material shared by every line and bar of this build, created anew on each build.
        Material mat = new Material(Shader.Find("Particles/Alpha Blended"));

        // Cross lines on the vRight side. Row i starts i steps along shotDirection from the ball,
        // gets one polyline across its samples, and then gets one animated bar per segment between
        // neighbouring samples.
        for (i = 0; i <= horizCount; i++)
        {
            v1 = ballPosi + shotDirection * (float)i;
            List<Vector3> listPosition = new List<Vector3>();
            int nSuccess = 0;
            // A hit counts only on an Apron, Green, Holecup or HoleCupPlane tag, and a hit on any
            // other tag skips the sample. A ray that hits nothing leaves the sample 1000 units up
            // and still appends it, without counting it.
            for (k = 0; k < m_nHorizantalCount + 1; k++)
            {
                v3 = v1 + vRight * (k * m_fInterval);

                // Rays start 1000 units above the sample point, so they begin above the green's
                // surface.
                v3.y = v3.y + 1000f;
                if (Physics.Raycast(v3, Vector3.down, out hit,
                    Mathf.Infinity, layerMask))
                {
                    if (hit.collider.tag == "Apron" || hit.collider.tag == "Green"
                        || hit.collider.tag == "Holecup" || hit.collider.tag == "HoleCupPlane")
                    {
                        v3 = hit.point;
                        nSuccess++;
                    }
                    else
                        continue;
                }

                v3.y = v3.y + m_fAddHeightValue;

                listPosition.Add(v3);
            }

            // A line needs at least two counted samples and is drawn through the first nSuccess
            // entries of listPosition. A row that lies mostly off the green gets no line.
            if (nSuccess >= 2)
            {
                _GREEN_GRID_DATA griddata = new _GREEN_GRID_DATA();
                // iGridCount goes up after every object created, lines and bars alike, across all
                // sections. Names are therefore unique within one build, and numbering restarts at
                // 0 on the next build.
                griddata.strName = string.Format("GreenGrid{0}_Line1", iGridCount);
                m_oGreenGridData.Add(griddata);

                GameObject temp = new GameObject(griddata.strName);
                LineRenderer lineRend = temp.AddComponent<LineRenderer>();

                Renderer tempRenderer = lineRend.GetComponent<Renderer>();
                tempRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                tempRenderer.receiveShadows = false;

                lineRend.material = mat;
                //그리드 보다 나중에 출력 되도록
                lineRend.material.renderQueue = 3008;
                lineRend.useWorldSpace = true;
                lineRend.SetVertexCount(nSuccess);
                lineRend.SetColors(m_colGrid, m_colGrid);
                lineRend.SetWidth(fLineSize, fLineSize);
                for (k = 0; k < nSuccess; k++)
                    lineRend.SetPosition(k, listPosition[k]);
                m_comLineRendererList.Add(lineRend);

                iGridCount++;
            }

            listPosition.Clear();
            // One bar per segment from sample k to sample k+1. A segment is skipped when either
            // end's ray hits a surface with a tag outside the accepted four.
            for (k = 0; k < m_nHorizantalCount; k++)
            {
                v3 = v1 + vRight * (k * m_fInterval);

                v3.y = v3.y + 1000f;

                // v4 is derived from the already raised v3, so both rays of a segment start at the
                // same height.
                v4 = v3 + vRight * m_fInterval;

                if (Physics.Raycast(v3, Vector3.down, out hit,
                    Mathf.Infinity, layerMask))
                {
                    if (hit.collider.tag == "Apron" || hit.collider.tag == "Green"
                        || hit.collider.tag == "Holecup" || hit.collider.tag == "HoleCupPlane")

                    {
                        v3 = hit.point;
                    }
                    else
                        continue;
                }

                if (Physics.Raycast(v4, Vector3.down, out hit,
                    Mathf.Infinity, layerMask))
                {
                    if (hit.collider.tag == "Apron" || hit.collider.tag == "Green"
                        || hit.collider.tag == "Holecup" || hit.collider.tag == "HoleCupPlane")
                    {
                        v4 = hit.point;
                    }
                    else
                        continue;
                }


                v3.y = v3.y + m_fAddHeightValue;
                v4.y = v4.y + m_fAddHeightValue;

                // After the swap v3 is the higher end, so each bar starts uphill and slides down
                // the segment.
                if (v3.y < v4.y)
                {
                    Vector3 swap = v3;
                    v3 = v4;
                    v4 = swap;
                }

                // Unit direction from the higher end to the lower one. Equal heights still give a
                // horizontal direction, and only coincident points give the zero vector that
                // Vector3.Normalize returns for near-zero input.
                v2 = Vector3.Normalize(v4 - v3);
                // Speed is the height difference capped at 1, times 5. A drop of 0.04 gives 0.2
                // units per second, a drop of 1 or more gives 5, and a level segment gives 0, so
                // its bar stays still at v3.
                fInitY = Mathf.Min(Mathf.Abs(v3.y - v4.y), 1);
                fInitY = fInitY / 1;
                fInitY *= 5;


                _GREEN_GRID_DATA griddata = new _GREEN_GRID_DATA();
                griddata.strName = string.Format("GreenGrid{0}_Bar", iGridCount);

                GameObject gogg = new GameObject(griddata.strName);
                LineRenderer lineRend = gogg.AddComponent<LineRenderer>();

                Renderer tempRenderer = lineRend.GetComponent<Renderer>();
                tempRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                tempRenderer.receiveShadows = false;

                lineRend.material = mat;
                //그리드 보다 나중에 출력 되도록
                lineRend.material.renderQueue = 3009;
                lineRend.useWorldSpace = true;
                lineRend.SetVertexCount(2);
                lineRend.SetColors(m_colGridBar, m_colGridBar);
                lineRend.SetWidth(fGridBarThickness, fGridBarThickness);
                lineRend.SetPosition(0, v3);
                // This first draw is replaced by Update on the next frame.
                lineRend.SetPosition(1, v3 + v2 * m_fGridBarSize);

                m_comLineRendererList_Bar.Add(lineRend);

                griddata.vGridBarDirection = v2;
                griddata.fGridBarSpeed = fInitY;
                griddata.fBarSize = m_fGridBarSize;
                // Every bar starts with zero offset, at the higher end.
                griddata.fMoveLength = 0;
                griddata.vPosition1 = v3 + v2 * 0f;
                griddata.vPosition2 = v3 + v2 * 0.1f;
                m_oGreenGridData_Bar.Add(griddata);

                iGridCount++;
            }
        }

        // Mirrors the vRight pass on the vLeft side. Sample k = 0 is cast again, so the centre
        // point is shared by the cross lines of both sides.
        for (i = 0; i <= horizCount; i++)
        {
            v1 = ballPosi + shotDirection * (float)i;
            List<Vector3> listPosition = new List<Vector3>();
            int nSuccess = 0;
            for (k = 0; k < m_nHorizantalCount + 1; k++)
            {
                v3 = v1 + vLeft * (k * m_fInterval);

                v3.y = v3.y + 1000f;
                if (Physics.Raycast(v3, Vector3.down, out hit,
                    Mathf.Infinity, layerMask))
                {
                    if (hit.collider.tag == "Apron" || hit.collider.tag == "Green"
                        || hit.collider.tag == "Holecup" || hit.collider.tag == "HoleCupPlane")

                    {
                        v3 = hit.point;
                        nSuccess++;
                    }
                    else
                        continue;
                }

                v3.y = v3.y + m_fAddHeightValue;

                listPosition.Add(v3);
            }

            if (nSuccess >= 2)
            {
                _GREEN_GRID_DATA griddata = new _GREEN_GRID_DATA();
                griddata.strName = string.Format("GreenGrid{0}_Line1", iGridCount);
                m_oGreenGridData.Add(griddata);

                GameObject temp = new GameObject(griddata.strName);
                LineRenderer lineRend = temp.AddComponent<LineRenderer>();

                Renderer tempRenderer = lineRend.GetComponent<Renderer>();
                tempRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                tempRenderer.receiveShadows = false;

                lineRend.material = mat;
                //그리드 보다 나중에 출력 되도록
                lineRend.material.renderQueue = 3008;
                lineRend.useWorldSpace = true;
                lineRend.SetVertexCount(nSuccess);
                lineRend.SetColors(m_colGrid, m_colGrid);
                lineRend.SetWidth(fLineSize, fLineSize);
                for (k = 0; k < nSuccess; k++)
                    lineRend.SetPosition(k, listPosition[k]);
                m_comLineRendererList.Add(lineRend);

                iGridCount++;
            }

            listPosition.Clear();
            for (k = 0; k < m_nHorizantalCount; k++)
            {
                v3 = v1 + vLeft * (k * m_fInterval);

                v3.y = v3.y + 1000f;

                v4 = v3 + vLeft * m_fInterval;

                if (Physics.Raycast(v3, Vector3.down, out hit,
                    Mathf.Infinity, layerMask))
                {
                    if (hit.collider.tag == "Apron" || hit.collider.tag == "Green"
                        || hit.collider.tag == "Holecup" || hit.collider.tag == "HoleCupPlane")

                    {
                        v3 = hit.point;
                    }
                    else
                        continue;
                }

                if (Physics.Raycast(v4, Vector3.down, out hit,
                    Mathf.Infinity, layerMask))
                {
                    if (hit.collider.tag == "Apron" || hit.collider.tag == "Green"
                        || hit.collider.tag == "Holecup" || hit.collider.tag == "HoleCupPlane")

                    {
                        v4 = hit.point;
                    }
                    else
                        continue;
                }

                v3.y = v3.y + m_fAddHeightValue;
                v4.y = v4.y + m_fAddHeightValue;

                if (v3.y < v4.y)
                {
                    Vector3 swap = v3;
                    v3 = v4;
                    v4 = swap;
                }

                v2 = Vector3.Normalize(v4 - v3);
                fInitY = Mathf.Min(Mathf.Abs(v3.y - v4.y), 1);
                fInitY = fInitY / 1;
                fInitY *= 5;


                _GREEN_GRID_DATA griddata = new _GREEN_GRID_DATA();
                griddata.strName = string.Format("GreenGrid{0}_Bar", iGridCount);

                GameObject gogg = new GameObject(griddata.strName);
                LineRenderer lineRend = gogg.AddComponent<LineRenderer>();

                Renderer tempRenderer = lineRend.GetComponent<Renderer>();
                tempRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                tempRenderer.receiveShadows = false;

                lineRend.material = mat;
                //그리드 보다 나중에 출력 되도록
                lineRend.material.renderQueue = 3009;
                lineRend.useWorldSpace = true;
                lineRend.SetVertexCount(2);
                lineRend.SetColors(m_colGridBar, m_colGridBar);
                lineRend.SetWidth(fGridBarThickness, fGridBarThickness);
                lineRend.SetPosition(0, v3);
                lineRend.SetPosition(1, v3 + v2 * m_fGridBarSize);

                m_comLineRendererList_Bar.Add(lineRend);

                griddata.vGridBarDirection = v2;
                griddata.fGridBarSpeed = fInitY;
                griddata.fBarSize = m_fGridBarSize;
                griddata.fMoveLength = 0;
                griddata.vPosition1 = v3 + v2 * 0f;
                griddata.vPosition2 = v3 + v2 * 0.1f;
                m_oGreenGridData_Bar.Add(griddata);

                iGridCount++;
            }
        }




        // Lengthwise columns on the vRight side. Column i is offset i + 1 steps from the ball and
        // sampled horizCount + 1 times along shotDirection. Its bars use m_fVertGridBarSize, so
        // they are longer than those on cross segments.
        for (i = 0; i < m_nHorizantalCount; i++)
        {
            v1 = ballPosi + vRight * (i + 1);
            List<Vector3> listPosition = new List<Vector3>();
            int nSuccess = 0;
            for (k = 0; k < horizCount + 1; k++)
            {
                v3 = v1 + shotDirection * (k * m_fInterval);

                v3.y = v3.y + 1000f;
                if (Physics.Raycast(v3, Vector3.down, out hit,
                    Mathf.Infinity, layerMask))
                {
                    if (hit.collider.tag == "Apron" || hit.collider.tag == "Green"
                        || hit.collider.tag == "Holecup" || hit.collider.tag == "HoleCupPlane")

                    {
                        v3 = hit.point;
                        nSuccess++;
                    }
                    else
                        continue;
                }

                v3.y = v3.y + m_fAddHeightValue;

                listPosition.Add(v3);
            }

            if (nSuccess >= 2)
            {
                _GREEN_GRID_DATA griddata = new _GREEN_GRID_DATA();
                griddata.strName = string.Format("GreenGrid{0}_Line1", iGridCount);
                m_oGreenGridData.Add(griddata);

                GameObject temp = new GameObject(griddata.strName);
                LineRenderer lineRend = temp.AddComponent<LineRenderer>();

                Renderer tempRenderer = lineRend.GetComponent<Renderer>();
                tempRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                tempRenderer.receiveShadows = false;

                lineRend.material = mat;
                //그리드 보다 나중에 출력 되도록
                lineRend.material.renderQueue = 3008;
                lineRend.useWorldSpace = true;
                lineRend.SetVertexCount(nSuccess);
                lineRend.SetColors(m_colGrid, m_colGrid);
                lineRend.SetWidth(fLineSize, fLineSize);
                for (k = 0; k < nSuccess; k++)
                    lineRend.SetPosition(k, listPosition[k]);
                m_comLineRendererList.Add(lineRend);

                iGridCount++;
            }

            listPosition.Clear();
            for (k = 0; k < horizCount; k++)
            {
                v3 = v1 + shotDirection * (k * m_fInterval);

                v3.y = v3.y + 1000f;

                v4 = v3 + shotDirection * m_fInterval;

                if (Physics.Raycast(v3, Vector3.down, out hit,
                    Mathf.Infinity, layerMask))
                {
                    if (hit.collider.tag == "Apron" || hit.collider.tag == "Green"
                        || hit.collider.tag == "Holecup" || hit.collider.tag == "HoleCupPlane")

                    {
                        v3 = hit.point;
                    }
                    else
                        continue;
                }

                if (Physics.Raycast(v4, Vector3.down, out hit,
                    Mathf.Infinity, layerMask))
                {
                    if (hit.collider.tag == "Apron" || hit.collider.tag == "Green"
                        || hit.collider.tag == "Holecup" || hit.collider.tag == "HoleCupPlane")

                    {
                        v4 = hit.point;
                    }
                    else
                        continue;
                }

                v3.y = v3.y + m_fAddHeightValue;
                v4.y = v4.y + m_fAddHeightValue;

                if (v3.y < v4.y)
                {
                    Vector3 swap = v3;
                    v3 = v4;
                    v4 = swap;
                }

                v2 = Vector3.Normalize(v4 - v3);
                fInitY = Mathf.Min(Mathf.Abs(v3.y - v4.y), 1);
                fInitY = fInitY / 1;
                fInitY *= 5;


                _GREEN_GRID_DATA griddata = new _GREEN_GRID_DATA();
                griddata.strName = string.Format("GreenGrid{0}_Bar", iGridCount);

                GameObject gogg = new GameObject(griddata.strName);
                LineRenderer lineRend = gogg.AddComponent<LineRenderer>();

                Renderer tempRenderer = lineRend.GetComponent<Renderer>();
                tempRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                tempRenderer.receiveShadows = false;

                lineRend.material = mat;
                //그리드 보다 나중에 출력 되도록
                lineRend.material.renderQueue = 3009;
                lineRend.useWorldSpace = true;
                lineRend.SetVertexCount(2);
                lineRend.SetColors(m_colGridBar, m_colGridBar);
                lineRend.SetWidth(fGridBarThickness, fGridBarThickness);
                lineRend.SetPosition(0, v3);
                lineRend.SetPosition(1, v3 + v2 * m_fVertGridBarSize);

                m_comLineRendererList_Bar.Add(lineRend);

                griddata.vGridBarDirection = v2;
                griddata.fGridBarSpeed = fInitY;
                griddata.fBarSize = m_fVertGridBarSize;
                griddata.fMoveLength = 0;
                griddata.vPosition1 = v3 + v2 * 0f;
                griddata.vPosition2 = v3 + v2 * 0.1f;
                m_oGreenGridData_Bar.Add(griddata);

                iGridCount++;
            }
        }


        



        //-----------------------------
        //	칠 정가운데 줄
        //-----------------------------
        v1 = ballPosi;
        // The centre lengthwise line through the ball itself, built once outside the column loops
        // with its own sample list and counter.
        List<Vector3> listPosition2 = new List<Vector3>();
        int nSuccess2 = 0;
        for (k = 0; k < horizCount + 1; k++)
        {
            v3 = v1 + shotDirection * (k * m_fInterval);

            v3.y = v3.y + 1000f;
            if (Physics.Raycast(v3, Vector3.down, out hit,
                Mathf.Infinity, layerMask))
            {
                if (hit.collider.tag == "Apron" || hit.collider.tag == "Green"
                    || hit.collider.tag == "Holecup" || hit.collider.tag == "HoleCupPlane")
                {
                    v3 = hit.point;
                    nSuccess2++;
                }
                else
                    continue;
            }

            v3.y = v3.y + m_fAddHeightValue;

            listPosition2.Add(v3);
        }

        // Same two-sample rule as the other lines. If the ball lies near the green's edge, the
        // centre line can be missing while side columns remain.
        if (nSuccess2 >= 2)
        {
            _GREEN_GRID_DATA griddata = new _GREEN_GRID_DATA();
            griddata.strName = string.Format("GreenGrid{0}_Line1", iGridCount);
            m_oGreenGridData.Add(griddata);

            GameObject temp = new GameObject(griddata.strName);
            LineRenderer lineRend = temp.AddComponent<LineRenderer>();

            Renderer tempRenderer = lineRend.GetComponent<Renderer>();
            tempRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            tempRenderer.receiveShadows = false;

            lineRend.material = mat;
            //그리드 보다 나중에 출력 되도록
            lineRend.material.renderQueue = 3008;
            lineRend.useWorldSpace = true;
            lineRend.SetVertexCount(nSuccess2);
            lineRend.SetColors(m_colGrid, m_colGrid);
            lineRend.SetWidth(fLineSize, fLineSize);
            for (k = 0; k < nSuccess2; k++)
                lineRend.SetPosition(k, listPosition2[k]);
            m_comLineRendererList.Add(lineRend);

            iGridCount++;
        }

        listPosition2.Clear();
        for (k = 0; k < horizCount; k++)
        {
            v3 = v1 + shotDirection * (k * m_fInterval);

            v3.y = v3.y + 1000f;

            v4 = v3 + shotDirection * m_fInterval;

            if (Physics.Raycast(v3, Vector3.down, out hit,
                Mathf.Infinity, layerMask))
            {
                if (hit.collider.tag == "Apron" || hit.collider.tag == "Green"
                    || hit.collider.tag == "Holecup" || hit.collider.tag == "HoleCupPlane")

                {
                    v3 = hit.point;
                }
                else
                    continue;
            }

            if (Physics.Raycast(v4, Vector3.down, out hit,
                Mathf.Infinity, layerMask))
            {
                if (hit.collider.tag == "Apron" || hit.collider.tag == "Green"
                    || hit.collider.tag == "Holecup" || hit.collider.tag == "HoleCupPlane")

                {
                    v4 = hit.point;
                }
                else
                    continue;
            }

            v3.y = v3.y + m_fAddHeightValue;
            v4.y = v4.y + m_fAddHeightValue;

            if (v3.y < v4.y)
            {
                Vector3 swap = v3;
                v3 = v4;
                v4 = swap;
            }

            v2 = Vector3.Normalize(v4 - v3);
            fInitY = Mathf.Min(Mathf.Abs(v3.y - v4.y), 1);
            fInitY = fInitY / 1;
            fInitY *= 5;


            _GREEN_GRID_DATA griddata = new _GREEN_GRID_DATA();
            griddata.strName = string.Format("GreenGrid{0}_Bar", iGridCount);

            GameObject gogg = new GameObject(griddata.strName);
            LineRenderer lineRend = gogg.AddComponent<LineRenderer>();

            Renderer tempRenderer = lineRend.GetComponent<Renderer>();
            tempRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            tempRenderer.receiveShadows = false;

            lineRend.material = mat;
            //그리드 보다 나중에 출력 되도록
            lineRend.material.renderQueue = 3009;
            lineRend.useWorldSpace = true;
            lineRend.SetVertexCount(2);
            lineRend.SetColors(m_colGridBar, m_colGridBar);
            lineRend.SetWidth(fGridBarThickness, fGridBarThickness);
            lineRend.SetPosition(0, v3);
            lineRend.SetPosition(1, v3 + v2 * m_fVertGridBarSize);

            m_comLineRendererList_Bar.Add(lineRend);

            griddata.vGridBarDirection = v2;
            griddata.fGridBarSpeed = fInitY;
            griddata.fBarSize = m_fVertGridBarSize;
            griddata.fMoveLength = 0;
            griddata.vPosition1 = v3 + v2 * 0f;
            griddata.vPosition2 = v3 + v2 * 0.1f;
            m_oGreenGridData_Bar.Add(griddata);

            iGridCount++;
        }


        // Mirrors the vRight columns on the vLeft side, completing the grid with a fixed order:
        // right rows, left rows, right columns, centre, left columns.
        for (i = 0; i < m_nHorizantalCount; i++)
        {
            v1 = ballPosi + vLeft * (i + 1);
            List<Vector3> listPosition = new List<Vector3>();
            int nSuccess = 0;
            for (k = 0; k < horizCount + 1; k++)
            {
                v3 = v1 + shotDirection * (k * m_fInterval);

                v3.y = v3.y + 1000f;
                if (Physics.Raycast(v3, Vector3.down, out hit,
                    Mathf.Infinity, layerMask))
                {
                    if (hit.collider.tag == "Apron" || hit.collider.tag == "Green"
                        || hit.collider.tag == "Holecup" || hit.collider.tag == "HoleCupPlane")
                    {
                        v3 = hit.point;
                        nSuccess++;
                    }
                    else
                        continue;
                }

                v3.y = v3.y + m_fAddHeightValue;

                listPosition.Add(v3);
            }

            if (nSuccess >= 2)
            {
                _GREEN_GRID_DATA griddata = new _GREEN_GRID_DATA();
                griddata.strName = string.Format("GreenGrid{0}_Line1", iGridCount);
                m_oGreenGridData.Add(griddata);

                GameObject temp = new GameObject(griddata.strName);
                LineRenderer lineRend = temp.AddComponent<LineRenderer>();

                Renderer tempRenderer = lineRend.GetComponent<Renderer>();
                tempRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                tempRenderer.receiveShadows = false;

                lineRend.material = mat;
                //그리드 보다 나중에 출력 되도록
                lineRend.material.renderQueue = 3008;
                lineRend.useWorldSpace = true;
                lineRend.SetVertexCount(nSuccess);
                lineRend.SetColors(m_colGrid, m_colGrid);
                lineRend.SetWidth(fLineSize, fLineSize);
                for (k = 0; k < nSuccess; k++)
                    lineRend.SetPosition(k, listPosition[k]);
                m_comLineRendererList.Add(lineRend);

                iGridCount++;
            }

            listPosition.Clear();
            for (k = 0; k < horizCount; k++)
            {
                v3 = v1 + shotDirection * (k * m_fInterval);

                v3.y = v3.y + 1000f;

                v4 = v3 + shotDirection * m_fInterval;

                if (Physics.Raycast(v3, Vector3.down, out hit,
                    Mathf.Infinity, layerMask))
                {
                    if (hit.collider.tag == "Apron" || hit.collider.tag == "Green"
                        || hit.collider.tag == "Holecup" || hit.collider.tag == "HoleCupPlane")

                    {
                        v3 = hit.point;
                    }
                    else
                        continue;
                }

                if (Physics.Raycast(v4, Vector3.down, out hit,
                    Mathf.Infinity, layerMask))
                {
                    if (hit.collider.tag == "Apron" || hit.collider.tag == "Green"
                        || hit.collider.tag == "Holecup" || hit.collider.tag == "HoleCupPlane")

                    {
                        v4 = hit.point;
                    }
                    else
                        continue;
                }

                v3.y = v3.y + m_fAddHeightValue;
                v4.y = v4.y + m_fAddHeightValue;

                if (v3.y < v4.y)
                {
                    Vector3 swap = v3;
                    v3 = v4;
                    v4 = swap;
                }

                v2 = Vector3.Normalize(v4 - v3);
                fInitY = Mathf.Min(Mathf.Abs(v3.y - v4.y), 1);
                fInitY = fInitY / 1;
                fInitY *= 5;


                _GREEN_GRID_DATA griddata = new _GREEN_GRID_DATA();
                griddata.strName = string.Format("GreenGrid{0}_Bar", iGridCount);

                GameObject gogg = new GameObject(griddata.strName);
                LineRenderer lineRend = gogg.AddComponent<LineRenderer>();

                Renderer tempRenderer = lineRend.GetComponent<Renderer>();
                tempRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                tempRenderer.receiveShadows = false;

                lineRend.material = mat;
                //그리드 보다 나중에 출력 되도록
                lineRend.material.renderQueue = 3009;
                lineRend.useWorldSpace = true;
                lineRend.SetVertexCount(2);
                lineRend.SetColors(m_colGridBar, m_colGridBar);                
                lineRend.SetWidth(fGridBarThickness, fGridBarThickness);
                lineRend.SetPosition(0, v3);
                lineRend.SetPosition(1, v3 + v2 * m_fVertGridBarSize);

                m_comLineRendererList_Bar.Add(lineRend);

                griddata.vGridBarDirection = v2;
                griddata.fGridBarSpeed = fInitY;
                griddata.fBarSize = m_fVertGridBarSize;
                griddata.fMoveLength = 0;
                griddata.vPosition1 = v3 + v2 * 0f;
                griddata.vPosition2 = v3 + v2 * 0.1f;
                m_oGreenGridData_Bar.Add(griddata);

                iGridCount++;
            }
        }


        // Restores the ball, then the pole and its collider, using the references kept earlier
        // because inactive objects cannot be found by name.
        if (ballGo != null)
        {
            ballGo.SetActive(true);
        }

        if (goFlagPole != null)
        {
            goFlagPole.SetActive(true);
        }

        if (goFlagPoleCollider != null)
        {
            goFlagPoleCollider.SetActive(true);
        }

        // Removes the temporary cup square by name once every ray has been cast.
        GameObject.DestroyObject(GameObject.Find("HoleCupPlane"));
    }

    //--------------------------------------------------------------------------------------------
    //	Name	:	
    //	Input	:	
    //	content	:	
    //	return  :   
    //	note	:	그리드 삭제.
    //--------------------------------------------------------------------------------------------
    public void DeleteGreenGrid()
    {
        // Destroys each line and bar through its renderer and then empties both renderer lists.
        // The data lists are left alone until the next MakeGreenGrid clears them, and Update never
        // reads them while the bar renderer list is empty.
        for (short i = 0; i < m_comLineRendererList.Count; i++)
        {
            GameObject go = m_comLineRendererList[i] != null ? m_comLineRendererList[i].gameObject : null;
            if (go != null)
            {
                GameObject.DestroyObject(go);
            }
        }

        for (short i = 0; i < m_comLineRendererList_Bar.Count; i++)
        {
            GameObject go = m_comLineRendererList_Bar[i] != null ? m_comLineRendererList_Bar[i].gameObject : null;
            if (go != null)
            {
                GameObject.DestroyObject(go);
            }
        }

        // The lists are emptied immediately, so Update later in the same frame animates nothing,
        // even though Unity only removes destroyed objects at the end of the frame.
        m_comLineRendererList_Bar.Clear();
        m_comLineRendererList.Clear();
    }

    /// <summary>
    /// Maps a height relative to baseHeight onto a colour ramp. Heights from one unit below to one
    /// unit above the base become h from 0 to 1, split into six bands of about 0.166.
    /// </summary>
    public Color GetGridColor(float baseHeight, float y)
    {
        float h;
        float topDiff = 1;

        float diff = (y - baseHeight);
        diff += topDiff;

        // diff is clamped to [0, 2] and then halved. A y equal to baseHeight gives diff 1 and h
        // 0.5, y 0.4 above gives h 0.7, and anything a unit or more above gives 1.
        h = Mathf.Min(Mathf.Max(diff, 0), topDiff * 2);
        h *= (0.5f / topDiff);

        // h is exactly 0 only when y is at least one unit below the base, and that case skips
        // blending.
        if (h == 0)
            return new Color(0.007843138f, 0.1254902f, 0.7686275f); // blue

        Color lerpedColor = Color.black;

        //  blue		33비율
        //  sky			87    54
        //  green       98    11
        //  yellow      87    00
        //  pink        20    00
        //  red         12   00

        if (h <= 0.166f)
        {
            // Blue(33) -> Sky(87) 
            Color color1 = new Color(0.007843138f, 0.1254902f, 0.7686275f, 1);
            Color color2 = new Color(0, 0.2039216f, 1, 1);

            // Each band blends its two colours with t = (h - band start) / 0.166. For example, h =
            // 0.25 falls in the second band with t = (0.25 - 0.166) / 0.166, about 0.51.
            lerpedColor = Color.Lerp(color1, color2, h / 0.166f);
        }
        else if (h <= 0.333f)
        {
            // Sky(87) -> Green(98)
            Color color1 = new Color(0, 0.2039216f, 1, 1);
            Color color2 = new Color(0, 0.8705882f, 0.9137255f, 1);

            lerpedColor = Color.Lerp(color1, color2, (h - 0.166f) / 0.166f);
        }
        else if (h <= 0.5f)
        {
            // Green(98) -> Yellow(87)
            Color color1 = new Color(0, 0.8705882f, 0.9137255f, 1);
            Color color2 = new Color(0.4980392f, 1, 0.05882353f, 1);

            lerpedColor = Color.Lerp(color1, color2, (h - 0.333f) / 0.166f);
        }
        else if (h <= 0.666f)
        {
            // Yellow(87) -> Pink(20)
            Color color1 = new Color(0.4980392f, 1, 0.05882353f, 1);
            Color color2 = new Color(0.9137255f, 0.8705882f, 0, 1);

            lerpedColor = Color.Lerp(color1, color2, (h - 0.5f) / 0.166f);
        }
        else if (h <= 0.833f)
        {
            // Pink(20) -> Red(12)
            Color color1 = new Color(0.9137255f, 0.8705882f, 0, 1);
            Color color2 = new Color(1, 0.2039216f, 0f, 1);

            lerpedColor = Color.Lerp(color1, color2, (h - 0.666f) / 0.166f);
        }
        else
        {
            //red
            Color color1 = new Color(0.9137255f, 0.8705882f, 0, 1);
            Color color2 = new Color(0.7686275f, 0.1254902f, 0.007843138f, 1);

            // For h above 0.833. At h = 1, t is slightly over 1, and Color.Lerp clamps t to [0,
            // 1].
            lerpedColor = Color.Lerp(color1, color2, (h - 0.833f) / 0.166f);
        }


        return lerpedColor;
    }

    // Update is called once per frame
    void Update()
    {
        // While a request is pending, the grid is deleted every frame until the camera stops
        // making the minimap texture. Only then is MakeGreenGrid called and the flag cleared,
        // whether or not the build succeeded.
        if (m_bMakeGreenGrid == true)
        {
            DeleteGreenGrid();
            if (m_comGameProc.GetComPointer().GetGolfCamera_Pointer().IsMakeGreenMinimapTexture() == false)
            {
                MakeGreenGrid(m_vBallPosi, m_vHolePosi, m_vShotDirection, m_fToHoleDist);
                m_bMakeGreenGrid = false;
            }
        }

        // Bounded by the bar renderer count and reading the data list at the same index, so the
        // two bar lists must stay the same length and order.
        for (int i = 0; i < m_comLineRendererList_Bar.Count; i++)
        {
            Vector3 v1 = m_oGreenGridData_Bar[i].vPosition1;
            Vector3 v2 = m_oGreenGridData_Bar[i].vPosition2;
            float speed = m_oGreenGridData_Bar[i].fGridBarSpeed;

            // With speed 0.2 and bar size 0.1, the offset resets after passing 0.9, about every
            // 4.5 seconds, and steps about 0.0033 per frame at 60 frames per second.
            m_oGreenGridData_Bar[i].fMoveLength += speed * Time.deltaTime;

            // The bound is in world units and does not read m_fInterval. With the default interval
            // of 1, the bar ends just short of the segment's lower end before restarting.
            if (m_oGreenGridData_Bar[i].fMoveLength > 1f - m_oGreenGridData_Bar[i].fBarSize)
            {
                m_oGreenGridData_Bar[i].fMoveLength = 0;
            }

            // Both ends are rebuilt from the start point each frame, so the bar keeps its length
            // fBarSize along the segment direction.
            v1 = v1 + m_oGreenGridData_Bar[i].vGridBarDirection * m_oGreenGridData_Bar[i].fMoveLength;
            v2 = v1 + m_oGreenGridData_Bar[i].vGridBarDirection * m_oGreenGridData_Bar[i].fBarSize;

            m_comLineRendererList_Bar[i].SetPosition(0, v1);
            m_comLineRendererList_Bar[i].SetPosition(1, v2);
        }
    }
}
