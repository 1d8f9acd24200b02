/*
 * Drives the app settings panel. On Awake it fills the button labels from StringTable and shows
 * Application.version. Its public Click_ handlers open popups or external links, or start the
 * account-leave flow. Popups and message boxes are instantiated from prefabs held by GameModeMana
 * and moved under the scene object named Canvas. Account leave runs in three steps: a yes/no box
 * calls back Process_AccountSecession, that sends the leave request, and the reply shows a result
 * box whose OK button runs ProcessLogout only on success. ProcessLogout ends the session and loads
 * the intro scene.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//게임 설정
public class MemberInfo_AppSetting : MonoBehaviour
{
    public Text textAppVersionStatic;
    public InputField inputAppVersion;

    public Text textSettingSoundBtn;
    public Text textSettingGraphicBtn;
    public Text textAccessTermsBtn;
    public Text textSecessionBtn;
    public Text textRecommendBtn;
    public Text textServiceCenterBtn;
    public Text textInquireBtn;

    /// <summary>
    /// Awake runs before any Click_ handler can fire, so the labels and version are in place when
    /// the panel is first drawn.
    /// </summary>
    void Awake ()
    {
        SetText();
        SetAppVersion();
    }

    //하드 코딩된 UI Text 문구들
    private void SetText()
    {
        textAppVersionStatic.text = StringTable.Instance.GetString(550);                //앱 버전
        textSettingSoundBtn.text = StringTable.Instance.GetString(558);                 //사운드 설정
        textSettingGraphicBtn.text = StringTable.Instance.GetString(551);               //그래픽 설정
        textAccessTermsBtn.text = StringTable.Instance.GetString(561);                  //약관 및 정책
        textSecessionBtn.text = StringTable.Instance.GetString(564);                    //회원 탈퇴
        textRecommendBtn.text = StringTable.Instance.GetString(565);                    //친구에게 추천
        textServiceCenterBtn.text = StringTable.Instance.GetString(613);                //고객센터    
        textInquireBtn.text = StringTable.Instance.GetString(628);                      //문의하기
    }

    //앱 버전 표시
    private void SetAppVersion()
    {
        // Application.version is the version string from the player build settings; it is shown in
        // an InputField rather than a Text.
        inputAppVersion.text = Application.version;
    }

    //Click Setting Sound
    public void Click_SettingSound()
    {
        // Instantiate without a parent places the clone at the scene root, and the steps below
        // move it under Canvas. If the prefab has no SettingSound component, the clone stays at
        // the root where it was created.
        GameObject comInstantiateItem = Instantiate(GameModeMana.Instance.GetPopupSettingSound_GameObject());
        SettingSound comSettingSoundUI = comInstantiateItem.GetComponent<SettingSound>();
        if( comSettingSoundUI )
        {
            //생성되는 Object의 부모 셋팅
            GameObject comCanvas = GameObject.Find("Canvas");               //캔바스라는 오브젝트를 찾는다
            // GameObject.Find returns null when no active object is named Canvas, so this line
            // needs one in the scene. SetParent keeps the world position by default, which is why
            // local position and scale are reset next.
            comSettingSoundUI.transform.SetParent(comCanvas.transform);     //캔바스의 transform 값을 부모로 셋팅.

            //좌표 초기화
            comSettingSoundUI.transform.localPosition = Vector3.zero;
            comSettingSoundUI.transform.localScale = Vector3.one;
        }
    }

    //Click Setting Graphic
    public void Click_SettingGraphic()
    {
        // Same instantiate, reparent and reset sequence as Click_SettingSound, using the graphic
        // settings prefab.
        GameObject comInstantiateItem = Instantiate(GameModeMana.Instance.GetPopupSettingGraphic_GameObject());
        SettingGraphic comSettingGraphicUI = comInstantiateItem.GetComponent<SettingGraphic>();
        if( comSettingGraphicUI )
        {
            //생성되는 Object의 부모 셋팅
            GameObject comCanvas = GameObject.Find("Canvas");
            comSettingGraphicUI.transform.SetParent(comCanvas.transform);

            //좌표 초기화
            comSettingGraphicUI.transform.localPosition = Vector3.zero;
            comSettingGraphicUI.transform.localScale = Vector3.one;
        }
    }

    public void Click_AccessTerms()
    {
        // Same sequence again, using the AccessTerms popup prefab.
        GameObject comInstantiateItem = Instantiate(GameModeMana.Instance.GetPopupAccessTerms_GameObject());
        AccessTerms comAccessTermsUI = comInstantiateItem.GetComponent<AccessTerms>();
        if (comAccessTermsUI)
        {
            //생성되는 Object의 부모 셋팅
            GameObject comCanvas = GameObject.Find("Canvas");
            comAccessTermsUI.transform.SetParent(comCanvas.transform);

            //좌표 초기화
            comAccessTermsUI.transform.localPosition = Vector3.zero;
            comAccessTermsUI.transform.localScale = Vector3.one;
        }
    }

    public void Click_Secession()
    {
        GameObject comMessageBox = Instantiate(GameModeMana.Instance.GetMessageBoxUI_GameObject());
        MessageBox comMessageBoxUI = comMessageBox.GetComponent<MessageBox>();
        if( comMessageBoxUI )
        {
            string strMessage = string.Empty;

            GameObject comCanvas = GameObject.Find("Canvas");
            comMessageBoxUI.transform.SetParent(comCanvas.transform);
            comMessageBoxUI.transform.localPosition = Vector3.zero;
            comMessageBoxUI.transform.localScale = Vector3.one;


            // Three string table entries form one message at rich-text size 16. The first entry
            // comes first, then a blank line, then the other two on separate lines.
            strMessage = string.Format("<size=16>{0}\r\n\r\n{1}\r\n{2}</size>",
                StringTable.Instance.GetString(579),
                StringTable.Instance.GetString(576),
                StringTable.Instance.GetString(577));
           // Process_AccountSecession is handed to the box as a callback, so no leave request is
           // sent until the box invokes it. The title reuses entry 564, the same text shown on the
           // leave button.
           comMessageBoxUI.ShowMessageBox(MessageBox.ICON_TYPE.IT_LOGIN, MessageBox.BUTTON_TYPE.BT_YESNO,
                                            StringTable.Instance.GetString(564), strMessage, 
                                            StringTable.Instance.GetString(209), StringTable.Instance.GetString(210),
                                            string.Empty, Process_AccountSecession, null, null, TextAnchor.MiddleLeft);
        }
    }

    private void Process_AccountSecession()
    {
        // The lambda runs when the server replies, receiving an ack code and a user GUID; the ack
        // code is cast to eCommonResult to choose the reply text.
        ObnoTro.ClientPacketHelper.Instance.RequestMemberLeaveInfo(ItemManager.Instance.GetMemberGUID(), (int nAckCode, ulong nUserGuid) =>
         {
             string strMessage = string.Empty;
             // This stays null except on SUCCEED, so after a failure the OK button only closes the
             // box and the session is kept.
             MessageBox.OnCallBackFunc callbackFuncOk = null;

             // An ack code other than the three listed leaves strMessage empty, so the box still
             // opens but with no body text.
             switch ((CommonDefine.eCommonResult)nAckCode)
             {
                 case CommonDefine.eCommonResult.SUCCEED:
                     strMessage = string.Format("<size=16>{0}\r\n\r\n{1}\r\n{2}</size>",
                         StringTable.Instance.GetString(580),
                         StringTable.Instance.GetString(581),
                         StringTable.Instance.GetString(582));
                     // On success the OK button runs ProcessLogout, which ends the session and
                     // returns to the intro scene.
                     callbackFuncOk = this.ProcessLogout;
                     break;
                 case CommonDefine.eCommonResult.FAIL:
                 case CommonDefine.eCommonResult.ALREADY_GUEST:
                     strMessage = string.Format("<size=16>{0}\r\n{1}</size>",
                         StringTable.Instance.GetString(584),
                         StringTable.Instance.GetString(585)
                         );
                     break;
             }

             GameObject comMessageBox = UnityEngine.Object.Instantiate(GameModeMana.Instance.GetMessageBoxUI_GameObject());
             MessageBox comMessageBoxUI = comMessageBox.GetComponent<MessageBox>();
             if (comMessageBoxUI)
             {
                 // Unlike the other boxes in this file, the result box is parented to this panel's
                 // GameObject rather than to Canvas.
                 comMessageBoxUI.transform.SetParent(gameObject.transform);
                 comMessageBoxUI.transform.localPosition = Vector3.zero;
                 comMessageBoxUI.transform.localScale = Vector3.one;
                 comMessageBoxUI.ShowMessageBox(MessageBox.ICON_TYPE.IT_LOGIN, MessageBox.BUTTON_TYPE.BT_OK,
                                                StringTable.Instance.GetString(564), strMessage,
                                                StringTable.Instance.GetString(168), string.Empty,
                                                string.Empty, callbackFuncOk, null, null, TextAnchor.MiddleLeft);
             }
         });
    }

    /// <summary>
    /// Ends the local session after a successful leave. For LT_GOOGLE it signs out of Google Play
    /// Games, and other login types skip any sign-out call. It then releases purchasing if it was
    /// initialised, shuts down the mobile client, stores LT_NONE as the login type and loads the
    /// intro scene.
    /// </summary>
    void ProcessLogout()
    {
        switch (GameModeMana.Instance.GetLoginType())
        {
            case GameModeMana.LOGIN_TYPE.LT_GOOGLE:     //GooglePlayGame 로그아웃
                Interface_GPGS.Instance.LogoutGPGS();
                break;

            case GameModeMana.LOGIN_TYPE.LT_FACEBOOK:
                break;
        }
        GameModeMana.Instance.DebugLog("[펀골프]로그아웃 성공");

        // Release is guarded by IsInitialized, so it runs only when purchasing was set up.
        if (ObnoTro.PurchaseManager.Instance.IsInitialized())
        {
            ObnoTro.PurchaseManager.Instance.Release();
        }
        ObnoTro.MobileClient.Instance.Shutdown(string.Empty);
        // The login type is reset and saved before the scene change, so the stored value is
        // written while this scene is still loaded.
        GameModeMana.Instance.SetLoginType(GameModeMana.LOGIN_TYPE.LT_NONE);
        GameModeMana.Instance.SaveLoginType();
        // LoadScene is the last step; it loads intro in single mode, which unloads the current
        // scene together with this panel.
        SceneManager.LoadScene("intro");
    }

    //친구에게 추천
    public void Click_Recommend()
    {
        // Entry 567 serves both as the shared URL and as the start of the message. With 567 = U
        // and 568 = T, the message becomes "U - T".
        string strUrl = StringTable.Instance.GetString(567);
        string strMsg = string.Format("{0} - {1}", StringTable.Instance.GetString(567), StringTable.Instance.GetString(568));
        string strTitle = StringTable.Instance.GetString(565);

        FenneRio.DefaultAndroidPlugin.Instance.SendMessageOtherApp(strUrl, strMsg, strTitle, true, null);
    }

    //고객센터
    public void Click_ServiceCenter()
    {
        string strServiceCenterURL = string.Empty;
        // Chinese, ChineseSimplified and ChineseTraditional share entry 682. Any language not
        // listed falls back to entry 680, the same one used for Korean.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:                 //한국어
                strServiceCenterURL = StringTable.Instance.GetString(680);
                break;
            case SystemLanguage.English:                //영어
                strServiceCenterURL = StringTable.Instance.GetString(681);
                break;
            case SystemLanguage.Chinese:                //중국어
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional:
                strServiceCenterURL = StringTable.Instance.GetString(682);
                break;
            case SystemLanguage.Japanese:               //일본어
                strServiceCenterURL = StringTable.Instance.GetString(683);
                break;
            default:
                strServiceCenterURL = StringTable.Instance.GetString(680); //기본 한국어
                break;
        }
        // OpenURL hands the address to the platform, which normally opens it outside the app.
        Application.OpenURL(strServiceCenterURL);
    }

    //문의하기
    public void Click_Inquire()
    {
        string strInquireURLLang = string.Empty;
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:                 //한국어
                strInquireURLLang = StringTable.Instance.GetString(637);
                break;
            case SystemLanguage.English:                //영어
                strInquireURLLang = StringTable.Instance.GetString(638);
                break;
            case SystemLanguage.Chinese:                //중국어
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional:
                strInquireURLLang = StringTable.Instance.GetString(639);
                break;
            case SystemLanguage.Japanese:               //일본어
                strInquireURLLang = StringTable.Instance.GetString(640);
                break;
            default:
                strInquireURLLang = StringTable.Instance.GetString(637); //기본 한국어
                break;
        }


        // The member token is appended directly with no separator. With an entry ending in token=
        // and a token abc, the opened address ends in token=abc.
        string strServerURL = strInquireURLLang + ItemManager.Instance.GetMemberToken();             //문의하기 URL
        Application.OpenURL(strServerURL);
    }
}
