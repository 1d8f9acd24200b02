/*
 * Connects a Tittle swing sensor through its Android plugin to the golf game. It receives the
 * plugin's listener callbacks, keeps the connect dialog and the connection-state objects in step,
 * shows battery widgets, and turns received swing data into ball shots. Init must run first
 * because it looks up GameProcess and the dialog buttons. Connect then registers this object as
 * the listener, so link results, status, battery, club and swing events arrive here. The flag
 * m_bConnectTittle is set true only when linking finishes; while it is true, Update polls the
 * battery every five seconds, and the ready, club and club-query calls reach the plugin.
 */
using UnityEngine;
using LitJson;
using UnityEngine.UI;
using System.Threading;        // THREAD

using com.kleberswf.lib.core;
using FenneRio;

/// <summary>
/// The plugin calls the Tittle* methods on this component only after Connect has passed it to
/// SetListener.
/// </summary>
public class UseTittle : MonoBehaviour, TittleAndroidPluginListener
{
	/// <summary>
	/// Looked up by name in Init. Update returns early while it is null, so nothing is polled
	/// before Init runs.
	/// </summary>
	private GameProcess					m_comGameProc = null;
	/// <summary>
	/// Set true only in TittleDidFinishTittleLinkInitializing. Init, Disconnect, a failed link and
	/// status 5 set it back to false.
	/// </summary>
	private bool						m_bConnectTittle = false;

	// 연결창 - 재연결 - Sensor Connect. Retry 버튼
	private GameObject m_comConnectSensor_Reconnect = null;			// 연결창 - 재연결
	/// <summary>
	/// Both buttons are found by name in Init and may be null, so every use checks them first. At
	/// most one of the two is shown at a time.
	/// </summary>
	private GameObject m_comConnectSensor_Disconnect = null;		// 연결창 - 해제

	// 센서 연결 결과 UI
	public GameObject m_comSensorConnect_ConnectState = null;			// 센서 - 연결됨
	/// <summary>
	/// The three disconnected-state objects are always switched together, and always to the
	/// opposite of m_comSensorConnect_ConnectState.
	/// </summary>
	public GameObject m_comSensorConnect_DisconnectState = null;		// 센서 - 연결 해제됨
	public GameObject m_comSensorConnect_DisconnectStateCurfew = null;		// 센서 - Curfew(2017.11.10), 연결 안됨
	public GameObject m_comSensorConnect_DisconnectStateCurfew_Dlg = null;	// 센서 - 연결창 - 연결, 재연결

	// 센서 Edge 상태(배터리 잔량)
	private short						m_nBatteryLevel = 0;			// 배터리 잔량
	public GameObject					m_comSensorBatteryRoot = null;					// 센서 배터리 UI Root
	/// <summary>
	/// The level icons are chosen by the cut-offs 80, 60, 40 and 20, checked in that order.
	/// Anything below 20, including negative values, falls to level 5.
	/// </summary>
	public GameObject					m_comSensorBattery1_UI = null;					// 센서 배터리 잔량 레벨1(80 ~ 100%)
	public GameObject					m_comSensorBattery2_UI = null;					// 센서 배터리 잔량 레벨2(60 ~ 79%)
	public GameObject					m_comSensorBattery3_UI = null;					// 센서 배터리 잔량 레벨3(40 ~ 59%)
	public GameObject					m_comSensorBattery4_UI = null;					// 센서 배터리 잔량 레벨4(20 ~ 39%)
	public GameObject					m_comSensorBattery5_UI = null;					// 센서 배터리 잔량 레벨5(0 ~ 19%)
	public Text							m_comSensorBatteryValueText = null;				// 센서 배터리 잔량 텍스트

	/// <summary>
	/// The big widget's root is switched only by ShowSensorBatteryBigUI and HideSensorBatteryBigUI,
	/// never by SetSensorBatteryBigUI.
	/// </summary>
	public GameObject					m_comSensorBatteryBigRoot = null;				// 센서 배터리 Big UI Root
	public GameObject					m_comSensorBatteryBig1_UI = null;				// 센서 배터리 잔량 레벨Big1(80 ~ 100%)
	public GameObject					m_comSensorBatteryBig2_UI = null;				// 센서 배터리 잔량 레벨Big2(60 ~ 79%)
	public GameObject					m_comSensorBatteryBig3_UI = null;				// 센서 배터리 잔량 레벨Big3(40 ~ 59%)
	public GameObject					m_comSensorBatteryBig4_UI = null;				// 센서 배터리 잔량 레벨Big4(20 ~ 39%)
	public GameObject					m_comSensorBatteryBig5_UI = null;				// 센서 배터리 잔량 레벨Big5(0 ~ 19%)
	public Text							m_comSensorBatteryBigValueText = null;			// 센서 배터리 잔량 Big 텍스트

