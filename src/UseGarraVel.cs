/*
 * Bridges a putting sensor, reached through the NorviNoInterface singleton, to the game's shot
 * handling. ConnectGarravel registers three callbacks and starts the interface. Packets then
 * arrive in CallbackRecvGarravelPacket, which updates on-screen texts and collects a ball speed
 * and a side angle. Once both values are held, they go to the ball manager's ShotProcess and the
 * pair is cleared for the next putt. Init must run before any packet, since it looks up the
 * GameProcess object the shot is sent through.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Timers;
using com.kleberswf.lib.core;
using NorviNo;
public class UseGarraVel : MonoBehaviour {

	GameProcess m_comGameProc;

	/// <summary>
	/// These two flags mark which half of a shot has arrived; a shot fires only when both are set.
	/// </summary>
	bool m_bRcvBallSpeed;
	bool m_bRcvSideAngle;
	float m_fRcvIntervalTime;
	float m_fRcvBallSpeed;
	float m_fRcvSideAngle;

	/// <summary>
	/// Set only by command 16 and cleared by OnClickStop; ConnectGarravel leaves it unchanged.
	/// </summary>
	bool m_bConnectGarravel;

	public void Init()
	{
		m_bRcvBallSpeed = false;
		m_bRcvSideAngle = false;
		m_fRcvIntervalTime = Time.time;
		m_fRcvBallSpeed = 0.0f;
		m_fRcvSideAngle = 0.0f;
		
		m_bConnectGarravel = false;
		
		m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>(); 
	}

	public void ConnectGarravel()
	{
		// Drops any half-received speed or angle left from an earlier session.
		m_bRcvBallSpeed = false;
		m_bRcvSideAngle = false;
		m_fRcvIntervalTime = Time.time;
		m_fRcvBallSpeed = 0.0f;
		m_fRcvSideAngle = 0.0f;

		Text _text;
		GameObject _go = GameObject.Find("GarraVel_BallSpeed");
		if(_go)
		{
			_text = _go.GetComponent<Text>();
			_text.text = "인버디 시작";
		}

		Debug.Log("[펀골프]인버디 콜백 함수 지정");
		// Callbacks are registered before Startup, so events raised once the interface starts
		// reach this component.
		SingletonMonoBehaviour<NorviNoInterface>.Instance.SetCallbackChangeStatus(CallbackChangedStatus);
		SingletonMonoBehaviour<NorviNoInterface>.Instance.SetCallbackRecvRawPacket(CallbackRecvRawPacket);
		SingletonMonoBehaviour<NorviNoInterface>.Instance.SetCallbackRecvGarravelPacket(CallbackRecvGarravelPacket);

		UpdateStatusText(SingletonMonoBehaviour<NorviNoInterface>.Instance.GetStatus()
	                 ,SingletonMonoBehaviour<NorviNoInterface>.Instance.UnavailableReason);
		
		Debug.Log("[펀골프]인버디 클래스 초기화");
		SingletonMonoBehaviour<NorviNoInterface>.Instance.Startup();
	}

	public bool IsConnectGarraVel()
	{
		return m_bConnectGarravel;
	}

	public void OnClickStop()
	{
		m_bConnectGarravel = false;
		SingletonMonoBehaviour<NorviNoInterface>.Instance.Shutdown();
	}

	public void CallbackChangedStatus(GarravelStatus status, UnavailableReason reason)
	{		
		UpdateStatusText(status, reason);
	}
	
	public void CallbackRecvRawPacket(string data)
	{
		
	}
	
	public void CallbackRecvGarravelPacket(string hexString, GarravelPacket packet)
	{
		int _nCommand = packet.getCommand();
		if(_nCommand == 16) //연결 성공 - 이 부분에서 연결상태가 확정되도록
		{
			m_bConnectGarravel = true;

			Text _text;
			GameObject _go = GameObject.Find("GarraVel_BallSpeed");
			if(_go)
			{
				_text = _go.GetComponent<Text>();
				_text.text = "인버디 레디상태";
			}
		}
		else if(_nCommand == 18) //볼 리셋
		{
			Text _text;
			GameObject _go = GameObject.Find("GarraVel_SideAngle");
			if(_go)
			{
				_text = _go.GetComponent<Text>();
				// Parameter 0 selects the ball message: 0 and 1 each set one, and any other value
				// leaves the text as it was.
				if(packet.GetDateParamInt(0) == 0)
				{
					_text.text = "볼 없음";
				}
				else if(packet.GetDateParamInt(0) == 1)
				{
					_text.text = "볼 레디";
				}
			}
			
			// A reset clears both flags, so a speed received before it cannot pair with an angle
			// received after it.
			m_fRcvIntervalTime = Time.time;
			m_bRcvBallSpeed = false;
			m_bRcvSideAngle = false;
		}
		else if(_nCommand == 48) //볼속도
		{
			float fVal = packet.GetDateParamFloat(0);
			string strText = string.Format("볼 스피드 :{0}",fVal);
			Text _text;
			GameObject _go = GameObject.Find("GarraVel_BallSpeed");
			if(_go)
			{
				_text = _go.GetComponent<Text>();
				_text.text = strText;
			}

			m_fRcvIntervalTime = Time.time;
			if(Time.time - m_fRcvIntervalTime < 1.0f)
			{
				m_fRcvBallSpeed = fVal;
				m_bRcvBallSpeed = true;
			}
			else
			{
				m_bRcvBallSpeed = false;
				m_bRcvSideAngle = false;
			}
		}
		else if(_nCommand == 50) //볼 앵글
		{
			float fVal = packet.GetDateParamFloat(0);
			string strText = string.Format("사이드 앵글 :{0}",fVal);
			Text _text;
			GameObject _go = GameObject.Find("GarraVel_SideAngle");
			if(_go)
			{
				_text = _go.GetComponent<Text>();
				_text.text = strText;
			}
			
			m_fRcvIntervalTime = Time.time;
			if(Time.time - m_fRcvIntervalTime < 1.0f)
			{
				m_fRcvSideAngle = fVal;
				m_bRcvSideAngle = true;
			}
			else
			{
				m_bRcvBallSpeed = false;
				m_bRcvSideAngle = false;
			}

			//사이드 앵글이 마지막으로 수신됨
		}

		// Speed and angle may arrive in either order, and whichever comes second triggers the
		// shot. Only these two values come from the packets; the other four ShotProcess arguments
		// are passed as 0.
		if(m_bRcvBallSpeed == true && m_bRcvSideAngle == true)
		{
			m_comGameProc.GetComPointer().GetBall_Mana_Pointer().ShotProcess(m_fRcvBallSpeed, m_fRcvSideAngle, 0.0f, 0.0f, 0.0f, 0.0f);
			m_fRcvIntervalTime = Time.time;
			m_bRcvBallSpeed = false;
			m_bRcvSideAngle = false;
		}
		
	}

	/// <summary>
	/// Maps the status to a label, and for Unavailable also uses the reason; a status outside the
	/// four checked keeps "None".
	/// </summary>
	private void UpdateStatusText(GarravelStatus status, UnavailableReason reason)
	{
		string text = "None";
		if (status == NorviNo.GarravelStatus.Unavailable)
		{
			if (reason == NorviNo.UnavailableReason.BluetoothNotSupported)
			{
				text = "Unavailable(not supported)";
			}
			else if (reason == NorviNo.UnavailableReason.NotFoundConnectableDevice)
			{
				text = "Unavailable(not found connectable device)";
			}
			else if (reason == NorviNo.UnavailableReason.AlreadyConnectedOtherDevice)
			{
				text = "Unavailable(already connected other device)";
			}
			else
			{
				text = "Unavailable(unknown)";
			}
		}
		else if (status == NorviNo.GarravelStatus.Connecting)
		{
			text = "Connecting";
		}
		else if (status == NorviNo.GarravelStatus.Connected)
		{
			text = "Connected";
		}
		else if (status == NorviNo.GarravelStatus.Disconnected)
		{
			text = "Disconnected";
		}
	}
}
