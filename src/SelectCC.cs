using System; // IConvertible
using System.Collections; // Enumerator
using System.Collections.Generic; // 리스트 사용시
using UnityEngine; // 모든 클래스들이 들어있음 MonoBehaviour가 잇는 새키
using UnityEngine.UI; // ui관련 된 것들 쓰려면 해주셈
using com.Seven.Common; // 문자들 쓸꺼면
using com.kleberswf.lib.core;
using System.Xml; // 파일 관련일떄

public class SelectCC : MonoBehaviour
{
    // ★ 현재 표시중인 CC 정보
    public Int16    m_nCCIndex;
    public Int32    m_nCCDataVersion;

    // ★ CC 멤버쉽 이름;
    public Text     m_textCCMembershipName;
    // ★ CC 골프장 타이틀 이름;
    public Text     m_comCCNameText;

    // ★ TotalDist 타이틀 텍스트 컴포넌트
    public Text     textTotalDist;
    // ★ TotalDist 수치 텍스트 컴포넌트
    public Text     m_comTotalDist;
    
    // ★ CC Level 타이틀 텍스트 컴포넌트
    public Text     textCCLevel;
    // ★ CC Level
    public Byte     m_nCCLevel;

    // ★ 그린스피드 등급 타이틀 텍스트 컴포넌트
    public Text     textGreenLevel;
    // ★ 그린스피드 등급
    public Byte     m_nGreenLevel;

    // ★ CC 지역 정보
    public Text     m_comAreaName;

    // ★ CC 로고 이미지 컴포넌트
    public Image    m_imgCCLogo;

    // ★ 국가별 국기 이미지 컴포넌트
    public Image    m_imgNationalFlag;

    // ★ CC 별 이미지
    public Image    m_imgPreviewImage;

    // ★ 플레이 가능 텍스트 컴포넌트
    public Text 	textPossiblePlay;

    // ★ 플레이 선택 버튼 컴포넌트
    public Button 	m_comCCSel_NextBtn;

    // ★ 레벨 별 컴포넌트들을 담아두기 위한 리스트
    private List<Transform> m_trChildrenOBJ;

    // ★ List 에 저장된 Sprite 이미지들;
    public List<Sprite> m_listImagePreviewImages;

    // ★ 초기화
    void Awake()
    {
        if(m_trChildrenOBJ != null)
        {
            m_trChildrenOBJ.Clear();
        }
        else
        {
            m_trChildrenOBJ = new List<Transform>();
        }

        gameObject.GetComponentsInChildren<Transform>(true, m_trChildrenOBJ);

        // ★ 첫번째 인덱스에는 본인이 들어옴;
        if(m_trChildrenOBJ.Count > 0)
        {
            // GetComponentsInChildren includes this object's own Transform first, so index 0 is
            // dropped before filtering; without this the panel itself could be deactivated if its
            // name held "Level_Star".
            m_trChildrenOBJ.RemoveAt(0);
        }

        for(int nIndex = 0; nIndex < m_trChildrenOBJ.Count; ++nIndex)
        {
            if(m_trChildrenOBJ[nIndex].name.Contains("Level_Star") == false)
            {
                m_trChildrenOBJ.RemoveAt(nIndex);
                // Step the index back after RemoveAt so the element shifted into this slot is
                // still checked; otherwise every entry right after a removed one would be skipped.
                --nIndex;
                continue;
            }
            // Every star starts hidden; only SetCCLevel and SetGreenLevel turn them on, so a panel
            // never given info shows no stars.
            m_trChildrenOBJ[nIndex].gameObject.SetActive(false);
        }
    }

    // ★ SC CC 별로 정보 수정
    public void SetSelectCCInfo(Int16 nCCIdx, Int32 nCCDataVersion, string strCCMembershipName,
                                string strCCName, float fTotalDist, Byte nCCLevel, 
                                Byte nGreenLevel, string strNationalName, string strAreaName, bool bHaveCC)
    {
        m_nCCIndex              = nCCIdx;
        m_nCCDataVersion        = nCCDataVersion;

        m_textCCMembershipName.text = strCCMembershipName;
        m_comCCNameText.text    = 
            string.Format("{0}. {1}", nCCIdx, strCCName);

        textTotalDist.text      = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRINGTABLE.SELECTCC_TOTALDIST);

        m_comTotalDist.text     = 
            string.Format("{0:#,###}m", fTotalDist);

