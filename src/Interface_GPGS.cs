using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

public class Interface_GPGS : com.kleberswf.lib.core.SingletonMonoBehaviour<Interface_GPGS> {

	//구글 로그인이 성공하면 Callback 되는 함수
	public delegate void OnCallBackFunc( bool result, _GOOGLE_USER_INFO GoogleUserInfo );

	public GameObject m_comMsgBox;
	public bool m_bShowMessageBox;

	private bool m_bLogin;
	private bool m_SuccessReceiveEMailAddress;
	private float m_LoginTime;
	private float m_ReceiveEMailTime;

	public _GOOGLE_USER_INFO m_GoogleUserInfo;

	private OnCallBackFunc	m_callbackLoginReturn;

	public class _GOOGLE_USER_INFO	//Google User Info
	{
		public string strUserID;
		public string strUserEMail;
		public string strUserName;
	};

	public void Init()
	{
		m_bLogin = false;
		m_SuccessReceiveEMailAddress = false;

		//-- BIGIN: Info
		if( m_GoogleUserInfo == null )
			m_GoogleUserInfo = new _GOOGLE_USER_INFO();
		//-- END

		//-- BIGIN: Init GPGS+ 초기화
		InitilizeGPGS();
	}

	private void InitilizeGPGS()
	{
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().RequireGooglePlus().Build();

		//-- Configure GPGS+(구글플레이 서비스+)를 사용하겠다고 설정
		PlayGamesPlatform.InitializeInstance(config);

		//-- Debug 출력을 On/Off 할 수 있다.  
		PlayGamesPlatform.DebugLogEnabled = true;		

		//-- GPGS+의 Social APi로 활성화
		PlayGamesPlatform.Activate();
	}

	/// <summary>
	/// The return value is the bRet captured so far. Unless Authenticate completes synchronously,
	/// this is false even on later success. Use the callback for the outcome.
	/// </summary>
	public bool LoginGPGS( OnCallBackFunc callbackLoginReturn)
	{
		m_callbackLoginReturn = callbackLoginReturn;
		m_LoginTime = Time.time;
		
		//Already SignIN..
		if( m_bLogin )
		{
			m_callbackLoginReturn(true, m_GoogleUserInfo);
			// When already signed in, the callback fires at once with the cached info, yet the
			// method returns false.
			return false;
		}

		bool bRet = false;

		//-- Signin 하지 않았을 때
		if( !Social.localUser.authenticated )
		{
			//-- 구글 GPGS를 통하여 Authenicate(유저 정보확인), SignIn(구글 로그인)
			//-- GPGS는 '구글+'를 통한 로그인만 사용함. 
			//-- GPGS의 Social api(스코어, 업적 등)만 쓰면 구글+ 로그인이 되고, 멀티플레이 처리(Realtime, Turn)를 쓰면 팝업이 뜨도록 되어있음.
			Social.localUser.Authenticate( (bool success) => 
			{
				if( success )
				{
					m_bLogin = true;

					// Up to this point m_LoginTime held the start time. From here it holds the
					// elapsed sign-in time.
					m_LoginTime = Time.time - m_LoginTime;
					m_ReceiveEMailTime = Time.time;
					
					// The coroutine fills the user info before its first yield, so the info is
					// filled before the callback below runs.
					StartCoroutine( WaitReceiveEmail() );
				
					m_callbackLoginReturn( true, m_GoogleUserInfo );

					bRet = true;
				}
				else
				{
					m_bLogin = false;

					GameModeMana.Instance.DebugLog( "GPGS 로그인에 실패" );
					ShowMessageBox( StringTable.Instance.GetString(477) /*"Notice"*/, StringTable.Instance.GetString(481) /*"You Need Google Account to login"*/ );

					m_callbackLoginReturn( false, null );
					bRet = false;
				}
			});
		}
		else
		{
			m_bLogin = true;
			m_LoginTime = Time.time - m_LoginTime;
			m_ReceiveEMailTime = Time.time;
			StartCoroutine( WaitReceiveEmail() );
			m_callbackLoginReturn( true, m_GoogleUserInfo );
			bRet = true;
		}

		return bRet;
	}
	
	private IEnumerator WaitReceiveEmail()
	{
		m_ReceiveEMailTime = Time.time - m_ReceiveEMailTime;
		
		//-- Get SnsID, Name, EMail Address
		m_SuccessReceiveEMailAddress 		= true;
		m_GoogleUserInfo.strUserID 			= Social.localUser.id;
		m_GoogleUserInfo.strUserName 		= Social.localUser.userName;
		// The e-mail field is always left empty.
		m_GoogleUserInfo.strUserEMail		= string.Empty;
		
		yield return null;
	}

	public void LogoutGPGS()
	{
		if( !m_bLogin )
			return;

		if( Social.localUser.authenticated )
		{
			( ( PlayGamesPlatform )( Social.Active ) ).SignOut();
			m_bLogin = false;
		}
	}
	
	private void ShowMessageBox( string strCaption, string strMsg )
	{
		// Any previous box is destroyed first, so only one box exists at a time.
		callback_DestroyMessageBox();
	
		//-- Instantiate
		m_comMsgBox = Instantiate( GameModeMana.Instance.GetMessageBoxUI_GameObject() );
		
		//-- Setting OffSet.
		MessageBox comMsgBox = m_comMsgBox.GetComponent< MessageBox >();
		if( comMsgBox )
		{
			//-- Regist UI on Canvas
			GameObject comCanvasObject = GameObject.Find( "Canvas" );
			// This needs a scene object named "Canvas". If none exists, it throws.
			comMsgBox.transform.SetParent( comCanvasObject.transform );
			comMsgBox.transform.localPosition = Vector3.zero;
			comMsgBox.transform.localScale = Vector3.one;
			
			comMsgBox.ShowMessageBox( MessageBox.ICON_TYPE.IT_INFORMATION, 
									MessageBox.BUTTON_TYPE.BT_OK,
			                         strCaption,
			                         strMsg, 
									StringTable.Instance.GetString(168), string.Empty, string.Empty,
									new MessageBox.OnCallBackFunc( callback_DestroyMessageBox ) );
			
			m_bShowMessageBox = true;
		}	
	}
	
	private void callback_DestroyMessageBox()
	{
		if( m_bShowMessageBox )
		{
			Destroy( m_comMsgBox );
			m_bShowMessageBox = false;
		}
	}
}
