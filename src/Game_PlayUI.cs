/*
 * Drives the in-round golf HUD: Init looks up the HUD panels by scene name, and the show and set
 * methods then toggle panels and write formatted shot numbers into Text components. Most panel
 * groups follow one pattern: deactivate every child, and the group root where there is one, then
 * activate the single child picked by a tee box, terrain, string or score result. Update runs
 * every frame once GameProcess is set and its asset bundles are loaded, keeping a blinking cross
 * mark over the current ball's screen position. Distances arrive in meters and speeds in m/s; each
 * display method reads the CCManager unit setting and multiplies by M2Y or M2MPH from Constants
 * when yards or mph are chosen.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Init must run before any other member is used: until then m_comGameProc is null, so Update
/// returns at once, and every show method calls SetActive on panel fields that only Init fills.
/// </summary>
public class Game_PlayUI : MonoBehaviour
{
	/// <summary>
	/// Entry point for everything outside this HUD; the ball, user, camera, CC settings, score card
	/// and hole cup are all reached through its GetComPointer().
	/// </summary>
	private GameProcess		m_comGameProc;									// 게임 프로세서 컴포넌트
	private GameObject		m_comReadyUI;									// 게임 준비 UI 컴포넌트
	private GameObject		m_comPlayUI;									// 게임 플레이 UI 컴포넌트
	private GameObject		m_comScoreCardUI;								// 스코어 카드 UI 컴포넌트
	private GameObject		m_comTeeUI_Red;									// 티 샷 UI UI 컴포넌트
	private GameObject		m_comTeeUI_Gold;								// 티 샷 UI UI 컴포넌트
	private GameObject		m_comTeeUI_White;								// 티 샷 UI UI 컴포넌트
	private GameObject		m_comTeeUI_Blue;								// 티 샷 UI UI 컴포넌트
	private GameObject		m_comTeeUI_Black;								// 티 샷 UI UI 컴포넌트
	private GameObject		m_comGroundUI_Root;								// Ground_UI의 장애물배치형 UI의 컴포넌트
	private GameObject		m_comGroundUI_Fariway;							// Fariway    UI의 UI 컴포넌트
	private GameObject		m_comGroundUI_Rough;							// Rough      UI의 UI 컴포넌트
	private GameObject		m_comGroundUI_HeavyRough;						// HeavyRough UI의 UI 컴포넌트
	private GameObject		m_comGroundUI_Apron;							// Apron      UI의 UI 컴포넌트
	private GameObject		m_comGroundUI_Green;							// Green      UI의 UI 컴포넌트
	private GameObject		m_comGroundUI_Holecup;							// Holecup    UI의 UI 컴포넌트
	private GameObject		m_comGroundUI_FairwayBunker;					// FairwayBunker UI의 UI 컴포넌트
	private GameObject		m_comGroundUI_GreenBunker;						// GreenBunker UI의 UI 컴포넌트
	private GameObject		m_comGroundUI_Road;								// Road       UI의 UI 컴포넌트
	private GameObject		m_comGroundUI_OB;								// OB         UI의 UI 컴포넌트
	private GameObject		m_comGroundUI_Water;							// Water      UI의 UI 컴포넌트
	private GameObject		m_comBallStopUI_Root;							// 볼 멈춤 UI 컴포넌트
	private GameObject		m_comBallStopUI_NiceOn;							// 볼 멈춤 - 그린 UI UI 컴포넌트
	private GameObject		m_comBallStopUI_OB;								// 볼 멈춤 - OB UI UI 컴포넌트
	private GameObject		m_comBallStopUI_Water;							// 볼 멈춤 - 해저드(물) UI 컴포넌트
	private GameObject		m_comBallStopUI_Fairway;						// 볼 멈춤 - 페어웨이 UI 컴포넌트
	private GameObject		m_comBallStopUI_Rough;							// 볼 멈춤 - 러프 UI 컴포넌트
	private GameObject		m_comBallStopUI_Bunker;							// 볼 멈춤 - 벙커 UI 컴포넌트
	/// <summary>
	/// Toggled by ShowForResultUI as the parent of the four for-result panels; it is shown only
	/// when one of those panels is shown.
	/// </summary>
	private GameObject		m_comForResultUI_Root;							// 결과 기록 - Root UI
	private GameObject		m_comForResultUI_Eagle;							// 결과 기록 (독수리) UI
	private GameObject		m_comForResultUI_Birdie;						// 결과 기록 (버디) UI
	private GameObject		m_comForResultUI_Par;							// 결과 기록 (파) UI
	private GameObject		m_comForResultUI_Bogey;							// 결과 기록 (보기) UI
	private GameObject		m_comResultUI_Root;								// 홀인 결과 UI의 컴포넌트
	private GameObject		m_comResultUI_Holeinone;						// 홀인 결과 (홀인원) UI 컴포넌트
	private GameObject		m_comResultUI_Albatross;						// 홀인 결과 (알바트로스) UI 컴포넌트
	private GameObject		m_comResultUI_Eagle;							// 홀인 결과 (독수리) UI 컴포넌트
	private GameObject		m_comResultUI_Birdie;							// 홀인 결과 (버디) UI 컴포넌트
	private GameObject		m_comResultUI_Par;								// 홀인 결과 (파) UI 컴포넌트
	private GameObject		m_comResultUI_Bogey;							// 홀인 결과 (보기) UI 컴포넌트
	private GameObject		m_comResultUI_DoubleBogey;						// 홀인 결과 (더블 보기) UI 컴포넌트
	private GameObject		m_comResultUI_TripleBogey;						// 홀인 결과 (트리플 보기) UI 컴포넌트
	private GameObject		m_comResultUI_QuadrupleBogey;					// 홀인 결과 (쿼드러플 보기) UI 컴포넌트
	private GameObject		m_comResultUI_QuintupleBogey;					// 홀인 결과 (파이브 보기) UI 컴포넌트
	private GameObject		m_comResultUI_DoublePar;						// 홀인 결과 (더블 파) UI 컴포넌트
	/// <summary>
	/// Public, and not looked up in Init, so it keeps whatever was assigned from outside; every use
	/// is null-checked, so a missing effect only skips the particle.
	/// </summary>
	public	GameObject		m_comResultParticle_Holeinone;					// 홀인 결과 Particle 컴포넌트 (홀인원)
	public	GameObject		m_comResultParticle_Albatross;					// 홀인 결과 Particle 컴포넌트 (알바트로스)
	public	GameObject		m_comResultParticle_Eagle;						// 홀인 결과 Particle 컴포넌트 (독수리)
	public	GameObject		m_comResultParticle_Birdie;						// 홀인 결과 Particle 컴포넌트 (버디)
	/// <summary>
	/// Screen-space marker over the current ball; Update moves it and blinks it only while it is
	/// active.
	/// </summary>
	private	GameObject		m_comBallCrossMark;								// 현재의 볼위치 CrossMark 컴포넌트
	private	GameObject		m_comRunning_ToHoleDist_Text;					// 현재의 볼에서 홀까지의 거리 텍스트
	/// <summary>
	/// Current blink alpha, kept between 0.0 and 1.0 by the clamps in Update.
	/// </summary>
	private	float			m_fBallCrossMarkAlphaValue;						// CrossMark의 알파값 계산치
	/// <summary>
	/// Selects the blink phase: false fades the value down at 1.2 per second, true raises it at 3.0
	/// per second.
	/// </summary>
	private	bool			m_bBallCrossMarkAlphaValue_Up;					// false : 감소값, true : 증가값
	
	
	//=============================================================================
	// 초기화
	//=============================================================================
	public void Init()
	{
		// GetComponent is called straight on the Find result, so a scene without an object named
		// GameProcess throws here instead of leaving a null field.
		m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();

		// GameObject.Find returns only active objects, so every panel looked up from here on must
		// be active in the scene when Init runs; a panel that is inactive at that time comes back
		// null, and the later SetActive calls on it would throw.
		m_comReadyUI             = GameObject.Find("ReadyUI");
		m_comPlayUI              = GameObject.Find("PlayUI");
		m_comScoreCardUI         = GameObject.Find("ScoreCardUI");

		m_comForResultUI_Root    = GameObject.Find("Ground_UI");
		
		m_comGroundUI_Fariway        = GameObject.Find("Ground_UI_Fairway");
		m_comGroundUI_Rough          = GameObject.Find("Ground_UI_Rough");
		m_comGroundUI_HeavyRough     = GameObject.Find("Ground_UI_HeavyRough");
		m_comGroundUI_Apron          = GameObject.Find("Ground_UI_Apron");
		m_comGroundUI_Green          = GameObject.Find("Ground_UI_Green");
		m_comGroundUI_Holecup        = GameObject.Find("Ground_UI_Holecup");
		m_comGroundUI_FairwayBunker  = GameObject.Find("Ground_UI_FairwayBunker");
		m_comGroundUI_GreenBunker    = GameObject.Find("Ground_UI_GreenBunker");
		m_comGroundUI_Road           = GameObject.Find("Ground_UI_Road");
		m_comGroundUI_OB             = GameObject.Find("Ground_UI_OB");
		m_comGroundUI_Water          = GameObject.Find("Ground_UI_Water");
		
		m_comTeeUI_Red               = GameObject.Find("Tee_Red");
		m_comTeeUI_Gold              = GameObject.Find("Tee_Gold");
		m_comTeeUI_White             = GameObject.Find("Tee_White");
		m_comTeeUI_Blue              = GameObject.Find("Tee_Blue");
		m_comTeeUI_Black             = GameObject.Find("Tee_Black");
		
		m_comBallStopUI_Root         = GameObject.Find("BallStopUI");
		m_comBallStopUI_NiceOn       = GameObject.Find("BallStopUI_NiceOn");
		m_comBallStopUI_OB           = GameObject.Find("BallStopUI_OB");
		m_comBallStopUI_Water        = GameObject.Find("BallStopUI_Water");
		m_comBallStopUI_Fairway      = GameObject.Find("BallStopUI_Fairway");
		m_comBallStopUI_Rough        = GameObject.Find("BallStopUI_Rough");
		m_comBallStopUI_Bunker       = GameObject.Find("BallStopUI_Bunker");

		// This overwrites the value stored from Ground_UI a few steps earlier, so ShowForResultUI
		// uses the ForResultUI object as its root.
		m_comForResultUI_Root        = GameObject.Find("ForResultUI");
		m_comForResultUI_Eagle       = GameObject.Find("ForResultUI_Eagle");
		m_comForResultUI_Birdie      = GameObject.Find("ForResultUI_Birdie");
		m_comForResultUI_Par         = GameObject.Find("ForResultUI_Par");
		m_comForResultUI_Bogey       = GameObject.Find("ForResultUI_Bogey");
		
		m_comResultUI_Root           = GameObject.Find("ResultUI");
		m_comResultUI_Holeinone      = GameObject.Find("ResultUI_Holeinone");
		m_comResultUI_Albatross      = GameObject.Find("ResultUI_Albatross");
		m_comResultUI_Eagle          = GameObject.Find("ResultUI_Eagle");
		m_comResultUI_Birdie         = GameObject.Find("ResultUI_Birdie");
		m_comResultUI_Par            = GameObject.Find("ResultUI_Par");
		m_comResultUI_Bogey          = GameObject.Find("ResultUI_Bogey");
		m_comResultUI_DoubleBogey    = GameObject.Find("ResultUI_DoubleBogey");
		m_comResultUI_TripleBogey    = GameObject.Find("ResultUI_TripleBogey");
		m_comResultUI_QuadrupleBogey = GameObject.Find("ResultUI_QuadrupleBogey");
		m_comResultUI_QuintupleBogey = GameObject.Find("ResultUI_QuintupleBogey");
		m_comResultUI_DoublePar      = GameObject.Find("ResultUI_DoublePar");
		
		// Particle Effect //
		if (m_comResultParticle_Holeinone != null)
        	m_comResultParticle_Holeinone.SetActive(false);

		// The particle objects start hidden so that only ShowHoleOutResult turns them on, one at a
		// time.
		if (m_comResultParticle_Albatross != null)
    		m_comResultParticle_Albatross.SetActive(false);

		if (m_comResultParticle_Eagle != null)
    		m_comResultParticle_Eagle.SetActive(false);

		if (m_comResultParticle_Birdie != null)
            m_comResultParticle_Birdie.SetActive(false);

		//--------------------------------------------------------------------------
		// Current Ball Mark
		m_comBallCrossMark       = GameObject.Find("BallCrossMark");
			// The blink starts fully opaque and in its fading phase.
			m_fBallCrossMarkAlphaValue = 1.0f;
			m_bBallCrossMarkAlphaValue_Up = false;
		
		//--------------------------------------------------------------------------
		// 홀까지 남은 거리 텍스트
		m_comRunning_ToHoleDist_Text = GameObject.Find("Running_ToHoleDist_Text");
	}
	
	//=============================================================================
	// Name    : Update
	// Function: 
	//=============================================================================
	void Update()
	{
		// Before Init has run this field is null, so Update does nothing.
		if (m_comGameProc == null)
        	return;

		// Waits until GameProcess reports its asset bundles loaded, because the ball and camera
		// queried below are only expected to exist after that.
		if (!m_comGameProc.IsCompleteLoadAssetsBundle())
			return;

		//--------------------------------------------------------------------------
		// 현재 볼위치의 Cross 마크를 화면의 위치로 계산시킵니다.
		if (m_comBallCrossMark.activeSelf == true)
		{
			// Reads the current player's ball position in world space and the golf camera, so the
			// mark follows the ball as it moves and as the camera moves.
			Vector3 vBallPosi  = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerBallPosi();
			Camera  com_Camera = m_comGameProc.GetComPointer().GetGolfCamera_Pointer().GetCameraComponentPointer();
			
			// WorldToScreenPoint gives pixel x and y plus depth in z, and that point is written as
			// the mark's position each frame.
			m_comBallCrossMark.transform.position = com_Camera.WorldToScreenPoint(vBallPosi);
			
			//----------------------------------------------------------------------
			// 알파값을 변화시켜 CrossMark를 깜빡이게 합니다.
			Image imgCrossMark = m_comBallCrossMark.GetComponent<Image>();

			// Fading phase. The drop is scaled by deltaTime, so going from 1.0 to 0.0 at 1.2 per
			// second takes about 0.83 s whatever the frame rate.
			if (m_bBallCrossMarkAlphaValue_Up == false)
            {
				m_fBallCrossMarkAlphaValue -= (Time.deltaTime * 1.2f);

				if (m_fBallCrossMarkAlphaValue <= 0.0f)
	            {
					// Clamps at zero and switches to the rising phase, so the value never goes
					// negative.
					m_fBallCrossMarkAlphaValue = 0.0f;
					m_bBallCrossMarkAlphaValue_Up = true;
    	        }

				// White tint with the current alpha, so the mark fades out smoothly during this
				// phase.
				imgCrossMark.color = new Color(1.0f, 1.0f, 1.0f, m_fBallCrossMarkAlphaValue);
            }
			else
            {
				// Rising phase at 3.0 per second: from 0.0 to 1.0 takes about 0.33 s.
				m_fBallCrossMarkAlphaValue += (Time.deltaTime * 3.0f);

				if (m_fBallCrossMarkAlphaValue >= 1.0f)
		        {
					m_fBallCrossMarkAlphaValue = 1.0f;
					m_bBallCrossMarkAlphaValue_Up = false;
        		}

				// During the rising phase the image is drawn with alpha 0, so the mark stays
				// hidden while the counter climbs. It then jumps back to full opacity when the
				// next fade starts, giving roughly 0.83 s of fade followed by 0.33 s hidden.
				imgCrossMark.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
            }
		}
	}
	
	//=============================================================================
	// Name    : ShowReadyUI
	// Function: 
	//=============================================================================
	public void ShowReadyUI(bool show)
	{
		// 리디 혹은 게임도중에 나가거나 했을때 보여주기
		m_comReadyUI.SetActive(show);
	}
	
	//=============================================================================
	// Name    : ShowPlayUI
	// Function: 
	//=============================================================================
	public void ShowPlayUI(bool show)
	{
		// 플레이 UI
		m_comPlayUI.SetActive(show);
	}

	//=============================================================================
    // Name    : Click_ShowScoreCardMenu
	// Function: 
	//=============================================================================
    public void Click_ShowScoreCardMenu(bool show)
    {
		// Unlike ShowScoreCardUI, this path shows the close button whatever the value of show.
		m_comScoreCardUI.SetActive(show);
		ShowScoreCardCloseButton(true);		// 스코어 카드가 열리면 CLOSE 버튼 표시
    }

	//=============================================================================
	// Name    : ShowScoreCardUI
	// Function: 
	//=============================================================================
	public void ShowScoreCardUI(bool show)
	{
		// When show is true the close button is hidden, so the card cannot be dismissed by it.
		// When show is false, closing the card can end the game.
		m_comScoreCardUI.SetActive(show);
		
		//----------------------------------------------------------------------
		if (show == true)
			ShowScoreCardCloseButton(false);
		else
		{
			//----------------------------------------------------------------------
			// 게임이 완전히 종료되었는데도 리디 화면으로 나가지는 것이 아니라, 스코어 카드로 호출되면 리디 화면으로 호출합니다.
			if (m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetPlayStatus() == Ball_Mana.PLAY_STATUS.PSTATUS_FINISH_STROKEGAME)
			{
				// The IsProcessExitGame check keeps ProcessExitGame from being started again if
				// the exit is already in progress. The exit is only triggered when the ball
				// manager reports the stroke game finished.
				if (m_comGameProc.GetComPointer().GetGame_ReadyUI_Pointer().IsProcessExitGame() == false)
					m_comGameProc.GetComPointer().GetGame_ReadyUI_Pointer().ProcessExitGame();
			}
		}
	}

	//=============================================================================
	// Name    : ShowScoreCardCloseButton
	// Function: 
	//=============================================================================
	public void ShowScoreCardCloseButton(bool showCloseBtn)
	{
		// Forwards to the score card UI object, which owns the close button.
		m_comGameProc.GetComPointer().GetGame_ScoreCardUI_Pointer().ShowCloseButton(showCloseBtn);
	}

	//=============================================================================
	// Name    : ShowBallCrossMark
	// Function: 
	//=============================================================================
	public void ShowBallCrossMark(bool show)
    {
		// Only toggles activation; Update keeps positioning and blinking the mark only while it is
		// active.
		m_comBallCrossMark.SetActive(show);
    }

	//=============================================================================
	// Name    :  ShowRunningToHoleDistText
	// Function: 
	//=============================================================================
	public void ShowRunningToHoleDistText(bool show, float fToHoleDist = 0.0f)
    {
		// Activation is applied first, and the text is only reformatted when show is true, so
		// hiding keeps the last string.
		m_comRunning_ToHoleDist_Text.SetActive(show);
		//-------------------------------------------------------------------------
		// 마찬가지로 표시와 동시에 거리를 표시한다.
		if ((show == true) &&
			(m_comRunning_ToHoleDist_Text != null))
        {
			Text txtToHoleDist = m_comRunning_ToHoleDist_Text.GetComponent<Text>();
			
			// In meters, values of 3.0 or less get two decimals and larger ones one decimal; 2.456
			// shows "2.46m" and 12.34 shows "12.3m".
			if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == CCManager._UNIT_LENGTH.UNIT_METER)
			{
				if (fToHoleDist <= 3.0f)
				    txtToHoleDist.text = string.Format("{0:F2}m", fToHoleDist);
				else
				    txtToHoleDist.text = string.Format("{0:F1}m", fToHoleDist);
			}
			else
			{
				// The 3.0 threshold is tested on the meter argument before multiplying by M2Y, so
				// the switch to one decimal happens at the same ground distance in both units.
				if (fToHoleDist <= 3.0f)
				    txtToHoleDist.text = string.Format("{0:F2}yd", fToHoleDist * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
				else
				    txtToHoleDist.text = string.Format("{0:F1}yd", fToHoleDist * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
			}
		
			//-------------------------------------------------------------------------
			// 컨시드가 있는 경우
			// 현재의 남은 거리있다면, 설정된 컨시드 이내라면 색채를 짙은 황금색으로 한다.
			bool bIsUseConcede = m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_IsUseConcede();
			// With concede enabled, the text turns dark gold (255, 190, 50) when the remaining
			// distance is within the concede value, and white otherwise. Without concede it is
			// always white, which resets any gold left from an earlier call.
			if (bIsUseConcede == true)
            {
				// Compares the concede setting with the raw argument, before any yard conversion;
				// a distance equal to the concede value counts as within it.
				if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetConcede() >= fToHoleDist)
					txtToHoleDist.color = new	Color(255.0f/255.0f, 190.0f/255.0f, 50.0f/255.0f, 255.0f/255.0f);	// 짙은 황금색
				else
					txtToHoleDist.color = new	Color(255.0f/255.0f, 255.0f/255.0f, 255.0f/255.0f, 255.0f/255.0f);	// 원래 색채
			}
			else
            {
				// 원래 색채
				txtToHoleDist.color = new	Color(255.0f/255.0f, 255.0f/255.0f, 255.0f/255.0f, 255.0f/255.0f);
			}
        }
    }

	//=============================================================================
	// Name    : GetScoreCardUIPointer
	// Function: 
	//=============================================================================
    public GameObject GetScoreCardUIPointer()
    {
		// Hands out the score card root so other code can query or toggle it directly.
		return m_comScoreCardUI;
    }
	
	//=============================================================================
	// Name    : SetShotInfo
	// Function: 
	//=============================================================================
	public void SetShotInfo(float ballSpeed, float sideAngle, float launchAngle, float backSpin, float sideSpin)
	{
		// Reused as the unit suffix for both the normal and the large speed text.
		string strBallSpeed;

		if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitSpeed() == CCManager._UNIT_SPEED.UNIT_METERPERSEC)
		{
			strBallSpeed = "m/s";
            // Each Set method looks its Text up by name on every call, so the target object must
            // be active at that moment; Find returns null for an inactive one and GetComponent
            // would then throw.
            GameObject.Find("ShotInfo_BallSpeed").GetComponent<Text>().text = string.Format("{0:F1}" + strBallSpeed, ballSpeed);
		}
		else
		{
			strBallSpeed = "mph";
            // In mph mode the m/s value is multiplied by M2MPH and still shown with one decimal.
            GameObject.Find("ShotInfo_BallSpeed").GetComponent<Text>().text = string.Format("{0:F1}" + strBallSpeed, ballSpeed * m_comGameProc.GetComPointer().GetConstants_Pointer().M2MPH);
		}
		// 2019.5.7 패팅만 볼 속도 표시.
		if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_TEST_PUTTING)
        {
			// The large speed readout is written only in the putting test mode, and it is skipped
			// when no active object with that name exists.
			GameObject objCnt_BIG = GameObject.Find("ShotInfo_Big_BallSpeed");
			if (objCnt_BIG)
            {
				if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitSpeed() == CCManager._UNIT_SPEED.UNIT_METERPERSEC)
				{
					strBallSpeed = "m/s";
        	        objCnt_BIG.GetComponent<Text>().text = string.Format("{0:F1}" + strBallSpeed, ballSpeed);
				}
				else
				{
					strBallSpeed = "mph";
        	        objCnt_BIG.GetComponent<Text>().text = string.Format("{0:F1}" + strBallSpeed, ballSpeed * m_comGameProc.GetComPointer().GetConstants_Pointer().M2MPH);
				}
            }
        }

		var LauchAngle = GameObject.Find("ShotInfo_LaunchAngle").GetComponent<Text>();

		// An exact zero shows as "0.0" with no unit; any other value keeps its sign and gets one
		// decimal, so 12.345 shows "12.3deg" and -2.0 shows "-2.0deg".
		if(launchAngle == 0) {	
			LauchAngle.text = string.Format("0.0");	// LaunchAngle은 0 이면 0.0으로 표시
		} else {
			LauchAngle.text = string.Format("{0:F1}deg", launchAngle);
		}

		var SideAngle = GameObject.Find("ShotInfo_SideAngle").GetComponent<Text>();	//SideAngle은 +-0이면 0.0 음수면 왼쪽으로 체크.

		// The sign becomes an arrow and the magnitude is printed: 3.26 shows "▶ 3.3deg", -3.26
		// shows "◀ 3.3deg", and exactly 0 shows "0.0".
		if(sideAngle > 0) {	
			SideAngle.text = string.Format("▶ {0:F1}deg", Mathf.Abs(sideAngle));
		} else if(sideAngle < 0) {
			SideAngle.text = string.Format("◀ {0:F1}deg", Mathf.Abs(sideAngle));
		} else {
			SideAngle.text = string.Format("0.0");
		}

		var SideSpin = GameObject.Find("ShotInfo_SideSpin").GetComponent<Text>();	// SideSpin은 +-0이면 0으로, 양수면 ◀, 음수면 ▶

		// The arrows are the other way round from side angle: a positive spin gets ◀, so 250 shows
		// "◀ 250rpm" and -250 shows "▶ 250rpm". Zero shows "0" and spin is rounded to whole rpm.
		if(sideSpin > 0) {	
			SideSpin.text = string.Format("◀ {0:F0}rpm", Mathf.Abs(sideSpin));
		} else if(sideSpin < 0) {
			SideSpin.text = string.Format("▶ {0:F0}rpm", Mathf.Abs(sideSpin));
		} else {
			SideSpin.text = string.Format("0");
		}

		var BackSpin = GameObject.Find("ShotInfo_BackSpin").GetComponent<Text>();	// BackSpin은 0이면 0.0으로

		// Back spin is shown as a magnitude with no sign: 2845.6 shows "2846rpm" and -100 shows
		// "100rpm". Exactly 0 shows "0.0".
		if(backSpin == 0) {	
			BackSpin.text = string.Format("0.0");
		} else {
			BackSpin.text = string.Format("{0:F0}rpm", Mathf.Abs(backSpin));
		}
	}
	
	//=============================================================================
	// Name    : SetCarryDist
	// Function: Carry거리를 표시
	//=============================================================================
	public void SetCarryDist(float carryDist)
	{
		// 여기의 현재 표시하고 있는 거리는 일단 메터입니다.
		string strUint;
		// The carry distance arrives in meters and is converted only for display.
		var CarryDist = GameObject.Find("ShotInfo_CarryDist").GetComponent<Text>();

		// 미터 또는 야드 사이를 구분합니다.
		if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == CCManager._UNIT_LENGTH.UNIT_METER)
		{
			strUint = "m";
            CarryDist.text = string.Format("{0:F1}" + strUint, carryDist);
		}
		else
		{
			strUint = "yd";
            // In yards mode the meter value times M2Y is shown with one decimal.
            CarryDist.text = string.Format("{0:F1}" + strUint, carryDist * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
		}
	}
	
	//=============================================================================
	// Name    : SetTotalDist
	// Function: 전체 거리를 표시
	//=============================================================================
	public void SetTotalDist(float totalDist)
	{
		// 여기의 현재 표시하고 있는 거리는 일단 메터입니다.
		string strUint;
		// Same unit handling as SetCarryDist, writing to the total-distance text.
		var TotalDist = GameObject.Find("ShotInfo_TotDist").GetComponent<Text>();

		// 미터 또는 야드 사이를 구분합니다.
		if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == CCManager._UNIT_LENGTH.UNIT_METER)
		{
			strUint = "m";
            TotalDist.text = string.Format("{0:F1}" + strUint, totalDist);
		}
		else
		{
			strUint = "yd";
            TotalDist.text = string.Format("{0:F1}" + strUint, totalDist * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
		}
		
		//---------------------------------------------------------------------
		// 퍼팅 모드에서는 큰 글씨로도 전체 거리 표시
		if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_TEST_PUTTING)
        {
			// As with the ball speed, the large total-distance readout is written only in the
			// putting test mode, and only if that object is found.
			GameObject objCnt_BIG = GameObject.Find("ShotInfo_Big_TotDist");
			if (objCnt_BIG)
            {
				// 미터 또는 야드 사이를 구분합니다.
				if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == CCManager._UNIT_LENGTH.UNIT_METER)
				{
					strUint = "m";
        	        objCnt_BIG.GetComponent<Text>().text = string.Format("{0:F1}" + strUint, totalDist);
				}
				else
				{
					strUint = "yd";
        	        objCnt_BIG.GetComponent<Text>().text = string.Format("{0:F1}" + strUint, totalDist * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
				}
			}
        }
	}
	
	//=============================================================================
	// Name    : SetToHoleDist
	// Function:  
	//=============================================================================
	public void SetToHoleDist(float toHoleDist)
	{
		// 여기의 현재 표시하고 있는 거리는 일단 메터입니다.
		string strUint;
		// The remaining distance to the hole is formatted the same way as carry and total, with no
		// zero special case.
		var ToHoleDist = GameObject.Find("ShotInfo_ToHoleDist").GetComponent<Text>();

		// 미터 또는 야드 사이를 구분합니다.
		if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == CCManager._UNIT_LENGTH.UNIT_METER)
		{
			strUint = "m";
            ToHoleDist.text = string.Format("{0:F1}" + strUint, toHoleDist);
		}
		else
		{
			strUint = "yd";
            ToHoleDist.text = string.Format("{0:F1}" + strUint, toHoleDist * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
		}
	}
	
	//=============================================================================
	// Name    : SetOffPin
	// Function: 
	//=============================================================================
	public void SetOffPin(float offPin)
	{
		// 여기의 현재 표시하고 있는 거리는 일단 메터입니다.
		string strUint;
		var OffPin = GameObject.Find("ShotInfo_OffPin").GetComponent<Text>();		// OffPin 은 0이면 0.0 으로 하겠습니다.

		// 미터 또는 야드 사이를 구분합니다.
		if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == CCManager._UNIT_LENGTH.UNIT_METER)
		{
			strUint = "m";
		}
		else
		{
			strUint = "yd";
			// The conversion happens before the zero test; a zero stays zero, so both units reach
			// the same branch.
			offPin *= m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y;
		}
		
		// Zero shows "0.0" with the unit, for example "0.0m". Other values get one decimal and
		// keep their sign.
		if(offPin == 0) {	
			OffPin.text = string.Format("0.0" + strUint);
		} else {
			OffPin.text = string.Format("{0:F1}" + strUint, offPin);
		}
	}
	
	//=============================================================================
	// Name    : SetLandingAngle
	// Function: 
	//=============================================================================
	public void SetLandingAngle(float landingAngle)
	{
		// An exact zero shows "0.0" with no unit; other angles get one decimal and "deg".
		var LandingAngle = GameObject.Find("ShotInfo_LandingAngle").GetComponent<Text>();	// LandingAngle은 0이면 0.0으로 만들겠습니다.

		if(landingAngle == 0) {	
			LandingAngle.text = string.Format("0.0");
		} else {
			LandingAngle.text = string.Format("{0:F1}deg", landingAngle);
		}
	}
	
	//=============================================================================
	// Name    : SetLaunchAngle
	// Function: 
	//=============================================================================
	public void SetLaunchAngle(float launchAngle)
	{
		// Writes the same Text as the launch angle part of SetShotInfo, with the same formatting,
		// so it can update that field alone.
		var LaunchAngle = GameObject.Find("ShotInfo_LaunchAngle").GetComponent<Text>();		// LaunchAngle은 0이면 0.0으로 만들겠습니다.

		if(launchAngle == 0) {	
			LaunchAngle.text = string.Format("0.0");
		} else {
			LaunchAngle.text = string.Format("{0:F1}deg", launchAngle);
		}
	}
	
	//=============================================================================
	// Name    : ShowTeeUI
	// Function: 
	//=============================================================================
	private void ShowTeeUI(bool show)
	{
		// All five tee indicators are cleared first, so at most one stays visible afterwards.
		m_comTeeUI_Red.SetActive(false);
		m_comTeeUI_Gold.SetActive(false);
		m_comTeeUI_White.SetActive(false);
		m_comTeeUI_Blue.SetActive(false);
		m_comTeeUI_Black.SetActive(false);
		
		if (show == true)
		{
			// Picks the indicator from the current player's tee box; a tee box outside these five
			// cases leaves all of them hidden.
			switch(m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerTeeBox())
			{
				case GolfParameter._TEE_BOX_TYPE.TBT_RED		: m_comTeeUI_Red.SetActive(true);	break;
				case GolfParameter._TEE_BOX_TYPE.TBT_GOLD		: m_comTeeUI_Gold.SetActive(true);	break;
				case GolfParameter._TEE_BOX_TYPE.TBT_WHITE	: m_comTeeUI_White.SetActive(true); break;
				case GolfParameter._TEE_BOX_TYPE.TBT_BLUE	: m_comTeeUI_Blue.SetActive(true);	break;
				case GolfParameter._TEE_BOX_TYPE.TBT_BLACK	: m_comTeeUI_Black.SetActive(true); break;
			}
		}
	}
	
	//=============================================================================
	// Name    : ShowGroundUI
	// Function: 
	//=============================================================================
	public void ShowGroundUI(bool show, GolfParameter._TerrainPosi ground = GolfParameter._TerrainPosi.TP_FAIRWAY)
	{
		// Tee indicators are cleared too, because TP_TEEBOX shows them in place of a ground panel.
		ShowTeeUI(false);

		m_comGroundUI_Fariway.SetActive(false);
		m_comGroundUI_Rough.SetActive(false);
		m_comGroundUI_HeavyRough.SetActive(false);
		m_comGroundUI_Apron.SetActive(false);
		m_comGroundUI_Green.SetActive(false);
		m_comGroundUI_Holecup.SetActive(false);
		m_comGroundUI_FairwayBunker.SetActive(false);
		m_comGroundUI_GreenBunker.SetActive(false);
		m_comGroundUI_Road.SetActive(false);
		m_comGroundUI_OB.SetActive(false);
		m_comGroundUI_Water.SetActive(false);
		
		if (show == true)
		{
			switch(ground)
			{
				// The tee box terrain delegates to ShowTeeUI, which picks the colour from the
				// current player's tee box.
				case GolfParameter._TerrainPosi.TP_TEEBOX		: ShowTeeUI(show);						break;
				case GolfParameter._TerrainPosi.TP_FAIRWAY		: m_comGroundUI_Fariway.SetActive(show);break;
				case GolfParameter._TerrainPosi.TP_ROUGH		: m_comGroundUI_Rough.SetActive(show);	break;
				case GolfParameter._TerrainPosi.TP_HEAVYROUGH	: m_comGroundUI_HeavyRough.SetActive(show);	break;
				case GolfParameter._TerrainPosi.TP_BUNKER		: 
				{
					// A bunker is split by the current player's distance to the hole, not by the
					// ground argument. With GreenBunkerDist 30, a ball at 25 or exactly 30 shows
					// the green bunker panel, and one at 31 shows the fairway bunker panel.
					if (m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerToHoleDist() <= m_comGameProc.GetComPointer().GetGolfParameter_Pointer().GreenBunkerDist)
						m_comGroundUI_GreenBunker.SetActive(show);
					else
						m_comGroundUI_FairwayBunker.SetActive(show);
				}
				// A terrain without a case here leaves every ground panel hidden.
				break;
				case GolfParameter._TerrainPosi.TP_APRON		: m_comGroundUI_Apron.SetActive(show);	break;
				case GolfParameter._TerrainPosi.TP_GREEN		: m_comGroundUI_Green.SetActive(show);	break;
				case GolfParameter._TerrainPosi.TP_WAY			: m_comGroundUI_Road.SetActive(show);		break;
				case GolfParameter._TerrainPosi.TP_OB			: m_comGroundUI_OB.SetActive(show);		break;
				case GolfParameter._TerrainPosi.TP_WATER		: m_comGroundUI_Water.SetActive(show);	break;
				case GolfParameter._TerrainPosi.TP_HOLEIN		: m_comGroundUI_Holecup.SetActive(show);	break;
			}
		}
	}
	
	//=============================================================================
	// Name    : ShowBallStopUI
	// Function: 
	//=============================================================================
	public void ShowBallStopUI(bool show, string str = "")
	{
		// Every ball-stop child and the root are cleared before one is chosen, so calling with
		// show false hides the whole group.
		m_comBallStopUI_NiceOn.SetActive(false);
		m_comBallStopUI_OB.SetActive(false);
		m_comBallStopUI_Water.SetActive(false);
		m_comBallStopUI_Fairway.SetActive(false);
		m_comBallStopUI_Rough.SetActive(false);
		m_comBallStopUI_Bunker.SetActive(false);

		m_comBallStopUI_Root.SetActive(false);
		
		if (show == true)
		{
			// The match is exact and case-sensitive; the default empty string or any unknown label
			// leaves the root hidden, so nothing appears.
			switch(str)
			{
				case "NiceOn":	m_comBallStopUI_NiceOn.SetActive(true);
								m_comBallStopUI_Root.SetActive(true);
								break;

				case "OB":		m_comBallStopUI_OB.SetActive(true);
								m_comBallStopUI_Root.SetActive(true);
								break;
				
				case "Water":	m_comBallStopUI_Water.SetActive(true);
								m_comBallStopUI_Root.SetActive(true);
								break;
				
				case "Fairway":	m_comBallStopUI_Fairway.SetActive(true);
								m_comBallStopUI_Root.SetActive(true);
								break;
				
				case "Rough":	m_comBallStopUI_Rough.SetActive(true);
								m_comBallStopUI_Root.SetActive(true);
								break;
				
				case "Bunker":	m_comBallStopUI_Bunker.SetActive(true);
								m_comBallStopUI_Root.SetActive(true);
								break;
			}
		}
	}

	//=============================================================================
	// Name    : ShowForResultUI
	// Function: 
	//=============================================================================
	public void ShowForResultUI(bool show, ScoreCard.SCORE_RESULT chanceResult = ScoreCard.SCORE_RESULT.SR_PAR)
	{
		// Children and root are cleared first, so a later call always replaces the previous
		// for-result display.
		m_comForResultUI_Eagle.SetActive(false);
		m_comForResultUI_Birdie.SetActive(false);
		m_comForResultUI_Par.SetActive(false);
		m_comForResultUI_Bogey.SetActive(false);
		
		m_comForResultUI_Root.SetActive(false);
		
		if (show == true)
		{
			// Only eagle, birdie, par and bogey have panels; any other result, such as a
			// hole-in-one, leaves the group hidden. Without a result argument, par is shown.
			switch(chanceResult)
			{
				case ScoreCard.SCORE_RESULT.SR_EAGLE:	
					m_comForResultUI_Eagle.SetActive(true);
					m_comForResultUI_Root.SetActive(true);
					break;
				case ScoreCard.SCORE_RESULT.SR_BIRDIE:
					m_comForResultUI_Birdie.SetActive(true);
					m_comForResultUI_Root.SetActive(true);
					break;
				case ScoreCard.SCORE_RESULT.SR_PAR:
					m_comForResultUI_Par.SetActive(true);
					m_comForResultUI_Root.SetActive(true);
					break;
				case ScoreCard.SCORE_RESULT.SR_BOGEY:
					m_comForResultUI_Bogey.SetActive(true);
					m_comForResultUI_Root.SetActive(true);
					break;
			}
		}
	}
	
	//=============================================================================
	// Name    : ShowHoleOutResult
	// Function: 
	//=============================================================================
	public void ShowHoleOutResult(bool show, ScoreCard.SCORE_RESULT result = ScoreCard.SCORE_RESULT.SR_PAR)
	{
		// All eleven result panels and the four particles are cleared first, so only the panel and
		// effect for this call remain.
		m_comResultUI_Holeinone.SetActive(false);
		m_comResultUI_Albatross.SetActive(false);
		m_comResultUI_Eagle.SetActive(false);
		m_comResultUI_Birdie.SetActive(false);
		m_comResultUI_Par.SetActive(false);
		m_comResultUI_Bogey.SetActive(false);
		m_comResultUI_DoubleBogey.SetActive(false);
		m_comResultUI_TripleBogey.SetActive(false);
		m_comResultUI_QuadrupleBogey.SetActive(false);
		m_comResultUI_QuintupleBogey.SetActive(false);
		m_comResultUI_DoublePar.SetActive(false);
		
		m_comResultUI_Root.SetActive(false);

        // Particle OFF //
        if (m_comResultParticle_Holeinone != null)
        	m_comResultParticle_Holeinone.SetActive(false);

        if (m_comResultParticle_Albatross != null)
    		m_comResultParticle_Albatross.SetActive(false);

        if (m_comResultParticle_Eagle != null)
    		m_comResultParticle_Eagle.SetActive(false);

        if (m_comResultParticle_Birdie != null)
            m_comResultParticle_Birdie.SetActive(false);

		if (show == true)
		{
			// The hole cup transform is fetched only when showing, because it is only needed to
			// place the particles.
			Transform tfHolecupPosi = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi();	// 홀컵의 현재 위치

			// The root is turned on before the switch, so a result without a case below still
			// shows the empty root.
			m_comResultUI_Root.SetActive(true);
			
			switch(result)
			{
				// Only hole-in-one, albatross, eagle and birdie have particles; each one that is
				// assigned is activated and moved to the hole cup's world position.
				case ScoreCard.SCORE_RESULT.SR_HOLEINONE:	
					m_comResultUI_Holeinone.SetActive(true);
					if (m_comResultParticle_Holeinone != null) {
						m_comResultParticle_Holeinone.SetActive(true);
						m_comResultParticle_Holeinone.transform.position = tfHolecupPosi.position;	
					}
					break;
				case ScoreCard.SCORE_RESULT.SR_ALBATROSS:	
					m_comResultUI_Albatross.SetActive(true);
					if (m_comResultParticle_Albatross != null) {
						m_comResultParticle_Albatross.SetActive(true);
						m_comResultParticle_Albatross.transform.position = tfHolecupPosi.position;	
					}
					break;
				case ScoreCard.SCORE_RESULT.SR_EAGLE:	
					m_comResultUI_Eagle.SetActive(true);
					if (m_comResultParticle_Eagle != null) {
						m_comResultParticle_Eagle.SetActive(true);
						m_comResultParticle_Eagle.transform.position = tfHolecupPosi.position;	
					}
					break;
				case ScoreCard.SCORE_RESULT.SR_BIRDIE:	
					m_comResultUI_Birdie.SetActive(true);
					if (m_comResultParticle_Birdie != null) {
						m_comResultParticle_Birdie.SetActive(true);
						m_comResultParticle_Birdie.transform.position = tfHolecupPosi.position; 
					}
					break;
				// Par and worse results show only their panel, with no particle effect.
				case ScoreCard.SCORE_RESULT.SR_PAR:				m_comResultUI_Par.SetActive(true);				break;
				case ScoreCard.SCORE_RESULT.SR_BOGEY:			m_comResultUI_Bogey.SetActive(true);			break;
				case ScoreCard.SCORE_RESULT.SR_DOUBLE_BOGEY:	m_comResultUI_DoubleBogey.SetActive(true);		break;
				case ScoreCard.SCORE_RESULT.SR_TRIPLE_BOGEY:	m_comResultUI_TripleBogey.SetActive(true);		break;
				case ScoreCard.SCORE_RESULT.SR_QUADRUPLEBOGEY:	m_comResultUI_QuadrupleBogey.SetActive(true);	break;
				case ScoreCard.SCORE_RESULT.SR_QUINTRUPLEBOGEY:	m_comResultUI_QuintupleBogey.SetActive(true);	break;
				case ScoreCard.SCORE_RESULT.SR_DOUBLE_PAR:		m_comResultUI_DoublePar.SetActive(true);		break;
			}
		}
	}
}
