/*
 * Timed message popup. Init fills the title and two message lines and sets the lifetime. Update
 * adds frame time and destroys the popup once the total reaches m_ShowTime, and the close button
 * destroys it sooner.
 */
using UnityEngine;
using UnityEngine.UI;
using ObnoTro;


public class UseMulligan_PopupWindow : MonoBehaviour
{
	public Text				m_textTitle;
	public Text				m_textMsg1;
	public Text				m_textMsg2;

	 public float			m_ShowTime;
	private float			m_fStopWatchTime;


	// Use this for initialization
	void Awake ()
	{
		m_textTitle.text				= string.Empty;
		m_textMsg1.text					= string.Empty;
		m_textMsg2.text					= string.Empty;

		m_fStopWatchTime = 0.0f;
	}

    // Use this for initialization
    public void Init ( string strTitle, string strMsg1, string strMsg2, float fShowTime)
	{
		m_textTitle.text				= strTitle;
		m_textMsg1.text					= strMsg1;
		m_textMsg2.text					= strMsg2;

		m_ShowTime	= fShowTime;
	}

	public void	Click_CloseButton()
	{
		Destroy(gameObject);
	}

	void	Update()
	{
		m_fStopWatchTime += Time.deltaTime;
		// A lifetime of 0 or less closes it on the first frame.
		if(m_fStopWatchTime >= m_ShowTime)
		{
			Destroy(gameObject);
		}
	}
}