	/// <summary>
	/// Time.time of the last battery poll. Update polls again once five seconds have passed since
	/// this value.
	/// </summary>
	private float						m_fRefreshSensorBatteryValue = 0.0f;

	//TouchShot
	public GameObject m_comTouchShotUI = null;									// TouchShot UI

	/// <summary>
	/// Must run before Connect or any callback, because every dialog call goes through
	/// m_comGameProc.
	/// </summary>
	public void Init () 
	{
		// Game Process 참조
		m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();

		m_comConnectSensor_Reconnect = GameObject.Find("ConnectSensor_Retry");
		m_comConnectSensor_Disconnect = GameObject.Find("ConnectSensor_Disconnect");

		if(m_comConnectSensor_Reconnect)
		{
			m_comConnectSensor_Reconnect.SetActive(false);
		}

		if(m_comConnectSensor_Disconnect)
		{
			m_comConnectSensor_Disconnect.SetActive(false);
		}

		// The 0 is replaced at once, because ShowSensorBatteryUI stores its argument even when
		// hiding. The stored level after Init is therefore 100.
		m_nBatteryLevel = 0;
		// The poll timer starts here and is not reset on connect. If the link takes more than five
		// seconds, the first poll runs on the first Update after connecting.
		m_fRefreshSensorBatteryValue = Time.time;
		ShowSensorBatteryUI(false, 100);
		HideSensorBatteryBigUI();
		if(m_comSensorConnect_ConnectState)
		{
			m_comSensorConnect_ConnectState.SetActive(false);
		}
		if(m_comSensorConnect_DisconnectState)
		{
			m_comSensorConnect_DisconnectState.SetActive(true);
		}
		if(m_comSensorConnect_DisconnectStateCurfew)
		{
			m_comSensorConnect_DisconnectStateCurfew.SetActive(true);
		}
		if(m_comSensorConnect_DisconnectStateCurfew_Dlg)
		{
			m_comSensorConnect_DisconnectStateCurfew_Dlg.SetActive(true);
		}

		m_bConnectTittle = false;				// 연결 전
	}
	//
	// 센서 연결
	public void Connect()
	{
		// Plugin 핸들러 설정
		TittleAndroidPlugin.Instance.SetListener(this);
	
		// 연결 제한시간(초 단위)
		TittleAndroidPlugin.Instance.SetDeviceScanTimeout(5);

		// The listener and the 5-second scan timeout are set before Connect is called below. This
		// order lets this object receive the link result, either
		// TittleDidFinishTittleLinkInitializing or TittleDidFinishTittleLink.
		TittleAndroidPlugin.Instance.tittleEnabledCradleClub(false);

		// 연결
		TittleAndroidPlugin.Instance.Connect();

		// 연결창 - 연결중... 으로 변경
		m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().SetContentText(StringTable.Instance.GetString(182));

		// Both buttons stay hidden while connecting. The success or failure callback then shows
		// exactly one of them.
		if(m_comConnectSensor_Reconnect)
		{
			m_comConnectSensor_Reconnect.SetActive(false);
		}
		if(m_comConnectSensor_Disconnect)
		{
			m_comConnectSensor_Disconnect.SetActive(false);
		}
	}
	//
	// 연결 종료
	public void Disconnect()
	{
		// The flag is cleared right after the plugin call, so Update stops polling the battery and
		// the guarded methods do nothing from here on.
		TittleAndroidPlugin.Instance.Disconnect();
		m_bConnectTittle = false;				// 연결 전

		// 연결창 - 연결 재시도 가능
		m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().SetContentText(StringTable.Instance.GetString(184));
		// After a disconnect, only Retry is offered.
		if(m_comConnectSensor_Reconnect)
		{
			m_comConnectSensor_Reconnect.SetActive(true);
		}
		if(m_comConnectSensor_Disconnect)
		{
			m_comConnectSensor_Disconnect.SetActive(false);
		}

		// Stores 0 as the battery level while hiding the small widget.
		ShowSensorBatteryUI(false, 0);
		HideSensorBatteryBigUI();

		if(m_comSensorConnect_ConnectState)
		{
			m_comSensorConnect_ConnectState.SetActive(false);
		}
		if(m_comSensorConnect_DisconnectState)
		{
			m_comSensorConnect_DisconnectState.SetActive(true);
		}
		if(m_comSensorConnect_DisconnectStateCurfew)
		{
			m_comSensorConnect_DisconnectStateCurfew.SetActive(true);
		}
		if(m_comSensorConnect_DisconnectStateCurfew_Dlg)
		{
			m_comSensorConnect_DisconnectStateCurfew_Dlg.SetActive(true);
		}

		//TouchShot
		m_comTouchShotUI.SetActive(true);
	}
	//
	// 연결 상태 확인
	public bool IsConnectTittle()
	{
		// Reports only the local flag; the plugin itself is not queried.
		return m_bConnectTittle;
	}
	//
	//
	public void OnClick_Close()
	{
		// Only hides the dialog; the connection itself is left unchanged.
		m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().DirectHideDialog();
	}
	//
	// 센서 설정 화면 이동
	public void OnClick_SettingSensor()
	{
	}


