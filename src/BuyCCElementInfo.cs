/*
 * Fills one row of a UI list with a 1-based index, a name, an area, a national flag sprite and a
 * row of star icons. SetCCInfo runs Init first, which gathers every descendant Transform under
 * m_comCCLevelRoot and hides them all, so SetCCLevel only has to switch on the stars up to the
 * given level.
 */
using UnityEngine;

using UnityEngine.UI;
using System.Collections.Generic;


public class BuyCCElementInfo : MonoBehaviour
{
    short m_nButtonIndex;

    public Text m_comCCIndex ;
    public Text m_comCCNameText;
    public Text m_comAreaName;
    public Image m_imgNationalFlag;
    public GameObject m_comCCLevelRoot;


    List<Transform> m_trChildrenOBJ;


    public void Init()
    {
        if (m_trChildrenOBJ != null)
        {
            m_trChildrenOBJ.Clear();
        }
        else
        {
            m_trChildrenOBJ = new List<Transform>();
        }

        // Passing true includes inactive children, so stars hidden by an earlier call are found
        // again; this overload refills m_trChildrenOBJ in place.
        m_comCCLevelRoot.GetComponentsInChildren<Transform>(true, m_trChildrenOBJ);

        if (m_trChildrenOBJ.Count > 0)
        {
            // The first entry is m_comCCLevelRoot's own Transform, so removing it keeps the root
            // visible while only its descendants are hidden.
            m_trChildrenOBJ.RemoveAt(0);
        }

        for (int i=0; i < m_trChildrenOBJ.Count; i++ )
        {
            m_trChildrenOBJ[i].gameObject.SetActive(false);
        }
    }

    public void SetCCInfo(short nCCIdx, string strCCName, byte nCCLevel, string strNationalName, string strAreaName)
    {
        Init();

        // The index is shown 1-based, so an nCCIdx of 0 displays "1".
        m_comCCIndex.text = string.Format("{0}",(short)(nCCIdx + 1)) ;
        m_comCCNameText.text = string.Format("{0}", strCCName);
        m_comAreaName.text = strAreaName;
        string strNationFlagPath = string.Format("CC/NationalFlag/{0}", strNationalName);
        m_imgNationalFlag.sprite = Resources.Load<Sprite>(strNationFlagPath);
        
        SetCCLevel(nCCLevel);
    }

    public void SetCCLevel(byte nCCLevel)
    {
        // Level 3 activates the children named CCLevel_Star1 to CCLevel_Star3, and level 0
        // activates none. Nothing here hides a star, so it relies on Init having reset them.
        for (byte i = 0; i < nCCLevel; i++)
        {
            string strLevelTag = string.Format("CCLevel_Star{0}", i + 1);

            for (int j=0; j < m_trChildrenOBJ.Count; j++)
            {
                if (m_trChildrenOBJ[j].name == strLevelTag)
                {
                    m_trChildrenOBJ[j].gameObject.SetActive(true);
                }
            }
        }
    }
}