        textCCLevel.text        = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRINGTABLE.SELECTCC_CC_LEVEL);
        m_nCCLevel              = nCCLevel;

        textGreenLevel.text     = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRINGTABLE.SELECTCC_GREENSPEED);
        m_nGreenLevel           = nGreenLevel;

        // Stars are redrawn from the arguments on every call, so they always match the stored
        // levels set just above.
        SetCCLevel(nCCLevel);
        SetGreenLevel(nGreenLevel);

        string strFileName;
        // Logo files are named by course index padded to three digits, e.g. index 7 loads
        // "CC/CCLogo/007".
        strFileName = string.Format("CC/CCLogo/{0:D3}", nCCIdx);
        m_imgCCLogo.sprite = Resources.Load<Sprite>(strFileName);
        if(m_imgCCLogo.sprite == null)
        {
            // Resources.Load returns null when no logo exists for the index, so a stock icon is
            // shown instead of an empty image.
            m_imgCCLogo.sprite = Resources.Load<Sprite>("Icon/96");
        }

        if (strNationalName == "KOR")
        {
            strFileName = string.Format("CC/NationalFlag/KOR");
        }
        else if (strNationalName == "USA")
        {
            strFileName = string.Format("CC/NationalFlag/USA");
        }
        else if (strNationalName == "CHN")
        {
            strFileName = string.Format("CC/NationalFlag/CHN");
        }
        else if (strNationalName == "JPN")
        {
            strFileName = string.Format("CC/NationalFlag/JPN");
        }
        else
        {
            // Any country code other than the four listed, including null, falls back to the
            // generic flag.
            strFileName = string.Format("CC/NationalFlag/World_3");
        }

        // ★ 컨트리 이미지, 지역 이미지 수정
        m_imgNationalFlag.sprite = Resources.Load<Sprite>(strFileName);

        // Preview sprites are ordered from course index 1, so index 1 reads list slot 0; an index
        // of 0 or one beyond the list size throws ArgumentOutOfRangeException.
        m_imgPreviewImage.sprite = m_listImagePreviewImages[(int)nCCIdx-1];
        
        m_comAreaName.text = strAreaName;

        if (bHaveCC == true)
        {
            textPossiblePlay.text = string.Format
            (
                "<color=#F0FF00FF>{0}</color>", SingletonMonoBehaviour<StringTable>.Instance.GetString(STRINGTABLE.SELECTCC_PLAY_ABILITY)
            );
        }
        else
        {
            textPossiblePlay.text = string.Format
            (
                "<color=#FF1C33FF>{0}</color>", SingletonMonoBehaviour<StringTable>.Instance.GetString(STRINGTABLE.SELECTCC_NOT_PLAY)
            );
        }

        // The next button follows the same flag as the play text, so a course the player cannot
        // play can never be selected onward.
        m_comCCSel_NextBtn.interactable = bHaveCC;
    }

    // ★ CC 레벨 수정
    public void SetCCLevel(Byte nCCLevel)
    {
        string strFindName;
        // 일단 그냥 다 끈다
        for(Byte nLevel = 0; nLevel < 5; ++nLevel)
        {
            strFindName = string.Format("CCSelectUI_List_Hole_Level_Star{0}", nLevel + 1);
            for (int idx = 0; idx < this.m_trChildrenOBJ.Count; ++idx)
            {
                if (m_trChildrenOBJ[idx].name == strFindName)
                {
                    m_trChildrenOBJ[idx].gameObject.SetActive(false);
                }
            }
        }
        // Levels above 5 light only five stars, because no object named with a higher number
        // exists; level 0 leaves all hidden.
        for(Byte nLevel = 0; nLevel < nCCLevel; ++nLevel)
        {
            strFindName = string.Format("CCSelectUI_List_Hole_Level_Star{0}", nLevel + 1);
            for (int idx = 0; idx < this.m_trChildrenOBJ.Count; ++idx)
            {
                if (m_trChildrenOBJ[idx].name == strFindName)
                {
                    m_trChildrenOBJ[idx].gameObject.SetActive(true);
                }
            }
        }
    }

    // ★ CC 그린스피드 등급 수정
    public void SetGreenLevel(Byte nGreenLevel)
    {
        string str_find_name;
        for(Byte idx = 0; idx < 5; ++idx)
        {
            str_find_name = string.Format("CCSelectUI_List_Green_Level_Star{0}", idx + 1);
            for (int n = 0; n < this.m_trChildrenOBJ.Count; ++n)
            {
                if (m_trChildrenOBJ[n].name == str_find_name)
                {
                    m_trChildrenOBJ[n].gameObject.SetActive(false);
                }
            }
        }
        // Same rule as the course level: all five green stars go off, then the first nGreenLevel
        // are lit.
        for(Byte idx = 0; idx < nGreenLevel; ++idx)
        {
            str_find_name = string.Format("CCSelectUI_List_Green_Level_Star{0}", idx + 1);
            for (int n = 0; n < this.m_trChildrenOBJ.Count; ++n)
            {
                if (m_trChildrenOBJ[n].name == str_find_name)
                {
                    m_trChildrenOBJ[n].gameObject.SetActive(true);
                }
            }
        }
    }

    // ★ SERVER로 요청할 때 사용할 함수
    // ★ 현재 선택되어 있는 골프장의 Index 반환
    public Int16 GetSelectCCIndex()
    {
        return m_nCCIndex;
    }

    public Int32 GetCCDataVersion()
    {
        return m_nCCDataVersion;
    }


    // ★ SERVER로 요청할 때 사용할 함수
    // ★ 현재 선택되어 있는 골프장의 Name 반환
    public string GetSelectCCName()
    {
        // Returns the displayed text, which carries the "index. name" prefix set in
        // SetSelectCCInfo, not the bare course name.
        return m_comCCNameText.text;
    }

    // ★ SERVER로 요청할 때 사용할 함수
    // ★ 현재 선택되어 있는 CC의 LEVEL을 리턴함
    public Byte GetSelectCCLevel()
    {
        return m_nCCLevel;
    }
}
