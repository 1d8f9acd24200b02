using UnityEngine;
using com.kleberswf.lib.core;

// Description	:	CC(골프장) 매니저

public class CCManager : MonoBehaviour
{
    // Unit names the play UIs compare with the CCEnv_GetUnit* getters, so typed as the GolfParameter enums.
    public static class _UNIT_LENGTH { public const GolfParameter.UNIT_LENGTH UNIT_METER = GolfParameter.UNIT_LENGTH.UL_METTER; }
    public static class _UNIT_SPEED { public const GolfParameter.UNIT_SPEED UNIT_METERPERSEC = GolfParameter.UNIT_SPEED.UW_SPEED_MSEC; }
    public static class UNIT_SPEED_KIND { public const GolfParameter.UNIT_SPEED UNIT_MS = GolfParameter.UNIT_SPEED.UW_SPEED_MSEC; }
    /// <summary>
    /// This is found by object name in Init. MoveBall depends on it, so Init has to run before
    /// MoveBall.
    /// </summary>
    private	GameProcess			m_comGameProc;	// 게임 프로세스
    
    /// <summary>
    /// This is set in the Inspector and returned as is by GetCCIndex.
    /// </summary>
    public	short			nCCIndex;			// CC 인덱스
    public	string			m_strCCKorName;		// CC 한글 이름
    public	string			m_strCCEngName;		// CC 영어 이름
    public	string			m_strCCChinaName;	// CC 중국 이름
    public	string			m_strCCJapanName;	// CC 일본 이름
    public	string			m_strCCKor_OutCourse;	// CC 한글 아웃코스 이름
    public	string			m_strCCKor_InCourse;	// CC 한글 인코스 이름
    public	string			m_strCCEng_OutCourse;	// CC 영어 아웃코스 이름
    public	string			m_strCCEng_InCourse;	// CC 영어 인코스 이름
    public	string			m_strCCChina_OutCourse;	// CC 중국 아웃코스 이름
    public	string			m_strCCChina_InCourse;	// CC 중국 인코스 이름
    public	string			m_strCCJapan_OutCourse;	// CC 일본 아웃코스 이름
    public	string			m_strCCJapan_InCourse;	// CC 일본 인코스 이름

    [HideInInspector]
    public	CC_INFO			m_oCCInfo;			// CC 정보

    // GOLF CC 환경 설정 정보
    public class CCEnvironment
    {
	    /// <summary>
	    /// These are the per-round options. The constructor defaults apply until Init copies the
	    /// values from the CCEnv singleton.
	    /// </summary>
	    public	GolfParameter.HOLECOUNT_TYPE		nHoleCount;			// 홀 갯수
	    public	GolfParameter.UNIT_LENGTH		nUnitLength;			// 거리 단위
	    public	GolfParameter.UNIT_LENGTH		nUnitHeight;			// 높이 단위
	    public	GolfParameter.UNIT_SPEED		nUnitSpeed;			// 속도 단위
	    public	GolfParameter.PUTTING_LEVEL		nPuttingLevel;			// 퍼팅 난이도
	    public	GolfParameter.GREEN_SPEED		nGreenTexture;			// 그린 속도
	    public	GolfParameter.GREEN_STRENGTH	nGreenStrength;			// 그린 강도
	    public	GolfParameter.HOLEOUT_TYPE		nAutoHoleOut;			// 자동 홀 아웃
	    public	byte					nWindPower;			// 풍력
	    public	bool					bUseConcede;			// 컷오프 사용 여부
	    /// <summary>
	    /// The value is in metres. Init converts it from the centimetres CCEnv gives.
	    /// </summary>
	    public	float					fConcede;			// 컷오프 값
	    public	GolfParameter.WEATHER_KIND		nWeather;			// 기상 변화
	    public	byte					nGreenGridWidth;		// 컨투어 라인 굵기
        public	GolfParameter.GREEN_HEIGHT_COLOR_TIME	nGreenHeightColorTime;		// 그린 높이 색상 유지 시간
	    public	bool					bUseCaddie;			// 캐디 사용 유무

