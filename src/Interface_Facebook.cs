using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

public class Interface_Facebook : com.kleberswf.lib.core.SingletonMonoBehaviour<Interface_Facebook> {

	// Called back when the Facebook login has ended, with the user's info on success.
	public delegate void OnCallBackFunc( bool result, _FACEBOOK_USER_INFO FacebookUserInfo );

	public GameObject m_comMsgBox;
	public bool m_bShowMessageBox;

	private bool m_bLogin;

	public _FACEBOOK_USER_INFO m_FacebookUserInfo;

	private OnCallBackFunc	m_callbackLoginReturn;

	public class _FACEBOOK_USER_INFO	//Facebook User Info
	{
		public string strUserID;
		public string strUserName;
	};

	/// <summary>
	/// Starts the Facebook login; the outcome comes through the callback. Returns true while the
	/// login is under way (the SDK answers on a later frame), false when the callback has already
	/// run with the cached info of an earlier login.
	/// </summary>
	public bool Init( OnCallBackFunc callbackLoginReturn )
	{
		m_callbackLoginReturn = callbackLoginReturn;

		//-- Info
		if( m_FacebookUserInfo == null )
			m_FacebookUserInfo = new _FACEBOOK_USER_INFO();

		//Already SignIN..
		if( m_bLogin )
		{
			m_callbackLoginReturn( true, m_FacebookUserInfo );
			return false;
		}

		//-- Init the Facebook SDK first; the login follows once it is ready.
		if( !FB.IsInitialized )
		{
			FB.Init( OnInitComplete );
		}
		else
		{
			FB.ActivateApp();
			LoginFacebook();
		}

		return true;
	}

	private void OnInitComplete()
	{
		if( FB.IsInitialized )
		{
			FB.ActivateApp();
			LoginFacebook();
		}
		else
		{
			LoginFailed();
		}
	}

	private void LoginFacebook()
	{
		FB.LogInWithReadPermissions( new List<string>() { "public_profile" }, AuthCallback );
	}

	private void AuthCallback( ILoginResult result )
	{
		if( FB.IsLoggedIn )
		{
			m_FacebookUserInfo.strUserID = AccessToken.CurrentAccessToken.UserId;

			//-- The user's name comes from the Graph API.
			FB.API( "/me?fields=id,name", HttpMethod.GET, UserInfoCallback );
		}
		else
		{
			LoginFailed();
		}
	}

	private void UserInfoCallback( IGraphResult result )
	{
		if( !string.IsNullOrEmpty( result.Error ) || result.ResultDictionary == null )
		{
			LoginFailed();
			return;
		}

		object name;
		if( result.ResultDictionary.TryGetValue( "name", out name ) )
			m_FacebookUserInfo.strUserName = name.ToString();

		m_bLogin = true;

		m_callbackLoginReturn( true, m_FacebookUserInfo );
	}

	private void LoginFailed()
	{
		m_bLogin = false;

		GameModeMana.Instance.DebugLog( "Facebook login failed" );
		ShowMessageBox( StringTable.Instance.GetString(478) /*"Facebook Login"*/, StringTable.Instance.GetString(482) /*"Facebook login failed"*/ );

		m_callbackLoginReturn( false, null );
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
