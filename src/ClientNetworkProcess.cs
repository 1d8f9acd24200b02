/*
 * Watches the client's server link and shows matching UI: a wait circle while the link is down, an
 * error box after repeated failed checks, and login notices pushed by server callbacks. Init
 * records the starting status. Update then calls CheckClientNetwork when the game state and play
 * mode allow it, and sends a relogin whenever the status turns Connected. Every box built here
 * uses GotoInitApp as its OK action, which shuts the client down and loads the intro scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ObnoTro;
using com.kleberswf.lib.core;

public class ClientNetworkProcess : SingletonMonoBehaviour<ClientNetworkProcess> {
	//---------------------------------
	// 네트웍 클라이언트 상태 체크에 사용되는 변수들.
	private ObnoTro.ClientStatus m_nOldClientStatus;
	private bool m_bShowWaitCircle;
	private GameObject m_comWaitCircle;
	private GameObject m_comClientNetworkDisconnectMessageBox;
	/// <summary>
	/// Set when the disconnect box is shown; while true, failed checks add neither a circle nor
	/// another box.
	/// </summary>
	private bool m_bShowClientNetworkDisconnetMessageBox;
	/// <summary>
	/// Set only by a failed relogin; it keeps the error box open after the link returns, until
	/// GotoInitApp clears it.
	/// </summary>
	private bool m_bReconnectLoginFailed;
	private short m_nClientNetworkReconnectTryCount;
	/// <summary>
	/// The limit is tested with a strict greater-than, so the box appears on the seventh failed
	/// check in a row. The first check shows the circle and sets the count to 1, and the count must
	/// reach 6 before the test passes.
	/// </summary>
	private short m_nClientNetworkReconnectTryCountOverTime = 5;
	private float m_fClientNetworkConnectCheckTime;


	// 다른 기계에서 로그인시 보여질 메시지 박스
	private GameObject m_comAnotherMachineLoginMessageBox;
	/// <summary>
	/// Shared by all three login notice methods, so only one of those boxes opens; it is set back
	/// to false only by Init.
	/// </summary>
	private bool m_bShowAnotherMachineLoginMessageBox;


	/// <summary>
	/// The current status is stored as the previous one, so a link already Connected at Init does
	/// not trigger a relogin on the first pass.
	/// </summary>
	public void Init() {
		m_bShowClientNetworkDisconnetMessageBox = false;
		m_bReconnectLoginFailed = false;
		m_nClientNetworkReconnectTryCount = 0;
		m_fClientNetworkConnectCheckTime = Time.time;

		m_bShowAnotherMachineLoginMessageBox = false;

		m_nOldClientStatus = GameModeMana.Instance.GetClientNetworkStatus();
		m_bShowWaitCircle = false;
	}

	/// <summary>
	/// With true, builds a wait circle from the prefab under the scene object named Canvas, centred
	/// at unit scale; with false, destroys the stored one. The flag follows the argument either
	/// way.
	/// </summary>
	void ShowWaitCircleMessage(bool show) {
		m_bShowWaitCircle = show;
		if(show) {
			m_comWaitCircle = Instantiate(GameModeMana.Instance.GetWaitCircle_GameObject());
			if(m_comWaitCircle) {
				WaitCircleUI comWaitCircleUI = m_comWaitCircle.GetComponent<WaitCircleUI>();
				if(comWaitCircleUI) {
					GameObject canvas = GameObject.Find("Canvas");
					comWaitCircleUI.transform.SetParent(canvas.transform);
					comWaitCircleUI.transform.localPosition = Vector3.zero;
					comWaitCircleUI.transform.localScale = Vector3.one;

					comWaitCircleUI.ShowWaitBackgroundImage(true);
					comWaitCircleUI.SetWaitMessageText(StringTable.Instance.GetString(470));
				}
			}
		} else {
			if(m_comWaitCircle) {
				Destroy(m_comWaitCircle);
				m_comWaitCircle = null;
			}
		}
	}

	/// <summary>
	/// The open flag is set only if the prefab carries a MessageBox component.
	/// </summary>
	void ShowClientNetworkErrorMessage() {
		m_comClientNetworkDisconnectMessageBox = Instantiate(GameModeMana.Instance.GetMessageBoxUI_GameObject());
		MessageBox comMessageBox = m_comClientNetworkDisconnectMessageBox.GetComponent<MessageBox>();
		if(comMessageBox) {
			GameObject canvas = GameObject.Find("Canvas");
			comMessageBox.transform.SetParent(canvas.transform);
			comMessageBox.transform.localPosition = Vector3.zero;
			comMessageBox.transform.localScale = Vector3.one;
			string strText = string.Format("{0}\r\n{1}", StringTable.Instance.GetString(469), StringTable.Instance.GetString(23), StringTable.Instance.GetString(167));
			comMessageBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_INFORMATION, MessageBox.BUTTON_TYPE.BT_OK, StringTable.Instance.GetString(25), strText, StringTable.Instance.GetString(168), string.Empty, string.Empty, GotoInitApp);
			m_bShowClientNetworkDisconnetMessageBox = true;
		}
	}

	/// <summary>
	/// The time gate is reset only inside CheckClientNetwork, so where no check runs the block is
	/// entered every frame; the checks themselves stay at least a second apart.
	/// </summary>
	void Update() {
		if(Time.time - m_fClientNetworkConnectCheckTime >= 1.0f) {
			switch(GameModeMana.Instance.GetPlayGameState()) {
			case GolfParameter.PLAYGAME_STATE.PGS_INITAPP:		// 앱 초기화 중..
				break;
			case GolfParameter.PLAYGAME_STATE.PGS_STANBY:		// 메인 화면 대기 중..
				CheckClientNetwork();
				// Compared with the status from the previous pass, so only the change into
				// Connected triggers the request, once.
				if(GameModeMana.Instance.GetClientNetworkStatus() == ObnoTro.ClientStatus.Connected && m_nOldClientStatus != GameModeMana.Instance.GetClientNetworkStatus()) {// 회원 Login 정보 재전송..
					RequestReconnectLogin();
				}
				break;
			case GolfParameter.PLAYGAME_STATE.PGS_PLAYING:		// 게임 진행 중(게임플레이, 플레이 맵선택 화면)...
				GameProcess comGameProcess = GameObject.Find("GameProcess").GetComponent<GameProcess>();
				if(comGameProcess) {
					// Checks run only while the ball is ready, and only in driving-range missions
					// other than MK_BASIC or in QUAVEVEX and STROKE modes.
					if(comGameProcess.GetComPointer().GetBall_Mana_Pointer().GetPlayStatus() == Ball_Mana.PLAY_STATUS.PSTATUS_READY) {
						if(comGameProcess.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE) {
							if(comGameProcess.GetComPointer().GetGameModeMana_Pointer().GetMissionKind() != GolfParameter.MISSION_KIND.MK_BASIC) {
								CheckClientNetwork();
							}
						} else if(comGameProcess.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX || comGameProcess.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE) {
							CheckClientNetwork();
						}
					}
				}
				// Runs whether or not a check ran, so a link that returns on its own still gets a
				// relogin.
				if(GameModeMana.Instance.GetClientNetworkStatus() == ObnoTro.ClientStatus.Connected && m_nOldClientStatus != GameModeMana.Instance.GetClientNetworkStatus()) {// 회원 Login 정보 재전송..
					RequestReconnectLogin();
				}
				break;
			}
			// Stored on every pass, PGS_INITAPP included, so a reconnect during app start never
			// triggers a later relogin.
			m_nOldClientStatus = GameModeMana.Instance.GetClientNetworkStatus();
		}
	}

	/// <summary>
	/// Disconnected, or no device reachability, counts as down. Each down check counts a try and
	/// asks MobileClient to reconnect, even while the box is open. A status that is neither
	/// Disconnected nor Connected only resets the timer.
	/// </summary>
	void CheckClientNetwork() {
		if(GameModeMana.Instance.GetClientNetworkStatus() == ObnoTro.ClientStatus.Disconnected || Application.internetReachability == NetworkReachability.NotReachable) {
			if(!m_bShowClientNetworkDisconnetMessageBox) {
				if(!m_bShowWaitCircle)
					ShowWaitCircleMessage(true);
				else if(m_nClientNetworkReconnectTryCount > m_nClientNetworkReconnectTryCountOverTime) {
					if(m_bShowWaitCircle)
						ShowWaitCircleMessage(false);
					ShowClientNetworkErrorMessage();
				}
			}
			++m_nClientNetworkReconnectTryCount;
			MobileClient.Instance.Reconnect("QuaveVex_Reconnecting");
		} else if(GameModeMana.Instance.GetClientNetworkStatus() == ObnoTro.ClientStatus.Connected) {
			if(m_bShowWaitCircle)
				ShowWaitCircleMessage(false);
			// If the link returns while the error box is open, the box is removed and the try
			// count starts again from zero, unless the box was raised by a failed relogin.
			if(m_bShowClientNetworkDisconnetMessageBox && !m_bReconnectLoginFailed) {
				Destroy(m_comClientNetworkDisconnectMessageBox);
				m_bShowClientNetworkDisconnetMessageBox = false;
				m_nClientNetworkReconnectTryCount = 0;
			}
		}
		m_fClientNetworkConnectCheckTime = Time.time;
	}

	/// <summary>
	/// Releases the purchase manager if it was initialized, shuts the client down and loads the
	/// intro scene; m_bShowAnotherMachineLoginMessageBox is not cleared here.
	/// </summary>
	void GotoInitApp() {
		if(PurchaseManager.Instance.IsInitialized()) {
			PurchaseManager.Instance.Release();
		}

		MobileClient.Instance.Shutdown(string.Empty);
		SceneManager.LoadScene("intro");

		m_bShowClientNetworkDisconnetMessageBox = false;
		m_bReconnectLoginFailed = false;
	}

	/// <summary>
	/// The callback enables buying only on Success and passes the raw result, cast to ushort, for
	/// every outcome.
	/// </summary>
	public void ProcessInitPurchase() {
		ItemManager.Instance.PurchaseInit((result, resultDesc) => {
			GameModeMana.Instance.DebugLog("[펀골프]PurchaseManager init finish : " + resultDesc);
			bool purchaseEnabled = false;
			switch(result) {
			case PurchaseManagerInitResult.Success:
				purchaseEnabled = true;
				GameModeMana.Instance.DebugLog(StringTable.Instance.GetString(240));
				break;

			case PurchaseManagerInitResult.FailServerDisconnected:
				GameModeMana.Instance.DebugLog(StringTable.Instance.GetString(241));
				break;

			default:
				GameModeMana.Instance.DebugLog(StringTable.Instance.GetString(242));
				break;
			}

			ItemManager.Instance.SetPossibleBuyItem(purchaseEnabled, (ushort)result);
		});
	}

	/// <summary>
	/// Uses the member GUID held by ItemManager. Result 0 opens the disconnect box with the failed
	/// flag set, so recovery in CheckClientNetwork leaves it open; any other value changes nothing.
	/// </summary>
	void RequestReconnectLogin() {
		ClientPacketHelper.Instance.RequestReconnectLogin(ItemManager.Instance.GetMemberGUID(), result => {
			switch(result) {
			case 0:		// 실패
				m_bReconnectLoginFailed = true;
				ShowClientNetworkErrorMessage();
				break;

			case 1:		// 성공
				break;
			}
		});
	}

	/// <summary>
	/// The user id only goes to the debug log.
	/// </summary>
	public void AnswerAnotherMachineLoginCallback(string userId) {
		GameModeMana.Instance.DebugLog("다른 기기에 회원 아이디가 로그인 되었음. " + userId);

		if(m_bShowAnotherMachineLoginMessageBox) return;
		m_comAnotherMachineLoginMessageBox = Instantiate(GameModeMana.Instance.GetMessageBoxUI_GameObject());
		MessageBox comMessageBox = m_comAnotherMachineLoginMessageBox.GetComponent<MessageBox>();
		if(comMessageBox) {
			GameObject canvas = GameObject.Find("Canvas");
			comMessageBox.transform.SetParent(canvas.transform);
			comMessageBox.transform.localPosition = Vector3.zero;
			comMessageBox.transform.localScale = Vector3.one;
			string strText = string.Format("{0}", StringTable.Instance.GetString(476));
			comMessageBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_INFORMATION, MessageBox.BUTTON_TYPE.BT_OK, StringTable.Instance.GetString(21), strText, StringTable.Instance.GetString(168), string.Empty, string.Empty, GotoInitApp);
			m_bShowAnotherMachineLoginMessageBox = true;
		}
	}

	public void AnswerServerUserLogoutCallback(ulong userGuid, int serverLogoutType) {
		if(m_bShowAnotherMachineLoginMessageBox) return;

		// Any other type returns without UI; each accepted type takes its title and CRLF-joined
		// text lines from the string table.
		if(serverLogoutType != 1 && serverLogoutType != 2 && serverLogoutType != 3) return;

		m_comAnotherMachineLoginMessageBox = Instantiate(GameModeMana.Instance.GetMessageBoxUI_GameObject());
		MessageBox comMessageBox = m_comAnotherMachineLoginMessageBox.GetComponent<MessageBox>();
		if(comMessageBox) {
			GameObject canvas = GameObject.Find("Canvas");
			comMessageBox.transform.SetParent(canvas.transform);
			comMessageBox.transform.localPosition = Vector3.zero;
			comMessageBox.transform.localScale = Vector3.one;

			string strTitle = string.Empty;
			string strText = string.Empty;
			if(serverLogoutType == 1) {// 치트 블록..
				strTitle = StringTable.Instance.GetString(619);
				strText = string.Format("{0}\r\n{1}", StringTable.Instance.GetString(620), StringTable.Instance.GetString(621));
			} else if(serverLogoutType == 2) {// 6개월 미접속..휴면강제퇴장..
				strTitle = StringTable.Instance.GetString(622);
				strText = string.Format("{0}\r\n{1}\r\n{2}", StringTable.Instance.GetString(623), StringTable.Instance.GetString(624), StringTable.Instance.GetString(625));
			} else if(serverLogoutType == 3) {// 다른 기기에서 로그인 했을때..
				strTitle = StringTable.Instance.GetString(626);
				strText = StringTable.Instance.GetString(627);
			}
			comMessageBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_INFORMATION, MessageBox.BUTTON_TYPE.BT_OK, strTitle, strText, StringTable.Instance.GetString(168), string.Empty, string.Empty, GotoInitApp);
			m_bShowAnotherMachineLoginMessageBox = true;
		}
	}

	public void ShowBlockUserMessageBox(int userGuid, System.DateTime blockEndDateTime) {
		if(m_bShowAnotherMachineLoginMessageBox) return;

		m_comAnotherMachineLoginMessageBox = Instantiate(GameModeMana.Instance.GetMessageBoxUI_GameObject());
		MessageBox comMessageBox = m_comAnotherMachineLoginMessageBox.GetComponent<MessageBox>();
		if(comMessageBox) {
			GameObject canvas = GameObject.Find("Canvas");
			comMessageBox.transform.SetParent(canvas.transform);
			comMessageBox.transform.localPosition = Vector3.zero;
			comMessageBox.transform.localScale = Vector3.one;

			string strTitle = string.Empty;
			string strText = string.Empty;
			strTitle = StringTable.Instance.GetString(626);
			// Same title and first line as logout type 3, plus a labelled line with
			// blockEndDateTime.ToString(), which formats in the current culture.
			strText = string.Format("{0}\r\n{1} : {2}", StringTable.Instance.GetString(627), StringTable.Instance.GetString(642), blockEndDateTime.ToString());

			comMessageBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_INFORMATION, MessageBox.BUTTON_TYPE.BT_OK, strTitle, strText, StringTable.Instance.GetString(168), string.Empty, string.Empty, GotoInitApp);
			m_bShowAnotherMachineLoginMessageBox = true;
		}
	}
}