	    public CCEnvironment()
	    {
		    nHoleCount			= GolfParameter.HOLECOUNT_TYPE.HCT_18;
		    nUnitLength			= GolfParameter.UNIT_LENGTH.UL_METTER;
		    nUnitHeight			= GolfParameter.UNIT_LENGTH.UL_METTER;
		    nUnitSpeed			= GolfParameter.UNIT_SPEED.UW_SPEED_MSEC;
		    nPuttingLevel		= GolfParameter.PUTTING_LEVEL.PL_3;
		    nGreenTexture		= GolfParameter.GREEN_SPEED.GS_3;
		    nGreenStrength		= GolfParameter.GREEN_STRENGTH.GSTRENGTH_1;
		    nAutoHoleOut		= GolfParameter.HOLEOUT_TYPE.HOT_DOUBLEPAR;
		    nWindPower			= 0;
		    bUseConcede			= true;
		    // The default is 1.0f, which is one metre.
		    fConcede			= 1.0f;
		    nWeather			= GolfParameter.WEATHER_KIND.WK_FINE;
		    nGreenGridWidth		= 2;
            nGreenHeightColorTime	        = GolfParameter.GREEN_HEIGHT_COLOR_TIME.GHCT_SHORTTIME;
            bUseCaddie              = false;
	    }

    }

    // 골프장 정보
    public class CC_INFO
    {
	    public CCEnvironment	oCCEnv;			// 골프장 환경 설정 정보
	    /// <summary>
	    /// This is a 1-based hole number, where 0 means no hole has been chosen yet. It is a byte,
	    /// so its values run from 0 to 255.
	    /// </summary>
	    public	byte			nCurHole;		// 현재 게임 중인 홀 번호


        public CC_INFO()
	    {
		    oCCEnv	= new CCEnvironment();
		    nCurHole = 0;
	    }
    }

	/// <summary>
	/// Slot i holds the scene object named "Hole" + (i + 1), or null if no such object was found.
	/// The array is filled in Init, so it is null before Init runs.
	/// </summary>
	[HideInInspector]
	public	GameObject[]	m_goHoles;
	
    //-------------------------------------------------------------------------------
    // Name	:	Init()
    // Desc	:	초기화
    //-------------------------------------------------------------------------------
    public void Init()
    {
        // 겜로직
        m_comGameProc   = GameObject.Find("GameProcess").GetComponent<GameProcess>();


	    // Slots are looked up by scene name "Hole1" through "Hole18" whatever the hole count
	    // setting is. A slot stays null when no object has that name, so every later use of
	    // m_goHoles has to check for null first.
	    m_goHoles	= new GameObject[18];
	    for(int i = 0; i < 18; i++)
	    {
		    m_goHoles[i] = null;

		    string sHoleIndex = "Hole" + (i + 1);

		    m_goHoles[i] = GameObject.Find(sHoleIndex);
	    }


	    // A new CC_INFO starts at hole 0, which matches no slot, so no hole is shown until
	    // NextHole moves play to hole 1.
	    m_oCCInfo               = new CC_INFO();
	    m_oCCInfo.nCurHole      = 0;

	    // Every setting except weather and caddie is copied from the CCEnv singleton. Those two
	    // keep the CCEnvironment defaults (fine weather, no caddie) until their setters are
	    // called.
	    m_oCCInfo.oCCEnv.nHoleCount			= SingletonMonoBehaviour<CCEnv>.Instance.GetCCHoleCount();
	    m_oCCInfo.oCCEnv.nUnitLength		= SingletonMonoBehaviour<CCEnv>.Instance.GetDistUnit();
	    m_oCCInfo.oCCEnv.nUnitHeight		= SingletonMonoBehaviour<CCEnv>.Instance.GetHeightUnit();
	    m_oCCInfo.oCCEnv.nUnitSpeed		= SingletonMonoBehaviour<CCEnv>.Instance.GetSpeedUnit();
	    m_oCCInfo.oCCEnv.nPuttingLevel		= SingletonMonoBehaviour<CCEnv>.Instance.GetPuttingLevel();
	    m_oCCInfo.oCCEnv.nGreenTexture		= SingletonMonoBehaviour<CCEnv>.Instance.GetGreenSpeed();
	    m_oCCInfo.oCCEnv.nGreenStrength		= SingletonMonoBehaviour<CCEnv>.Instance.GetGreenStrength();
	    m_oCCInfo.oCCEnv.nAutoHoleOut		= SingletonMonoBehaviour<CCEnv>.Instance.GetHoleout();
	    m_oCCInfo.oCCEnv.nWindPower		= SingletonMonoBehaviour<CCEnv>.Instance.GetWindPower();
	    m_oCCInfo.oCCEnv.bUseConcede		= SingletonMonoBehaviour<CCEnv>.Instance.IsUseConcede();
	    // CCEnv gives the concede length in centimetres, but this class keeps it in metres. For
	    // example, 150 becomes 1.5f.
	    m_oCCInfo.oCCEnv.fConcede		= SingletonMonoBehaviour<CCEnv>.Instance.GetConcedeLength() / 100.0f;	// 단위 변환, cm -> m
	    m_oCCInfo.oCCEnv.nGreenGridWidth	= SingletonMonoBehaviour<CCEnv>.Instance.GetGreenGridWidth();
	    m_oCCInfo.oCCEnv.nGreenHeightColorTime	= SingletonMonoBehaviour<CCEnv>.Instance.GetGreenHeightColorShowTime();
    }

