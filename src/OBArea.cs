/*
 * Decides whether a ground position lies outside a polygon formed by this object's descendant
 * transforms, and keeps the answer for IsOBArea. Init must run first to collect the vertices.
 */
using System.Collections.Generic;
using UnityEngine;

public class OBArea : MonoBehaviour {
    List<Transform>     m_OBList;
    bool                m_bOBArea;

    public void Init()
    {
        if (m_OBList != null)
            m_OBList.Clear();
        else
            m_OBList = new List<Transform>();
        
        // The list receives this object's own transform first, which is removed so only
        // descendants remain as vertices, in hierarchy order.
        gameObject.GetComponentsInChildren<Transform>(m_OBList);
        if (0 < m_OBList.Count)
            m_OBList.RemoveAt(0);

        m_bOBArea = false;
    }

    public void InitOBArea()
    {
        m_bOBArea = false;
    }

    public bool IsOBArea()
    {
        return m_bOBArea;
    }

    public bool PointInRegion(Vector3 vSrcPosi)
    {
        // With fewer than three vertices the result is false and the stored flag keeps its old
        // value.
        if(3 <= m_OBList.Count)
        {
            PtInPolygon ptPolyGon = new PtInPolygon();
            m_bOBArea = ptPolyGon.pointInPolygon(m_OBList, vSrcPosi.x, vSrcPosi.z);
            m_bOBArea = !m_bOBArea;     // OB 영역을 찾을때는 반대로..
            return m_bOBArea;
        }
        return false;
    }
}
