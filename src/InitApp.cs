/*
 * Runs the app's start-up as a timed state machine: connect to the server, wait for five data
 * answers, download the string table bundle, show an update prompt if the server's build code is
 * newer, sign in through a provider or an email account, then load purchase, attendance, practice,
 * mission, item and trophy data and load the PatchProcessing scene. ChangeInitAppState only
 * records a target state and a delay, and Update applies it by calling EnablePage and then
 * SetInitAppState to run that state's entry action. Entry actions send requests whose callbacks
 * schedule the next state. UpdateUIClientStatus polls network status every frame and can divert
 * the flow to a reconnect or to the disconnect page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.IO;
using ObnoTro;
using FenneRio;
using System.Text.RegularExpressions;

/// <summary>
/// The page GameObjects are null-checked before they are toggled, but most input fields, toggles,
/// tooltip objects and string-table components are used without checks, so they must be assigned in
/// the scene.
/// </summary>
public class InitApp : MonoBehaviour
{
    /// <summary>
    /// Hidden at the start of every SetInitAppState call and shown again only by the
    /// IAS_SELECT_LOGIN_TYPE and IAS_INPUT_LOGIN_PAGE entries, so it is visible only while one of
    /// those two states is current.
    /// </summary>
    public GameObject comExitButton;

    /// <summary>
    /// Root UI groups for the pages. AllDisablePage hides all of them except the provider buttons
    /// and the wait overlay, and EnablePage then turns on the groups for the target state.
    /// </summary>
    public GameObject com_0_InitMain;
    public GameObject com_1_ConnectServer;
    public GameObject com_1_1_SelectLoginType;
    /// <summary>
    /// Provider buttons inside the selection page. EnablePage turns Google and QuaveVex on and
    /// WeChat off; this class never toggles the Facebook button, so it keeps its scene state.
    /// </summary>
    public GameObject com_1_1_SelectLoginType_Google;
    public GameObject com_1_1_SelectLoginType_Facebook;
    public GameObject com_1_1_SelectLoginType_QuaveVex;
    public GameObject com_1_1_SelectLoginType_WeChat;
    /// <summary>
    /// Overlay shown while a Google, Facebook or WeChat sign-in is pending and hidden again in that
    /// provider's result callback.
    /// </summary>
    public GameObject com_1_1_SelectLoginTypeWaitUIRoot;

    public GameObject com_2_RegistrationMember;
    public GameObject com_2_1_AgreePage;
    public GameObject com_2_2_InputMemberInfoPage;
    public GameObject com_3_RegistrationProcessing;

    public GameObject com_4_InputLoginPage;
    public GameObject com_5_LoginProcessing;
    public GameObject com_6_DisconnectNetworkState;

    public GameObject com_7_InputConfirmEMail;
    public GameObject com_8_ResultRegistrationMember;
    public GameObject com_9_FindPassword;
   
    /// <summary>
    /// Status text components for the pages. The Set_ helpers write to them and do nothing when a
    /// component is unassigned.
    /// </summary>
    public Text com_0_InitMain_Text;
    public Text com_1_ConnectServer_Text;
    public Text com_1_1_SelectLoginType_Text;
    public Text com_2_1_AgreePage_Text;
    public Text com_2_2_InputMemberInfoPage_Text;
    public Text com_3_RegistrationProcessing_Text;
    public Text com_4_InputLoginPage_Text;
    public Text com_5_LoginProcessing_Text;
    public Text com_6_DisconnectNetworkState_Text;
    public Text com_7_InputConfirmEMail_Text;
    public Text com_8_ResultRegistrationMember_Text;
    public Text com_9_FindPassword_Text;
   
    /// <summary>
    /// Per-provider agreement flags, loaded in Awake from SecurityPlayerPrefs. A value of 0 makes
    /// the matching Click_ login open the agreement page, and Click_AgreenmentCheck sets the flag
    /// to 1 and saves it.
    /// </summary>
    private int m_nAgreeGoogleMember = 0;
    private int m_nAgreeFacebookMember = 0;
    private int m_nAgreeWeChatMember = 0;
    private int m_nAgreeQuaveVexMember = 0;

    /// <summary>
    /// Both toggles must be on before Click_AgreenmentCheck continues. InitAgreement switches them
    /// off each time the agreement page is entered.
    /// </summary>
    public Toggle m_2_1_AccessTerms_Check;
    public Toggle m_2_1_PersonalInfoCollectionAgreement_Check;
    public GameObject m_2_1_WaitMessageBox;

    public InputField m_2_2_InputMemberInfoPage_ID;
    public GameObject m_2_2_InputMemberInfoPage_ID_CheckBTN;
    /// <summary>
    /// Set only by a successful server ID check and cleared by InitRegistrationMember and
    /// InputChangeID. Click_Resistration refuses the form while this flag is false.
    /// </summary>
    bool m_2_2_InputMemberInfoPage_ID_Check_OK = false;

    public InputField m_2_2_InputMemberInfoPage_PW;
    public InputField m_2_2_InputMemberInfoPage_Check_PW;
    public InputField m_2_2_InputMemberInfoPage_Nickname;
    public GameObject m_2_2_InputMemberInfoPage_Nickname_CheckBTN;
    /// <summary>
    /// Works like the ID flag: set by a successful server nickname check and cleared by
    /// InitRegistrationMember and InputNicknameID.
    /// </summary>
    bool m_2_2_InputMemberInfoPage_Nickname_Check_OK = false;

    /// <summary>
    /// On means female in ProcessingRegistration; InitRegistrationMember switches it on as the
    /// default.
    /// </summary>
    public Toggle m_2_2_InputMemberInfoPage_Sex;
    public GameObject m_2_2_InputMemberInfoPage_Registration_BTN;

    public InputField m_4_InputLogin_ID;
    public InputField m_4_InputLogin_PW;
    /// <summary>
    /// Mirrors the stored AutoLogin flag after CollectionLoginInfo runs. Click_Login writes it back
    /// to storage before it validates the form.
    /// </summary>
    public Toggle m_4_InputLogin_AutoLogin;

    public GameObject m_4_LoginBTN;

    /// <summary>
    /// ShowTooltip shows this root and at most one of the four child tooltips, chosen from the
    /// state passed in.
    /// </summary>
    public GameObject m_comTooltipRoot;
    public GameObject m_comTooltip_Member;
    public GameObject m_comTooltip_Item;
    public GameObject m_comTooltip_Cart;
    public GameObject m_comTooltip_Trophy;

    public InputField m_7_ConfirmEMail_ID;

    public InputField m_9_InputLogin_ID;
    public InputField m_9_InputLogin_NickName;

    /// <summary>
    /// States of the start-up flow. This class only switches on these values and compares them for
    /// equality, so the order of members carries no meaning here.
    /// </summary>
    public enum INIT_APP_STATE
    {
        IAS_NULL = 0,
        IAS_INIT_MAIN,
        IAS_CONNECT_SERVER,
        IAS_RECONNECT_SERVER,
        IAS_RECEIVE_CALLBACK_PACKET,
        IAS_DOWNLOAD_STRING_TABLE,
        IAS_AGREE_PAGE,
        IAS_INPUT_MEMBER_INFO_PAGE,
        IAS_REGISTRATION_PROCESSING,
        IAS_SELECT_LOGIN_TYPE,
        IAS_INPUT_LOGIN_PAGE,
        IAS_LOGIN_PROCESSING,
        IAS_INIT_PURCHASE,
        IAS_TODAY_ATTENDANCE_CHECK,
        IAS_TODAY_ATTENDANCE,
        IAS_ATTENDACE_COUNT,
        IAS_TODAY_EXERCISES_INFO,
        IAS_TODAY_MISSION_INFO,
        IAS_GET_MEMBER_ITEM_PROCESSING,
        IAS_GET_MEMBER_BUY_COURSE_PROCESSING,
        IAS_GET_MEMBER_HAVE_TROPHY_LIST,
        IAS_DISCONNECT_NETWORK,
        IAS_CONFIRM_EMAIL,
        IAS_REGISTRATION_SUCCESS,
        IAS_FIND_PASSWORD,
        IAS_QUAVEVEX_UPDATE,
        IAS_GOTO_NEXT_PAGE,
    }

    /// <summary>
    /// Last network status seen by UpdateUIClientStatus. A reaction happens only when the polled
    /// status differs from this value, so each status change is handled once.
    /// </summary>
    private ObnoTro.ClientStatus m_ClientStatus = ObnoTro.ClientStatus.Idle;
    /// <summary>
    /// Current state, set by SetInitAppState and also directly by UpdateUIClientStatus after a
    /// failed connect. It starts at IAS_NULL, so the first Update sees a difference from the
    /// pending state.
    /// </summary>
    private InitApp.INIT_APP_STATE m_oInitAppState = InitApp.INIT_APP_STATE.IAS_NULL;

    /// <summary>
    /// Pending state and its delay. Update moves to m_oChangeAppState once Time.time minus
    /// m_fChangeAppStateStartTime reaches m_fChangeAppStateTime; with both times at 0,
    /// IAS_INIT_MAIN is applied on the first frame.
    /// </summary>
    private InitApp.INIT_APP_STATE m_oChangeAppState = InitApp.INIT_APP_STATE.IAS_INIT_MAIN;
    private float m_fChangeAppStateTime = 0;
    private float m_fChangeAppStateStartTime = 0;

    /// <summary>
    /// Counts consecutive FailConnect disconnects. It is reset when a connection is starting or
    /// made, after the sixth failure, and by Click_ReconnectServer.
    /// </summary>
    private byte m_nReconnectServerCount = 0;
    /// <summary>
    /// User data from the last login answer. A failed login can leave it null, and a successful
    /// Logout sets it to null.
    /// </summary>
    public PacketUserData _loginUser;

    /// <summary>
    /// Values read by CollectionLoginInfo from SecurityPlayerPrefs and copied into the login form.
    /// The password is loaded only when the stored flag is AutoLogin.
    /// </summary>
    private string m_strLoginID = null;
    private string m_strLoginPW = null;

    /// <summary>
    /// Set after a successful registration, so that the next successful login stores the AutoLogin
    /// flag.
    /// </summary>
    private bool m_bFirstMemberRegistrationLogin = false;

    /// <summary>
    /// The provider the user was trying when the agreement page opened. Click_AgreenmentCheck reads
    /// it to resume that provider's login.
    /// </summary>
    GameModeMana.LOGIN_TYPE m_nTempCurProcessLoginType = GameModeMana.LOGIN_TYPE.LT_NONE;

    /// <summary>
    /// Expected and received counts of the data answers registered by ConnectServer. The expected
    /// count starts at 1 against 0 received, so the IAS_RECEIVE_CALLBACK_PACKET check cannot pass
    /// before ConnectServer sets the real total.
    /// </summary>
    byte m_nCallbackPacketCount = 1;
    byte m_nReceiveCallbackPacketCount = 0;
    /// <summary>
    /// Raised by DownloadAndCache when the bundle coroutine finishes, on both the success and the
    /// error path. Update waits on it in IAS_DOWNLOAD_STRING_TABLE.
    /// </summary>
    bool m_bCompleteStringTableBundleLoad = false;

    /// <summary>
    /// Runs before Start. It loads the agreement flags, initializes the string table with the
    /// device language before any page text is requested, and touches each singleton so it exists
    /// before the state machine sends requests.
    /// </summary>
    void Awake()
    {
        // Never Sleep 슬립 방지
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        LoadRegistrationAgreement();
        
        SystemLanguage systemLanguage = Application.systemLanguage;
        StringTable.Instance.Init(systemLanguage);

        // Make singleton instance.
        UnityMainThreadDispatcher.Instance.Touch();
        ClientPacketHelper.Instance.Touch();
        FLog _flog = FLog.Instance;
        _flog.Touch();
        FLog.Instance.LogLevel = FLog.Level.Info;
        FLog.I("log");

        MobileClient.Instance.Touch();
        MobileClient.Instance.ShowDetailNetLog = false;
        // Registers GameModeMana's handler for client status changes; UpdateUIClientStatus reads
        // the status back through GameModeMana every frame.
        MobileClient.Instance.AddMobileClientStatusDelegate(GameModeMana.Instance.MobileClientStatusDelegate);

        ItemManager.Instance.Init();
        CCData.Instance.Init();
        GameModeMana.Instance.Init();
        GameModeMana.Instance.SetPlayGameState(GolfParameter.PLAYGAME_STATE.PGS_INITAPP);

        ClientNetworkProcess.Instance.Init();

        m_bFirstMemberRegistrationLogin = false;

        m_nReconnectServerCount = 0;

        // Launch values: the expected answer count of 1 against 0 received keeps the answer wait
        // from passing early, and a false string-table flag keeps Update in
        // IAS_DOWNLOAD_STRING_TABLE until a download has finished.
        m_nCallbackPacketCount = 1;
        m_nReceiveCallbackPacketCount = 0;

        m_bCompleteStringTableBundleLoad = false;
    }

    /// <summary>
    /// Per-page text components whose SetText is called once the string table bundle has loaded.
    /// All seven must be assigned, because Update calls them without null checks.
    /// </summary>
    public InitApp_1_1_SelectLoginType comStrinTable_InitApp_1_1_SelectLoginPage = null;
    public InitApp_2_1AgreementPage comStringTable_InitApp_2_1AgreementPage = null;
    public InitApp_2_2InputMemberInfo comStringTable_InitApp_2_2InputMemberInfo = null;
    public InitApp_4_InputLogin comStringTable_InitApp_InitApp_4_InputLogin = null;
    public InitApp_6_DisconnectNetwork comStringTable_InitApp_InitApp_6_DisconnectNetwork = null;
    public InitApp_7_ConfirmEMail comStringTable_InitApp_InitApp_7_ConfirmEMail = null;
    public InitApp_9_FindPassword comStringTable_InitApp_InitApp_9_FindPassword = null;

    // Use this for initialization
    void Start()
    {
        // EnablePage(IAS_NULL) matches no case after AllDisablePage, so every page starts hidden.
        // IAS_INIT_MAIN is then queued with no delay, and the first Update shows the main page.
        m_oInitAppState = InitApp.INIT_APP_STATE.IAS_NULL;

        m_oChangeAppState = InitApp.INIT_APP_STATE.IAS_INIT_MAIN;
        EnablePage(m_oInitAppState);
    }

    // Update is called once per frame
    void Update()
    {
        // Applies a pending transition once its delay has passed. EnablePage runs before
        // SetInitAppState, so the page is visible when the entry action writes its text. An entry
        // action may queue the next state itself, and that state then waits for a later frame.
        if (m_oInitAppState != m_oChangeAppState)
        {
            if (Time.time - m_fChangeAppStateStartTime >= m_fChangeAppStateTime)
            {
                EnablePage(m_oChangeAppState);
                SetInitAppState(m_oChangeAppState);
            }
        }      

        // Waits until every expected data answer has arrived. For example, after ConnectServer the
        // expected count is 5, so the fifth callback raising the received count to 5 lets this
        // check pass.
        if (m_oInitAppState == InitApp.INIT_APP_STATE.IAS_RECEIVE_CALLBACK_PACKET)
        {
            if(m_nCallbackPacketCount <= m_nReceiveCallbackPacketCount)
            {
                ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_DOWNLOAD_STRING_TABLE, 0);
            }
        }
        else if (m_oInitAppState == InitApp.INIT_APP_STATE.IAS_DOWNLOAD_STRING_TABLE)
        {
            // Runs after DownloadAndCache raises the completion flag. It refreshes the page text
            // from the new table, then compares the server's app build code with
            // Application.version.
            if (m_bCompleteStringTableBundleLoad)
            {
                comStrinTable_InitApp_1_1_SelectLoginPage.SetText();
                comStringTable_InitApp_2_1AgreementPage.SetText();
                comStringTable_InitApp_2_2InputMemberInfo.SetText();
                comStringTable_InitApp_InitApp_4_InputLogin.SetText();
                comStringTable_InitApp_InitApp_6_DisconnectNetwork.SetText();
                comStringTable_InitApp_InitApp_7_ConfirmEMail.SetText();
                comStringTable_InitApp_InitApp_9_FindPassword.SetText();

                uint nQuavevexAppBundleVersionCode = 0;

                nQuavevexAppBundleVersionCode = GameModeMana.Instance.GetEtcPatchVersion_QuaveVexAppBundleVersionCode();

                // Convert.ToInt32 needs Application.version to be a whole number string such as
                // "12". A server code of 13 against version "12" shows the update prompt; equal
                // codes continue to provider selection.
                uint nVersionCode = (uint)Convert.ToInt32(Application.version);
                if (nQuavevexAppBundleVersionCode > nVersionCode)
                {
                    ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_QUAVEVEX_UPDATE, 0);
                }
                else
                {
                    ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_SELECT_LOGIN_TYPE, 0);
                }
            }
        }

        // Polled after the transition step, so any transition queued by a status change is applied
        // on a later frame.
        UpdateUIClientStatus();
    }

    /// <summary>
    /// Shows a yes/no message box built from the shared prefab. SetParent keeps the world transform
    /// by default, so local position and scale are reset to centre the box under this object at
    /// unit scale. QuaveVexAppUpdate_Cancel and QuaveVexAppUpdate_OK are passed as the two
    /// handlers, and both end with Application.Quit.
    /// </summary>
    public void InitQuaveVexUpdate()
    {
        GameObject c = GameObject.Instantiate(GameModeMana.Instance.GetMessageBoxUI_GameObject());
        MessageBox messageBox = c.GetComponent<MessageBox>();
        if (messageBox)
        {
            messageBox.transform.SetParent(this.gameObject.transform);
            messageBox.transform.localPosition = Vector3.zero;
            messageBox.transform.localScale = Vector3.one;

            messageBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_INFORMATION, MessageBox.BUTTON_TYPE.BT_YESNO, StringTable.Instance.GetString(513), StringTable.Instance.GetString(514), StringTable.Instance.GetString(25), StringTable.Instance.GetString(515), string.Empty, QuaveVexAppUpdate_Cancel, QuaveVexAppUpdate_OK);
        }
    }

    public void QuaveVexAppUpdate_Cancel()
    {
        Application.Quit();
    }

    public void QuaveVexAppUpdate_OK()
    {
        // Opens the address held in string table entry 641, then quits.
        Application.OpenURL(StringTable.Instance.GetString(641));
        Application.Quit();
    }

    /// <summary>
    /// Only records the target state and delay; Update applies them. A later call made before the
    /// delay expires replaces both, so the last request wins. For example, a call with 0.5 at
    /// Time.time 10 switches on the first frame where Time.time is at least 10.5. Requesting the
    /// current state makes pending equal current, and Update then does nothing.
    /// </summary>
    public void ChangeInitAppState(InitApp.INIT_APP_STATE state, float changeTime)
    {
        m_oChangeAppState = state;
        
        m_fChangeAppStateTime = changeTime;
        m_fChangeAppStateStartTime = Time.time;
    }

    /// <summary>
    /// Runs the entry action for a state. The exit button is hidden first and shown again only by
    /// the provider selection and login form entries. A state with no case, such as IAS_NULL,
    /// simply becomes current.
    /// </summary>
    public void SetInitAppState(InitApp.INIT_APP_STATE state)
    {
        comExitButton.SetActive(false);
        m_oInitAppState = state;
        switch (state)
        {
            case InitApp.INIT_APP_STATE.IAS_INIT_MAIN:
                {
                    // The main page stays up for half a second before the connection attempt
                    // starts.
                    ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_CONNECT_SERVER, 0.5f);
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_CONNECT_SERVER:
                {
                    GameModeMana.Instance.DebugLog("[펀골프]서버 접속 시도");

                    // The port value 9550 fits the short parameter, whose maximum is 32767.
                    ConnectServer("203.0.113.161", 9550);
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_RECONNECT_SERVER:
                {
                    GameModeMana.Instance.DebugLog("[펀골프]서버 재접속 시도 : " + m_nReconnectServerCount);

                    // Adds the attempt number to the message. For example, after the third failed
                    // connect the base message is followed by "(3)".
                    string reconnectMsg = string.Format("{0}({1})", StringTable.Instance.GetString(234), m_nReconnectServerCount);
                    ReconnectServer(reconnectMsg);
                    break;
                }
            // Nothing to start here: ConnectServer already registered the five answer callbacks,
            // and Update leaves this state once all of them have arrived.
            case InitApp.INIT_APP_STATE.IAS_RECEIVE_CALLBACK_PACKET:
                {
             
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_DOWNLOAD_STRING_TABLE:
                {
                    DownloadStringTable();
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_AGREE_PAGE:
                {
                    InitAgreement();
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_INPUT_MEMBER_INFO_PAGE:
                {
                    InitRegistrationMember();
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_REGISTRATION_PROCESSING:
                {
                    // Writes the same message to both the registration form and the processing
                    // page before the join request is sent.
                    Set_2_2_InputMemberInfoPage_Text(StringTable.Instance.GetString(229), new Color(1f, 1f, 1f, 1f));
                    Set_3_RegistrationProcessing_Text(StringTable.Instance.GetString(229), new Color(1f, 1f, 1f, 1f));

                    ProcessingRegistration();
                    break;
                }

            case InitApp.INIT_APP_STATE.IAS_SELECT_LOGIN_TYPE:
                {
                    // ProcessBeforeLogin uses the saved login type. A known provider skips the
                    // selection page, while LT_NONE requests this same state, which leaves the
                    // selection page showing.
                    comExitButton.SetActive(true);
                    ProcessBeforeLogin();
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_INPUT_LOGIN_PAGE:
                {
                    // Fills the form from saved values. A password is loaded only when the saved
                    // flag is AutoLogin, which also turns the toggle on. A true result therefore
                    // leads straight to Click_Login, with the login button hidden.
                    bool bCollectionLoginInfoResult = false;
                    comExitButton.SetActive(true);

                    bCollectionLoginInfoResult = CollectionLoginInfo();
                    
                    m_4_InputLogin_ID.text = m_strLoginID;
                    m_4_InputLogin_PW.text = m_strLoginPW;

                    m_4_LoginBTN.SetActive(true);

                    if (bCollectionLoginInfoResult)
                    {
                        if (m_4_InputLogin_AutoLogin.isOn)
                        {
                            m_4_LoginBTN.SetActive(false);

                            Click_Login();
                        }
                    }
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_LOGIN_PROCESSING:
                {
                    // Shows the member tooltip over the processing page that EnablePage opened.
                    // ProcessLogin then picks the path for the saved login type.
                    ShowTooltip(true, INIT_APP_STATE.IAS_LOGIN_PROCESSING);

                    GameModeMana.Instance.DebugLog("[펀골프]로그인 정보  [" + m_4_InputLogin_ID.text + "]");

                    ProcessLogin();
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_INIT_PURCHASE:
                {
                    ShowTooltip(true, INIT_APP_STATE.IAS_INIT_PURCHASE);

                    ProcessInitPurchase();
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_TODAY_ATTENDANCE_CHECK:
                {
                    // The attendance, practice and mission states pass IAS_LOGIN_PROCESSING to
                    // ShowTooltip, so each of them shows the member tooltip.
                    ShowTooltip(true, INIT_APP_STATE.IAS_LOGIN_PROCESSING);

                    RequestTodayAttendaceCheck();
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_TODAY_ATTENDANCE:
                {
                    ShowTooltip(true, INIT_APP_STATE.IAS_LOGIN_PROCESSING);

                    RequestTodayAttendance();
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_ATTENDACE_COUNT:
                {
                    ShowTooltip(true, INIT_APP_STATE.IAS_LOGIN_PROCESSING);

                    RequestAttendaceCount();
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_TODAY_EXERCISES_INFO:
                {
                    ShowTooltip(true, INIT_APP_STATE.IAS_LOGIN_PROCESSING);

                    RequestTodayExercisesInfo();
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_TODAY_MISSION_INFO:
                {
                    ShowTooltip(true, INIT_APP_STATE.IAS_LOGIN_PROCESSING);

                    RequestTodayMissionInfo();
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_GET_MEMBER_ITEM_PROCESSING:
                {
                    ShowTooltip(true, INIT_APP_STATE.IAS_GET_MEMBER_ITEM_PROCESSING);

                    RequestHaveMemberItem();
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_GET_MEMBER_BUY_COURSE_PROCESSING:
                {
                    // Passes the item state, so this state shows the item tooltip rather than the
                    // member tooltip.
                    ShowTooltip(true, INIT_APP_STATE.IAS_GET_MEMBER_ITEM_PROCESSING);

                    RequestHaveMemberCourse();
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_GET_MEMBER_HAVE_TROPHY_LIST:
                {
                    ShowTooltip(true, INIT_APP_STATE.IAS_GET_MEMBER_HAVE_TROPHY_LIST);

                    RequestHaveTrophyList();
                    break;
                }

            case InitApp.INIT_APP_STATE.IAS_DISCONNECT_NETWORK:
                {
					// By the time this runs, EnablePage has already shown the page and shut the
					// client down. The page is activated again for any non-zero reason. A message
					// is written only for Unknown, FailConnect and LostConnection; any other
					// reason keeps the previous text.
					DisconnectReason nDisConnectReason = MobileClient.Instance.DisconnectedReason;
						if ((int)nDisConnectReason != 0) 
						{
							if (com_6_DisconnectNetworkState)
							{
								com_6_DisconnectNetworkState.SetActive (true);
							}
						}
						
					switch (nDisConnectReason) 
						{
                            case DisconnectReason.Unknown:
								{
                                    Set_6_DisconnectNetworkState_Text(string.Format("- {0} -", StringTable.Instance.GetString(230)));
									break;
								}
                            case DisconnectReason.FailConnect:
								{
                                    Set_6_DisconnectNetworkState_Text(StringTable.Instance.GetString(231));
									break;
								}
                            case DisconnectReason.LostConnection:
								{
                                    Set_6_DisconnectNetworkState_Text(StringTable.Instance.GetString(232));
									break;
								}
						}
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_CONFIRM_EMAIL:
                {
                    InitConfirmEMail();
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_REGISTRATION_SUCCESS:
                {
                    InitRegistrationResult();
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_FIND_PASSWORD:
                {
                    InitFindPassword();
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_QUAVEVEX_UPDATE:
                {
                    InitQuaveVexUpdate();
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_GOTO_NEXT_PAGE:
                {
                    // Ends the start-up flow by loading the PatchProcessing scene, which replaces
                    // the current scene.
                    SceneManager.LoadScene("PatchProcessing");

                    break;
                }
        }
    }

    /// <summary>
    /// Returns the applied state, not a pending state that Update has yet to apply.
    /// </summary>
    public InitApp.INIT_APP_STATE GetInitAppState()
    {
        return m_oInitAppState;
    }

    /// <summary>
    /// Acts only when the polled status differs from the last one seen, so each status change
    /// queues at most one transition.
    /// </summary>
    void UpdateUIClientStatus()
    {
        ObnoTro.ClientStatus status = GameModeMana.Instance.GetClientNetworkStatus();

        if (m_ClientStatus != status)
        {
            m_ClientStatus = status;

            switch (status)
            {
                case ObnoTro.ClientStatus.Idle:
                    {
                        break;
                    }
                case ObnoTro.ClientStatus.Connecting:
                    {
                        // Connecting requests IAS_CONNECT_SERVER after 1 s. If that is already the
                        // current state, the request equals it and Update does nothing, so
                        // ConnectServer does not run a second time.
                        m_nReconnectServerCount = 0;
                        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_CONNECT_SERVER, 1);
                        break;
                    }
                case ObnoTro.ClientStatus.Connected:
                    {
                        m_nReconnectServerCount = 0;
                        // Connected waits half a second, then waits in IAS_RECEIVE_CALLBACK_PACKET
                        // for the data answers.
                        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_RECEIVE_CALLBACK_PACKET, 0.5f);
                        break;
                    }
                case ObnoTro.ClientStatus.Reconnecting:
                    {
                        // Reconnecting also goes to the answer wait. Only ConnectServer resets the
                        // counts, so answers received on the earlier connection still count.
                        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_RECEIVE_CALLBACK_PACKET, 0.5f);
                        break;
                    }
                case ObnoTro.ClientStatus.Disconnected:
                    {
						DisconnectReason nDisConnectReason = MobileClient.Instance.DisconnectedReason;
						// A FailConnect disconnect is retried up to five times: failures 1 to 5
						// queue IAS_RECONNECT_SERVER after 1 s. The sixth failure makes the count
						// 6, resets it to 0 and opens the disconnect page after 2 s. Any other
						// reason goes straight to the disconnect page after 2 s, with no retries.
						if (nDisConnectReason == DisconnectReason.FailConnect) 
						{
							m_nReconnectServerCount++;
							if (m_nReconnectServerCount > 5) 
							{
								m_nReconnectServerCount = 0;
								ChangeInitAppState (InitApp.INIT_APP_STATE.IAS_DISCONNECT_NETWORK, 2);
							}
							else 
							{
								// Forcing the current state to IAS_CONNECT_SERVER keeps it
								// different from the pending IAS_RECONNECT_SERVER. Without this, a
								// second failure while already in IAS_RECONNECT_SERVER would leave
								// current and pending equal, and no retry would run.
								m_oInitAppState = InitApp.INIT_APP_STATE.IAS_CONNECT_SERVER;
								ChangeInitAppState (InitApp.INIT_APP_STATE.IAS_RECONNECT_SERVER, 1);
							}

						} 
						else
						{
							ChangeInitAppState (InitApp.INIT_APP_STATE.IAS_DISCONNECT_NETWORK, 2);
						}
                        break;
                    }
            }

            GameModeMana.Instance.DebugLog("[펀골프]UpdateUIClientStatus : " + status);
        }
    }

    /// <summary>
    /// Hides every page first, so only the target state's group ends up active. States without a
    /// case, such as IAS_NULL, IAS_QUAVEVEX_UPDATE and IAS_GOTO_NEXT_PAGE, leave all pages hidden.
    /// </summary>
    public void EnablePage(InitApp.INIT_APP_STATE state)
    {
        AllDisablePage();

        switch (state)
        {
            case InitApp.INIT_APP_STATE.IAS_INIT_MAIN:
                {
                    if (com_0_InitMain)
                    {
                        com_0_InitMain.SetActive(true);
                    }
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_CONNECT_SERVER:
                {
                    if (com_1_ConnectServer)
                    {
                        com_1_ConnectServer.SetActive(true);
                    }
                    Set_1_ConnectServer_Text(StringTable.Instance.GetString(233));
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_RECONNECT_SERVER:
                {
                    if (com_1_ConnectServer)
                    {
                        com_1_ConnectServer.SetActive(true);
                    }
                    // Uses the same base text as the SetInitAppState entry, but with "..." before
                    // the attempt count; SetInitAppState passes its own variant to
                    // ReconnectServer.
                    string reconnectMsg = string.Format("{0}...({1})", StringTable.Instance.GetString(234), m_nReconnectServerCount);
                    Set_1_ConnectServer_Text(reconnectMsg);
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_RECEIVE_CALLBACK_PACKET:
                {
                    if (com_1_ConnectServer)
                    {
                        com_1_ConnectServer.SetActive(true);
                    }
                    Set_1_ConnectServer_Text(StringTable.Instance.GetString(233));
                    break;
                }

            case InitApp.INIT_APP_STATE.IAS_DOWNLOAD_STRING_TABLE:
                {
                    if (com_1_ConnectServer)
                    {
                        com_1_ConnectServer.SetActive(true);
                    }
                    Set_1_ConnectServer_Text(StringTable.Instance.GetString(233));
                    break;
                }

            case InitApp.INIT_APP_STATE.IAS_AGREE_PAGE:
                {
                    if (com_2_RegistrationMember)
                    {
                        com_2_RegistrationMember.SetActive(true);
                    }
                    if (com_2_1_AgreePage)
                    {
                        com_2_1_AgreePage.SetActive(true);
                    }
                    break;
                }

            case InitApp.INIT_APP_STATE.IAS_INPUT_MEMBER_INFO_PAGE:
                {
                    if (com_2_RegistrationMember)
                    {
                        com_2_RegistrationMember.SetActive(true);
                    }
                    if (com_2_2_InputMemberInfoPage)
                    {
                        com_2_2_InputMemberInfoPage.SetActive(true);
                    }
                    break;
                }

            case InitApp.INIT_APP_STATE.IAS_REGISTRATION_PROCESSING:
                {
                    if (com_3_RegistrationProcessing)
                    {
                        com_3_RegistrationProcessing.SetActive(true);
                    }
                    break;
                }

            // The provider buttons are set each time the selection page opens: Google and QuaveVex
            // on, WeChat off.
            case InitApp.INIT_APP_STATE.IAS_SELECT_LOGIN_TYPE:
                {
                    if (com_1_1_SelectLoginType)
                    {
                        com_1_1_SelectLoginType.SetActive(true);
                    }

                    if (com_1_1_SelectLoginType_Google)
                    {
                        com_1_1_SelectLoginType_Google.SetActive(true);
                    }
                    if (com_1_1_SelectLoginType_WeChat)
                    {
                        com_1_1_SelectLoginType_WeChat.SetActive(false);
                    }
                    if (com_1_1_SelectLoginType_QuaveVex)
                    {
                        com_1_1_SelectLoginType_QuaveVex.SetActive(true);
                    }
                    break;
                }

            case InitApp.INIT_APP_STATE.IAS_INPUT_LOGIN_PAGE:
                {
                    if (com_4_InputLoginPage)
                    {
                        com_4_InputLoginPage.SetActive(true);
                    }
                    break;
                }

            // All login and member-data states share the processing page. ShowTooltip, called from
            // each entry action, picks which tooltip appears with it.
            case InitApp.INIT_APP_STATE.IAS_LOGIN_PROCESSING:
            case InitApp.INIT_APP_STATE.IAS_INIT_PURCHASE:
            case InitApp.INIT_APP_STATE.IAS_TODAY_ATTENDANCE_CHECK:
            case InitApp.INIT_APP_STATE.IAS_TODAY_ATTENDANCE:
            case InitApp.INIT_APP_STATE.IAS_ATTENDACE_COUNT:
            case InitApp.INIT_APP_STATE.IAS_TODAY_EXERCISES_INFO:
            case InitApp.INIT_APP_STATE.IAS_TODAY_MISSION_INFO:
            case InitApp.INIT_APP_STATE.IAS_GET_MEMBER_ITEM_PROCESSING:
            case InitApp.INIT_APP_STATE.IAS_GET_MEMBER_BUY_COURSE_PROCESSING:
            case InitApp.INIT_APP_STATE.IAS_GET_MEMBER_HAVE_TROPHY_LIST:
                {
                    if (com_5_LoginProcessing)
                    {
                        com_5_LoginProcessing.SetActive(true);
                    }
                    break;
                }

            case InitApp.INIT_APP_STATE.IAS_DISCONNECT_NETWORK:
                {
                    if (com_6_DisconnectNetworkState)
                    {
                        com_6_DisconnectNetworkState.SetActive(true);
                    }

                    // Closes the client connection as the disconnect page appears.
                    // Click_ReconnectServer leads back through a fresh ConnectServer.
                    DisconnectServer();
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_CONFIRM_EMAIL:
                {
                    if (com_7_InputConfirmEMail)
                    {
                        com_7_InputConfirmEMail.SetActive(true);
                    }
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_REGISTRATION_SUCCESS:
                {
                    if (com_8_ResultRegistrationMember)
                    {
                        com_8_ResultRegistrationMember.SetActive(true);
                    }

                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_FIND_PASSWORD:
                {
                    if (com_9_FindPassword)
                    {
                        com_9_FindPassword.SetActive(true);
                    }

                    break;
                }
        }
    }

    /// <summary>
    /// Each group is null-checked, so an unassigned page is skipped instead of throwing.
    /// </summary>
    public void AllDisablePage()
    {
        if (com_0_InitMain)
        {
            com_0_InitMain.SetActive(false);
        }
        if (com_1_ConnectServer)
        {
            com_1_ConnectServer.SetActive(false);
        }
        if (com_1_1_SelectLoginType)
        {
            com_1_1_SelectLoginType.SetActive(false);
        }
        if (com_2_RegistrationMember)
        {
            com_2_RegistrationMember.SetActive(false);
        }
        if (com_2_1_AgreePage)
        {
            com_2_1_AgreePage.SetActive(false);
        }
        if (com_2_2_InputMemberInfoPage)
        {
            com_2_2_InputMemberInfoPage.SetActive(false);
        }
        if (com_3_RegistrationProcessing)
        {
            com_3_RegistrationProcessing.SetActive(false);
        }
        if (com_4_InputLoginPage)
        {
            com_4_InputLoginPage.SetActive(false);
        }
        if (com_5_LoginProcessing)
        {
            com_5_LoginProcessing.SetActive(false);
        }
        if (com_6_DisconnectNetworkState)
        {
            com_6_DisconnectNetworkState.SetActive(false);
        }
        if (com_7_InputConfirmEMail)
        {
            com_7_InputConfirmEMail.SetActive(false);
        }
        if (com_8_ResultRegistrationMember)
        {
            com_8_ResultRegistrationMember.SetActive(false);
        }
        if (com_9_FindPassword)
        {
            com_9_FindPassword.SetActive(false);
        }
    }

    /// <summary>
    /// Tooltip을 표시하고, 인게임 서버 진행 상태를 보여주는 UI 화면을 Enable or Disable  시킴 
    /// </summary>
    public void ShowTooltip(bool show, INIT_APP_STATE state)
    {
        if (show)
        {
            m_comTooltipRoot.SetActive(true);
        }
        else
        { 
            m_comTooltipRoot.SetActive(false);
        }

        m_comTooltip_Member.SetActive(false);
        m_comTooltip_Item.SetActive(false);
        m_comTooltip_Cart.SetActive(false);
        m_comTooltip_Trophy.SetActive(false);

        switch (state)
        {
            case InitApp.INIT_APP_STATE.IAS_LOGIN_PROCESSING:
                {
                    m_comTooltip_Member.SetActive(true);
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_INIT_PURCHASE:
                {
                    m_comTooltip_Cart.SetActive(true);
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_TODAY_ATTENDANCE_CHECK:
            case InitApp.INIT_APP_STATE.IAS_TODAY_ATTENDANCE:
            case InitApp.INIT_APP_STATE.IAS_ATTENDACE_COUNT:
                {
                    m_comTooltip_Member.SetActive(true);
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_TODAY_EXERCISES_INFO:
            case InitApp.INIT_APP_STATE.IAS_TODAY_MISSION_INFO:
                {
                    m_comTooltip_Member.SetActive(true);
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_GET_MEMBER_ITEM_PROCESSING:
                {
                    m_comTooltip_Item.SetActive(true);
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_GET_MEMBER_BUY_COURSE_PROCESSING:
                {
                    m_comTooltip_Member.SetActive(true);
                    break;
                }
            case InitApp.INIT_APP_STATE.IAS_GET_MEMBER_HAVE_TROPHY_LIST:
                {
                    m_comTooltip_Trophy.SetActive(true);
                    break;
                }
        }
    }

    /// <summary>
    /// Each Set_ helper writes only when its component is assigned, so a page without a status
    /// label ignores these calls.
    /// </summary>
    public void Set_0_InitMain_Text(string text)
    {
        if (com_0_InitMain_Text == null)
        {
            return;
        }

        com_0_InitMain_Text.text = text;
    }

    public void Set_1_ConnectServer_Text(string text)
    {
        if (com_1_ConnectServer_Text == null)
        {
            return;
        }

        com_1_ConnectServer_Text.text = text;
    }

    public void Set_1_1_SelectLoginType_Text(string text, Color color)
    {
        if(com_1_1_SelectLoginType_Text == null)
        {
            return;
        }

        com_1_1_SelectLoginType_Text.text = text;
        com_1_1_SelectLoginType_Text.color = color;
    }

    public void Set_2_1_AgreePage_Text(string text)
    {
        if (com_2_1_AgreePage_Text == null)
        {
            return;
        }

        com_2_1_AgreePage_Text.text = text;
    }

    public void Set_2_2_InputMemberInfoPage_Text(string text, Color color)
    {
        if(com_2_2_InputMemberInfoPage_Text == null)
        {
            return;
        }

        com_2_2_InputMemberInfoPage_Text.text = text;
        com_2_2_InputMemberInfoPage_Text.color = color;
    }

    public void Set_3_RegistrationProcessing_Text(string text, Color color)
    {
        if (com_3_RegistrationProcessing_Text == null)
        {
            return;
        }

        com_3_RegistrationProcessing_Text.text = text;
        com_3_RegistrationProcessing_Text.color = color;
    }

    public void Set_4_InputLoginPage_Text(string text)
    {
        if (com_4_InputLoginPage_Text == null)
        {
            return;
        }

        com_4_InputLoginPage_Text.text = text;
    }

    public void Set_5_LoginProcessing_Text(string text)
    {
        if (com_5_LoginProcessing_Text == null)
        {
            return;
        }

        com_5_LoginProcessing_Text.text = text;
    }

    public void Set_6_DisconnectNetworkState_Text(string text)
    {
        if (com_6_DisconnectNetworkState_Text == null)
        {
            return;
        }

        com_6_DisconnectNetworkState_Text.text = text;
    }

    public void Set_7_InputConfirmEMail_Text(string text)
    {
        if (com_7_InputConfirmEMail_Text == null)
        {
            return;
        }

        com_7_InputConfirmEMail_Text.text = text;
    }

    public void Set_8_ResultRegistrationMember_Text(string text)
    {
        if (com_8_ResultRegistrationMember_Text == null)
        {
            return;
        }

        com_8_ResultRegistrationMember_Text.text = text;
    }

    public void Set_9_FindPassword_Text(string text, Color color)
    {
        if (com_9_FindPassword_Text == null)
        {
            return;
        }

        com_9_FindPassword_Text.text = text;
        com_9_FindPassword_Text.color = color;
    }

    // Network
    public void InitNetwork()
    {
    }

    /// <summary>
    /// Registers the five data-answer callbacks and counts them into m_nCallbackPacketCount (0 plus
    /// five increments gives 5), then resets the received count. It also registers three handlers
    /// owned by other managers that are not counted, and finally starts the client. Registration
    /// happens before Startup so the handlers are in place when the connection opens.
    /// </summary>
    public void ConnectServer(string strIP, short port)
    {
        m_nCallbackPacketCount = 0;

        // Each counted registration is followed by an increment. When adding or removing an
        // answer, keep each pair together; otherwise the wait in Update never finishes or finishes
        // too early.
        ClientPacketHelper.Instance.SetCallbackAnswerCoursePatchPathInfo(AnswerCoursePatchPathInfoCallback);
        m_nCallbackPacketCount++;

        ClientPacketHelper.Instance.SetCallbackAnswerAppUiVersion(AnswerEtcPatchVersionInfoCallback);
        m_nCallbackPacketCount++;
        ClientPacketHelper.Instance.SetCallbackAnswerCourseInfoList(AnswerCourseInfoListCallback);
        m_nCallbackPacketCount++;
        ClientPacketHelper.Instance.SetCallbackAnswerInappItemInfoList(AnswerInappItemInfoListCallback);
        m_nCallbackPacketCount++;
        ClientPacketHelper.Instance.SetCallbackAnswerTrophyBasicInfo(AnswerTrophyBasicInfoCallback);
        m_nCallbackPacketCount++;

        m_nReceiveCallbackPacketCount = 0;

        // These three handlers belong to other managers and do not count toward the answer wait.
        ClientPacketHelper.Instance.SetCallbackAnswerAnotherMachineLogin(ClientNetworkProcess.Instance.AnswerAnotherMachineLoginCallback);

        ClientPacketHelper.Instance.SetCallbackAnswerUsingBallItemInfo(ItemManager.Instance.AnswerUsingBallItemInfoCallback);

        ClientPacketHelper.Instance.SetCallbackAnswerServerUserLogout(ClientNetworkProcess.Instance.AnswerServerUserLogoutCallback);

        MobileClient.Instance.Startup(strIP, port, string.Empty);
    }

    /// <summary>
    /// Passes the message to MobileClient.Reconnect and keeps the existing registrations and
    /// counts.
    /// </summary>
    public void ReconnectServer(string reconnectMsg)
    {
        MobileClient.Instance.Reconnect(reconnectMsg);
    }

    #region Patch Callback
    /// <summary>
    /// Each of the first three answer handlers stores its data, removes its own registration and
    /// counts the answer. The in-app item and trophy handlers below count the answer without
    /// removing themselves.
    /// </summary>
    public void AnswerCoursePatchPathInfoCallback(string strCourseUrl, string strCoursePath, string strCourseUrl_CHINA, string strCoursePath_CHINA)
    {
        GameModeMana.Instance.AnswerCoursePatchPathInfo(strCourseUrl, strCoursePath, strCourseUrl_CHINA, strCoursePath_CHINA);
        ClientPacketHelper.Instance.RemoveCallbackAnswerCoursePatchPathInfo(AnswerCoursePatchPathInfoCallback);
        m_nReceiveCallbackPacketCount++;
    }
    public void AnswerEtcPatchVersionInfoCallback(List<UInt16> verList)
    {
        GameModeMana.Instance.AnswerEtcPatchVersionInfo(verList);
        ClientPacketHelper.Instance.RemoveCallbackAnswerAppUiVersion(AnswerEtcPatchVersionInfoCallback);
        m_nReceiveCallbackPacketCount++;
    }

    public void AnswerCourseInfoListCallback(bool bPacketSuccess, List<PacketCourseInfo> infoList)
    {
        CCData.Instance.AnswerCourseInfoList(bPacketSuccess, infoList);
        ClientPacketHelper.Instance.RemoveCallbackAnswerCourseInfoList(AnswerCourseInfoListCallback);
        m_nReceiveCallbackPacketCount++;
    }

    /// <summary>
    /// Stores the three product groups from the answer: index 0 holds count items, 1 course
    /// memberships and 2 packages. The stored groups are cleared only for a non-null list, and a
    /// group is read only when its index exists, so a two-element answer leaves packages empty. The
    /// answer is counted even when the list is null.
    /// </summary>
    public void AnswerInappItemInfoListCallback(int nAckCode, List<List<IAPItemInfoBase>> listAllItemInfo)
    {
        if (listAllItemInfo != null)
        {
            List<IAPItemInfoBase> listItemInfo = null;
            List<IAPItemInfoBase> listCCMembershipInfo = null;
            List<IAPItemInfoBase> listPackageInfo = null;

            CCData.Instance.ClearItemBaseInfo();
            CCData.Instance.ClearCCMembershipBaseInfo();
            CCData.Instance.ClearPackageBaseInfo();

            if (listAllItemInfo.Count > 0)
            {
                listItemInfo = listAllItemInfo[0];

                for (int i = 0; i < listItemInfo.Count; i++)
                {
                    // Each element must have the subtype for its group; otherwise the explicit
                    // cast throws InvalidCastException.
                    IAPItemCountInfo oItem = (IAPItemCountInfo)listItemInfo[i];

                    string szItemNameTemp = listItemInfo[i].strItemName;
                    // Strips three fixed bracketed tags from the product name; for example "Ball
                    // 10(QuaveVex)" becomes "Ball 10". The same stripping is repeated for
                    // memberships and packages.
                    szItemNameTemp = szItemNameTemp.Replace("(QuaveVex)", string.Empty);
                    szItemNameTemp = szItemNameTemp.Replace("(펀골프 )", string.Empty);
                    szItemNameTemp = szItemNameTemp.Replace("(FUNゴルフ )", string.Empty);

                    CCData.Instance.AddItemBaseInfo(listItemInfo[i].nItemIndex, szItemNameTemp, listItemInfo[i].strItemDesc, listItemInfo[i].strInAppBillingProductID, listItemInfo[i].strPrice, oItem.nItemCount, oItem.availableToPurchase);
                }
            }

            if (listAllItemInfo.Count > 1)
            {
                listCCMembershipInfo = listAllItemInfo[1];

                for (int i = 0; i < listCCMembershipInfo.Count; i++)
                {
                    IAPItemCCMembershipInfo oCCMembership = (IAPItemCCMembershipInfo)listCCMembershipInfo[i];
                    string szItemNameTemp = oCCMembership.strItemName;
                    szItemNameTemp = szItemNameTemp.Replace("(QuaveVex)", string.Empty);
                    szItemNameTemp = szItemNameTemp.Replace("(펀골프 )", string.Empty);
                    szItemNameTemp = szItemNameTemp.Replace("(FUNゴルフ )", string.Empty);

                    CCData.Instance.AddCCMembershipBaseInfo(oCCMembership.nItemIndex, szItemNameTemp, oCCMembership.strItemDesc, oCCMembership.strInAppBillingProductID, oCCMembership.listCCIndex, oCCMembership.strFlag, oCCMembership.strPrice, oCCMembership.nFreeBallItemCount, oCCMembership.availableToPurchase);
                }
            }

            if (listAllItemInfo.Count > 2)
            {
                listPackageInfo = listAllItemInfo[2];

                for (int i = 0; i < listPackageInfo.Count; i++)
                {
                    IAPItemCCMembershipPackageInfo oCCMembershipPackage = (IAPItemCCMembershipPackageInfo)listPackageInfo[i];
                    string szItemNameTemp = oCCMembershipPackage.strItemName;
                    szItemNameTemp = szItemNameTemp.Replace("(QuaveVex)", string.Empty);
                    szItemNameTemp = szItemNameTemp.Replace("(펀골프 )", string.Empty);
                    szItemNameTemp = szItemNameTemp.Replace("(FUNゴルフ )", string.Empty);

                    CCData.Instance.AddPackageBaseInfo(oCCMembershipPackage.nItemIndex, szItemNameTemp, oCCMembershipPackage.strItemDesc, oCCMembershipPackage.strInAppBillingProductID, oCCMembershipPackage.listMembershipIndex, oCCMembershipPackage.strPrice, oCCMembershipPackage.nFreeBallItemCount, oCCMembershipPackage.availableToPurchase);
                }
            }
        }

        m_nReceiveCallbackPacketCount++;
    }
    /// <summary>
    /// Clears the stored trophy list first and refills it only for ack code 1, so any other code
    /// leaves it empty. The answer is counted either way.
    /// </summary>
    public void AnswerTrophyBasicInfoCallback(int nAckCode, List<PacketTrophyAward> infoList)
    {
        GameModeMana.Instance.ClearTrophyBaseList();

        if (nAckCode == 1)
        {
            GameModeMana.Instance.SetTrophyBaseList(infoList);
        }

        m_nReceiveCallbackPacketCount++;
    }
    #endregion

    #region 다운로드
    /// <summary>
    /// Picks the table version and asset name for the device language, with unlisted languages
    /// falling back to English, and starts the download coroutine. The completion flag is cleared
    /// first so that a flag left over from an earlier download cannot end the wait in Update.
    /// </summary>
    public void DownloadStringTable()
    {
        string bundleURL;
        string assetName;
        int version = 0;

        m_bCompleteStringTableBundleLoad = false;

        bundleURL = GetBundleURL();

        SystemLanguage systemLanguage = Application.systemLanguage;

        if (systemLanguage == SystemLanguage.Korean)
        {
            // This version is passed to LoadFromCacheOrDownload, which reuses the cached bundle
            // when the version matches and downloads again when it differs.
            version = (int)GameModeMana.Instance.GetEtcPatchVersion_StringKoreaTable();
            assetName = string.Format("stringtable_korean");
        }
        else if (systemLanguage == SystemLanguage.English)
        {
            version = (int)GameModeMana.Instance.GetEtcPatchVersion_EnglishKoreaTable();
            assetName = string.Format("stringtable_english");
        }
        else if (systemLanguage == SystemLanguage.Chinese
            || systemLanguage == SystemLanguage.ChineseSimplified
            || systemLanguage == SystemLanguage.ChineseTraditional)
        {
            version = (int)GameModeMana.Instance.GetEtcPatchVersion_ChineseKoreaTable();
            assetName = string.Format("stringtable_chinese");
        }
        else if (systemLanguage == SystemLanguage.Japanese)
        {
            version = (int)GameModeMana.Instance.GetEtcPatchVersion_JapaneseKoreaTable();
            assetName = string.Format("stringtable_japanese");
        }
        else
        {
            version = (int)GameModeMana.Instance.GetEtcPatchVersion_EnglishKoreaTable();
            assetName = string.Format("stringtable_english");
        }

        StartCoroutine(DownloadAndCache(bundleURL, assetName, version));
    }

    /// <summary>
    /// Joins the patch server URL, patch path, platform folder and bundle file name. For example,
    /// Android with Korean gives URL plus path plus
    /// "/Android/StringTable/stringtable_korean.unity3d". Unlisted platforms get an empty folder
    /// part. The language choice must stay in step with DownloadStringTable, which picks the asset
    /// name inside the bundle.
    /// </summary>
    string GetBundleURL()
    {
        string strPatchServerURL = string.Empty;
        string strPatchServerPath = string.Empty;
        string strPlatformPath = string.Empty;
        string strBundleName = string.Empty;

        string bundleURL = string.Empty;

        strPatchServerURL = GameModeMana.Instance.GetPatchServerURL();
        strPatchServerPath = GameModeMana.Instance.GetPatchServerPath();

        if (Application.platform == RuntimePlatform.Android)
        {
            strPlatformPath = string.Format("/Android/StringTable");
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            strPlatformPath = string.Format("/Windows/StringTable");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.tvOS)
        {
            strPlatformPath = string.Format("/iOS/StringTable");
        }

        SystemLanguage systemLanguage = Application.systemLanguage;

        if (systemLanguage == SystemLanguage.Korean)
        {
            strBundleName = string.Format("/stringtable_korean.unity3d");
        }
        else if (systemLanguage == SystemLanguage.English)
        {
            strBundleName = string.Format("/stringtable_english.unity3d");
        }
        else if (systemLanguage == SystemLanguage.Chinese
            || systemLanguage == SystemLanguage.ChineseSimplified
            || systemLanguage == SystemLanguage.ChineseTraditional)
        {
            strBundleName = string.Format("/stringtable_chinese.unity3d");
        }
        else if (systemLanguage == SystemLanguage.Japanese)
        {
            strBundleName = string.Format("/stringtable_japanese.unity3d");
        }
        else
        {
            strBundleName = string.Format("/stringtable_english.unity3d");
        }

        bundleURL = string.Format("{0}{1}{2}{3}", strPatchServerURL, strPatchServerPath, strPlatformPath, strBundleName);
        return bundleURL;
    }

    /// <summary>
    /// Coroutine that fetches the bundle through Unity's cache, replaces the string table with the
    /// bundle's text lines and raises m_bCompleteStringTableBundleLoad. The flag is raised on both
    /// the success and the error path, so Update moves on either way.
    /// </summary>
    public IEnumerator DownloadAndCache(string url, string name, int version)
    {
        bool bSuccess = false;

        m_bCompleteStringTableBundleLoad = false;

        // LoadFromCacheOrDownload needs the caching system to be ready, so this checks every 0.1 s
        // until it is.
        while (!Caching.ready)
        {
            yield return new WaitForSeconds(0.1f);
        }

        WWW www = WWW.LoadFromCacheOrDownload(url, version);
        // One frame passes before the first error check. An error reported by then skips loading
        // after a 0.1 s wait.
        yield return null;

        if (!string.IsNullOrEmpty(www.error))
        {
            yield return new WaitForSeconds(0.1f);
        }
        else
        {
            // Checks every frame until the request is done or reports an error.
            while (!www.isDone)
            {
                if (!string.IsNullOrEmpty(www.error))
                {
                    yield return null;
                    break;
                }

                yield return null;
            }

            if (string.IsNullOrEmpty(www.error) && www.isDone)
            {
                AssetBundle bundle = www.assetBundle;
                AssetBundleRequest request = bundle.LoadAssetAsync(name, typeof(GameObject));

                yield return null;

                TextReader reader = null;

                // The text asset has the name chosen in DownloadStringTable, such as
                // "stringtable_korean". Each of its lines becomes one AddString call, in file
                // order.
                TextAsset textFile = bundle.LoadAsset(name, typeof(TextAsset)) as TextAsset;
                reader = new StringReader(textFile.text);

                if (reader == null)
                {
                    GameModeMana.Instance.DebugLog("스트링테이블 로딩 실패");
                }
                else
                {
                    // The table is cleared only here, once the text is in hand, so the existing
                    // entries stay if any earlier step fails.
                    StringTable.Instance.ClearStringTable();

                    while (true)
                    {
                        string txt = reader.ReadLine();
                        if (txt == null)
                        {
                            break;
                        }

                        StringTable.Instance.AddString(txt);
                    }
                }
                // Unload(false) frees the bundle but keeps the assets already loaded from it.
                bundle.Unload(false);

                m_bCompleteStringTableBundleLoad = true;

                bSuccess = true;
            }

            if (!bSuccess)
            {
				m_bCompleteStringTableBundleLoad = true;
            }
        }

        m_bCompleteStringTableBundleLoad = true;

		// Releases the request on both paths that reach the end of the coroutine.
		www.Dispose();
    }
    #endregion

    /// <summary>
    /// Called by EnablePage when the disconnect page opens.
    /// </summary>
    public void DisconnectServer()
    {
        MobileClient.Instance.Shutdown(string.Empty);
    }

    public void ConnectServerResult()
    {

    }

    /// <summary>
    /// Routes on the login type GameModeMana holds. QuaveVex accounts go to the ID/password form,
    /// the three providers go straight to processing, and LT_NONE stays on the selection page
    /// because it requests the current state.
    /// </summary>
    public void ProcessBeforeLogin()
    {
        GameModeMana.LOGIN_TYPE eLoginType = GameModeMana.Instance.GetLoginType();

        switch (eLoginType)
        {
            case GameModeMana.LOGIN_TYPE.LT_QUAVEVEX:
                {
                    ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_INPUT_LOGIN_PAGE, 0);
                    break;
                }
            case GameModeMana.LOGIN_TYPE.LT_GOOGLE:
                {
                    ChangeInitAppState(INIT_APP_STATE.IAS_LOGIN_PROCESSING, 0);
                    break;
                }
            case GameModeMana.LOGIN_TYPE.LT_FACEBOOK:
                {
                    ChangeInitAppState(INIT_APP_STATE.IAS_LOGIN_PROCESSING, 0);
                    break;
                }
            case GameModeMana.LOGIN_TYPE.LT_WECHAT:
                {
                    ChangeInitAppState(INIT_APP_STATE.IAS_LOGIN_PROCESSING, 0);
                    break;
                }
            case GameModeMana.LOGIN_TYPE.LT_NONE:
                {
                    ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_SELECT_LOGIN_TYPE, 0);
                    break;
                }
        }
    }

    /// <summary>
    /// Runs on entering IAS_LOGIN_PROCESSING. QuaveVex logs in with the form values. The providers
    /// go back through their Click_ methods, which still check the agreement flag and can open the
    /// agreement page instead.
    /// </summary>
    public void ProcessLogin()
    {
        GameModeMana.LOGIN_TYPE eLoginType = GameModeMana.Instance.GetLoginType();

        switch (eLoginType)
        {
            case GameModeMana.LOGIN_TYPE.LT_QUAVEVEX:
                {
                    Login(m_4_InputLogin_ID.text, m_4_InputLogin_PW.text, string.Empty, GameModeMana.Instance.GetLoginType());
                    break;
                }
            case GameModeMana.LOGIN_TYPE.LT_GOOGLE:
                {
                    Click_GoogleLogin();
                    break;
                }
            case GameModeMana.LOGIN_TYPE.LT_FACEBOOK:
                {
                    Click_FacebookLogin();
                    break;
                }
            case GameModeMana.LOGIN_TYPE.LT_WECHAT:
                {
                    Click_WeChatLogin();
                    break;
                }
            case GameModeMana.LOGIN_TYPE.LT_NONE:
                {
                    ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_SELECT_LOGIN_TYPE, 0);
                    break;
                }
        }
    }

    /// <summary>
    /// Without a stored agreement, this remembers the provider and opens the agreement page;
    /// Click_AgreenmentCheck calls this method again after saving the flag. Otherwise the login
    /// type is set before the provider call, so GoogleLoginResult's Login call sends that type. The
    /// wait overlay appears only if LoginGPGS accepts the request.
    /// </summary>
    public void Click_GoogleLogin()
    {
        if (m_nAgreeGoogleMember == 0)
        {
            m_nTempCurProcessLoginType = GameModeMana.LOGIN_TYPE.LT_GOOGLE;
            ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_AGREE_PAGE, 0);
            return;
        }

        GameModeMana.Instance.SetLoginType(GameModeMana.LOGIN_TYPE.LT_GOOGLE);

        Interface_GPGS.Instance.Init();

        if (Interface_GPGS.Instance.LoginGPGS(GoogleLoginResult))
        {
            com_1_1_SelectLoginTypeWaitUIRoot.SetActive(true);
        }
    }

    /// <summary>
    /// On success, logs in with the provider's user ID, an empty password and the provider's user
    /// name as nickname. On failure, clears both the remembered and the saved login type and
    /// returns to the selection page with a red message.
    /// </summary>
    public void GoogleLoginResult(bool result, Interface_GPGS._GOOGLE_USER_INFO GoogleUserInfo)
    {
        com_1_1_SelectLoginTypeWaitUIRoot.SetActive(false);

        if (result)
        {
            Login(GoogleUserInfo.strUserID, string.Empty, GoogleUserInfo.strUserName, GameModeMana.Instance.GetLoginType());
        }
        else
        {
            m_nTempCurProcessLoginType = GameModeMana.LOGIN_TYPE.LT_NONE;
            GameModeMana.Instance.SetLoginType(GameModeMana.LOGIN_TYPE.LT_NONE);
            ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_SELECT_LOGIN_TYPE, 0);
            Set_1_1_SelectLoginType_Text(StringTable.Instance.GetString(481), new Color(1.0f, 0.3f, 0.3f, 1.0f));
        }
    }

    /// <summary>
    /// Uses the same agreement check and flow as Google. Here Interface_Facebook.Init takes the
    /// result callback, and its return value decides whether the wait overlay shows.
    /// </summary>
    public void Click_FacebookLogin()
    {
        if (m_nAgreeFacebookMember == 0)
        {
            m_nTempCurProcessLoginType = GameModeMana.LOGIN_TYPE.LT_FACEBOOK;
            ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_AGREE_PAGE, 0);
            return;
        }

        GameModeMana.Instance.SetLoginType(GameModeMana.LOGIN_TYPE.LT_FACEBOOK);

        if (Interface_Facebook.Instance.Init(FacebookLoginResult))
        {
            com_1_1_SelectLoginTypeWaitUIRoot.SetActive(true);
        }
    }

    public void FacebookLoginResult(bool result, Interface_Facebook._FACEBOOK_USER_INFO FacebookUserInfo)
    {
        com_1_1_SelectLoginTypeWaitUIRoot.SetActive(false);

        if (result)
        {
            Login(FacebookUserInfo.strUserID, string.Empty, FacebookUserInfo.strUserName, GameModeMana.Instance.GetLoginType());
        }
        else
        {
            m_nTempCurProcessLoginType = GameModeMana.LOGIN_TYPE.LT_NONE;
            GameModeMana.Instance.SetLoginType(GameModeMana.LOGIN_TYPE.LT_NONE);
            ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_SELECT_LOGIN_TYPE, 0);
            Set_1_1_SelectLoginType_Text(StringTable.Instance.GetString(482), new Color(1.0f, 0.3f, 0.3f, 1.0f));
        }
    }

    /// <summary>
    /// Uses the same agreement check. The overlay is shown before StartLogin and hidden by both
    /// callbacks. The success callback logs in with the returned open ID and nickname and an empty
    /// password.
    /// </summary>
    public void Click_WeChatLogin()
    {
        if (m_nAgreeWeChatMember == 0)
        {
            m_nTempCurProcessLoginType = GameModeMana.LOGIN_TYPE.LT_WECHAT;
            ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_AGREE_PAGE, 0);
            return;
        }

        GameModeMana.Instance.SetLoginType(GameModeMana.LOGIN_TYPE.LT_WECHAT);

        Action<int, string, string> resultSuccess = (resultCode, userWxOpenId, userNickname) =>
        {
            com_1_1_SelectLoginTypeWaitUIRoot.SetActive(false);

            Login(userWxOpenId, string.Empty, userNickname, GameModeMana.Instance.GetLoginType());
        };

        // Maps the plugin's negative result codes to messages: -301 and -303 share one message,
        // and any unlisted code gets the default. Every failure then clears the login type and
        // returns to the selection page.
        Action<int, string> resultFail = (resultCode, errMsg) =>
        {
            com_1_1_SelectLoginTypeWaitUIRoot.SetActive(false);

            string szMsg = string.Empty;
            switch (resultCode)
            {
                case -9:
                    {
                        Set_1_1_SelectLoginType_Text(StringTable.Instance.GetString(846), new Color(1.0f, 0.3f, 0.3f, 1.0f));
                        break;
                    }
                case -101:
                    {
                        szMsg = string.Format("{0} {1}", StringTable.Instance.GetString(847), StringTable.Instance.GetString(848));
                        Set_1_1_SelectLoginType_Text(szMsg, new Color(1.0f, 0.3f, 0.3f, 1.0f));
                        break;
                    }
                case -102:
                    {
                        Set_1_1_SelectLoginType_Text(StringTable.Instance.GetString(849), new Color(1.0f, 0.3f, 0.3f, 1.0f));
                        break;
                    }
                case -303:
                case -301:
                    {
                        Set_1_1_SelectLoginType_Text(StringTable.Instance.GetString(850), new Color(1.0f, 0.3f, 0.3f, 1.0f));
                        break;
                    }
                default:
                    {
                        Set_1_1_SelectLoginType_Text(StringTable.Instance.GetString(851), new Color(1.0f, 0.3f, 0.3f, 1.0f));
                        break;
                    }
            }
            
            m_nTempCurProcessLoginType = GameModeMana.LOGIN_TYPE.LT_NONE;
            GameModeMana.Instance.SetLoginType(GameModeMana.LOGIN_TYPE.LT_NONE);
            ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_SELECT_LOGIN_TYPE, 0);
        };

        com_1_1_SelectLoginTypeWaitUIRoot.SetActive(true);

        bool allowUU = true;
        WeChatAndroidPlugin.Instance.StartLogin(allowUU, resultSuccess, resultFail);
    }

    /// <summary>
    /// After the agreement check, sets the account login type and opens the ID/password form. The
    /// login itself waits for Click_Login.
    /// </summary>
    public void Click_QuaveVexLogin()
    {

        if (m_nAgreeQuaveVexMember == 0)
        {
            m_nTempCurProcessLoginType = GameModeMana.LOGIN_TYPE.LT_QUAVEVEX;
            ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_AGREE_PAGE, 0);
            return;
        }

        GameModeMana.Instance.SetLoginType(GameModeMana.LOGIN_TYPE.LT_QUAVEVEX);
        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_INPUT_LOGIN_PAGE, 0);
    }

    /// <summary>
    /// Each provider's agreement flag is stored under its own key with 0 as the default, so a fresh
    /// install asks for agreement once per provider.
    /// </summary>
    public void LoadRegistrationAgreement()
    {
        m_nAgreeGoogleMember = SecurityPlayerPrefs.GetInt("MemberRegistrationGoogle", 0);
        m_nAgreeFacebookMember = SecurityPlayerPrefs.GetInt("MemberRegistrationFacebook", 0);
        m_nAgreeWeChatMember = SecurityPlayerPrefs.GetInt("MemberRegistrationWeChat", 0);
        m_nAgreeQuaveVexMember = SecurityPlayerPrefs.GetInt("MemberRegistrationQuaveVex", 0);
    }

    public void SaveRegistrationAgreement()
    {
        SecurityPlayerPrefs.SetInt("MemberRegistrationGoogle", m_nAgreeGoogleMember);
        SecurityPlayerPrefs.SetInt("MemberRegistrationFacebook", m_nAgreeFacebookMember);
        SecurityPlayerPrefs.SetInt("MemberRegistrationWeChat", m_nAgreeWeChatMember);
        SecurityPlayerPrefs.SetInt("MemberRegistrationQuaveVex", m_nAgreeQuaveVexMember);
    }

    /// <summary>
    /// Opens the terms address stored in the string table for the device language. Unlisted
    /// languages use the same entry as Korean.
    /// </summary>
    public void Click_ShowAccessTerms()
    {
        SystemLanguage systemLanguage = Application.systemLanguage;

        if (systemLanguage == SystemLanguage.Korean)
        {
            Application.OpenURL(StringTable.Instance.GetString(629));
        }
        else if (systemLanguage == SystemLanguage.English)
        {
            Application.OpenURL(StringTable.Instance.GetString(630));
        }
        else if (systemLanguage == SystemLanguage.Chinese
            || systemLanguage == SystemLanguage.ChineseSimplified
            || systemLanguage == SystemLanguage.ChineseTraditional)
        {
            Application.OpenURL(StringTable.Instance.GetString(631));
        }
        else if (systemLanguage == SystemLanguage.Japanese)
        {
            Application.OpenURL(StringTable.Instance.GetString(632));
        }
        else
        {
            Application.OpenURL(StringTable.Instance.GetString(629));
        }
    }

    /// <summary>
    /// Follows the same language choice as Click_ShowAccessTerms, using the personal information
    /// entries; unlisted languages use the Korean entry.
    /// </summary>
    public void Click_ShowPersonalInfoCollectionAgreement()
    {
        SystemLanguage systemLanguage = Application.systemLanguage;

        if (systemLanguage == SystemLanguage.Korean)
        {
            Application.OpenURL(StringTable.Instance.GetString(633));
        }
        else if (systemLanguage == SystemLanguage.English)
        {
            Application.OpenURL(StringTable.Instance.GetString(634));
        }
        else if (systemLanguage == SystemLanguage.Chinese
            || systemLanguage == SystemLanguage.ChineseSimplified
            || systemLanguage == SystemLanguage.ChineseTraditional)
        {
            Application.OpenURL(StringTable.Instance.GetString(635));
        }
        else if (systemLanguage == SystemLanguage.Japanese)
        {
            Application.OpenURL(StringTable.Instance.GetString(636));
        }
        else
        {
            Application.OpenURL(StringTable.Instance.GetString(633));
        }
    }

    /// <summary>
    /// Always loads the saved ID. The saved password is loaded only when the exact string AutoLogin
    /// is stored; otherwise the password is emptied and the toggle switched off. Returns false when
    /// either value is empty, so manual-login users see the form with only the ID filled.
    /// </summary>
    public bool CollectionLoginInfo()
    {
        bool bResult = true;

        string strKeyPath = "LoginID";
        m_strLoginID = SecurityPlayerPrefs.GetString(strKeyPath, string.Empty);

        strKeyPath = "AutoLogin";
        string strAutoLoginReg = SecurityPlayerPrefs.GetString(strKeyPath, string.Empty);

        if (strAutoLoginReg == "AutoLogin")
        {
            strKeyPath = "LoginPW";
            m_strLoginPW = SecurityPlayerPrefs.GetString(strKeyPath, string.Empty);

            m_4_InputLogin_AutoLogin.isOn = true;
        }
        else
        {
            m_4_InputLogin_AutoLogin.isOn = false;
            m_strLoginPW = string.Empty;
        }

        GameModeMana.Instance.DebugLog("[펀골프]CollectionLoginInfo  : " + strAutoLoginReg);

        if (string.IsNullOrEmpty(m_strLoginID) || string.IsNullOrEmpty(m_strLoginPW))
        {
            bResult = false;
        }

        return bResult;
    }

    /// <summary>
    /// Writes the ID and password only when both are non-empty. Otherwise it returns false and
    /// leaves the stored values untouched.
    /// </summary>
    private bool SaveLoginInfo(string id, string pw)
    {
        if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(pw))
        {
            return false;
        }

        string strKeyPath = "LoginID";
        SecurityPlayerPrefs.SetString(strKeyPath, id);

        strKeyPath = "LoginPW";
        SecurityPlayerPrefs.SetString(strKeyPath, pw);

        return true;
    }

    /// <summary>
    /// Stores the flag string that CollectionLoginInfo compares against. Callers pass "AutoLogin"
    /// or "ManualLogin", and only the exact string "AutoLogin" enables auto login.
    /// </summary>
    private bool SaveAutoLoginState(string strAutoLogin)
    {
        GameModeMana.Instance.DebugLog("[펀골프]SaveAutoLoginState  : " + strAutoLogin);

        string strKeyPath = "AutoLogin";
        SecurityPlayerPrefs.SetString(strKeyPath, strAutoLogin);

        return true;
    }

    /// <summary>
    /// Removes the saved ID and password but leaves the AutoLogin flag in place.
    /// </summary>
    private void DeleteLoginRegistryKey()
    {
        string strKeyPath = "LoginID";
        SecurityPlayerPrefs.DelKey(strKeyPath);

        strKeyPath = "LoginPW";
        SecurityPlayerPrefs.DelKey(strKeyPath);
    }

    /// <summary>
    /// Forgets both the remembered and the saved login type, so the selection page stays up when
    /// its entry action runs, and resets the selection message to white.
    /// </summary>
    public void Click_ChangeLoginType()
    {
        m_nTempCurProcessLoginType = GameModeMana.LOGIN_TYPE.LT_NONE;
        GameModeMana.Instance.SetLoginType(GameModeMana.LOGIN_TYPE.LT_NONE);
        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_SELECT_LOGIN_TYPE, 0);

        Set_1_1_SelectLoginType_Text(StringTable.Instance.GetString(480), new Color(1.0f, 1.0f, 1.0f, 1.0f));
    }

    /// <summary>
    /// Opens the registration form after half a second.
    /// </summary>
    public void Click_RegistrationMember()
    {
        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_INPUT_MEMBER_INFO_PAGE, 0.5f);
    }

    /// <summary>
    /// Sends the login request; the callback decides the next state. Success needs result code 5
    /// and non-null user data. It stores the member's ID, nickname, GUID, account code and token in
    /// ItemManager, then continues to purchase setup, or straight to the attendance check if
    /// purchases are already initialized. Every failure stores ManualLogin, so a failed auto login
    /// is not repeated on the next launch.
    /// </summary>
    public void Login(string id, string pw, string nickname, GameModeMana.LOGIN_TYPE loginType)
    {
        Set_5_LoginProcessing_Text(StringTable.Instance.GetString(235));

        ClientPacketHelper.Instance.RequestUserLogin(id, pw, nickname, (int)loginType, (resultCode, userGUID, userData, joinFreeItemList) =>
        {
            string resultMessage = null;

            if (resultCode == 5 && userData != null)
            {
                resultMessage = "Login successful.(id:" + userData.szID + ", guid:" + userData.dwUID + ")";

                GameModeMana.Instance.SaveLoginType();

                // Credentials are saved only when the login type's numeric value is 0; other
                // logins keep the stored ID and password unchanged.
                if ((int)loginType == 0)
                {
                    SaveLoginInfo(id, pw);
                }

                ItemManager.Instance.SetMemberID(userData.szID);
                ItemManager.Instance.SetMemberNickname(userData.szNick);
                ItemManager.Instance.SetMemberGUID(userData.dwUID);
                ItemManager.Instance.SetMemberAccountCode(userData.szAccountCode);
                ItemManager.Instance.SetMemberToken(userData.szWebLoginToken);

                // After a first registration, the account switches to auto login from here on.
                if (m_bFirstMemberRegistrationLogin)
                {
                    SaveAutoLoginState("AutoLogin");
                }

                Set_5_LoginProcessing_Text(StringTable.Instance.GetString(236));

                if (PurchaseManager.Instance.IsInitialized())
                {
                    ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_TODAY_ATTENDANCE_CHECK, 0.5f);
                }
                else
                {
                    ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_INIT_PURCHASE, 0.5f);
                }

                // Lists the join rewards. Each entry adds a line break and colour tags, and only
                // item type 0 adds text inside them. For example, two type-0 entries with counts 3
                // and 5 give two coloured lines built from entry 43, the count and entry 377.
                if (joinFreeItemList != null)
                {
                    if (joinFreeItemList.Count > 0)
                    {
                        string Title = StringTable.Instance.GetString(373);

                        string Content = StringTable.Instance.GetString(374);

                        for (byte i = 0; i < joinFreeItemList.Count; i++)
                        {
                            Content += "\r\n";
                            Content += "<color=#006491ff>";
                            if (joinFreeItemList[i].itemType == 0)
                            {
                                Content += string.Format("{0} - {1}{2}", StringTable.Instance.GetString(43), joinFreeItemList[i].itemCount, StringTable.Instance.GetString(377));
                            }
                            Content += "</color>";
                        }

                        GameModeMana.Instance.ShowRequireItemUI(true, Title, Content, 5.0f, this.gameObject.transform);
                    }
                }
            }
            else
            {
                string errMsg = string.Empty;

                SaveAutoLoginState("ManualLogin");

                // Codes 6 to 9 return to the login form. Code 9 also asks the server to log out
                // the session already signed in for the returned GUID, with an empty handler. Code
                // 10 opens the e-mail confirmation page, and 34 shows a block notice from the
                // returned user data. Other codes change no state.
                switch (resultCode)
                { 
                    case 6:
                    {
                        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_INPUT_LOGIN_PAGE, 0.5f);

                        Set_4_InputLoginPage_Text(StringTable.Instance.GetString(237));
                        break;
                    }

                    case 7:
                    {
                        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_INPUT_LOGIN_PAGE, 0.5f);
                        Set_4_InputLoginPage_Text(StringTable.Instance.GetString(237));
                        break;
                    }

                    case 8:
                    {
                        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_INPUT_LOGIN_PAGE, 0.5f);
                        Set_4_InputLoginPage_Text(StringTable.Instance.GetString(237));
                        break;
                    }

                    case 9:
                    {
                        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_INPUT_LOGIN_PAGE, 0.5f);
                        Set_4_InputLoginPage_Text(StringTable.Instance.GetString(238));

                        ClientPacketHelper.Instance.RequestAlreadyLoginUserLogout(userGUID, (bResult, dwUserGuidID) =>
                        {
                        });
                        break;
                    }
                    case 10:
                    {
                        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_CONFIRM_EMAIL, 0.5f);
                        // This text is set now. When the state switches 0.5 s later,
                        // InitConfirmEMail writes its own text to the same component.
                        errMsg = string.Format("{0} {1}", StringTable.Instance.GetString(409), StringTable.Instance.GetString(410), StringTable.Instance.GetString(239));
                        Set_7_InputConfirmEMail_Text(errMsg);
                        break;
                    }
                    case 34:
                    {
                        // Reads the block fields from userData, so this case depends on the server
                        // sending user data with code 34.
                        ClientNetworkProcess.Instance.ShowBlockUserMessageBox(userData.nBlockType, userData.blockEndDateTime);
                        Set_7_InputConfirmEMail_Text(StringTable.Instance.GetString(627));
                        break;
                    }
                }
            }

            // Assigned on both paths, so after a failed answer it holds whatever user data came
            // back, possibly null.
            _loginUser = userData;

            GameModeMana.Instance.DebugLog("[펀골프]" + resultMessage);
        });
    }

    public bool IsValidEMailAddress(string email)
    {
        bool bResult = false;

        //정규식으로 체크
        bResult = Regex.IsMatch(email, "^([\\w-\\.]+)@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.)|(([\\w-]+\\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\\]?)$");

        return bResult;
    }

    /// <summary>
    /// Saves the auto-login choice before validating, so the toggle state is stored even when the
    /// form is rejected. Checks run in order, and the first failure shows its message: empty or
    /// malformed ID, empty password, password under six characters ("abc12" is rejected). A valid
    /// form moves to IAS_LOGIN_PROCESSING after 0.5 s, where ProcessLogin reads the same fields.
    /// </summary>
    public void Click_Login()
    {
        if (m_4_InputLogin_AutoLogin.isOn)
        {
            SaveAutoLoginState("AutoLogin");
        }
        else
        {
            SaveAutoLoginState("ManualLogin");
        }

        if (string.IsNullOrEmpty(m_4_InputLogin_ID.text))
        {
            Set_4_InputLoginPage_Text(StringTable.Instance.GetString(262));
            return;
        }

        if (IsValidEMailAddress(m_4_InputLogin_ID.text) == false)
        {
            Set_4_InputLoginPage_Text(StringTable.Instance.GetString(262));
            return;
        }

        if (string.IsNullOrEmpty(m_4_InputLogin_PW.text))
        {
            Set_4_InputLoginPage_Text(StringTable.Instance.GetString(264));
            return;
        }

        if (m_4_InputLogin_PW.text.Length < 6)
        {
            Set_4_InputLoginPage_Text(StringTable.Instance.GetString(265));
            return;
        }

        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_LOGIN_PROCESSING, 0.5f);
    }

    /// <summary>
    /// Clears _loginUser only when the server confirms the logout; a failed logout keeps it.
    /// </summary>
    public void Logout(string id)
    {
        ClientPacketHelper.Instance.RequestPlayerLogOut(id, result =>
        {
            if (result)
            {
                _loginUser = null;
            }

            string resultMessage = result ? "logout successful" : "logout fail";
            GameModeMana.Instance.DebugLog("[펀골프]" + resultMessage);
        });
    }

    /// <summary>
    /// Marks buying unavailable while initialization runs, then acts on the result. Success enables
    /// buying and continues after 0.5 s. A server disconnect restarts from IAS_CONNECT_SERVER.
    /// Every other result continues with buying disabled after a 1 s pause. The raw result code is
    /// passed to ItemManager along with the flag.
    /// </summary>
    private void ProcessInitPurchase()
    {
        Set_5_LoginProcessing_Text(StringTable.Instance.GetString(239));

        ItemManager.Instance.SetPossibleBuyItem(false, 0);

        ItemManager.Instance.PurchaseInit((result, resultDesc) =>
        {
            GameModeMana.Instance.DebugLog("[펀골프]PurchaseManager init finish : " + resultDesc);

            bool bPossibleBuyItem = false;

            switch (result)
            {
                case PurchaseManagerInitResult.Success:
                    {
                        bPossibleBuyItem = true;

                        Set_5_LoginProcessing_Text(StringTable.Instance.GetString(240));
                        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_TODAY_ATTENDANCE_CHECK, 0.5f);
                        break;
                    }
                case PurchaseManagerInitResult.FailServerDisconnected:
                    {
                        Set_5_LoginProcessing_Text(StringTable.Instance.GetString(241));
                        // Going back to IAS_CONNECT_SERVER runs ConnectServer again, so the data
                        // answers are awaited again and the whole sign-in chain repeats.
                        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_CONNECT_SERVER, 1.0f);
                        break;
                    }
                case PurchaseManagerInitResult.FailInvalidState:
                case PurchaseManagerInitResult.FailInitProductIdEmpty:
                case PurchaseManagerInitResult.FailInvalidProductIds:
                case PurchaseManagerInitResult.FailPurchasingUnavailable:
                case PurchaseManagerInitResult.FailNoProductsAvailable:
                case PurchaseManagerInitResult.FailAppNotKnown:
                default:
                    {
                        Set_5_LoginProcessing_Text(StringTable.Instance.GetString(242));
                        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_TODAY_ATTENDANCE_CHECK, 1.0f);
                        break;
                    }
            }

            ItemManager.Instance.SetPossibleBuyItem(bPossibleBuyItem, (ushort)result);
        }
        );
    }

    /// <summary>
    /// Only bAttendance decides the branch. If the user has already attended today, the flow skips
    /// to the attendance count; otherwise today's attendance is requested first.
    /// </summary>
    private void RequestTodayAttendaceCheck()
    {
        Set_5_LoginProcessing_Text(StringTable.Instance.GetString(243));

        ClientPacketHelper.Instance.RequestTodayAttendanceCheckToGUID(ItemManager.Instance.GetMemberGUID(), (bPacketSuccess, userGUID, bAttendance) =>
        {

            if (bAttendance)
            {
                Set_5_LoginProcessing_Text(StringTable.Instance.GetString(244));
                ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_ATTENDACE_COUNT, 0.5f);
            }
            else
            {
                ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_TODAY_ATTENDANCE, 0.5f);
            }
        });
    }

    /// <summary>
    /// Both outcomes move on to the attendance count; a successful check also announces any event
    /// rewards.
    /// </summary>
    private void RequestTodayAttendance()
    {
        Set_5_LoginProcessing_Text(StringTable.Instance.GetString(245));

        ClientPacketHelper.Instance.RequestTodayAttendanceToGUID(ItemManager.Instance.GetMemberGUID(), (bPacketSuccess, userGUID, bCheckResult, eventItemList) =>
        {
            if (bCheckResult)
            {
                Set_5_LoginProcessing_Text(StringTable.Instance.GetString(246));
                ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_ATTENDACE_COUNT, 0.5f);

                if (eventItemList != null)
                {
                    if (eventItemList.Count > 0)
                    {
                        short i = 0;
                        float fShowTime = 4.0f;
                        if (eventItemList.Count == 1)
                        {
                            fShowTime = 4.0f;
                        }
                        else
                        {
                            fShowTime = 2.0f;
                        }
                        // Entries are shown from last to first, each with (i + 1) * fShowTime as
                        // the float argument. For example, three entries with fShowTime 2 give 6,
                        // 4 and 2 for indices 2, 1 and 0, and a single entry gets 4.
                        for (i = (short)(eventItemList.Count - 1); i >= 0; i--)
                        {
                            string Title = StringTable.Instance.GetString(375);
                            string Content = string.Empty;
                            string strContent2 = string.Empty;
                            string strContent3 = string.Empty;

                            // Event types 0 and 1 choose the title and first line; other types
                            // keep the default title and leave that line empty. Only item type 0
                            // fills the coloured count line.
                            switch (eventItemList[i].eventType)
                            {
                                case 0:
                                    {
                                        Title = StringTable.Instance.GetString(375);
                                        strContent2 = StringTable.Instance.GetString(376);
                                        break;
                                    }
                                case 1:
                                    {
                                        Title = StringTable.Instance.GetString(378);
                                        strContent2 = StringTable.Instance.GetString(379);
                                        break;
                                    }
                            }

                            Content = strContent2;

                            switch (eventItemList[i].itemType)
                            {
                                case 0:
                                    {
                                        strContent3 = string.Format(StringTable.Instance.GetString(382), eventItemList[i].itemCount);
                                        break;
                                    }
                            }

                            Content += "\r\n";
                            Content = Content + "<color=#006491ff>" + strContent3 + "</color>";


                            GameModeMana.Instance.ShowRequireItemUI(true, Title, Content, (i + 1) * fShowTime, this.gameObject.transform);
                        }
                    }
                }
            }
            else
            {
                Set_5_LoginProcessing_Text(StringTable.Instance.GetString(247));
                ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_ATTENDACE_COUNT, 0.5f);
            }
        });
    }

    /// <summary>
    /// On success, stores the returned count under the AttendaceCount key and in ItemManager.
    /// Either way the flow moves on to the practice info.
    /// </summary>
    private void RequestAttendaceCount()
    {
        Set_5_LoginProcessing_Text(StringTable.Instance.GetString(248));

        ClientPacketHelper.Instance.RequestAttendRegularlyInfoToGUID(ItemManager.Instance.GetMemberGUID(), (bPacketSuccess, userGUID, nAttendRegularly) =>
        {
            if (bPacketSuccess)
            {
                SecurityPlayerPrefs.SetInt("AttendaceCount", nAttendRegularly);

                ItemManager.Instance.SetUserAttendanceCount(nAttendRegularly);
                Set_5_LoginProcessing_Text(StringTable.Instance.GetString(249));
                ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_TODAY_EXERCISES_INFO, 0.5f);
            }
            else
            {
                Set_5_LoginProcessing_Text(StringTable.Instance.GetString(250));
                ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_TODAY_EXERCISES_INFO, 0.5f);
            }
        });
    }

    /// <summary>
    /// Marks each practice kind available (1) or already done today (0), together with its exam
    /// count, then saves and moves on whatever the outcome.
    /// </summary>
    private void RequestTodayExercisesInfo()
    {
        Set_5_LoginProcessing_Text(StringTable.Instance.GetString(400));

        ClientPacketHelper.Instance.RequestTodayExamJoinInfo(ItemManager.Instance.GetMemberGUID(), (bPacketSuccess, userGUID, dataList) =>
        {
            GolfParameter.MISSION_KIND missionKind = GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_DRIVER;

            int nPossibleForToday = 1;

            if (bPacketSuccess)
            {
                Set_5_LoginProcessing_Text(StringTable.Instance.GetString(401));

                if (dataList.Count > 0)
                {
                    byte i = 0;

                    for (i = 0; i < dataList.Count; i++)
                    {
                        // Event types 2 to 5 select the practice kind. Any other type keeps the
                        // kind from the previous entry, which starts as driver.
                        if (dataList[i].eventType == 2)
                        {
                            missionKind = GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_DRIVER;
                        }
                        else if (dataList[i].eventType == 3)
                        {
                            missionKind = GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_IRON;
                        }
                        else if (dataList[i].eventType == 4)
                        {
                            missionKind = GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_SHORTGAME;
                        }
                        else if (dataList[i].eventType == 5)
                        {
                            missionKind = GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_PUTTING;
                        }

                        // A completed entry gives 0 and an uncompleted one gives 1.
                        nPossibleForToday = dataList[i].todayCompleted ? 0 : 1;

                        GameModeMana.Instance.SetPossibleExercises(missionKind, nPossibleForToday, dataList[i].examCount);
                    }
                }
            }
            else
            {
                Set_5_LoginProcessing_Text(StringTable.Instance.GetString(402));

                nPossibleForToday = 0;
                missionKind = GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_DRIVER;

                // On failure, steps the enum value from MK_TODAY_PRACTICE_DRIVER up to numeric
                // value 2 and sets each kind to 0 with an exam count of 0.
                for (; (int)missionKind <= 2; missionKind++)
                {
                    GameModeMana.Instance.SetPossibleExercises(missionKind, nPossibleForToday, 0);
                }

            }

            GameModeMana.Instance.SaveTodayExersisesInfo();

            ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_TODAY_MISSION_INFO, 0.5f);
        });
    }

    /// <summary>
    /// Follows the practice request's pattern for mission kinds. Event types 6 to 8 choose the
    /// kind, and a failure sets every kind from MK_TODAY_MISSION_TARGETGOLF up to numeric value 9
    /// to 0. It saves and moves on to the item request either way.
    /// </summary>
    private void RequestTodayMissionInfo()
    {
        Set_5_LoginProcessing_Text(StringTable.Instance.GetString(403));

        ClientPacketHelper.Instance.RequestTodayMissionJoinInfo(ItemManager.Instance.GetMemberGUID(), (bPacketSuccess, userGUID, dataList) =>
        {
            int nPossibleForToday = 1;
            GolfParameter.MISSION_KIND missionKind = GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_DRIVER;

            if (bPacketSuccess)
            {
                Set_5_LoginProcessing_Text(StringTable.Instance.GetString(404));

                if (dataList.Count > 0)
                {
                    byte i = 0;

                    for (i = 0; i < dataList.Count; i++)
                    {
                        if (dataList[i].eventType == 6)
                        {
                            missionKind = GolfParameter.MISSION_KIND.MK_TODAY_MISSION_TARGETGOLF;
                        }
                        else if (dataList[i].eventType == 7)
                        {
                            missionKind = GolfParameter.MISSION_KIND.MK_TODAY_MISSION_BULLSEYE;
                        }
                        else if (dataList[i].eventType == 8)
                        {
                            missionKind = GolfParameter.MISSION_KIND.MK_TODAY_MISSION_DART;
                        }

                        nPossibleForToday = dataList[i].todayCompleted ? 0 : 1;

                        GameModeMana.Instance.SetPossibleMission(missionKind, nPossibleForToday);
                    }
                }
            }
            else
            {
                Set_5_LoginProcessing_Text(StringTable.Instance.GetString(405));

                nPossibleForToday = 0;
                missionKind = GolfParameter.MISSION_KIND.MK_TODAY_MISSION_TARGETGOLF;

                for (; (int)missionKind <= 9; missionKind++)
                {
                    GameModeMana.Instance.SetPossibleMission(missionKind, nPossibleForToday);
                }
            }

            GameModeMana.Instance.SaveTodayMissonInfo();

            ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_GET_MEMBER_ITEM_PROCESSING, 0.5f);
        });
    }

    /// <summary>
    /// Resets the ball count, memberships and bought course list before asking, so a failed or
    /// empty answer leaves them empty rather than stale. Ack 1 fills the ball count and membership
    /// list; ack 0 moves on with nothing filled. Any other ack leaves the flow in this state.
    /// </summary>
    private void RequestHaveMemberItem()
    {
        ItemManager.Instance.SetBallItemCount(0);
        ItemManager.Instance.ClearCCMembership();
        ItemManager.Instance.ClearBuyCCList();

        Set_5_LoginProcessing_Text(StringTable.Instance.GetString(251));

        ClientPacketHelper.Instance.RequestUserHaveItemList(ItemManager.Instance.GetMemberGUID(), (ackCode, nUserGuid, userTotalItem) =>
        {
            switch (ackCode)
            {
                case 0:
                    {
                        Set_5_LoginProcessing_Text(StringTable.Instance.GetString(253));
                        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_GET_MEMBER_HAVE_TROPHY_LIST, 1.0f);

                        break;
                    }
                case 1:
                    {
                        ItemManager.Instance.SetBallItemCount(userTotalItem.nBallCount);

                        ItemManager.Instance.ClearCCMembership();
                        for (short ccMembershipIndex = 0; ccMembershipIndex < userTotalItem.listCcMembershipIdx.Count; ccMembershipIndex++)
                        {
                            // Memberships are added one by one after a second clear, and
                            // ArrangeHaveCCList runs only once all of them are in the list.
                            ItemManager.Instance.AddCCMembership(userTotalItem.listCcMembershipIdx[ccMembershipIndex]);
                        }

                        ItemManager.Instance.ArrangeHaveCCList();

                        Set_5_LoginProcessing_Text(StringTable.Instance.GetString(252));
                        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_GET_MEMBER_HAVE_TROPHY_LIST, 0.5f);

                        break;
                    }
            }
        });
    }

    /// <summary>
    /// Clears the bought course list, then stores the server's list on success. Both outcomes go on
    /// to IAS_GOTO_NEXT_PAGE, the failure after a longer 1 s pause.
    /// </summary>
    private void RequestHaveMemberCourse()
    {
        Set_5_LoginProcessing_Text(StringTable.Instance.GetString(254));

        ItemManager.Instance.ClearBuyCCList();

        ClientPacketHelper.Instance.RequestUserBuyingCourseInfoToGUID(ItemManager.Instance.GetMemberGUID(), (bPacketSuccess, userGUID, listPacketBuyCourseList) =>
        {
            if (bPacketSuccess)
            {
                ItemManager.Instance.SetBuyCCList(listPacketBuyCourseList);

                Set_5_LoginProcessing_Text(StringTable.Instance.GetString(255));
                ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_GOTO_NEXT_PAGE, 0.5f);
            }
            else
            {
                Set_5_LoginProcessing_Text(StringTable.Instance.GetString(256));
                ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_GOTO_NEXT_PAGE, 1.0f);
            }
        });
    }

    /// <summary>
    /// Clears the owned trophies, then on any non-zero ack adds one entry per returned item,
    /// converting the trophy index to TROPHY_TYPE with a plain cast. Ack 0 adds nothing. Both
    /// outcomes end the chain at IAS_GOTO_NEXT_PAGE.
    /// </summary>
    public void RequestHaveTrophyList()
    {
        Debug.Log("[펀골프 보유 트로피 목록 요청] ");

        Set_5_LoginProcessing_Text(StringTable.Instance.GetString(736));

        ItemManager.Instance.ClearHaveTrophyList();

        ClientPacketHelper.Instance.RequestUserTotalTrophyList(ItemManager.Instance.GetMemberGUID(), (nAckCode, nUserGuid, infoList) =>
        {
            if (nAckCode != 0)
            {
                Debug.Log("[펀골프 보유 트로피 목록 수신] ");

                for (int i = 0; i < infoList.Count; i++)
                {
                    ItemManager.HaveTrophy haveTrophy = new ItemManager.HaveTrophy();

                    haveTrophy.typeTrophy = (GameModeMana.TROPHY_TYPE)infoList[i].nTrophyIdx;
                    haveTrophy.haveTrophyCount = infoList[i].nTrophyTotalCount;

                    Debug.Log("[펀골프 보유 트로피 목록 수신]  " + haveTrophy.typeTrophy.ToString() + "   " + haveTrophy.haveTrophyCount.ToString());

                    ItemManager.Instance.AddHaveTrophy(haveTrophy);
                }

                Set_5_LoginProcessing_Text(StringTable.Instance.GetString(737));
                ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_GOTO_NEXT_PAGE, 0.5f);
            }
            else
            {
                Set_5_LoginProcessing_Text(StringTable.Instance.GetString(738));
                ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_GOTO_NEXT_PAGE, 1.0f);
            }
        });
    }

    /// <summary>
    /// Prefills the confirmation form with the ID typed on the login page.
    /// </summary>
    public void InitConfirmEMail()
    {
        com_7_InputConfirmEMail_Text.text = StringTable.Instance.GetString(409);
        m_7_ConfirmEMail_ID.text = m_4_InputLogin_ID.text;
    }

    /// <summary>
    /// Shows the success text and passes the ID and nickname still in the registration form to an
    /// InitApp_8_ResultRegistrationMember component on this same GameObject, if one is attached.
    /// </summary>
    public void InitRegistrationResult()
    {
        if (com_8_ResultRegistrationMember == null)
            return;

        com_8_ResultRegistrationMember_Text.text = StringTable.Instance.GetString(410);
        InitApp_8_ResultRegistrationMember registrationResult = this.gameObject.GetComponent<InitApp_8_ResultRegistrationMember>();
        if (registrationResult)
        {
            registrationResult.SetRegistrationResult(m_2_2_InputMemberInfoPage_ID.text, m_2_2_InputMemberInfoPage_Nickname.text);
        }
    }

    /// <summary>
    /// Empties the find-password fields each time that page opens.
    /// </summary>
    public void InitFindPassword()
    {
        m_9_InputLogin_ID.text = string.Empty;
        m_9_InputLogin_NickName.text = string.Empty;
    }

    /// <summary>
    /// Asks the server to resend the confirmation mail for the ID in the form, passing the device
    /// language name, such as "Korean". Only result 1 leaves the page, returning to the login form
    /// after 0.5 s. Codes 0, 23, 24 and 25 only change the message, and 0 and 24 share one.
    /// </summary>
    public void SendConfirmEMail()
    {
        Set_7_InputConfirmEMail_Text(StringTable.Instance.GetString(414));

        SystemLanguage systemLanguage = Application.systemLanguage;
        string strMsg = string.Empty;
        ClientPacketHelper.Instance.RequestRetweetConfirmEmail(m_7_ConfirmEMail_ID.text, systemLanguage.ToString(), nResultCode =>
        {
            switch (nResultCode)
            {
                case 0:
                {
                    Set_7_InputConfirmEMail_Text(StringTable.Instance.GetString(415));
                    break;
                }
                case 1:
                {
                    strMsg = string.Format("{0} {1}", StringTable.Instance.GetString(408), StringTable.Instance.GetString(410));
                    Set_7_InputConfirmEMail_Text(strMsg);
                    ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_INPUT_LOGIN_PAGE, 0.5f);
                    break;
                }
                case 23:
                {
                    Set_7_InputConfirmEMail_Text(StringTable.Instance.GetString(262));
                    break;
                }
                case 24:
                {
                    Set_7_InputConfirmEMail_Text(StringTable.Instance.GetString(415));
                    break;
                }
                case 25:
                {
                    Set_7_InputConfirmEMail_Text(StringTable.Instance.GetString(416));
                    break;
                }
            }
        });
    }

    /// <summary>
    /// Returns to the login form without delay.
    /// </summary>
    public void Click_CancelInputConfirm()
    {
        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_INPUT_LOGIN_PAGE, 0);
    }

    /// <summary>
    /// Clears both consent toggles and hides the wait box each time the agreement page opens, so
    /// consent has to be given again.
    /// </summary>
    public void InitAgreement()
    {
        m_2_1_AccessTerms_Check.isOn = false;
        m_2_1_PersonalInfoCollectionAgreement_Check.isOn = false;

        m_2_1_WaitMessageBox.SetActive(false);
    }

    /// <summary>
    /// Does nothing until both toggles are on. Then it shows the wait box, sets and saves the
    /// agreement flag for the remembered provider, and calls that provider's login again, which now
    /// gets past the agreement check. With no provider remembered, only the wait box appears.
    /// </summary>
    public void Click_AgreenmentCheck()
    {
        if (m_2_1_AccessTerms_Check.isOn && m_2_1_PersonalInfoCollectionAgreement_Check.isOn)
        {
            m_2_1_WaitMessageBox.SetActive(true);

            switch (m_nTempCurProcessLoginType)
            {
                case GameModeMana.LOGIN_TYPE.LT_GOOGLE:
                    {
                        m_nAgreeGoogleMember = 1;
                        SaveRegistrationAgreement();

                        Click_GoogleLogin();
                        break;
                    }
                case GameModeMana.LOGIN_TYPE.LT_FACEBOOK:
                    {
                        m_nAgreeFacebookMember = 1;
                        SaveRegistrationAgreement();

                        Click_FacebookLogin();
                        break;
                    }
                case GameModeMana.LOGIN_TYPE.LT_WECHAT:
                    {
                        m_nAgreeWeChatMember = 1;
                        SaveRegistrationAgreement();

                        Click_WeChatLogin();
                        break;
                    }
                case GameModeMana.LOGIN_TYPE.LT_QUAVEVEX:
                    {
                        m_nAgreeQuaveVexMember = 1;
                        SaveRegistrationAgreement();

                        Click_QuaveVexLogin();
                        break;
                    }
            }

        }
    }

    /// <summary>
    /// Resets the registration form: empties the ID, password and nickname fields, shows both check
    /// buttons again, clears both check flags, selects the female option and shows the form's
    /// starting message.
    /// </summary>
    public void InitRegistrationMember()
    {
        m_2_2_InputMemberInfoPage_ID.text = string.Empty;
        m_2_2_InputMemberInfoPage_ID_CheckBTN.SetActive(true);
        m_2_2_InputMemberInfoPage_ID_Check_OK = false;

        m_2_2_InputMemberInfoPage_PW.text = string.Empty;

        m_2_2_InputMemberInfoPage_Nickname.text = string.Empty;
        m_2_2_InputMemberInfoPage_Nickname_CheckBTN.SetActive(true);
        m_2_2_InputMemberInfoPage_Nickname_Check_OK = false;

        m_2_2_InputMemberInfoPage_Sex.isOn = true;

        Set_2_2_InputMemberInfoPage_Text(StringTable.Instance.GetString(257), new Color(1f, 1f, 1f, 1f));
    }

    /// <summary>
    /// Cancels the earlier ID check: the check button returns and the flag is cleared.
    /// </summary>
    public void InputChangeID()
    {
        m_2_2_InputMemberInfoPage_ID_CheckBTN.SetActive(true);
        m_2_2_InputMemberInfoPage_ID_Check_OK = false;
    }

    /// <summary>
    /// Validates the ID locally with the same e-mail rule as login, then asks the server whether it
    /// is free. A free ID hides the check button and sets the flag that Click_Resistration needs; a
    /// taken one keeps the button and clears the flag.
    /// </summary>
    public void CheckID()
    {
        if (string.IsNullOrEmpty(m_2_2_InputMemberInfoPage_ID.text))
        {
            Set_2_2_InputMemberInfoPage_Text(StringTable.Instance.GetString(262), new Color(1f, 0.3f, 0.3f, 1f));
            return;
        }

        if (IsValidEMailAddress(m_2_2_InputMemberInfoPage_ID.text) == false)
        {
            Set_2_2_InputMemberInfoPage_Text(StringTable.Instance.GetString(262), new Color(1f, 0.3f, 0.3f, 1f));
            return;
        }

        GameModeMana.Instance.DebugLog("[펀골프]CheckID1  " + m_2_2_InputMemberInfoPage_ID.text);

        //중복체크 서버에 요청
        ClientPacketHelper.Instance.RequestPlayerJoinIDCheckSum(m_2_2_InputMemberInfoPage_ID.text, result =>
        {
            GameModeMana.Instance.DebugLog("[펀골프]CheckID2  " + m_2_2_InputMemberInfoPage_ID.text);

            if (result)
            {
                m_2_2_InputMemberInfoPage_ID_CheckBTN.SetActive(false);
                m_2_2_InputMemberInfoPage_ID_Check_OK = true;

                Set_2_2_InputMemberInfoPage_Text(StringTable.Instance.GetString(258), new Color(1f, 1f, 1f, 1f));
            }
            else
            {
                m_2_2_InputMemberInfoPage_ID_CheckBTN.SetActive(true);
                m_2_2_InputMemberInfoPage_ID_Check_OK = false;
                Set_2_2_InputMemberInfoPage_Text(StringTable.Instance.GetString(259), new Color(1f, 0.3f, 0.3f, 1f));
            }

            string resultMessage = result ? "id 등록가능:" + m_2_2_InputMemberInfoPage_ID.text : "id중복 등록불가:" + m_2_2_InputMemberInfoPage_ID.text;

            GameModeMana.Instance.DebugLog("[펀골프]" + resultMessage);
        });
    }

    /// <summary>
    /// Cancels the earlier nickname check in the same way as InputChangeID does for the ID.
    /// </summary>
    public void InputNicknameID()
    {
        m_2_2_InputMemberInfoPage_Nickname_CheckBTN.SetActive(true);
        m_2_2_InputMemberInfoPage_Nickname_Check_OK = false;
    }

    /// <summary>
    /// Asks the server about the nickname without any local check; Click_Resistration applies the
    /// length rule later. The result sets or clears the nickname flag the same way CheckID does for
    /// the ID.
    /// </summary>
    public void CheckNickname()
    {
        GameModeMana.Instance.DebugLog("[펀골프]CheckNickname1  " + m_2_2_InputMemberInfoPage_ID.text);

        //중복체크 서버에 요청
        ClientPacketHelper.Instance.RequestPlayerJoinNickNameCheckSum(m_2_2_InputMemberInfoPage_Nickname.text, result =>
        {
            GameModeMana.Instance.DebugLog("[펀골프]CheckNickname2  " + m_2_2_InputMemberInfoPage_ID.text);

            if (result)
            {
                m_2_2_InputMemberInfoPage_Nickname_CheckBTN.SetActive(false);
                m_2_2_InputMemberInfoPage_Nickname_Check_OK = true;

                Set_2_2_InputMemberInfoPage_Text(StringTable.Instance.GetString(260), new Color(1f, 1f, 1f, 1f));
            }
            else
            {
                m_2_2_InputMemberInfoPage_Nickname_CheckBTN.SetActive(true);
                m_2_2_InputMemberInfoPage_Nickname_Check_OK = false;

                Set_2_2_InputMemberInfoPage_Text(StringTable.Instance.GetString(261), new Color(1f, 0.3f, 0.3f, 1f));
            }

            string resultMessage = result ? "nick 등록가능:" +   m_2_2_InputMemberInfoPage_Nickname.text : "nick중복 등록불가:" +   m_2_2_InputMemberInfoPage_Nickname.text;

            GameModeMana.Instance.DebugLog("[펀골프]" + resultMessage);
        });
    }

    /// <summary>
    /// Validates the form in a fixed order and stops at the first failure with its own message: ID
    /// present and well formed, ID checked, password present and at least six characters,
    /// confirmation present and equal, nickname present and at least six characters, nickname
    /// checked. Passing hides the register button until the join answer arrives, which blocks a
    /// second submission, and moves to processing after 0.5 s.
    /// </summary>
    public void Click_Resistration()
    {
        if (string.IsNullOrEmpty(m_2_2_InputMemberInfoPage_ID.text))
        {
            Set_2_2_InputMemberInfoPage_Text(StringTable.Instance.GetString(262), new Color(1f, 0.3f, 0.3f, 1f));
            return;
        }

        if (IsValidEMailAddress(m_2_2_InputMemberInfoPage_ID.text) == false)
        {
            Set_2_2_InputMemberInfoPage_Text(StringTable.Instance.GetString(262), new Color(1f, 0.3f, 0.3f, 1f));
            return;
        }

        if (m_2_2_InputMemberInfoPage_ID_Check_OK == false)
        {
            Set_2_2_InputMemberInfoPage_Text(StringTable.Instance.GetString(263), new Color(1f, 0.3f, 0.3f, 1f));
            return;
        }

        if (string.IsNullOrEmpty(m_2_2_InputMemberInfoPage_PW.text))
        {
            Set_2_2_InputMemberInfoPage_Text(StringTable.Instance.GetString(264), new Color(1f, 0.3f, 0.3f, 1f));
            return;
        }

        if (m_2_2_InputMemberInfoPage_PW.text.Length < 6)
        {
            Set_2_2_InputMemberInfoPage_Text(StringTable.Instance.GetString(265), new Color(1f, 0.3f, 0.3f, 1f));
            return;
        }

        if (string.IsNullOrEmpty(m_2_2_InputMemberInfoPage_Check_PW.text))
        {
            Set_2_2_InputMemberInfoPage_Text(StringTable.Instance.GetString(266), new Color(1f, 0.3f, 0.3f, 1f));
            return;
        }

        if (m_2_2_InputMemberInfoPage_PW.text != m_2_2_InputMemberInfoPage_Check_PW.text)
        {
            Set_2_2_InputMemberInfoPage_Text(StringTable.Instance.GetString(267), new Color(1f, 0.3f, 0.3f, 1f));
            return;
        }

        if (string.IsNullOrEmpty(m_2_2_InputMemberInfoPage_Nickname.text))
        {
            Set_2_2_InputMemberInfoPage_Text(StringTable.Instance.GetString(268), new Color(1f, 0.3f, 0.3f, 1f));
            return;
        }

        if (m_2_2_InputMemberInfoPage_Nickname.text.Length < 6)
        {
            Set_2_2_InputMemberInfoPage_Text(StringTable.Instance.GetString(269), new Color(1f, 0.3f, 0.3f, 1f));
            return;
        }

        if (m_2_2_InputMemberInfoPage_Nickname_Check_OK == false)
        {
            Set_2_2_InputMemberInfoPage_Text(StringTable.Instance.GetString(270), new Color(1f, 0.3f, 0.3f, 1f));
            return;
        }

        m_2_2_InputMemberInfoPage_Registration_BTN.SetActive(false);

        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_REGISTRATION_PROCESSING, 0.5f);
    }

    /// <summary>
    /// Sends the join request with the sex from the toggle and the device language name. Result 1
    /// saves the new ID and password with ManualLogin, sets the first-registration flag and opens
    /// the success page. Results 0, 2, 3 and 4 return to the form after 0.5 s, where
    /// InitRegistrationMember empties the fields. The register button is shown again for every
    /// result.
    /// </summary>
    public void ProcessingRegistration()
    {
        GolfParameter.SEX_TYPE _Sex = GolfParameter.SEX_TYPE.ST_FEMALE;

        if (m_2_2_InputMemberInfoPage_Sex.isOn)
        {
            _Sex = GolfParameter.SEX_TYPE.ST_FEMALE;
        }
        else
        {
            _Sex = GolfParameter.SEX_TYPE.ST_MALE;
        }

        SystemLanguage systemLanguage = Application.systemLanguage;

        ClientPacketHelper.Instance.RequestPlayerJoin(m_2_2_InputMemberInfoPage_ID.text, m_2_2_InputMemberInfoPage_PW.text, m_2_2_InputMemberInfoPage_Nickname.text, (int)_Sex, systemLanguage.ToString(), (result) =>
        {
            string strResultMsg = string.Empty;

            switch (result)
            {
                case 0:
                    {
                        Set_2_2_InputMemberInfoPage_Text(StringTable.Instance.GetString(271), new Color(1f, 0.3f, 0.3f, 1f));
                        Set_3_RegistrationProcessing_Text(StringTable.Instance.GetString(271), new Color(1f, 0.3f, 0.3f, 1f));

                        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_INPUT_MEMBER_INFO_PAGE, 0.5f);
                        break;
                    }
                case 1:
                    {
                        Set_2_2_InputMemberInfoPage_Text(StringTable.Instance.GetString(272), new Color(1f, 1f, 1f, 1f));
                        Set_3_RegistrationProcessing_Text(StringTable.Instance.GetString(272), new Color(1f, 1f, 1f, 1f));

                        // Saved with ManualLogin, so the next visit to the login form fills in the
                        // ID but not the password.
                        SaveLoginInfo(m_2_2_InputMemberInfoPage_ID.text, m_2_2_InputMemberInfoPage_PW.text);

                        SaveAutoLoginState("ManualLogin");

                        m_bFirstMemberRegistrationLogin = true;

                        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_REGISTRATION_SUCCESS, 0.5f);

                        break;
                    }
                case 2:
                    {
                        Set_2_2_InputMemberInfoPage_Text(StringTable.Instance.GetString(273), new Color(1f, 0.3f, 0.3f, 1f));
                        Set_3_RegistrationProcessing_Text(StringTable.Instance.GetString(273), new Color(1f, 0.3f, 0.3f, 1f));

                        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_INPUT_MEMBER_INFO_PAGE, 0.5f);
                        break;
                    }
                case 3:
                    {
                        Set_2_2_InputMemberInfoPage_Text(StringTable.Instance.GetString(274), new Color(1f, 0.3f, 0.3f, 1f));
                        Set_3_RegistrationProcessing_Text(StringTable.Instance.GetString(274), new Color(1f, 0.3f, 0.3f, 1f));

                        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_INPUT_MEMBER_INFO_PAGE, 0.5f);
                        break;
                    }
                case 4:
                    {
                        Set_2_2_InputMemberInfoPage_Text(StringTable.Instance.GetString(275), new Color(1f, 0.3f, 0.3f, 1f));
                        Set_3_RegistrationProcessing_Text(StringTable.Instance.GetString(275), new Color(1f, 0.3f, 0.3f, 1f));

                        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_INPUT_MEMBER_INFO_PAGE, 0.5f);
                        break;
                    }
            }

            GameModeMana.Instance.DebugLog("[펀골프]" + strResultMsg);

            m_2_2_InputMemberInfoPage_Registration_BTN.SetActive(true);
        });
    }

    /// <summary>
    /// Drops the remembered provider so that a later agreement confirmation does not resume it, and
    /// returns to the selection page after 0.5 s.
    /// </summary>
    public void Click_ResistrationCancel()
    {
        m_nTempCurProcessLoginType = GameModeMana.LOGIN_TYPE.LT_NONE;
        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_SELECT_LOGIN_TYPE, 0.5f);
    }

    public void InitDisconnectNetwork()
    {

    }

    /// <summary>
    /// Manual retry from the disconnect page: starts a fresh retry count and runs a full
    /// ConnectServer after 0.5 s.
    /// </summary>
    public void Click_ReconnectServer()
    {
        m_nReconnectServerCount = 0;
        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_CONNECT_SERVER, 0.5f);
    }

    public void Click_ShowFindPassword()
    {
        ChangeInitAppState(INIT_APP_STATE.IAS_FIND_PASSWORD, 0.5f);
    }

    public void Click_CancelFindPassword()
    {
        ChangeInitAppState(INIT_APP_STATE.IAS_INPUT_LOGIN_PAGE, 0.5f);
    }

    /// <summary>
    /// Sends the ID and nickname with the device language name. Result 1 shows a message box whose
    /// handler returns to the login form. Codes 0 and 28 share one red message, 29 and 9 each have
    /// their own, and other codes change nothing.
    /// </summary>
    public void Click_FindPassword()
    {
        SystemLanguage systemLanguage = Application.systemLanguage;

        ClientPacketHelper.Instance.RequestUserPasswordFindInfo(m_9_InputLogin_ID.text, m_9_InputLogin_NickName.text, systemLanguage.ToString(), result => 
        {
            string strMsg = string.Empty;

            switch (result)
            {
                case 1:
                    {
                        strMsg = string.Format("{0} {1}", StringTable.Instance.GetString(509), StringTable.Instance.GetString(510));

                        GameObject c = GameObject.Instantiate(GameModeMana.Instance.GetMessageBoxUI_GameObject());
                        MessageBox messageBox = c.GetComponent<MessageBox>();
                        if (messageBox)
                        {
                            messageBox.transform.SetParent(this.gameObject.transform);
                            messageBox.transform.localPosition = Vector3.zero;
                            messageBox.transform.localScale = Vector3.one;

                            messageBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_INFORMATION, MessageBox.BUTTON_TYPE.BT_OK, StringTable.Instance.GetString(505), strMsg, StringTable.Instance.GetString(168), string.Empty, string.Empty, FindPasswordOK);
                        }

                        break;
                    }
                case 0:
                    {
                        strMsg = string.Format("{0} {1}", StringTable.Instance.GetString(511), StringTable.Instance.GetString(512));
                        Set_9_FindPassword_Text(strMsg, new Color(1f, 0.3f, 0.3f, 1f));

                        break;
                    }
                case 28:
                    {
                        strMsg = string.Format("{0} {1}", StringTable.Instance.GetString(511), StringTable.Instance.GetString(512));
                        Set_9_FindPassword_Text(strMsg, new Color(1f, 0.3f, 0.3f, 1f));

                        break;
                    }
                case 29:
                    {
                        strMsg = string.Format("{0}", StringTable.Instance.GetString(574));
                        Set_9_FindPassword_Text(strMsg, new Color(1f, 0.3f, 0.3f, 1f));

                        break;
                    }
                case 9:
                    {
                        strMsg = string.Format("{0}", StringTable.Instance.GetString(575));
                        Set_9_FindPassword_Text(strMsg, new Color(1f, 0.3f, 0.3f, 1f));

                        break;
                    }
            }
        });
    }

    /// <summary>
    /// Handler passed to the find-password message box; returns to the login form after 0.5 s.
    /// </summary>
    public void FindPasswordOK()
    {
        ChangeInitAppState(InitApp.INIT_APP_STATE.IAS_INPUT_LOGIN_PAGE, 0.5f);
    }

    /// <summary>
    /// Asks for confirmation through the shared message box prefab, placed under this object the
    /// same way as the update prompt. ExitProgram is the only handler passed.
    /// </summary>
    public void Click_ExitApp()
    {
        GameObject c = GameObject.Instantiate(GameModeMana.Instance.GetMessageBoxUI_GameObject());
        MessageBox messageBox = c.GetComponent<MessageBox>();
        if (messageBox)
        {
            messageBox.transform.SetParent(this.gameObject.transform);
            messageBox.transform.localPosition = Vector3.zero;
            messageBox.transform.localScale = Vector3.one;

            messageBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_QUESTION, MessageBox.BUTTON_TYPE.BT_YESNO, StringTable.Instance.GetString(207), StringTable.Instance.GetString(208), StringTable.Instance.GetString(209), StringTable.Instance.GetString(210), string.Empty, ExitProgram);
        }
    }

    void ExitProgram()
    {
        Application.Quit();
    }
}