	//
	//
	// ===========================================================
	//
	void Update () 
	{
		if(m_comGameProc == null)						return;
		if(m_comGameProc.IsCompleteLoadAssetsBundle() == false)
															return;

		// Battery polling runs only while connected and after asset bundles have loaded.
		if(m_bConnectTittle == true)
		{
			// For example, with the last poll at 12.0 s, a frame at 16.9 s skips polling and a
			// frame at 17.0 s polls and stores 17.0.
			if(Time.time - m_fRefreshSensorBatteryValue >= 5.0f)
			{
				m_fRefreshSensorBatteryValue = Time.time;

				// The plugin value is narrowed to short to match the battery methods.
				short nBattertLevel = (short)TittleAndroidPlugin.Instance.GetSwingBatteryLevel();
				ShowSensorBatteryUI(true, nBattertLevel);
				// Updates the big widget's icon and text without showing its root, which stays as
				// HideSensorBatteryBigUI or ShowSensorBatteryBigUI left it.
				SetSensorBatteryBigUI(nBattertLevel);
			}
		}
	}
	//
	// Connect 완료
	public void TittleDidFinishTittleLinkInitializing() 
	{
		// Set before SetTittleReadyMode below, which returns without doing anything while the flag
		// is false.
		m_bConnectTittle = true;				// 연결 완료됨.

		// 연결창 - 연결완료 체크표시
		m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().SetContentText(StringTable.Instance.GetString(185));
		m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().ShowDialog(false);

		// Sends parameters for the currently selected club with the fixed 300.0f. ChangeClubType
		// passes the player's distance to the hole in this position instead.
		TittleParameterValue.Instance.SendClubParameterValue_ToTittle_WithClubType(m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetCurrentSelectClubType(), 300.0f);

		// 센서 Ready 처리
		SetTittleReadyMode(true);

		// On success the buttons swap: Retry is hidden and Disconnect is shown.
		if(m_comConnectSensor_Reconnect)
		{
			m_comConnectSensor_Reconnect.SetActive(false);
		}
		if(m_comConnectSensor_Disconnect)
		{
			m_comConnectSensor_Disconnect.SetActive(true);
		}

		// The battery widgets start hidden and appear on the next five-second poll or on a
		// TittleDidChangeBatteryLevel callback.
		ShowSensorBatteryUI(false, 0);
		HideSensorBatteryBigUI();

		if(m_comSensorConnect_ConnectState)
		{
			m_comSensorConnect_ConnectState.SetActive(true);
		}
		if(m_comSensorConnect_DisconnectState)
		{
			m_comSensorConnect_DisconnectState.SetActive(false);
		}
		if(m_comSensorConnect_DisconnectStateCurfew)
		{
			m_comSensorConnect_DisconnectStateCurfew.SetActive(false);
		}
		if(m_comSensorConnect_DisconnectStateCurfew_Dlg)
		{
			m_comSensorConnect_DisconnectStateCurfew_Dlg.SetActive(false);
		}
		//TouchShot
		m_comTouchShotUI.SetActive(false);
	}
	//
	// 연결 실패 시 코드에 따른 문구 출력
	public string GetTittleLinkFailCodeString(int failCode)
	{
		// Maps a failure code to string-table text. Most codes give two lines joined by "\r\n", a
		// reason followed by an advice line, and entry 187 is shared by many of them. Codes 65283,
		// 65288 and 65291 give a single line. Any code not listed, negative values included, gets
		// entries 204 and 187.
		string strFailDescription = string.Empty;

		switch (failCode)
		{
			case 0:
				strFailDescription = string.Format("{0}\r\n{1}", StringTable.Instance.GetString(186), StringTable.Instance.GetString(187));
				break;
			
			case 65281:
				strFailDescription = string.Format("{0}\r\n{1}", StringTable.Instance.GetString(188), StringTable.Instance.GetString(187));
				break;
			case 65282:
				strFailDescription = string.Format("{0}\r\n{1}", StringTable.Instance.GetString(189), StringTable.Instance.GetString(187));
				break;
			case 65283:
				strFailDescription = string.Format("{0}", StringTable.Instance.GetString(190));
				break;
			case 65284:
				strFailDescription = string.Format("{0}\r\n{1}", StringTable.Instance.GetString(191), StringTable.Instance.GetString(192));
				break;
			case 65285:
				strFailDescription = string.Format("{0}\r\n{1}", StringTable.Instance.GetString(193), StringTable.Instance.GetString(194));
				break;
			case 65286:
				strFailDescription = string.Format("{0}\r\n{1}", StringTable.Instance.GetString(195), StringTable.Instance.GetString(196));
				break;
			case 65287:
				strFailDescription = string.Format("{0}\r\n{1}", StringTable.Instance.GetString(197), StringTable.Instance.GetString(187));
				break;
			case 65288:
				strFailDescription = string.Format("{0}", StringTable.Instance.GetString(198));
				break;
			case 65289:
				strFailDescription = string.Format("{0}\r\n{1}", StringTable.Instance.GetString(199), StringTable.Instance.GetString(187));
				break;
			case 65290:
				strFailDescription = string.Format("{0}\r\n{1}", StringTable.Instance.GetString(200), StringTable.Instance.GetString(187));
				break;
			case 65291:
				strFailDescription = string.Format("{0}", StringTable.Instance.GetString(201));
				break;
			case 65292:
				strFailDescription = string.Format("{0}\r\n{1}", StringTable.Instance.GetString(202), StringTable.Instance.GetString(203));
				break;
			
			default:
				strFailDescription = string.Format("{0}\r\n{1}", StringTable.Instance.GetString(204), StringTable.Instance.GetString(187));
				break;
		}

		return strFailDescription;
	}
	//
	// Connect 실패
	public void TittleDidFinishTittleLink(int failCode, string failDescription) 
	{
		// 연결창에 실패 메시지 표시
		m_bConnectTittle = false;				// 연결 아직 안됨.

		// 실패 코드에 따른 메시지 표시
		string strFailDescription = GetTittleLinkFailCodeString(failCode);
		// The mapped text is shown with ShowDialog(true), while the success path uses
		// ShowDialog(false).
		m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().SetContentText(strFailDescription);
		m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().ShowDialog(true);
		// After a failure, Retry is offered and Disconnect is hidden, the same as after a manual
		// Disconnect.
		if(m_comConnectSensor_Reconnect)
		{
			m_comConnectSensor_Reconnect.SetActive(true);
		}
		if(m_comConnectSensor_Disconnect)
		{
			m_comConnectSensor_Disconnect.SetActive(false);
		}

		// Resets the UI to the same disconnected layout that Disconnect uses.
		ShowSensorBatteryUI(false, 0);
		HideSensorBatteryBigUI();

		if(m_comSensorConnect_ConnectState)
		{
			m_comSensorConnect_ConnectState.SetActive(false);
		}
		if(m_comSensorConnect_DisconnectState)
		{
			m_comSensorConnect_DisconnectState.SetActive(true);
		}
		if(m_comSensorConnect_DisconnectStateCurfew)
		{
			m_comSensorConnect_DisconnectStateCurfew.SetActive(true);
		}
		if(m_comSensorConnect_DisconnectStateCurfew_Dlg)
		{
			m_comSensorConnect_DisconnectStateCurfew_Dlg.SetActive(true);
		}

		//TouchShot
		m_comTouchShotUI.SetActive(true);
	}
	//
	// 상태 변경
	public void TittleDidChangeStatus(int status, string statusDescription) 
	{
		// Only statuses 0, 5, 6 and 9 do anything; all other values are ignored.
		switch(status)
		{
			default:
				break;
			case 0:
				// Status 0 shows a message and hides both buttons, but leaves the connection flag
				// unchanged.
				m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().SetContentText(StringTable.Instance.GetString(205));

				//연결창 - 재연결 버튼, 연결 해제 버튼 비활성화
				if(m_comConnectSensor_Reconnect)
				{
					m_comConnectSensor_Reconnect.SetActive(false);
				}
				if(m_comConnectSensor_Disconnect)
				{
					m_comConnectSensor_Disconnect.SetActive(false);
				}
				break;

			case 5:
				// Status 5 clears the flag and hides both buttons, but leaves the battery widgets
				// and state objects as they were. Those are reset only by Disconnect or a failed
				// link.
				m_bConnectTittle = false;				// 연결 끊김
				m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().SetContentText(StringTable.Instance.GetString(206));
				m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().ShowDialog(true);
				if(m_comConnectSensor_Reconnect)
				{
					m_comConnectSensor_Reconnect.SetActive(false);
				}
				if(m_comConnectSensor_Disconnect)
				{
					m_comConnectSensor_Disconnect.SetActive(false);
				}
				break;

			case 6:
				// Statuses 6 and 9 only hide and show the TouchShot UI.
				m_comTouchShotUI.SetActive(false);
				break;

			case 9:
				m_comTouchShotUI.SetActive(true);
				break;
		}
	}
	//
	// 클럽 제거
	public void TittleUnmountedClub() 
	{
	}
	//
	// 클럽 장착
	public void TittleMountedClub(string club) 
	{
		// "None" maps to CLUB_MAX, and unknown names map to WOOD1. The result is passed on without
		// any check.
		GolfClub._CLUB_KIND nClubTypeIndex = GetClubTypeIndex(club);

		// 클럽 변경.
		m_comGameProc.GetComPointer().GetSelectGolfClub_UI_Pointer().ChangeClub(nClubTypeIndex, false);

		// 장착된 클럽에 맞는 보정치 전송.
		TittleParameterValue.Instance.SendClubParameterValue_ToTittle(nClubTypeIndex);
	}
	//
	// 클럽 변경
	public void TittleDidChangeClub(string club)
	{
		// Unlike TittleMountedClub, this only changes the selected club and does not resend club
		// parameters to the sensor.
		GolfClub._CLUB_KIND nClubTypeIndex = GetClubTypeIndex(club);

		// 클럽 변경.
		m_comGameProc.GetComPointer().GetSelectGolfClub_UI_Pointer().ChangeClub(nClubTypeIndex, false);
	}
	//
	// 스윙 데이터 수신
	public void TittleDidRecvSwingData(SwingData shotData)
	{
		// The sensor's fields are narrowed to float before the adjustments below.
		float ballSpeed				= (float)shotData.BallSpeed;
		float launchDirection		= (float)shotData.LaunchDirection;
		float launchAngle			= (float)shotData.LaunchAngle;
		float backSpin				= (float)shotData.BackSpin;
		float sideSpin				= (float)shotData.SideSpin;

		float fWeightAngle			= m_comGameProc.GetComPointer().GetGolfClub_Pointer().GetWeightLaunchAngle();
		// The current club's weight angle is added to the sensor's launch angle before anything
		// else uses it.
		launchAngle					+= fWeightAngle;
		// For ball speeds from 15 to 22 inclusive, the sensor's direction is replaced by a random
		// value between -1.5 and 2.0.
		if(ballSpeed >= 15f && ballSpeed <= 22f)
		{
			launchDirection = Random.Range(-1.5f, 2.0f);
		}

		GolfParameter.PLAYER_GRADE playerGrade			= m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerLevel();
		GolfParameter._TerrainPosi playerPosi			= m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround();
		// For club type 0, side spin is lowered first, using the speed before it is scaled. For
		// example, a speed of 60 lowers spin by (60 - 50) * 50 = 500 and then by 600 more. The
		// speed then becomes 45 on the green or apron (x0.75), or 57 anywhere else (x0.95).
		if(m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().GetUseGolfClubType() == 0)
		{
			if(ballSpeed>50)
			{
				sideSpin-= (ballSpeed - 50) * 50;
			}
			sideSpin -= 600;

			if(playerPosi == GolfParameter._TerrainPosi.TP_GREEN || playerPosi == GolfParameter._TerrainPosi.TP_APRON)
			{
				ballSpeed *= 0.75f;
			}
			else
			{
				ballSpeed *= 0.95f;
			}
		}
		else
		{
			// For the real-club type, side spin is lowered by a flat 1200 and speed is left
			// unchanged. Any other type passes the values through as they are.
			if(m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().GetUseGolfClubType() == ConnectSensor._USE_GOLFCLUB_TYPE.UGT_REAL)
			{
				sideSpin -= 1200;
			}
		}

		// 샷 처리
		m_comGameProc.GetComPointer().GetBall_Mana_Pointer().ShotProcess(ballSpeed, launchDirection, launchAngle, backSpin, sideSpin, 0f);
	}


