/*
 * Tracks whether the ball lies inside any of several water polygons and remembers where, and in
 * which direction, it first entered. Init builds one vertex list per area from scene objects
 * WaterArea_1 to WaterArea_N, with N from WaterAreaCount. PointInRegion tests the ball's XZ
 * position against them and stores the entry. InitWaterArea clears the state so the next entry is
 * captured again.
 */
using UnityEngine;
using System.Collections.Generic;

public class WaterArea : MonoBehaviour {
    /// <summary>
    /// Its value comes from outside this class and sets how many WaterArea_n objects Init looks
    /// for.
    /// </summary>
    public byte WaterAreaCount;
    /// <summary>
    /// A struct, so lists are set through the array element itself; a local copy would not update
    /// the array.
    /// </summary>
    public struct WATER_AREA_LIST
    {
        public List<Transform> m_WaterList;
    }
    WATER_AREA_LIST[]       m_vWaterAreaList;

    bool                    m_bWaterArea;

    /// <summary>
    /// True while the next water hit should record position and direction.
    /// </summary>
    bool                    m_bFirstWaterArea;
    Vector3                 m_vBallInWaterPosition;
    Vector3                 m_vBallMoveDirection;

    public void Init()
    {
        byte nWaterAreaCount;

        // A positive count allocates a fresh array with one empty list per area; with zero, no
        // area is set up and the later loops do nothing.
        if (0 < WaterAreaCount) {
            m_vWaterAreaList = new WATER_AREA_LIST[WaterAreaCount];
            for (nWaterAreaCount = 0; nWaterAreaCount < WaterAreaCount; ++nWaterAreaCount) {
                m_vWaterAreaList[nWaterAreaCount].m_WaterList = new List<Transform>();
            }
        } else {
            for (nWaterAreaCount = 0; nWaterAreaCount < WaterAreaCount; ++nWaterAreaCount) {
                if (m_vWaterAreaList[nWaterAreaCount].m_WaterList != null) {
                    m_vWaterAreaList[nWaterAreaCount].m_WaterList.Clear();
                } else {
                    m_vWaterAreaList[nWaterAreaCount].m_WaterList = new List<Transform>();
                }
            }
        }

        for (nWaterAreaCount = 0; nWaterAreaCount < WaterAreaCount; ++nWaterAreaCount) {
            GameObject comGameObject;
            string szTransformName = string.Format("WaterArea_{0}", nWaterAreaCount + 1);
            comGameObject = GameObject.Find(szTransformName);
            // A missing object leaves that area's list empty, and PointInRegion then skips it.
            if (comGameObject == null) continue;
            // The object's own transform comes first and is removed, leaving only the vertices.
            comGameObject.GetComponentsInChildren<Transform>(m_vWaterAreaList[nWaterAreaCount].m_WaterList);
            if (0 < m_vWaterAreaList[nWaterAreaCount].m_WaterList.Count)
                m_vWaterAreaList[nWaterAreaCount].m_WaterList.RemoveAt(0);
        }

        m_bFirstWaterArea = true;

        m_bWaterArea = false;
    }

    public void InitWaterArea()
    {
        m_bFirstWaterArea = true;
        m_bWaterArea = false;
    }

    /// <summary>
    /// Marks the ball as in water and closes the capture, keeping whatever position and direction
    /// were stored before.
    /// </summary>
    public void SetWaterArea(Vector3 vSrcPosi, Vector3 vBallMoveDirection)
    {
        m_bFirstWaterArea = false;
        m_bWaterArea = true;
    }

    public bool IsWaterArea()
    {
        return m_bWaterArea;
    }

    /// <summary>
    /// Zero vector until a hit has been recorded.
    /// </summary>
    public Vector3 GetBallInWaterPosi()
    {
        return m_vBallInWaterPosition;
    }

    public Vector3 GetBallInWaterDirection()
    {
        return m_vBallMoveDirection;
    }

    /// <summary>
    /// Areas with fewer than three vertices are skipped and leave m_bWaterArea untouched, so with
    /// no usable area the previous result is returned. Example: the ball enters area 2 at P and
    /// keeps moving inside it; P and its direction stay stored until a check finds no area.
    /// </summary>
    public bool PointInRegion(Vector3 vSrcPosi, Vector3 vBallMoveDirection)
    {
        for(byte areaIndex = 0; areaIndex < WaterAreaCount; ++areaIndex) {
            if(3 <= m_vWaterAreaList[areaIndex].m_WaterList.Count)
            {
                PtInPolygon ptPolyGon = new PtInPolygon();
                m_bWaterArea = ptPolyGon.pointInPolygon(m_vWaterAreaList[areaIndex].m_WaterList, vSrcPosi.x, vSrcPosi.z);
                if(m_bWaterArea) {
                    if(m_bFirstWaterArea) {
                        m_vBallInWaterPosition = vSrcPosi;
                        m_vBallMoveDirection   = vBallMoveDirection;
                        m_bFirstWaterArea = false;
                    }
                    break;
                }
                // The search stops at the first area that contains the ball.
            }
        }
        // Capture reopens only when no area contains the ball.
        if (!m_bWaterArea)
            m_bFirstWaterArea = true;
        return m_bWaterArea;
    }
}
