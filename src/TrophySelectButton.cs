/*
 * A trophy-list button that shows one trophy's name, owned count and image, and fills a shared
 * description panel when selected. A caller passes the four panel Text fields to
 * SetTrophyDescTextObject and the trophy data to SetTrophyInfo; selecting before the panel fields
 * are set dereferences null Text references. Selecting starts the trophy image's Animator, and
 * deselecting stops it.
 */
using UnityEngine;
using UnityEngine.UI;

using com.kleberswf.lib.core;

using UnityEngine.EventSystems;


public class TrophySelectButton : MonoBehaviour, ISelectHandler, IDeselectHandler {
	
	public GameObject m_comTrophyImageRoot;
	
	private GameObject m_comTrophy;
	private GameObject m_comSourceLocation;
	private Animator m_comTrophyAnimator;
	private GameModeMana.TROPHY_TYPE m_typeTrophy;
	
	public Text m_textTrophyName;
	public Text m_textTrophyCount;
	private short m_nHaveTrophyCount;
	
	
	
	private Text m_textDesc_Name;
	private Text m_textDesc_HaveCount;
	private Text m_textDesc_Award;
	private Text m_textDesc_Desc;
	
	
	
	
	public void OnSelect(BaseEventData eventData) {
		
		// Selection by navigation goes through the same path as a click.
		OnClickButton();	
		
	}
	
	public void OnDeselect(BaseEventData eventData) {
		
		if( m_comTrophyAnimator )	
			m_comTrophyAnimator.enabled = false;
		
	}
	
	
	public void SetTrophyDescTextObject( Text textDesc_Name, Text textDesc_HaveCount,
		Text textDesc_Award, Text textDesc_Desc ) {
		
		m_textDesc_Name					= textDesc_Name;
		m_textDesc_HaveCount	= textDesc_HaveCount;
		m_textDesc_Award			= textDesc_Award;
		m_textDesc_Desc				= textDesc_Desc;
		
	}
		
	public void SetTrophyInfo( GameModeMana.TROPHY_TYPE typeTrophy, short haveCount, 
			GameObject trophy, GameObject srcLocation ) {
		
		m_comTrophy	= trophy;
		m_comSourceLocation = srcLocation;
		
		m_typeTrophy = typeTrophy;
		m_textTrophyName.text = GameModeMana.Instance.GetTrophyName(typeTrophy); 
		
		m_nHaveTrophyCount = haveCount;
		m_textTrophyCount.text = string.Format("x{0}", haveCount);
		
		// The trophy image moves under the root; zero offsets with 0–1 anchors stretch it to fill
		// the root exactly.
		m_comTrophy.transform.SetParent( m_comTrophyImageRoot.transform );
		RectTransform trophyRectTrs = m_comTrophy.GetComponent<RectTransform>();
		trophyRectTrs.offsetMin = new Vector2(0, 0);
		trophyRectTrs.offsetMax = new Vector2(0, 0);
		
		trophyRectTrs.anchorMin = new Vector2(0, 0);
		trophyRectTrs.anchorMax = new Vector2(1, 1);
		m_comTrophy.transform.localPosition = Vector3.zero;
		m_comTrophy.transform.localScale = Vector3.one;
		m_comTrophy.SetActive( true );
		
		// The Animator stays off until the button is selected, so only the selected trophy
		// animates.
		m_comTrophyAnimator = m_comTrophy.GetComponent<Animator>();
		if( m_comTrophyAnimator )	
			m_comTrophyAnimator.enabled = false;
		
		
	}
	
	public void OnClickButton() {
		
		m_textDesc_Name.text = GameModeMana.Instance.GetTrophyName(m_typeTrophy); 
		m_textDesc_HaveCount.text = string.Format("x{0}", m_nHaveTrophyCount );
		m_textDesc_Award.text = GameModeMana.Instance.GetTrophyAwardCount(m_typeTrophy);
		// The description and the award text are joined with a CRLF so each shows on its own line.
		m_textDesc_Desc.text = string.Format("{0}\r\n{1}", 
			GameModeMana.Instance.GetTrophyDesc(m_typeTrophy), GameModeMana.Instance.GetTrophyAwardDesc(m_typeTrophy));
		
		
		if( m_comTrophyAnimator )	
			m_comTrophyAnimator.enabled = true;
		
	}
	
}