	//
	// 센서 배터리
	public void ShowSensorBatteryUI(bool show, short batteryLevel)
	{
		// The argument is stored even when hiding, so a later ShowSensorBatteryBigUI shows
		// whatever level was passed here last.
		m_nBatteryLevel = batteryLevel;

		// All icons and the text are switched off first, so at most one level icon is visible
		// afterwards.
		if(m_comSensorBatteryRoot)
		{
			m_comSensorBatteryRoot.SetActive(show);
		}
		if(m_comSensorBattery1_UI)
		{
			m_comSensorBattery1_UI.SetActive(false);
		}
		if(m_comSensorBattery2_UI)
		{
			m_comSensorBattery2_UI.SetActive(false);
		}
		if(m_comSensorBattery3_UI)
		{
			m_comSensorBattery3_UI.SetActive(false);
		}
		if(m_comSensorBattery4_UI)
		{
			m_comSensorBattery4_UI.SetActive(false);
		}
		if(m_comSensorBattery5_UI)
		{
			m_comSensorBattery5_UI.SetActive(false);
		}
		if(m_comSensorBatteryValueText)
		{
			m_comSensorBatteryValueText.transform.gameObject.SetActive(false);
		}

		// For example, 80 selects icon 1, 79 selects icon 2, 20 selects icon 4 and 19 selects icon
		// 5.
		if(show)
		{
			if(m_nBatteryLevel >= 80)
			{
				if(m_comSensorBattery1_UI)
				{
					m_comSensorBattery1_UI.SetActive(true);
				}
			}
			else
			if(m_nBatteryLevel >= 60)
			{
				if(m_comSensorBattery2_UI)
				{
					m_comSensorBattery2_UI.SetActive(true);
				}
			}
			else
			if(m_nBatteryLevel >= 40)
			{
				if(m_comSensorBattery3_UI)
				{
					m_comSensorBattery3_UI.SetActive(true);
				}
			}
			else
			if(m_nBatteryLevel >= 20)
			{
				if(m_comSensorBattery4_UI)
				{
					m_comSensorBattery4_UI.SetActive(true);
				}
			}
			else
			{
				if(m_comSensorBattery5_UI)
				{
					m_comSensorBattery5_UI.SetActive(true);
				}
			}

			if(m_comSensorBatteryValueText)
			{
				m_comSensorBatteryValueText.transform.gameObject.SetActive(true);
				// Writes the raw number with a percent sign, so 73 becomes "73%". No clamping is
				// applied.
				m_comSensorBatteryValueText.text = string.Format("{0}%", batteryLevel);
			}
		}
	}
	//
	//
	public void HideSensorBatteryBigUI()
	{
		// Switches off the root, every level icon and the text, leaving the stored level
		// unchanged.
		if(m_comSensorBatteryBigRoot)
		{
			m_comSensorBatteryBigRoot.SetActive(false);
		}
		if(m_comSensorBatteryBig1_UI)
		{
			m_comSensorBatteryBig1_UI.SetActive(false);
		}
		if(m_comSensorBatteryBig2_UI)
		{
			m_comSensorBatteryBig2_UI.SetActive(false);
		}
		if(m_comSensorBatteryBig3_UI)
		{
			m_comSensorBatteryBig3_UI.SetActive(false);
		}
		if(m_comSensorBatteryBig4_UI)
		{
			m_comSensorBatteryBig4_UI.SetActive(false);
		}
		if(m_comSensorBatteryBig5_UI)
		{
			m_comSensorBatteryBig5_UI.SetActive(false);
		}
		if(m_comSensorBatteryBigValueText)
		{
			m_comSensorBatteryBigValueText.transform.gameObject.SetActive(false);
		}
	}
	//
	//
	public void ShowSensorBatteryBigUI()
	{
		// Uses the stored m_nBatteryLevel. The text is made visible, but its content stays as
		// SetSensorBatteryBigUI last wrote it.
		if(m_comSensorBatteryBigRoot)
		{
			m_comSensorBatteryBigRoot.SetActive(true);
		}
		if(m_comSensorBatteryBig1_UI)
		{
			m_comSensorBatteryBig1_UI.SetActive(false);
		}
		if(m_comSensorBatteryBig2_UI)
		{
			m_comSensorBatteryBig2_UI.SetActive(false);
		}
		if(m_comSensorBatteryBig3_UI)
		{
			m_comSensorBatteryBig3_UI.SetActive(false);
		}
		if(m_comSensorBatteryBig4_UI)
		{
			m_comSensorBatteryBig4_UI.SetActive(false);
		}
		if(m_comSensorBatteryBig5_UI)
		{
			m_comSensorBatteryBig5_UI.SetActive(false);
		}
		if(m_comSensorBatteryBigValueText)
		{
			m_comSensorBatteryBigValueText.transform.gameObject.SetActive(false);
		}

		if(m_nBatteryLevel >= 80)
		{
			if(m_comSensorBatteryBig1_UI)
			{
				m_comSensorBatteryBig1_UI.SetActive(true);
			}
		}
		else
		if(m_nBatteryLevel >= 60)
		{
			if(m_comSensorBatteryBig2_UI)
			{
				m_comSensorBatteryBig2_UI.SetActive(true);
			}
		}
		else
		if(m_nBatteryLevel >= 40)
		{
			if(m_comSensorBatteryBig3_UI)
			{
				m_comSensorBatteryBig3_UI.SetActive(true);
			}
		}
		else
		if(m_nBatteryLevel >= 20)
		{
			if(m_comSensorBatteryBig4_UI)
			{
				m_comSensorBatteryBig4_UI.SetActive(true);
			}
		}
		else
		{
			if(m_comSensorBatteryBig5_UI)
			{
				m_comSensorBatteryBig5_UI.SetActive(true);
			}
		}

		m_comSensorBatteryBigValueText.transform.gameObject.SetActive(true);
	}
	//
	// 
	public void SetSensorBatteryBigUI(short batteryLevel)
	{
		// Only switches on the matching icon and rewrites the text. It never switches off the
		// other icons or touches the root, which is left to ShowSensorBatteryBigUI and
		// HideSensorBatteryBigUI.
		m_nBatteryLevel = batteryLevel;

		if(m_nBatteryLevel >= 80)
		{
			if(m_comSensorBatteryBig1_UI)
			{
				m_comSensorBatteryBig1_UI.SetActive(true);
			}
		}
		else
		if(m_nBatteryLevel >= 60)
		{
			if(m_comSensorBatteryBig2_UI)
			{
				m_comSensorBatteryBig2_UI.SetActive(true);
			}
		}
		else
		if(m_nBatteryLevel >= 40)
		{
			if(m_comSensorBatteryBig3_UI)
			{
				m_comSensorBatteryBig3_UI.SetActive(true);
			}
		}
		else
		if(m_nBatteryLevel >= 20)
		{
			if(m_comSensorBatteryBig4_UI)
			{
				m_comSensorBatteryBig4_UI.SetActive(true);
			}
		}
		else
		{
			if(m_comSensorBatteryBig5_UI)
			{
				m_comSensorBatteryBig5_UI.SetActive(true);
			}
		}

		if(m_comSensorBatteryBigValueText)
		{
			m_comSensorBatteryBigValueText.text = string.Format("{0}%", batteryLevel);
		}
	}
	//
	// 배터리 변경
	public void TittleDidChangeBatteryLevel(short batteryLevel)
	{
		// The plugin's battery event updates both widgets at once, apart from the five-second poll
		// in Update, and shows the small widget even if it was hidden.
		m_nBatteryLevel = batteryLevel;
		ShowSensorBatteryUI(true, batteryLevel);
		SetSensorBatteryBigUI(batteryLevel);
	}
	//
	// 스윙 단계 변경
	public void TittleDidChangeSwingStep(int swingStep)
	{
		// Only step 2 shows the ball-ready UI. The error step, the two swing steps and any unknown
		// value all hide it.
		switch(swingStep)
		{
		// error 
		case -1:
			m_comGameProc.GetComPointer().GetGame_ReadyUI_Pointer().ShowBallReadyUI(false);
			break;
		// swing a(backstsing check)
		case 0:
			m_comGameProc.GetComPointer().GetGame_ReadyUI_Pointer().ShowBallReadyUI(false);
			break;
		// swing b(downswing check)
		case 1:
			m_comGameProc.GetComPointer().GetGame_ReadyUI_Pointer().ShowBallReadyUI(false);
			break;
		// ready
		case 2:
			m_comGameProc.GetComPointer().GetGame_ReadyUI_Pointer().ShowBallReadyUI(true);
			break;
		default:
			m_comGameProc.GetComPointer().GetGame_ReadyUI_Pointer().ShowBallReadyUI(false);
			break;
		}
	}
	//
	// 센서 Ready Mode 설정
	public void SetTittleReadyMode(bool ready = true)
	{
		// Calls made before the link finishes are dropped, not queued.
		if(m_bConnectTittle == false)		return;

		TittleAndroidPlugin.Instance.SetReady(ready);
	}
	//
	// 클럽타입 전송
	public void ChangeClubType(GolfClub._CLUB_KIND club, GolfParameter.HAND_INDEX oHand = GolfParameter.HAND_INDEX.HAND_RIGHT) 
	{
		// When disconnected, nothing is sent, including the hand setting.
		if(m_bConnectTittle == false)		return;

		string clubName = "Driver";
		clubName = GetClubTypeName(club);

		// Sends club parameters together with the player's current distance to the hole.
		TittleParameterValue.Instance.SendClubParameterValue_ToTittle_WithClubType(club, m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerToHoleDist());

		// The hand is sent as 2 for left and 1 for every other HAND_INDEX value.
		int handType = ( oHand == GolfParameter.HAND_INDEX.HAND_LEFT ) ? 2 : 1;
		TittleAndroidPlugin.Instance.tittleChangeClubHander(handType);
		
		SetTittleReadyMode(true);
	}
	//
	// 클럽타입 가져오기
	public GolfClub._CLUB_KIND GetClubType()
	{
		// Returns WOOD1 without asking the plugin while the flag is false.
		GolfClub._CLUB_KIND clubTypeIndex = GolfClub._CLUB_KIND.WOOD1;
		if(m_bConnectTittle == false)		return clubTypeIndex;

		string strClub = TittleAndroidPlugin.Instance.GetClub();
		clubTypeIndex = GetClubTypeIndex(strClub);

		return clubTypeIndex;
	}
	//
	// 타입에 대한 문자열 획득
	public string GetClubTypeName(GolfClub._CLUB_KIND club)
	{
		// Any club kind not listed in the switch returns "Driver".
		string clubName = "Driver";

		switch(club)
		{
		case GolfClub._CLUB_KIND.WOOD1:
			clubName = "Driver";
			break;
		case GolfClub._CLUB_KIND.WOOD3:
			clubName = "3-Wood";
			break;
		case GolfClub._CLUB_KIND.WOOD5:
			clubName = "5-Wood";
			break;
		case GolfClub._CLUB_KIND.WOOD6:
			clubName = "7-Wood";
			break;
		case GolfClub._CLUB_KIND.IRON3:
			clubName = "4-Iron";
			break;
		case GolfClub._CLUB_KIND.IRON4:
			clubName = "4-Iron";
			break;
		case GolfClub._CLUB_KIND.IRON5:
			clubName = "5-Iron";
			break;
		case GolfClub._CLUB_KIND.IRON6:
			clubName = "6-Iron";
			break;
		case GolfClub._CLUB_KIND.IRON7:
			clubName = "7-Iron";
			break;
		case GolfClub._CLUB_KIND.IRON8:
			clubName = "8-Iron";
			break;
		case GolfClub._CLUB_KIND.IRON9:
			clubName = "9-Iron";
			break;
		case GolfClub._CLUB_KIND.PW:
			clubName = "PW";
			break;
		case GolfClub._CLUB_KIND.GW:
			clubName = "GW";
			break;
		case GolfClub._CLUB_KIND.SW:
			clubName = "SW";
			break;

		case GolfClub._CLUB_KIND.LW:
			clubName = "LW";
			break;

		case GolfClub._CLUB_KIND.PUTTER:
			clubName = "PT";
			break;
		}

		return clubName;
	}
	//
	// 문자열에 해당하는 타입 인덱스
	public GolfClub._CLUB_KIND GetClubTypeIndex(string strClub)
	{
		// Exact, case-sensitive matching. "None" gives CLUB_MAX, while null and any other
		// unmatched string give WOOD1.
		GolfClub._CLUB_KIND clubTypeIndex = GolfClub._CLUB_KIND.WOOD1;

		if(strClub == "None")
		{
			clubTypeIndex = GolfClub._CLUB_KIND.CLUB_MAX;
		}
		else
		if(strClub == "Driver")
		{
			clubTypeIndex = GolfClub._CLUB_KIND.WOOD1;
		}
		else
		if(strClub == "3-Wood")
		{
			clubTypeIndex = GolfClub._CLUB_KIND.WOOD3;
		}
		else
		if(strClub == "5-Wood")
		{
			clubTypeIndex = GolfClub._CLUB_KIND.WOOD5;
		} 
		else
		if(strClub == "7-Wood")
		{
			clubTypeIndex = GolfClub._CLUB_KIND.WOOD7;
		}
		else
		if(strClub == "4-Iron")
		{
			clubTypeIndex = GolfClub._CLUB_KIND.IRON4;
		}	
		else
		if(strClub == "5-Iron")
		{
			clubTypeIndex = GolfClub._CLUB_KIND.IRON5;
		}	
		else
		if(strClub == "6-Iron")
		{
			clubTypeIndex = GolfClub._CLUB_KIND.IRON6;
		}	
		else
		if(strClub == "7-Iron")
		{
			clubTypeIndex = GolfClub._CLUB_KIND.IRON7;
		}	
		else
		if(strClub == "8-Iron")
		{
			clubTypeIndex = GolfClub._CLUB_KIND.IRON8;
		}	
		else
		if(strClub == "9-Iron")
		{
			clubTypeIndex = GolfClub._CLUB_KIND.IRON9;
		}	
		else
		if(strClub == "PW")
		{
			clubTypeIndex = GolfClub._CLUB_KIND.PW;
		}	
		else
		if(strClub == "GW")
		{
			clubTypeIndex = GolfClub._CLUB_KIND.GW;
		}	
		else
		if(strClub == "SW")
		{
			clubTypeIndex = GolfClub._CLUB_KIND.SW;
		}	
		else
		if(strClub == "LW")
		{
			clubTypeIndex = GolfClub._CLUB_KIND.LW;
		}	
		else
		if(strClub == "PT")
		{
			clubTypeIndex = GolfClub._CLUB_KIND.PUTTER;
		}	

		return clubTypeIndex;
	}
	//
	// 핸드정보 전송
	public void ChangeHandInfo(GolfParameter.HAND_INDEX oHand)
	{
		// Unlike ChangeClubType, this sends the hand to the plugin even when disconnected. Only
		// the ready call that follows is skipped in that case.
		int handType = ( oHand == GolfParameter.HAND_INDEX.HAND_LEFT ) ? 2 : 1;
		TittleAndroidPlugin.Instance.tittleChangeClubHander(handType);
		SetTittleReadyMode(true);
	}

}