    public void StartGame()
    {
    }

    //-------------------------------------------------------------------------------
    // Name	:	BeforeHole()
    // Desc	:	이전 홀
    //-------------------------------------------------------------------------------
    public bool BeforeHole()
    {
	    // Hole 1 is the lower bound, so stepping back from it fails and the current hole does not
	    // change.
	    bool	bResult = true;

	    // Hole 1 is the first hole, so there is nothing before it to move to.
	    if(m_oCCInfo.nCurHole == 1)
	    {
		    return false;
	    }

	    // Lowering the value below 1 is undone by the clamp below, which also reports failure.
	    m_oCCInfo.nCurHole--;

	    if(m_oCCInfo.nCurHole < 1)
	    {
		    m_oCCInfo.nCurHole = 1;
		    return false;
	    }	

	    // The result is true only when the new current hole has a scene object to show.
	    bResult = CurrentHoleObjectActive();
	    if(!bResult)
	    {
		    return false;
	    }

	    return bResult;
    }

    //-------------------------------------------------------------------------------
    // Name	:	NextHole()
    // Desc	:	다음 홀로 이동
    //-------------------------------------------------------------------------------
    public	bool	NextHole()
    {
	    bool	bResult = true;

	    // The hole number is raised first and then checked against the limit for the hole count.
	    // When play is past the last hole, the number is set back to that last hole and false is
	    // returned, so calling again at the end leaves the hole unchanged.
	    m_oCCInfo.nCurHole++;

	    // Only the 18-hole and 9-hole counts set an upper limit here.
	    if(m_oCCInfo.oCCEnv.nHoleCount == GolfParameter.HOLECOUNT_TYPE.HCT_18)
	    {
		    // For an 18-hole round, stepping past hole 18 puts the number back to 18.
		    if(m_oCCInfo.nCurHole > 18)
		    {
			    m_oCCInfo.nCurHole = 18;
			    return false;
			}
	    }
	    else if(m_oCCInfo.oCCEnv.nHoleCount == GolfParameter.HOLECOUNT_TYPE.HCT_9)
	    {
		    // For a 9-hole round, stepping past hole 9 puts the number back to 9, so holes 10 to
		    // 18 are never reached.
		    if (m_oCCInfo.nCurHole > 9)
		    {
			    m_oCCInfo.nCurHole = 9;
			    return false;
		    }
	    }

        // Moving to a hole whose object was not found still changes nCurHole, but it returns
        // false.
        bResult = CurrentHoleObjectActive();
        if (!bResult)
	    {
		    return false;
	    }

	    return bResult;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CurrentHoleObjectActive()
    // Desc	:	CC의 현재 홀을 활성화, 나머지는 비활성화
    //-------------------------------------------------------------------------------
    public bool CurrentHoleObjectActive()
    {
	    // All 18 slots are visited, so any hole that was shown before is hidden. Null slots are
	    // skipped. The result is true only if the hole matching nCurHole exists and was shown.
	    // With nCurHole at 0 or above 18, every found hole is hidden and false is returned.
	    bool bResult = false;

	    for(int i = 0; i < 18; i++)
	    {
            // Hole numbers start at 1 while slot indexes start at 0. For example, hole 3 is
            // m_goHoles[2].
            if (i + 1 == m_oCCInfo.nCurHole)
            {
                if (m_goHoles[i])
                {
                    m_goHoles[i].SetActive(true);
                    bResult = true;
                }
            }
            else
            {
                if (m_goHoles[i])
                {
                    m_goHoles[i].SetActive(false);
                }
            }
	    }

	    return bResult;
    }

    //-------------------------------------------------------------------------------
    // Name	:	GetCCIndex()
    // Desc	:	CC의 인덱스를 리턴
    //-------------------------------------------------------------------------------
    public short GetCCIndex()
    {
	    return nCCIndex;
    }

    //-------------------------------------------------------------------------------
    // Name	:	GetCurHole()
    // Desc	:	현재 진행중인 홀 번호 리턴
    //-------------------------------------------------------------------------------
    public	byte GetCurHole()
    {
	    return m_oCCInfo.nCurHole;
    }

    /// <summary>
    /// This places the ball on the tee of the given type for the current hole layout. Tee types
    /// outside 0 to 4 are ignored, and the ball does not move.
    /// </summary>
    public void MoveBall(GolfParameter._TEE_BOX_TYPE nTeeIndex)
    {
        if ((byte)nTeeIndex < 0 || ((byte)nTeeIndex >= 5))
	    {
		    return;
	    }

        Vector3	pVecPos;
        pVecPos = new Vector3();
	    pVecPos = m_comGameProc.GetComPointer().GetTee_Pointer().GetTeePosition(nTeeIndex);
        // The tee position is at ground level, so the ball's centre is raised by its radius to
        // make the ball rest on the surface instead of sinking into it.
        pVecPos.y += m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetGolfBallRadius();	// 티를 중앙으로 반지름 만큼 올려준다.

        // The ball is placed only after its height has been adjusted. Passing the raw tee position
        // would put it half underground.
        m_comGameProc.GetComPointer().GetBall_Mana_Pointer().SetupBall(pVecPos);
	    SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("볼 위치 설정-3 : " + pVecPos);
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_SetHoleCount()
    // Desc	:	CC Option의 HoleCount 값 설정
    //-------------------------------------------------------------------------------
    public void CCEnv_SetHoleCount(GolfParameter.HOLECOUNT_TYPE holeCount)
    {
	    m_oCCInfo.oCCEnv.nHoleCount = holeCount;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_GetHoleCount()
    // Desc	:	CC Option의 HoleCount 값 리턴
    //-------------------------------------------------------------------------------
    public GolfParameter.HOLECOUNT_TYPE CCEnv_GetHoleCount()
    {
	    return m_oCCInfo.oCCEnv.nHoleCount;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_SetUnitLength()
    // Desc	:	CC Option의 거리 단위 값 설정
    //-------------------------------------------------------------------------------
    public void CCEnv_SetUnitLength(GolfParameter.UNIT_LENGTH unitLength)
    {
	    m_oCCInfo.oCCEnv.nUnitLength = unitLength;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_GetUnitLength()
    // Desc	:	CC Option의 거리 단위 값 리턴
    //-------------------------------------------------------------------------------
    public GolfParameter.UNIT_LENGTH CCEnv_GetUnitLength()
    {
	    return m_oCCInfo.oCCEnv.nUnitLength;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_SetUnitHeight()
    // Desc	:	CC Option의 높이 단위 값 설정
    //-------------------------------------------------------------------------------
    public void CCEnv_SetUnitHeight(GolfParameter.UNIT_LENGTH unitHeight)
    {
	    m_oCCInfo.oCCEnv.nUnitHeight = unitHeight;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_GetUnitHeight()
    // Desc	:	CC Option의 높이 단위 값 리턴
    //-------------------------------------------------------------------------------
    public GolfParameter.UNIT_LENGTH CCEnv_GetUnitHeight()
    {
	    return m_oCCInfo.oCCEnv.nUnitHeight;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_SetUnitSpeed()
    // Desc	:	CC Option의 풍력 단위 값 설정
    //-------------------------------------------------------------------------------
    public void CCEnv_SetUnitSpeed(GolfParameter.UNIT_SPEED unitSpeed)
    {
	    m_oCCInfo.oCCEnv.nUnitSpeed = unitSpeed;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_GetUnitSpeed()
    // Desc	:	CC Option의 풍력 단위 값 리턴
    //-------------------------------------------------------------------------------
    public GolfParameter.UNIT_SPEED CCEnv_GetUnitSpeed()
    {
	    return m_oCCInfo.oCCEnv.nUnitSpeed;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_SetPuttingLevel()
    // Desc	:	CC Option의 퍼팅 난이도 값 설정
    //-------------------------------------------------------------------------------
    public void CCEnv_SetPuttingLevel(GolfParameter.PUTTING_LEVEL puttingLevel)
    {
	    m_oCCInfo.oCCEnv.nPuttingLevel = puttingLevel;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_GetPuttingLevel()
    // Desc	:	CC Option의 퍼팅 난이도 값 리턴
    //-------------------------------------------------------------------------------
    public GolfParameter.PUTTING_LEVEL CCEnv_GetPuttingLevel()
    {
	    return m_oCCInfo.oCCEnv.nPuttingLevel;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_SetGreenTexture()
    // Desc	:	CC Option의 그린 텍스쳐 값 설정
    //-------------------------------------------------------------------------------
    public void CCEnv_SetGreenTexture(GolfParameter.GREEN_SPEED greenTexture)
    {
	    m_oCCInfo.oCCEnv.nGreenTexture = greenTexture;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_GetGreenTexture()
    // Desc	:	CC Option의 그린 텍스쳐 값 리턴
    //-------------------------------------------------------------------------------
    public GolfParameter.GREEN_SPEED CCEnv_GetGreenTexture()
    {
	    return m_oCCInfo.oCCEnv.nGreenTexture;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_SetGreenStrength()
    // Desc	:	CC Option의 그린 강도 값 설정
    //-------------------------------------------------------------------------------
    public void CCEnv_SetGreenStrength(GolfParameter.GREEN_STRENGTH greenStrength)
    {
	    m_oCCInfo.oCCEnv.nGreenStrength = greenStrength;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_GetGreenStrength()
    // Desc	:	CC Option의 그린 강도 값 리턴
    //-------------------------------------------------------------------------------
    public GolfParameter.GREEN_STRENGTH CCEnv_GetGreenStrength()
    {
	    return m_oCCInfo.oCCEnv.nGreenStrength;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_SetAutoHoleOut()
    // Desc	:	CC Option의 자동 홀 아웃 값 설정
    //-------------------------------------------------------------------------------
    public void CCEnv_SetAutoHoleOut(GolfParameter.HOLEOUT_TYPE autoHoleOut)
    {
	    m_oCCInfo.oCCEnv.nAutoHoleOut = autoHoleOut;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_GetAutoHoleOut()
    // Desc	:	CC Option의 자동 홀 아웃 값 리턴
    //-------------------------------------------------------------------------------
    public GolfParameter.HOLEOUT_TYPE CCEnv_GetAutoHoleOut()
    {
	    return m_oCCInfo.oCCEnv.nAutoHoleOut;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_SetWindPower()
    // Desc	:	CC Option의 풍력 값 설정
    //-------------------------------------------------------------------------------
    public void CCEnv_SetWindPower(byte windPower)
    {
	    m_oCCInfo.oCCEnv.nWindPower = windPower;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_GetWindPower()
    // Desc	:	CC Option의 풍력 값 리턴
    //-------------------------------------------------------------------------------
    public byte CCEnv_GetWindPower()
    {
	    return m_oCCInfo.oCCEnv.nWindPower;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_SetUseConcede()
    // Desc	:	CC Option의 컷오프 사용 여부 설정
    //-------------------------------------------------------------------------------
    public void CCEnv_SetUseConcede(bool use)
    {
	    m_oCCInfo.oCCEnv.bUseConcede = use;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_IsUseConcede()
    // Desc	:	CC Option의 컷오프 사용 여부 리턴
    //-------------------------------------------------------------------------------
    public bool CCEnv_IsUseConcede()
    {
	    return m_oCCInfo.oCCEnv.bUseConcede;
    }

    /// <summary>
    /// This takes the concede length in metres, the same unit that Init stores after converting
    /// from centimetres.
    /// </summary>
    public void CCEnv_SetConcede(float concede)
    {
	    m_oCCInfo.oCCEnv.fConcede = concede;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_GetConcede()
    // Desc	:	CC Option의 컷오프 길이 값 리턴
    //-------------------------------------------------------------------------------
    public float CCEnv_GetConcede()
    {
	    return m_oCCInfo.oCCEnv.fConcede;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_SetGreenGridWidth()
    // Desc	:	CC Option의 컨투어 라인 폭 설정
    //-------------------------------------------------------------------------------
    public void CCEnv_SetGreenGridWidth(byte width)
    {
	    m_oCCInfo.oCCEnv.nGreenGridWidth = width;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_GetGreenGridWidth()
    // Desc	:	CC Option의 컨투어 라인 폭 리턴
    //-------------------------------------------------------------------------------
    public byte CCEnv_GetGreenGridWidth()
    {
	    return m_oCCInfo.oCCEnv.nGreenGridWidth;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_SetGreenHeightColorShowTime()
    // Desc	:	CC Option의 그린 높이 색상 유지 시간 설정
    //-------------------------------------------------------------------------------
    public void CCEnv_SetGreenHeightColorShowTime(GolfParameter.GREEN_HEIGHT_COLOR_TIME time)
    {
	    m_oCCInfo.oCCEnv.nGreenHeightColorTime = time;
    }

    //-------------------------------------------------------------------------------
    // Name	:	CCEnv_GetGreenHeightColorShowTime()
    // Desc	:	CC Option의 그린 높이 색상 유지 시간 리턴
    //-------------------------------------------------------------------------------
    public GolfParameter.GREEN_HEIGHT_COLOR_TIME CCEnv_GetGreenHeightColorShowTime()
	{
    	return m_oCCInfo.oCCEnv.nGreenHeightColorTime;
    }

    public void CCEnv_SetWeather(GolfParameter.WEATHER_KIND weather)
    {
        m_oCCInfo.oCCEnv.nWeather = weather;
    }

    public GolfParameter.WEATHER_KIND CCEnv_GetWeather()
    {
	    return m_oCCInfo.oCCEnv.nWeather;
    }

    public void CCEnv_SetUseCaddie(bool useCaddie)
    {
	    m_oCCInfo.oCCEnv.bUseCaddie = useCaddie;
    }

    public bool CCEnv_GetUseCaddie()
    {
	    return m_oCCInfo.oCCEnv.bUseCaddie;
    }

    /// <summary>
    /// This picks the course name for the device language reported by Unity. Chinese, Simplified
    /// Chinese and Traditional Chinese all use the single Chinese field. Any other language falls
    /// through to string.Empty, not to English.
    /// </summary>
    public string GetCCName()
    {
        string strName = string.Empty;

        // Application.systemLanguage is read on every call, so the name follows the device
        // language, not a setting inside the game.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                {
                    strName = m_strCCKorName;
                    break;
                }
            case SystemLanguage.English:
                {
                    strName = m_strCCEngName;
                    break;
                }
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional:
                {
                    strName = m_strCCChinaName;
                    break;
                }
            case SystemLanguage.Japanese:
                {
                    strName = m_strCCJapanName;
                    break;
                }

        }

        return strName;
    }


    /// <summary>
    /// The out-course name follows the same language rules as GetCCName. Languages other than
    /// Korean, English, Chinese and Japanese get string.Empty.
    /// </summary>
    public string GetOutCourseName()
    {
        string strName = string.Empty;

        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                {
                    strName = m_strCCKor_OutCourse;
                    break;
                }
            case SystemLanguage.English:
                {
                    strName = m_strCCEng_OutCourse;
                    break;
                }
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional:
                {
                    strName = m_strCCChina_OutCourse;
                    break;
                }
            case SystemLanguage.Japanese:
                {
                    strName = m_strCCJapan_OutCourse;
                    break;
                }

        }

        return strName;


    }


    /// <summary>
    /// The in-course name follows the same language rules as GetCCName. Languages other than
    /// Korean, English, Chinese and Japanese get string.Empty.
    /// </summary>
    public string GetInCourseName()
    {
        string strName = string.Empty;

        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                {
                    strName = m_strCCKor_InCourse;
                    break;
                }
            case SystemLanguage.English:
                {
                    strName = m_strCCEng_InCourse;
                    break;
                }
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional:
                {
                    strName = m_strCCChina_InCourse;
                    break;
                }
            case SystemLanguage.Japanese:
                {
                    strName = m_strCCJapan_InCourse;
                    break;
                }

        }

        return strName;

    }
}
