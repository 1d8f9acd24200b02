/*
 * Shows a result popup with a title, a message and either the success or the failure panel, then
 * closes itself after a set number of seconds. ShowAcquireItem stores the start time and starts
 * the timer. Update checks the timer every frame and calls CloseBtn, which runs the optional
 * callback and then destroys the popup. HideAcquireItem only stops the timer and leaves the popup
 * in place.
 */
using UnityEngine;
using UnityEngine.UI;

public class AcquireItemUI : MonoBehaviour {

	public Text m_strTitle;

	public Text m_strMsg; 

	public GameObject m_comSuccessCaddie;

	public GameObject m_comFailedCaddie;

	private bool m_bShow = false;

	private float m_showTime;

	private float startTime;


	public delegate void OnCallBackFunc();

	public OnCallBackFunc m_callbackMyFunc = null;


	void Awake()
	{
		m_bShow = false;
	}

	public void ShowAcquireItem( bool bSuccess, string title, string msg, float time, OnCallBackFunc callbackFunc = null )
	{
		m_strTitle.text = title;

		m_strMsg.text = msg;

		m_showTime = time;

		if( bSuccess )
		{
			m_comSuccessCaddie.SetActive( true );
			m_comFailedCaddie.SetActive( false );
		}
		else
		{
			m_comSuccessCaddie.SetActive( false );
			m_comFailedCaddie.SetActive( true );
		}

		startTime = Time.time;

		m_callbackMyFunc = callbackFunc;

		m_bShow = true;
	}

	public void HideAcquireItem()
	{
		m_bShow = false;
	}
	
	// Update is called once per frame
	void Update () {
		if( m_bShow )
		{	
			// With a time of 0 or less, the popup closes on the first Update after it is shown.
			if (Time.time - startTime >= m_showTime) 
			{
				CloseBtn();
			}
		}
	}

	public void CloseBtn()
	{
		if( m_callbackMyFunc != null )
		{		
			m_callbackMyFunc();
		}

		m_bShow = false;
		Destroy( this.gameObject.gameObject );
	}
}
