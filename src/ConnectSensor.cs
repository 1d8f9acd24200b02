/*
 * Drives a sensor connection dialog that fronts two independent devices: a swing sensor handled by
 * UseTittle and a putting sensor handled by UseGarraVel, both fetched from the "Canvas" object.
 * Init must run first. It stores the two sensor types, and every later connect, disconnect, ready,
 * club or hand call is routed only to the component whose type matches. The dialog shows when the
 * swing sensor component is found. ShowDialog(false) hides it two seconds later through Update,
 * which polls the shared hide flag and start time. The practice or real club choice made in the
 * dialog is also kept here.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConnectSensor : MonoBehaviour {

	public enum _SENSOR_TYPE
	{
		ST_NONE = 0,
		ST_TITTLE,

		ST_MAX
	}

	public enum _PUTTER_SENSOR_TYPE
	{
		PST_NONE = 0,
		PST_GARRAVEL,

		PST_MAX
	}

	public enum _USE_GOLFCLUB_TYPE
	{
		UGT_PRACTICE = 0,
		UGT_REAL,

		UGT_MAX
	}

	/// <summary>
	/// Both types start at their MAX value, so no sensor branch matches until Init stores real
	/// types.
	/// </summary>
	_SENSOR_TYPE m_nSensorType = _SENSOR_TYPE.ST_MAX;
	_PUTTER_SENSOR_TYPE m_nPutterSensorType = _PUTTER_SENSOR_TYPE.PST_MAX;

	public GameObject m_comSettingSensorParameter;
	GameObject m_comContent;

	public bool m_bHideWindow;
	public float m_fHideStartTime;

	UseTittle m_comUseTittle;		//타이틀리스트 센서를 사용하면 사용
	UseGarraVel m_comUseGarraVel;	//인버디를 사용하면 사용

	public Text textTitle;
	public Text textDisconnectBtn;
	public Text textConnectBtn;
	public Text textCloseBtn;
	
	public Text textUseClubType_Practice;
	public Text textUseClubType_Real;

	_USE_GOLFCLUB_TYPE oUseGolfClubType;

	public void SetText()
	{
		textTitle.text = StringTable.Instance.GetString(_STRING_TABLE._CONNECT_SENSOR_TITLE);
		textDisconnectBtn.text = StringTable.Instance.GetString(_STRING_TABLE._SENSOR_STATUS_DISCONNECT);
		textConnectBtn.text = StringTable.Instance.GetString(_STRING_TABLE._SENSOR_CONNECT);
		textCloseBtn.text = StringTable.Instance.GetString(_STRING_TABLE._SENSOR_CLOSE);
		
		textUseClubType_Practice.text = StringTable.Instance.GetString(_STRING_TABLE._USE_GOLFCLUB_TYPE_01); 
		textUseClubType_Real.text = StringTable.Instance.GetString(_STRING_TABLE._USE_GOLFCLUB_TYPE_02); 

		// Every SetText call, and so every Init, puts the club choice back to practice.
		oUseGolfClubType = _USE_GOLFCLUB_TYPE.UGT_PRACTICE;
	}

	public void Init(_SENSOR_TYPE sensorType, _PUTTER_SENSOR_TYPE putterSensorType)
	{
		SetText();
		gameObject.SetActive( true );

		// The message text is looked up by name on each Init; if no object has that name,
		// SetContentText later does nothing.
		m_comContent = GameObject.Find("ConnectSensor_Msg");
		if(m_comContent)
		{
			m_comContent.GetComponent<Text>().text = StringTable.Instance.GetString(_STRING_TABLE._SENSOR_STATUS_CONNECT);
		}

		//일단 타이틀리스트 사용하는중...
		m_nSensorType = sensorType;
		m_nPutterSensorType = putterSensorType;

		// Only the swing sensor decides visibility: if its type is not ST_TITTLE or Canvas has no
		// UseTittle, the dialog is hidden at once, whatever the putter setting.
		bool bUseSensor = false;
		if(m_nSensorType == _SENSOR_TYPE.ST_TITTLE)
		{
			m_comUseTittle = GameObject.Find("Canvas").GetComponent<UseTittle>();
			if(m_comUseTittle)
			{
				m_comUseTittle.Init();
				bUseSensor = true;
			}
		}

		if(bUseSensor)
		{
			ShowDialog( true );
		}
		else
		{
			DirectHideDialog();
		}

		// The putter sensor is set up on its own after the visibility choice, so it never affects
		// whether the dialog shows.
		if(m_nPutterSensorType == _PUTTER_SENSOR_TYPE.PST_GARRAVEL)
		{
			//퍼팅센서 사용
			m_comUseGarraVel = GameObject.Find("Canvas").GetComponent<UseGarraVel>();
			if(m_comUseGarraVel)
			{
				m_comUseGarraVel.Init();
			}
		}
	}

	/// <summary>
	/// Hiding is deferred: false only records the flag and the time, and Update deactivates the
	/// object two seconds later. Showing acts at once and closes the parameter panel first.
	/// </summary>
	public void ShowDialog(bool show)
	{
		if(show == false)
		{
			m_bHideWindow = true;
			m_fHideStartTime = Time.time;
		}
		else
		{
			if(m_comSettingSensorParameter)
			{
				m_comSettingSensorParameter.SetActive( false );
			}

			gameObject.SetActive( show );
		}
	}

	/// <summary>
	/// Clears the flag as well, so a timed hide still pending from ShowDialog(false) cannot fire
	/// later.
	/// </summary>
	public void DirectHideDialog()
	{
		m_bHideWindow = false;
		gameObject.SetActive( false );
	}

	public void ReConnectSensor_Tittle()
	{
		if(m_nSensorType == _SENSOR_TYPE.ST_TITTLE)
		{
			if(m_comUseTittle)
			{
				m_comUseTittle.Connect();
			}
		}
	}

	/// <summary>
	/// OnClickStop clears the connected flag and shuts the interface down before ConnectGarravel
	/// starts it again.
	/// </summary>
	public void ReConnectSensor_InBidie()
	{
		if(m_nPutterSensorType == _PUTTER_SENSOR_TYPE.PST_GARRAVEL)
		{
			if(m_comUseGarraVel)
			{
				m_comUseGarraVel.OnClickStop();
				m_comUseGarraVel.ConnectGarravel();
			}
		}
	}

	/// <summary>
	/// The parameter panel opens only while the swing sensor reports a connection, and its dropdown
	/// is reset to the first item.
	/// </summary>
	public void Click_SettingSensorParameter()
	{
		if(m_comSettingSensorParameter && m_comUseTittle != null && m_comUseTittle.IsConnectTittle())
		{
			m_comSettingSensorParameter.SetActive( true );

			SetTittleParameterUI _comSetting = m_comSettingSensorParameter.GetComponent<SetTittleParameterUI>();
			if(_comSetting)
			{
				_comSetting.SelectDropdownItem(0);
			}
		}
	}

	public void SetContentText(string strMsg)
	{
		if(m_comContent)
		{
			Text _text = m_comContent.GetComponent<Text>();
			if(_text)
			{
				_text.text = strMsg;
			}
		}
	}

	/// <summary>
	/// The swing sensor takes precedence. When it is the configured type and its component exists,
	/// its state is returned even if a putter sensor is also set; the putter is checked only
	/// otherwise.
	/// </summary>
	public bool IsConnectSensor()
	{
		if(m_nSensorType == _SENSOR_TYPE.ST_TITTLE)
		{
			if(m_comUseTittle)
			{
				return m_comUseTittle.IsConnectTittle();
			}
		}
		if(m_nPutterSensorType == _PUTTER_SENSOR_TYPE.PST_GARRAVEL)
		{
			if(m_comUseGarraVel)
			{
				return m_comUseGarraVel.IsConnectGarraVel();
			}
		}

		return false;
	}

	public void ConnnectSensor()
	{
		if(m_nSensorType == _SENSOR_TYPE.ST_TITTLE)
		{
			if(m_comUseTittle)
			{
				m_comUseTittle.Connect();
			}
		}
		if(m_nPutterSensorType == _PUTTER_SENSOR_TYPE.PST_GARRAVEL)
		{
			if(m_comUseGarraVel)
			{
				m_comUseGarraVel.ConnectGarravel();
			}
		}
	}

	/// <summary>
	/// Putter disconnection goes through OnClickStop, which also clears that component's connected
	/// flag.
	/// </summary>
	public void DisconnectSensor()
	{
		if(m_nSensorType == _SENSOR_TYPE.ST_TITTLE)
		{
			if(m_comUseTittle)
			{
				m_comUseTittle.Disconnect();
			}
		}

		if(m_nPutterSensorType == _PUTTER_SENSOR_TYPE.PST_GARRAVEL)
		{
			if(m_comUseGarraVel)
			{
				m_comUseGarraVel.OnClickStop();
			}
		}
	}

	/// <summary>
	/// Ready signals, club changes and hand changes reach only the swing sensor; the putter sensor
	/// is never told.
	/// </summary>
	public void SendReadySignalToSensor(bool ready = true)
	{
		if(m_nSensorType == _SENSOR_TYPE.ST_TITTLE)
		{
			if(m_comUseTittle)
			{
				m_comUseTittle.SetTittleReadyMode(ready);
			}
		}
	}

	public void SendChangeClubToSensor(GolfClub._CLUB_KIND club, GolfParameter.HAND_INDEX oHand = GolfParameter.HAND_INDEX.HAND_RIGHT)
	{
		if(m_nSensorType == _SENSOR_TYPE.ST_TITTLE)
		{
			if(m_comUseTittle)
			{
				m_comUseTittle.ChangeClubType(club, oHand);
			}
		}
	}

	public void SetUseGolfClubType_Practice()
	{
		oUseGolfClubType = _USE_GOLFCLUB_TYPE.UGT_PRACTICE;
	}

	public void SetUseGolfClubType_Real()
	{
		oUseGolfClubType = _USE_GOLFCLUB_TYPE.UGT_REAL;
	}

	public _USE_GOLFCLUB_TYPE GetUseGolfClubType()
	{
		return oUseGolfClubType;
	}

	public void ChangeHandInfo(int nHand)
	{
		GolfParameter.HAND_INDEX nIndex = (GolfParameter.HAND_INDEX)nHand; //0 : 오른손, 1 : 왼손
		if(m_nSensorType == _SENSOR_TYPE.ST_TITTLE)
		{
			if(m_comUseTittle)
			{
				m_comUseTittle.ChangeHandInfo(nIndex);
			}
		}
	}

	// Update is called once per frame
	void Update () 
	{
		// Update runs only while the object is active. For example, ShowDialog(false) at Time.time
		// 10.0 deactivates it on the first frame at or after 12.0.
		if(m_bHideWindow == true)
		{
			if(Time.time - m_fHideStartTime >= 2.0f)
			{
				m_bHideWindow = false;
				gameObject.SetActive( false );
			}
 		}
	}

}
