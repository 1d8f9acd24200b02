using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 설명 팝업
/// Name : Popup_Description
/// </summary>
public class Popup_Description : MonoBehaviour {
	
    public Text             textTitle;        // 타이틀 영역
	public Text             textDescription;  // 설명 글

	
	/// <summary>
	/// Both Text fields must be assigned in the inspector, or this throws.
	/// </summary>
	public void SetText( string strTitle, string strDesc)
    {
        textTitle.text = strTitle;
        textDescription.text = strDesc;
    }
	
	/// <summary>
	/// 팝업 닫기 버튼을 눌렀을 때.
	/// Name : Click_HideBTN
	/// </summary>
	public void Click_HideBTN()
	{
		// Hidden at once, because Destroy only removes the object at the end of the frame; both
		// close buttons do the same thing.
		this.gameObject.SetActive(false);
        Destroy( this.gameObject );
	}
    /// <summary>
    /// 팝업창 우측 상단 엑스 버튼.
    /// </summary>
    public void Click_CloseBTN()
    {
        this.gameObject.SetActive( false );
        Destroy( this.gameObject );
    }
}
