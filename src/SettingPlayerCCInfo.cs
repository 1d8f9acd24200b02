/*
 * Drives a setup screen with three panels: player input, a list of golf courses to pick from, and
 * a panel of course settings. The Previous and Next handlers show one panel and hide the other
 * two. Start fills every label and dropdown with localized text, builds one list button per course
 * from CCData, looks the panels up by name and filters the list to owned courses. Leaving the
 * settings panel copies its dropdown values into the CCEnv singleton. Starting a game sets a flag,
 * a start time and a callback; four seconds later Update runs the callback, which loads the
 * QuaveVex or StrokeGame scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using com.kleberswf.lib.core;
using UnityEngine.UI;

public class SettingPlayerCCInfo : MonoBehaviour
{
    /// <summary>
    /// Prefab that SetCCListToListView instantiates once for each course in CCData.
    /// </summary>
    public GameObject m_UI_CCListViewItemButton;
    public SelectCC m_comSelectCC;
    /// <summary>
    /// Buttons built by SetCCListToListView. A button's position in this list is the index passed
    /// to SetCCInfo and compared in ShowSelectMark. It stays null until Start runs, which
    /// Click_CCShowType checks for.
    /// </summary>
    List<GameObject> m_comListButtons;

    //============================================
    // 골프장 검색을 위한 입력창 개체.
    //============================================
    public InputField m_comSearchCCEdit;

    //============================================
    // CC 모든 리스트가 표시되어지는 루트 개체.
    //============================================
    public GameObject m_comListViewRoot;

    //============================================
    // CC 리스트가 표시되어지는 스크롤 컨트롤 개체.
    //============================================
    public ScrollRect m_comListScrollRect;

    //============================================
    // 리스스 표시 방식을 위한 드랍 다운 개체.
    //============================================
    bool m_bListScrollBarMove;
    /// <summary>
    /// Together with m_bListScrollBarMove this is a request, made after the list is rebuilt or
    /// refiltered, that Update carries out by moving the scroll view toward 1.
    /// </summary>
    float m_fListScrollBarValue;
    public Text textCCSel_Title;
    public Dropdown m_comCCSelectType;

    //============================================
    // "다음" 버튼.
    //============================================
    public Button m_comCCSel_NextBtn;
    public Text textCCSel_NextBtn;

    //============================================
    // 입장 가능한 골프장이 없는 경우를 표시하는 화면.
    //============================================
    public GameObject m_comCCSelectUI_List_Empty;
    public Text textCCSelectUI_List_Empty_Desc;

    /// <summary>
    /// The values are the option indexes of m_comCCSelectType as SetText fills it: 0 shows every
    /// course and 1 shows only owned ones.
    /// </summary>
    public enum CCSelectType_Element
    {
        CCType_ALL = 0,
        CCType_Posible
    }

    /// <summary>
    /// Panels found by name in Start. Each stays null if no such object exists, which is why every
    /// handler checks them before calling SetActive.
    /// </summary>
    GameObject m_comPlayerInputRoot;
    GameObject m_comCCSelectRoot;
    GameObject m_comCCEnvRoot;
    public GameObject m_comDataLoading;      // SettingPlayerCCInfo_R3 씬에서의 데이터 로딩 화면.
    public GameObject m_comDataLoading_2;    // StrokeGame 씬 or QuaveVex 씬으로 넘어가기전 데이터 로딩 화면.
    public GameObject m_comPrecautionsPopup; // Stroke의 경우 게임 시작시 표시할 유의사항 팝업.

    //============================================
    // CC 이용자 정보 설정.
    //============================================
    public Text textCCEnv_Title;
    public Text textCCEnv_subTitle_1;
    public Text textCCEnv_subTitle_2;
    public Text textCCEnv_subTitle_3;

	public Text textCCEnv_CCName;
	public Text textCCEnv_CCLevel;

    public Text textCCEnv_DistUnit;
    public Text textCCEnv_HeightUnit;
    public Text textCCEnv_SpeedUnit;

    public Text textCCEnv_PuttingLevel;
    public Text textCCEnv_GreenSpeed;
	public Text textCCEnv_GreenStrength;
	public Text textCCEnv_Holeout;
    public Text textCCEnv_WindPower;	
	public Text textCCEnv_ConcedeLength;
    public Text textCCEnv_GreenGridWidth;
    public Text textCCEnv_GreenHeightColorTime;

    public Text textCCEnv_NextBtn;

	public Text m_comCCName;
	public Text m_comCCLevel;
	public Dropdown m_comHoleCount;
    public Dropdown m_comDistUnit;
    public Dropdown m_comHeightUnit;
    public Dropdown m_comSpeedUnit;

    public Dropdown m_comPuttingLevel;
    public Dropdown m_comGreenSpeed;
    public Dropdown m_comGreenStrength;
	public Dropdown m_comHoleout;
	public Dropdown m_comWindPower;
	public Toggle m_comUseConcedeCheck;
	public InputField m_comConcedeLength;
    public Dropdown m_comGreenGridWidth;
    public Dropdown m_comGreenHeightColorTime;

    //============================================
    // 게임을 할 준비가 되었는가.
    //============================================
    bool m_bReadyPlay;
    /// <summary>
    /// Time.time when the four-second wait began; Update measures the delay from this value.
    /// </summary>
    float m_fShowPrecautionPopupTime;
    /// <summary>
    /// Set to OnQuaveVexPlay or OnStrokePlay when a game starts, and run once by Update when the
    /// wait ends.
    /// </summary>
    OnCallBackFunc m_callbackNextFunc;
    public delegate void OnCallBackFunc();

    /// <summary>
    /// Order matters here. SetText must fill m_comCCSelectType and set it to the owned-only option
    /// before Click_CCShowType reads its value, and the list must be built before that filter runs.
    /// In the QUAVEVEX mode no buttons are built, so the owned-only filter counts none and turns
    /// the empty-list panel on.
    /// </summary>
    void Start()
    {
        //============================================
        // 텍스트 설정.
        //============================================
        SetText();

        m_comListButtons = new List<GameObject>();

        if (SingletonMonoBehaviour<GameModeMana>.Instance.GetGameMode() != GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX)
        {
            SetCCListToListView(CCSelectType_Element.CCType_Posible);
        }

        // GameObject.Find returns only active objects, so these panels must be active when the
        // scene loads. Start then hides the course and settings panels itself.
        m_comPlayerInputRoot = GameObject.Find("PlayerInput_Root");

        m_comCCSelectRoot = GameObject.Find("CCSelect_Root");
		if(m_comCCSelectRoot != null)
		{
			m_comCCSelectRoot.SetActive(false);
		}		
		m_comCCEnvRoot = GameObject.Find("CCEnvRoot");
		if(m_comCCEnvRoot != null)
		{
			m_comCCEnvRoot.SetActive(false);
		}

        m_comDataLoading.SetActive(false);
        if (m_comDataLoading_2)
        {
            m_comDataLoading_2.SetActive(false);
        }

        m_bReadyPlay = false;
        m_fShowPrecautionPopupTime = 0f;
        m_callbackNextFunc = null;

        m_bListScrollBarMove = false;
        m_fListScrollBarValue = 0f;
        // Applies the owned-only filter chosen in SetText, selects the first owned course and
        // requests the scroll to the top.
        Click_CCShowType();
        //============================================
        // 게임단계를 시작전으로 설정.
        //============================================
        SingletonMonoBehaviour<GameModeMana>.Instance.SetPlayGameState(GolfParameter.PLAYGAME_STATE.PGS_STANBY);
    }

    void Update()
    {
        // On Android, Escape acts as Back. The checks run from the first panel to the last, and
        // each Back handler activates a panel that has already been checked. One press therefore
        // moves back exactly one step: from the settings panel to the course list, or from the
        // course list to player input.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown (KeyCode.Escape)) 
            { 
                if (m_comPlayerInputRoot != null && m_comPlayerInputRoot.activeSelf) {
                    Click_PlayerLogin_PreviousButton();
                }
                if (m_comCCSelectRoot != null && m_comCCSelectRoot.activeSelf) {
                    Click_CCSelect_PreviousButton();
                }
                if (m_comCCEnvRoot != null && m_comCCEnvRoot.activeSelf) {
                    Click_CCEnv_PreviousButton();
                }
            }
        }

        if (m_bListScrollBarMove)
		{
			// Adds the current Time.time to the value each frame and stops at 1, which is the top
			// of the content for a ScrollRect's vertical normalized position.
			m_fListScrollBarValue = (Time.time * 1f) + m_fListScrollBarValue;
			if (m_fListScrollBarValue >= 1f)
			{
				m_fListScrollBarValue = 1f;
				m_bListScrollBarMove = false;
			}
			// Forcing a canvas update before and after makes the layout of newly instantiated
			// buttons settle, so the position is applied to the final content height.
			Canvas.ForceUpdateCanvases();
			m_comListScrollRect.verticalNormalizedPosition = m_fListScrollBarValue;
			Canvas.ForceUpdateCanvases();
		}


        // 일정 시간이 지나면 자동으로 다음 씬으로 넘어가도록 조절.
        if (m_bReadyPlay && (Time.time - m_fShowPrecautionPopupTime >= 4f))
        {
            // The flag is cleared before the call so the callback runs only once. A later start
            // sets the flag again with a new start time.
            m_bReadyPlay = false;
            if (m_callbackNextFunc != null)
            {
                m_callbackNextFunc();
            }
        }
    }

    public void SetText()
    {
        textCCSel_Title.text = StringTable.Instance.GetString((int)StringTable.StringIdx.CC_LIST_TITLE);
            
        // Each options list is cleared first so that calling SetText again does not add duplicate
        // entries.
        m_comCCSelectType.options.Clear();
        m_comCCSelectType.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_LIST_TYPE_ALL)));
        m_comCCSelectType.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_CURRENT_AREA_CLOSE)));
        m_comCCSelectType.value = 1;      // ※ 입장 가능한 골프장 목록만 표시.

        textCCSel_NextBtn.text = StringTable.Instance.GetString((int)StringTable.StringIdx.COM_TITLE_NEXT);

        // Joins the three messages for an empty list with a blank line between each pair.
        textCCSelectUI_List_Empty_Desc.text = string.Format("{0}\r\n\r\n{1}\r\n\r\n{2}",
                                                          StringTable.Instance.GetString((int)StringTable.StringIdx.SONGDO_N1_1),
                                                          StringTable.Instance.GetString((int)StringTable.StringIdx.SONGDO_N1_2),
                                                          StringTable.Instance.GetString((int)StringTable.StringIdx.SONGDO_N1_3));

        textCCEnv_Title.text = StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_TITLE);
        textCCEnv_subTitle_1.text = StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_HOLE_TITLE);
        textCCEnv_subTitle_2.text = StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_GREEN_CONDITION_TITLE);
        textCCEnv_subTitle_3.text = StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_ADVANCED_OPTION_TITLE);

        textCCEnv_CCName.text = StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_CC_NAME);
        textCCEnv_CCLevel.text = StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_CC_LEVEL);

        textCCEnv_DistUnit.text = StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_DIST_UNIT);
        textCCEnv_HeightUnit.text = StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_HEIGHT_UNIT);
        textCCEnv_SpeedUnit.text = StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_SPEED_UNIT);

        textCCEnv_PuttingLevel.text = StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_PUTTING_LEVEL);
        textCCEnv_GreenSpeed.text = StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_GREEN_SPEED);
        textCCEnv_GreenStrength.text = StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_GREEN_STRENGTH);
        textCCEnv_Holeout.text = StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_HOLEOUT);
        textCCEnv_WindPower.text = StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_WIND_POWER);
        textCCEnv_ConcedeLength.text = StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_CONCEDE_LENGTH);
        textCCEnv_GreenGridWidth.text = StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_GREEN_GRID_WIDTH);
        textCCEnv_GreenHeightColorTime.text = StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_GREEN_HEIGHT_COLOR_TIME);

        textCCEnv_NextBtn.text = StringTable.Instance.GetString((int)StringTable.StringIdx.COM_TITLE_NEXT);
    
        //############################################
        // CC 이용자 정보 설정.
        //############################################
        // 정규화.
        m_comHoleCount.options.Clear();
        // 18 홀 표시.
        m_comHoleCount.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_HOLE_COUNT_18)));
        // 09 홀 표시.
        m_comHoleCount.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_HOLE_COUNT_09)));


        // Each option's position is the index that CCEnvValueFromUI casts straight to a
        // GolfParameter enum and that CCEnvValueToUI reads back, so every list must keep the order
        // of its enum.
        m_comDistUnit.options.Clear();
        // 메터 표시.
        m_comDistUnit.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_DIST_UNIT_METER)));
        // 야드 표시.
        m_comDistUnit.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_DIST_UNIT_YARD)));

        // The height unit list has a third unit, inch, at index 2, which the distance unit list
        // does not have.
        m_comHeightUnit.options.Clear();
        // 메터 표시.
        m_comHeightUnit.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_DIST_UNIT_METER)));
        // 야드 표시.
        m_comHeightUnit.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_DIST_UNIT_YARD)));
        // 인치 표시.
        m_comHeightUnit.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_DIST_UNIT_INCH)));


        m_comPuttingLevel.options.Clear();
        // 퍼팅 레벨 너무 쉬움 표시.
        m_comPuttingLevel.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_PUTTING_LEVEL_1)));
        // 퍼팅 레벨 쉬움 표시.
        m_comPuttingLevel.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_PUTTING_LEVEL_2)));
        // 퍼팅 레벨 보통 표시.
        m_comPuttingLevel.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_PUTTING_LEVEL_3)));
        // 퍼팅 레벨 어려움 표시.
        m_comPuttingLevel.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_PUTTING_LEVEL_4)));
        // 퍼팅 레벨 너무 어려움 표시.
        m_comPuttingLevel.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_PUTTING_LEVEL_5)));

        m_comGreenSpeed.options.Clear();
        // 그린 속도 아주느림 표시.
        m_comGreenSpeed.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_GREEN_SPEED_VERY_SLOW)));
        // 그린 속도 느림 표시.
        m_comGreenSpeed.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_GREEN_SPEED_SLOW)));
        // 그린 속도 중간 표시.
        m_comGreenSpeed.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_GREEN_SPEED_MID)));
        // 그린 속도 빠름 표시.
        m_comGreenSpeed.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_GREEN_SPEED_FAST)));
        // 그린 속도 아주빠름 표시.
        m_comGreenSpeed.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_GREEN_SPEED_VERY_FAST)));

        m_comGreenStrength.options.Clear();
        // 그린 힘 약함 표시.
        m_comGreenStrength.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_GREEN_STRENGTH_WEAK)));
        // 그린 힘 보통 표시.
        m_comGreenStrength.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_GREEN_STRENGTH_MID)));
        // 그린 힘 강함 표시.
        m_comGreenStrength.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_GREEN_STRENGTH_STRONG)));

        m_comHoleout.options.Clear();
        // The first option reuses the text of the Holeout label; the second option is the grass
        // variant.
        m_comHoleout.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_HOLEOUT)));
        m_comHoleout.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_HOLEOUT_GRASS)));


        m_comGreenHeightColorTime.options.Clear();
        // 그린 높낮이 색상 유지 짧게 표시.
        m_comGreenHeightColorTime.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_GREEN_HEIGHT_COLOR_TIME_SHORT)));
        // 그린 높낮이 색상 유지 길게 표시.
        m_comGreenHeightColorTime.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString((int)StringTable.StringIdx.CC_ENV_GREEN_HEIGHT_COLOR_TIME_LONG)));
    }

    //-----------------------
    // PlayerLogin 단계.
    //-----------------------
    public void Click_PlayerLogin_PreviousButton()
    {
        SingletonMonoBehaviour<GameModeMana>.Instance.SetGameMode(GolfParameter.PLAYMODE_ENUM.PLAYMODE_NULL);
        SceneManager.LoadScene("MainMenu");
    }

    /// <summary>
    /// In the QUAVEVEX mode no course is chosen: the loading screen shows and the delayed switch to
    /// QuaveVex starts. In every other mode the course list panel opens.
    /// </summary>
    public void Click_PlayerLogin_NextButton()
    {
        //============================================
        // ※ 펀골프 모드.
        //    펀골프 모드의 경우 바로바로 게임화면으로 넘어 간다.
        //============================================
        if (SingletonMonoBehaviour<GameModeMana>.Instance.GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX)
        {
            if (m_comDataLoading != null)
            {
                m_comDataLoading.SetActive(true);
            }
            m_bReadyPlay = true;
            // Starts the 4-second wait in Update that ends in OnQuaveVexPlay.
            m_fShowPrecautionPopupTime = Time.time;
            m_callbackNextFunc = OnQuaveVexPlay;
        }
        //============================================
        // ※ 상시, 라이드 모드.
        //    CC를 선택하는 루틴으로 들어 간다.
        //============================================
        else
        {
            if (m_comPlayerInputRoot != null)
            {
                m_comPlayerInputRoot.SetActive(false);
            }
            if (m_comCCSelectRoot != null)
            {
                m_comCCSelectRoot.SetActive(true);
            }
            if (m_comCCEnvRoot != null)
            {
                m_comCCEnvRoot.SetActive(false);
            }
            if (m_comDataLoading != null)
            {
                m_comDataLoading.SetActive(false);
            }
        }
    }

    void OnQuaveVexPlay()
    {
        if (m_comDataLoading_2 != null)
        {
            m_comDataLoading_2.SetActive(true);
        }
        // Applies the current graphics quality before the scene switch, while m_comDataLoading_2
        // covers the screen.
        SingletonMonoBehaviour<GraphicQuality>.Instance.ChangeCurrentQuality();
        SceneManager.LoadScene("QuaveVex");
    }

    //-----------------------
    // CCSelect 단계.
    //-----------------------
    public void Click_CCSelect_PreviousButton()
    {
        if (m_comPlayerInputRoot != null)
        {
            m_comPlayerInputRoot.SetActive(true);
        }
        if (m_comCCSelectRoot != null)
        {
            m_comCCSelectRoot.SetActive(false);
        }
        if (m_comCCEnvRoot != null)
        {
            m_comCCEnvRoot.SetActive(false);
        }
        if (m_comDataLoading != null)
        {
            m_comDataLoading.SetActive(false);
        }
    }

    public void Click_CCSelect_NextButton()
    {
        if (m_comPlayerInputRoot != null)
        {
            m_comPlayerInputRoot.SetActive(false);
        }
        if (m_comCCSelectRoot != null)
        {
            m_comCCSelectRoot.SetActive(false);
        }
        if (m_comCCEnvRoot != null)
        {
            m_comCCEnvRoot.SetActive(true);
        }
        if (m_comDataLoading != null)
        {
            m_comDataLoading.SetActive(false);
        }
        // SetInitCCHoleCount resets both the dropdown and CCEnv to the first hole-count option, so
        // the settings panel always opens on that option whatever was stored before.
        // CCEnvValueToUI then fills the other fields from CCEnv and from the course chosen in
        // SelectCC.
        SetInitCCHoleCount();
        CCEnvValueToUI();
    }

	//-----------------------
	// CCEnv 단계.
	//-----------------------	
	public void Click_CCEnv_UseConcedeCheck()
	{
		// The concede length field can be edited only while the concede toggle is on.
		// CCEnvValueToUI keeps the same link when it loads values.
		m_comConcedeLength.interactable = m_comUseConcedeCheck.isOn;
	}

	public void Click_CCEnv_PreviousButton()
    {
        if (m_comPlayerInputRoot != null)
        {
            m_comPlayerInputRoot.SetActive(false);
        }
        if (m_comCCSelectRoot != null)
        {
            m_comCCSelectRoot.SetActive(true);
        }
        if (m_comCCEnvRoot != null)
        {
            m_comCCEnvRoot.SetActive(false);
        }
        if (m_comDataLoading != null)
        {
            m_comDataLoading.SetActive(false);
        }
        // Saving on the way back keeps the user's edits for the next visit. The hole count is the
        // exception, because Click_CCSelect_NextButton resets it on return.
        CCEnvValueFromUI();
    }

    public void Click_CCEnv_NextButton()
    {
        // The values are written to CCEnv before the delayed scene switch starts.
        CCEnvValueFromUI();
        StartStrokeGame();
    }

    /// <summary>
    /// Starts the same four-second wait that the QUAVEVEX path uses, ending in OnStrokePlay.
    /// Calling this again before the wait ends starts the four seconds over.
    /// </summary>
    public void StartStrokeGame()
    {
        if (m_comDataLoading != null)
        {
            m_comDataLoading.SetActive(true);
        }
        m_bReadyPlay = true;
        m_fShowPrecautionPopupTime = Time.time;
        m_callbackNextFunc = OnStrokePlay;
    }

    void OnStrokePlay()
    {
        if (m_comDataLoading != null)
        {
            m_comDataLoading.SetActive(true);
        }
        SingletonMonoBehaviour<GraphicQuality>.Instance.ChangeCurrentQuality();
        SceneManager.LoadScene("StrokeGame");
    }

    //===============================================
    // 골프장 검색.
    //===============================================
    public void SearchCC()
    {
        // An empty search box returns at once and leaves every button as the last filter or search
        // left it, so clearing the text does not bring hidden courses back.
        if (string.IsNullOrEmpty(m_comSearchCCEdit.text))
        {
            return;
        }

        for (short i = 0; i < m_comListButtons.Count; i++)
        {
            bool isOn = false;
            CCSelectListView ccItem = m_comListButtons[i].GetComponent<CCSelectListView>();
            if (ccItem != null)
            {
                // The search text and the names are both upper-cased, so the match ignores case.
                string searchText = m_comSearchCCEdit.text.ToUpper();

                // 골프장 번호 비교.
                if (!isOn)
                {
                    // A button is shown if its course number, membership label text or course name
                    // contains the search text, and hidden otherwise. For example, "12" matches
                    // course numbers 12, 112 and 120. The search ignores the show-type filter, so
                    // a match can also show courses that the owned-only filter hid. Buttons
                    // without CCSelectListView keep their state.
                    if (ccItem.m_nCCIndex.ToString().IndexOf(searchText) != -1) isOn = true;
                }

                // 보유 골프장 멤버쉽 이름 비교.
                if (ccItem.m_textCCMembershipName.text.ToUpper().IndexOf(searchText) != -1)
                {
                    isOn = true;
                }

                // 골프장 이름 비교.
                if (ccItem.m_strCCName.ToUpper().IndexOf(searchText) != -1) isOn = true;

                m_comListButtons[i].SetActive(isOn);
            }
        }
    }


    public void Click_CCShowType()
    {
        // The list is null before Start builds it, so a call before then does nothing.
        if (m_comListButtons == null)
        {
            return;
        }

        //=======================================
        // ※ 입장 가능한 CC 골프장 리스트 표시.
        //=======================================
        short i;
        short nClearOnCC = 0;
        // Show all: every button becomes visible and the first one becomes the selection. With no
        // buttons, nothing is selected.
        if (m_comCCSelectType.value == (int)CCSelectType_Element.CCType_ALL)
        {
            m_comCCSelectUI_List_Empty.SetActive(false);

            for (i = 0; i < m_comListButtons.Count; i++)
            {
                m_comListButtons[i].SetActive(true);

                // 가져온 CC 골프장 리스트가 0개가 아님.
                if (i == 0)
                {
                    CCSelectListView comTemp = m_comListButtons[0].GetComponent<CCSelectListView>();
                    if (comTemp != null)
                    {
                        comTemp.OnClick_SelectCC();
                    }
                }
            }
        }
        else if (m_comCCSelectType.value == (int)CCSelectType_Element.CCType_Posible)
        {
            // Owned only: a button is shown if IsHaveCC is true, the first owned button becomes
            // the selection, and the count decides whether the empty-list panel shows. For
            // example, with buttons 0 to 3 where only 1 and 3 are owned, button 1 is selected, the
            // count ends at 2 and the panel hides. Buttons without CCSelectListView are left as
            // they were.
            for (i = 0; i < m_comListButtons.Count; i++)
            {
                CCSelectListView comTemp = m_comListButtons[i].GetComponent<CCSelectListView>();
                if (comTemp != null)
                {
                    if (comTemp.IsHaveCC())   // 회원권 서버에 있으면
                    {
                        m_comListButtons[i].SetActive(true);
                        if (nClearOnCC == 0)
                        {
                            comTemp.OnClick_SelectCC();
                        }
                        nClearOnCC++;               // 입장 가능한 골프장 개수를 1 늘림.
                    }
                    else
                    {
                        m_comListButtons[i].SetActive(false);
                    }
                }
            }

            // 입장 가능한 골프장이 하나도 없음.
            if (nClearOnCC == 0)
            {
                m_comCCSelectUI_List_Empty.SetActive(true);
            }
            else
            {
                m_comCCSelectUI_List_Empty.SetActive(false);
            }
        }
        //=======================================

        m_bListScrollBarMove = true;
        // Any other dropdown value changes no button but still requests the scroll to the top.
        m_fListScrollBarValue = 0f;
    }

    //========================================================
    // ※ CC 리스트 생성.
    //========================================================
    public void SetCCListToListView(CCSelectType_Element nCCShowType)
    {
        // Rebuilds the whole list from CCData and ignores the show type it is given;
        // Click_CCShowType applies the filter afterwards.
        short i;

        //===============================
        // ※ 이미 생성된 버튼 삭제.
        //===============================
        if (m_comListButtons != null)
        {
            for (i = 0; i < m_comListButtons.Count; i++)
            {
                // Destroy removes the objects at the end of the frame, but Clear empties the list
                // at once, so later code never reaches the old buttons through it.
                Destroy(m_comListButtons[i]);
            }
            m_comListButtons.Clear();
        }

        // If no root is assigned, the old buttons are still removed but no new ones are built.
        if (m_comListViewRoot)
        {
            //===============================
            // ※ CC 배열 개수.
            //===============================
            short ccCount = SingletonMonoBehaviour<CCData>.Instance.GetCCCount();

            short ccIndex;
            short buttonIndex = 0;
            //===============================
            // ※ 모든 CC 골프장.
            //===============================
            for (i = 0; i < ccCount; i++)
            {
                // CCData is indexed from 0, while the ownership check and SetCCInfo use index + 1,
                // so array slot 0 is course 1.
                ccIndex = i;
                string ccName = "";
                string areaName = "";
                //===============================
                // ※ 입장 가능 여부.
                //===============================
                bool isPlayable = SingletonMonoBehaviour<ItemManager>.Instance.FindHaveCC((short)(ccIndex + 1));      // ※ 보유골프장 확인.

                m_comListButtons.Add(Instantiate(m_UI_CCListViewItemButton) as GameObject);
                CCSelectListView ccItem = m_comListButtons[buttonIndex].GetComponent<CCSelectListView>();

                if (ccItem != null)
                {
                    //===============================
                    // ※ 언어별.
                    //===============================
                    switch (Application.systemLanguage)
                    {
                        // The course name and area follow the device language. All three Chinese
                        // variants share one pair of getters, and any other language falls back to
                        // English.
                        case SystemLanguage.Korean:
                            {
                                ccName = SingletonMonoBehaviour<CCData>.Instance.GetCCName_KOR(ccIndex);
                                areaName = SingletonMonoBehaviour<CCData>.Instance.GetAreaName_KOR(ccIndex);
                            }
                            break;
                        case SystemLanguage.English:
                            {
                                ccName = SingletonMonoBehaviour<CCData>.Instance.GetCCName_ENG(ccIndex);
                                areaName = SingletonMonoBehaviour<CCData>.Instance.GetAreaName_ENG(ccIndex);
                            }
                            break;
                        case SystemLanguage.ChineseSimplified:
                        case SystemLanguage.ChineseTraditional:
                        case SystemLanguage.Chinese:
                            {
                                ccName = SingletonMonoBehaviour<CCData>.Instance.GetCCName_CHN(ccIndex);
                                areaName = SingletonMonoBehaviour<CCData>.Instance.GetAreaName_CHN(ccIndex);
                            }
                            break;
                        case SystemLanguage.Japanese:
                            {
                                ccName = SingletonMonoBehaviour<CCData>.Instance.GetCCName_JAP(ccIndex);
                                areaName = SingletonMonoBehaviour<CCData>.Instance.GetAreaName_JAP(ccIndex);
                            }
                            break;
                        default:
                            {
                                ccName = SingletonMonoBehaviour<CCData>.Instance.GetCCName_ENG(ccIndex);
                                areaName = SingletonMonoBehaviour<CCData>.Instance.GetAreaName_ENG(ccIndex);
                            }
                            break;
                    }
                    // SetParent keeps the world position and scale by default, so the local
                    // position and scale are reset to place the button correctly under the list
                    // root.
                    ccItem.transform.SetParent(m_comListViewRoot.transform);
                    ccItem.transform.localPosition = Vector3.zero;
                    ccItem.transform.localScale = Vector3.one;

                    //===============================
                    // ※ 골프장 정보 설정.
                    //===============================
                    ccItem.SetCCInfo(buttonIndex
                                    , (short)(ccIndex + 1)                                                                  // 골프장 인덱스. 0에서 1로 수정. 
                                    , SingletonMonoBehaviour<CCData>.Instance.GetCCDataVersion(ccIndex)                     // 골프장 버젼.
                                    , ccName
                                    , SingletonMonoBehaviour<CCData>.Instance.GetTotalDistance(ccIndex)                     // 골프장 총거리

                                    , SingletonMonoBehaviour<CCData>.Instance.GetCCLevel(ccIndex)                           // 골프장 레벨 (R3미적용)
                                    , SingletonMonoBehaviour<CCData>.Instance.GetGreenLevel(ccIndex)                          // 골프장 그린 레벨

                                    , SingletonMonoBehaviour<CCData>.Instance.GetNationalName(ccIndex)                      // 골프장 보유시 멤버쉽 국가
                                    , areaName    // 골프장 보유시 멤버쉽 지역
                                    , isPlayable
                                   );

                    // ※ 처음 하나는 기본값으로 설정.
                    if (buttonIndex == 0)
                    {
                        // Selects the first course built, so a selection exists before any filter
                        // runs; Click_CCShowType may later move it to another course.
                        ccItem.OnClick_SelectCC();
                    }
                    // buttonIndex counts only buttons that were set up. With three courses, the
                    // buttons get indexes 0, 1 and 2 and course numbers 1, 2 and 3.
                    buttonIndex++;
                }
            } // of for (i = 0; i < ccCount; i++)

            //===============================
            // ※ 스크롤바 위치 설정.
            //===============================
            m_bListScrollBarMove = true;
            m_fListScrollBarValue = 0f;
        }
    }
    //========================================================

    public void ShowSelectMark(short buttonIdx)
    {
        // Marks the button whose list position equals buttonIdx and unmarks all others, so at most
        // one mark shows. An index outside the list clears every mark.
        for (short i = 0; i < m_comListButtons.Count; i++)
        {
            CCSelectListView ccItem = m_comListButtons[i].GetComponent<CCSelectListView>();
            if (buttonIdx == i)
            {
                ccItem.ShowSelectMark();
            }
            else
            {
                ccItem.HideSelectMark();
            }
        }
    }

    public void CCEnvValueToUI()
	{
		// Levels 1 to 5 show that many stars; any other level shows three.
		if(m_comSelectCC.m_nCCLevel == 1)
		{
			m_comCCLevel.text = "★";
		}
		else if(m_comSelectCC.m_nCCLevel == 2)
		{
			m_comCCLevel.text = "★★";
		}
		else if(m_comSelectCC.m_nCCLevel == 3)
		{
			m_comCCLevel.text = "★★★";
		}
		else if(m_comSelectCC.m_nCCLevel == 4)
		{
			m_comCCLevel.text = "★★★★";
		}
		else if(m_comSelectCC.m_nCCLevel == 5)
		{
			m_comCCLevel.text = "★★★★★";
		}
		else
		{
			m_comCCLevel.text = "★★★";
		}
		m_comCCName.text = m_comSelectCC.m_comCCNameText.text;

		// The CCEnv enum values are used directly as option indexes, which relies on the option
		// order set in SetText.
		m_comHoleCount.value		= (int)SingletonMonoBehaviour<CCEnv>.Instance.GetCCHoleCount();
		m_comDistUnit.value			= (int)SingletonMonoBehaviour<CCEnv>.Instance.GetDistUnit();
		m_comHeightUnit.value		= (int)SingletonMonoBehaviour<CCEnv>.Instance.GetHeightUnit();	
		m_comSpeedUnit.value		= (int)SingletonMonoBehaviour<CCEnv>.Instance.GetSpeedUnit();	

		m_comPuttingLevel.value		= (int)SingletonMonoBehaviour<CCEnv>.Instance.GetPuttingLevel();	
		m_comGreenSpeed.value		= (int)SingletonMonoBehaviour<CCEnv>.Instance.GetGreenSpeed();
		m_comGreenStrength.value	= (int)SingletonMonoBehaviour<CCEnv>.Instance.GetGreenStrength();	
		m_comHoleout.value			= (int)SingletonMonoBehaviour<CCEnv>.Instance.GetHoleout();
		m_comWindPower.value		= (int)SingletonMonoBehaviour<CCEnv>.Instance.GetWindPower();
		m_comUseConcedeCheck.isOn	= SingletonMonoBehaviour<CCEnv>.Instance.IsUseConcede();

		// Reads the toggle that was just set, so the field can be edited exactly when the loaded
		// concede flag is on.
		m_comConcedeLength.interactable = m_comUseConcedeCheck.isOn;
		m_comConcedeLength.text = SingletonMonoBehaviour<CCEnv>.Instance.GetConcedeLength().ToString();

        // CCEnv stores the grid width starting from 1, while the dropdown counts from 0: a stored
        // width of 3 selects option 2. CCEnvValueFromUI adds the 1 back.
        m_comGreenGridWidth.value      = SingletonMonoBehaviour<CCEnv>.Instance.GetGreenGridWidth() - 1;
        m_comGreenHeightColorTime.value = (int)SingletonMonoBehaviour<CCEnv>.Instance.GetGreenHeightColorShowTime();	
	}

    public void CCEnvValueFromUI()
    {
        // The course index and data version come from the course chosen in SelectCC, not from the
        // settings panel.
        SingletonMonoBehaviour<CCEnv>.Instance.SetCCIndex(m_comSelectCC.GetSelectCCIndex());
        SingletonMonoBehaviour<CCEnv>.Instance.SetCCDataVersion(m_comSelectCC.GetCCDataVersion());

        SingletonMonoBehaviour<CCEnv>.Instance.SetCCHoleCount((GolfParameter.HOLECOUNT_TYPE)m_comHoleCount.value);
        SingletonMonoBehaviour<CCEnv>.Instance.SetDistUnit((GolfParameter.UNIT_LENGTH)m_comDistUnit.value);
        SingletonMonoBehaviour<CCEnv>.Instance.SetHeightUnit((GolfParameter.UNIT_LENGTH)m_comHeightUnit.value);
        SingletonMonoBehaviour<CCEnv>.Instance.SetSpeedUnit((GolfParameter.UNIT_SPEED)m_comSpeedUnit.value);

        SingletonMonoBehaviour<CCEnv>.Instance.SetPuttingLevel((GolfParameter.PUTTING_LEVEL)m_comPuttingLevel.value);
        SingletonMonoBehaviour<CCEnv>.Instance.SetGreenSpeed((GolfParameter.GREEN_SPEED)m_comGreenSpeed.value);
        SingletonMonoBehaviour<CCEnv>.Instance.SetGreenStrength((GolfParameter.GREEN_STRENGTH)m_comGreenStrength.value);
        SingletonMonoBehaviour<CCEnv>.Instance.SetHoleout((GolfParameter.HOLEOUT_TYPE)m_comHoleout.value);
        SingletonMonoBehaviour<CCEnv>.Instance.SetWindPower((byte)m_comWindPower.value);
        SingletonMonoBehaviour<CCEnv>.Instance.SetUseConcede(m_comUseConcedeCheck.isOn);

        // An empty field, non-digits or values above 65535 leave the stored concede length as it
        // was.
        ushort concedeLength;
        if (ushort.TryParse(m_comConcedeLength.text, out concedeLength))
        {
            SingletonMonoBehaviour<CCEnv>.Instance.SetConcedeLength(concedeLength);
        }

        // Option 2 stores a width of 3, the reverse of the step in CCEnvValueToUI.
        SingletonMonoBehaviour<CCEnv>.Instance.SetGreenGridWidth((byte)(m_comGreenGridWidth.value + 1));
        SingletonMonoBehaviour<CCEnv>.Instance.SetGreenHeightColorShowTime((GolfParameter.GREEN_HEIGHT_COLOR_TIME)m_comGreenHeightColorTime.value);
    }

    public void CCEnvConcedeValueEndEdit()
    {
        // An empty or non-numeric entry is left as it is, and Next or Previous keep the stored
        // length. In range, 15 becomes 30, 250 becomes 200 and 120 stays 120.
        ushort concedeValue;
        if (!ushort.TryParse(m_comConcedeLength.text, out concedeValue)) return;

        SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]" + concedeValue);
        // The text is rewritten only when the value is clamped. An in-range entry such as 0120
        // keeps its text and is later parsed as 120.
        if (concedeValue < 30)
        {
            concedeValue = 30;
            SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]" + concedeValue);
            m_comConcedeLength.text = string.Format("{0}", concedeValue);
            SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]" + m_comConcedeLength.text);
        }
        else if (concedeValue >= 200)
        {
            concedeValue = 200;
            SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]" + concedeValue);
            m_comConcedeLength.text = string.Format("{0}", concedeValue);
            SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]" + m_comConcedeLength.text);
        }
    }

    public void SetInitCCHoleCount()
    {
        // Selects the first hole-count option, which SetText fills with the 18-hole entry, and
        // stores its index in CCEnv.
        m_comHoleCount.value = 0;
        SingletonMonoBehaviour<CCEnv>.Instance.SetCCHoleCount((GolfParameter.HOLECOUNT_TYPE)m_comHoleCount.value);
    }

    public void CheckCCHoleInputValue()
    {
    }
}
