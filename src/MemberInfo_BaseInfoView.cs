/*
 * Shows the signed-in member's login type, ID, nickname and account code, and handles the
 * auto-login toggle, password change, account-code copy and logout. The class has no Awake or
 * Start, so SetMemberBaseInfo must be called to fill the view. Logout runs through a yes/no box
 * whose callback, ProcessLogout, asks the server to log the player out. Whether or not the server
 * succeeds, ProcessLogout then tears down the local session and loads the intro scene. The
 * auto-login choice is stored through SecurityPlayerPrefs under the key AutoLogin.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//MemberInfoPanel_BaseInfoView
public class MemberInfo_BaseInfoView : MonoBehaviour
{
    //로그인타입
    public InputField m_strLoginType;
    //ID
    public InputField m_strMemberID;
    //닉네임
    public InputField m_strMemberNickname;
    //회원 전용 번호
    public InputField m_strMemberAccountCode;

    public GameObject m_comLoginType_IconGoogle;
    public GameObject m_comLoginType_IconFacebook;
    public GameObject m_comLoginType_IconWeChat;
    public GameObject m_comLoginType_IconQuaveVex;

    public Toggle m_comAutoLoginCheck;
    public GameObject comChangePassword_Button;
    public GameObject comChangePassword;

    /// <summary>
    /// Hides every icon, the auto-login toggle and the password button first, then shows only those
    /// for the current login type; auto-login and password change appear only for LT_QUAVEVEX.
    /// </summary>
    public void SetMemberBaseInfo()
    {
        // Everything starts hidden so an icon or control from an earlier call never stays visible.
        // The switch then turns on only the parts for the current type, and the default case shows
        // no icon and an empty type label.
        m_comLoginType_IconGoogle.SetActive(false);
        m_comLoginType_IconFacebook.SetActive(false);
        m_comLoginType_IconWeChat.SetActive(false);
        m_comLoginType_IconQuaveVex.SetActive(false);
        m_comAutoLoginCheck.gameObject.SetActive(false);
        comChangePassword_Button.SetActive(false);
        switch (GameModeMana.Instance.GetLoginType())
        {
            case GameModeMana.LOGIN_TYPE.LT_GOOGLE:
                m_strLoginType.text = StringTable.Instance.GetString(484);
                m_comLoginType_IconGoogle.SetActive(true);
                break;
            case GameModeMana.LOGIN_TYPE.LT_FACEBOOK:
                m_strLoginType.text = StringTable.Instance.GetString(485);
                m_comLoginType_IconFacebook.SetActive(true);
                break;
            case GameModeMana.LOGIN_TYPE.LT_WECHAT:
                m_strLoginType.text = StringTable.Instance.GetString(844);
                m_comLoginType_IconWeChat.SetActive(true);
                break;
            case GameModeMana.LOGIN_TYPE.LT_QUAVEVEX:
                m_strLoginType.text = StringTable.Instance.GetString(486);
                m_comLoginType_IconQuaveVex.SetActive(true);
                m_comAutoLoginCheck.gameObject.SetActive(true);
                comChangePassword_Button.SetActive(true);
                break;
            default:
                m_strLoginType.text = string.Empty;
                break;
        }
        m_strMemberID.text = ItemManager.Instance.GetMemberID();
        m_strMemberNickname.text = ItemManager.Instance.GetMemberNickname();
        m_strMemberAccountCode.text = ItemManager.Instance.GetMemberAccountCode();

		string keyName = "AutoLogin";
		// A missing key returns the empty default, which does not equal "AutoLogin", so the toggle
		// starts off until Click_AutoLogin has stored a value.
		string value = ObnoTro.SecurityPlayerPrefs.GetString (keyName, string.Empty);
		//자동로그인 체크박스 체크여부
		if (value == "AutoLogin")
			m_comAutoLoginCheck.isOn = true;
		else
			m_comAutoLoginCheck.isOn = false;
    }

    void ProcessLogout()
    {
		string strMemberId = ItemManager.Instance.GetMemberID();
		GameModeMana.Instance.DebugLog("[펀골프]로그아웃 처리 시작  " + strMemberId);
		// The callback receives the server's result. A false result first shows an error box
		// parented to this panel, then falls through to the same local logout as a true one.
		ObnoTro.ClientPacketHelper.Instance.RequestPlayerLogOut( strMemberId, ( bool result ) => 
		{	
			if( false == result )
			{ 
				GameModeMana.Instance.DebugLog("[펀골프]로그아웃 실패");

				GameObject comInstantiateItem = UnityEngine.Object.Instantiate(GameModeMana.Instance.GetMessageBoxUI_GameObject());
				MessageBox comMessageBoxUI = comInstantiateItem.GetComponent<MessageBox>();
				if ( comMessageBoxUI )
				{
					//생성되는 Object의 부모 셋팅
					comMessageBoxUI.transform.SetParent(gameObject.transform);

					//좌표 초기화
					comMessageBoxUI.transform.localPosition = Vector3.zero;
					comMessageBoxUI.transform.localScale = Vector3.one;
					comMessageBoxUI.ShowMessageBox(MessageBox.ICON_TYPE.IT_LOGIN, MessageBox.BUTTON_TYPE.BT_OK,
														StringTable.Instance.GetString( 286 ), string.Format("{0}\r\n{1}", StringTable.Instance.GetString( 468 ), StringTable.Instance.GetString( 469 )), 
														StringTable.Instance.GetString( 168 ), string.Empty, string.Empty, null, null, null, TextAnchor.MiddleLeft);
				}
			}

			// 클라이언트 로그아웃 처리
			switch (GameModeMana.Instance.GetLoginType())
			{
				case GameModeMana.LOGIN_TYPE.LT_GOOGLE:     //GooglePlayGame 로그아웃
					Interface_GPGS.Instance.LogoutGPGS();
					break;

				case GameModeMana.LOGIN_TYPE.LT_FACEBOOK:
					break;

				// WeChat gets a plugin logout here; LT_FACEBOOK, LT_QUAVEVEX and any other type
				// reach no sign-out call.
				case GameModeMana.LOGIN_TYPE.LT_WECHAT:
					FenneRio.WeChatAndroidPlugin.Instance.Logout();
					break;
			}
			GameModeMana.Instance.DebugLog("[펀골프]로그아웃 성공");

			if (ObnoTro.PurchaseManager.Instance.IsInitialized())
			{
				ObnoTro.PurchaseManager.Instance.Release();
			}
			// Shutdown comes after the purchase release and before the login type is reset, the
			// same order as in MemberInfo_AppSetting.ProcessLogout.
			ObnoTro.MobileClient.Instance.Shutdown(string.Empty);
			GameModeMana.Instance.SetLoginType(GameModeMana.LOGIN_TYPE.LT_NONE);
			GameModeMana.Instance.SaveLoginType();
			SceneManager.LoadScene("intro");
		});
    }

    //AutoLogin
    //자동 로그인 설정
    public void Click_AutoLogin()
    {
        string keyName = "AutoLogin";
        string value;
        // The stored value follows the toggle's current state, so this must run after the toggle
        // changes. "ManualLogin" is stored for off, and SetMemberBaseInfo treats it the same as a
        // missing key.
        if (m_comAutoLoginCheck.isOn)
        {
            value = "AutoLogin";
        }
        else
        {
			value = "ManualLogin";
        }
		ObnoTro.SecurityPlayerPrefs.SetString(keyName, value);

    }

    //Logout
    //로그아웃, 메시지 박스 여부다시 체크를 하는것으로...
    public void Click_Logout()
    {
        //생성
        GameObject comInstantiateItem = UnityEngine.Object.Instantiate(GameModeMana.Instance.GetMessageBoxUI_GameObject());
        MessageBox comMessageBoxUI = comInstantiateItem.GetComponent<MessageBox>();
        if(comMessageBoxUI)
        {
            //생성되는 Object의 부모 셋팅
            GameObject comCanvas = GameObject.Find("Canvas");
            comMessageBoxUI.transform.SetParent(comCanvas.transform);

            //좌표 초기화
            comMessageBoxUI.transform.localPosition = Vector3.zero;
            comMessageBoxUI.transform.localScale = Vector3.one;
            // ProcessLogout is passed as a callback, so the server logout starts only when the box
            // invokes it.
            comMessageBoxUI.ShowMessageBox(MessageBox.ICON_TYPE.IT_LOGIN, MessageBox.BUTTON_TYPE.BT_YESNO,
                                            StringTable.Instance.GetString(286), StringTable.Instance.GetString(287),
                                            StringTable.Instance.GetString(209), StringTable.Instance.GetString(210),
                                            string.Empty, ProcessLogout, null, null, TextAnchor.MiddleLeft);
        }
    }

    public void Click_ChangePassword()
    {
        // This only activates the object; nothing in this class hides it again.
        comChangePassword.SetActive(true);
    }

    public void Click_AccountCodeCopy()
    {
        // Copies whatever the account-code field currently holds: the value from the last
        // SetMemberBaseInfo call, or any edit made to the field since.
        GUIUtility.systemCopyBuffer = m_strMemberAccountCode.text;
    }


}
