/*
 * Shows one row of a course-selection list. SetCCInfo stores the course data, calls Init to reset
 * the star icons and markers, fills in the texts and lights stars for the course and green levels.
 * Init looks up SelectCC and SettingPlayerCCInfo by object name through GameObject.Find on every
 * call. Clicking the row forwards the stored values to SelectCC and asks SettingPlayerCCInfo to
 * mark this row's button index.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using com.kleberswf.lib.core;

public class CCSelectListView : MonoBehaviour
{
    private short m_nButtonIndex;
    public short  m_nCCIndex;
    public int    m_nCCDataVersion;
    public Text   m_textCCMembershipName;
	public string m_strCCName;
	public Text   m_comCCNameText;
	public float  m_fTotalDist;
	public Text   textCCLevel;
	public byte   m_nCCLevel;
	public Text   textGreenLevel;
	public byte   m_nGreenLevel;
	public string m_strNationalName;
    public string m_strAreaName;

    public GameObject m_comHaveCCRoot;
    public Text textHaveCCText;

    private bool m_bHaveCC;

    public GameObject m_comItemSelectBack;
    public SelectCC m_comSelectCC;
    public SettingPlayerCCInfo m_comSettingPlayerCCInfo;

    /// <summary>
    /// After Init this holds only the star transforms, which SetCCLevel and SetGreenLevel search by
    /// exact name.
    /// </summary>
    private List<Transform> m_trChildrenOBJ = null;

	public void Init()
	{
        if (null != m_trChildrenOBJ)
        {
            m_trChildrenOBJ.Clear();
        }
        else
        {
            m_trChildrenOBJ = new List<Transform>();
        }

        // The returned list includes this object's own transform and inactive children too.
        // RemoveAt(0) drops this object's own transform, which comes first.
        gameObject.GetComponentsInChildren<Transform>(true, m_trChildrenOBJ);

        if (m_trChildrenOBJ.Count > 0)
        {
            m_trChildrenOBJ.RemoveAt(0);

            // Removes every transform whose name lacks "Level_Star". The --i keeps the next
            // element from being skipped after a removal. The stars that remain are hidden. For
            // example, [Title, Star1, Star2] becomes [Star1, Star2], both inactive.
            for (int i = 0; i < m_trChildrenOBJ.Count; i++)
            {
                if (false == m_trChildrenOBJ[i].name.Contains("Level_Star"))
                {
                    m_trChildrenOBJ.RemoveAt(i);
                    --i;
                    continue;
                }

                m_trChildrenOBJ[i].gameObject.SetActive(false);
            }
        }

        m_comItemSelectBack.SetActive(false);

        // GameObject.Find matches active objects by name and runs on every Init, so both objects
        // must exist and be active then.
        m_comSelectCC = GameObject.Find("CCSelectUI_CC_InfoRoot").GetComponent<SelectCC>();
        m_comSettingPlayerCCInfo = GameObject.Find("CanvasSub").GetComponent<SettingPlayerCCInfo>();

        m_comHaveCCRoot.SetActive(false);
        textHaveCCText.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(459);

        m_bHaveCC = false;
    }

	public void SetCCInfo(
        short nButtonIndex,
        short nCCIdx,
        int nCCDataVersion,
        string strCCName,
        float fTotalDist,
        byte nCCLevel,
        byte nGreenLevel,
        string strNationalName,
        string strAreaName,
        bool bHaveCC)
	{
        m_nButtonIndex = nButtonIndex;
		m_nCCIndex = nCCIdx;

        // Init runs before the star setters so that stars left from a previous course are hidden
        // first; the setters only ever turn stars on.
        Init();

        m_nCCDataVersion = nCCDataVersion;
        m_textCCMembershipName.text = SingletonMonoBehaviour<CCData>.Instance.GetCCMembershipNameInCCIndex(nCCIdx);
        // Each space becomes a line break, e.g. "Gold Club" is shown as "Gold\r\nClub".
        m_textCCMembershipName.text = m_textCCMembershipName.text.Replace(" ", "\r\n");
		m_strCCName = strCCName;
		// For example, index 12 with name "Lake" shows "12. Lake".
		m_comCCNameText.text = string.Format("{0}. {1}", nCCIdx, strCCName);

		m_fTotalDist = fTotalDist;

		m_nCCLevel = nCCLevel;
		m_nGreenLevel = nGreenLevel;

		textCCLevel.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(95);
		SetCCLevel(nCCLevel);

		textGreenLevel.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(96);
		SetGreenLevel(nGreenLevel);

		m_strNationalName = strNationalName;
        m_strAreaName = strAreaName;

        m_bHaveCC = bHaveCC;
        m_comHaveCCRoot.SetActive(bHaveCC);
    }

	/// <summary>
	/// Turns on stars named 1..nCCLevel and never turns any off. Level 0 lights none, and a level
	/// above the number of star objects lights only those that exist. Init must have run first.
	/// </summary>
	public void SetCCLevel(byte nCCLevel)
	{
		for (byte idx = 0; idx < nCCLevel; ++idx)
		{
            string szStarName = string.Format("CCSelectUI_List_Hole_Level_Star{0}", idx + 1);

			for (int i = 0; i < m_trChildrenOBJ.Count; ++i)
			{
				if (m_trChildrenOBJ[i].name == szStarName)
				{
					m_trChildrenOBJ[i].gameObject.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Follows the same rules as SetCCLevel, using the green-level star name prefix.
	/// </summary>
	public void SetGreenLevel(byte nGreenLevel)
	{
		for (byte idx = 0; idx < nGreenLevel; ++idx)
		{
            string szStarName = string.Format("CCSelectUI_List_Green_Level_Star{0}", idx + 1);

			for (int i = 0; i < m_trChildrenOBJ.Count; ++i)
			{
				if (m_trChildrenOBJ[i].name == szStarName)
				{
					m_trChildrenOBJ[i].gameObject.SetActive(true);
				}
			}
		}
	}

    public bool IsHaveCC()
    {
        return m_bHaveCC;
    }

    public void ShowSelectMark()
    {
        m_comItemSelectBack.SetActive(true);
    }

    public void HideSelectMark()
    {
        m_comItemSelectBack.SetActive(false);
    }

    public void OnClick_SelectCC()
    {
        // Passes the displayed membership text, which contains line breaks, rather than the raw
        // membership name.
        m_comSelectCC.SetSelectCCInfo(m_nCCIndex, m_nCCDataVersion, m_textCCMembershipName.text, m_strCCName, m_fTotalDist, m_nCCLevel, m_nGreenLevel, m_strNationalName, m_strAreaName, m_bHaveCC);
        m_comSettingPlayerCCInfo.ShowSelectMark(m_nButtonIndex);
    }
}
