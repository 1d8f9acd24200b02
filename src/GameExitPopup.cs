using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Field references must be assigned in the Inspector; a missing one throws in ShowMessageBox.
/// </summary>
public class GameExitPopup : MonoBehaviour {
	public Text m_comCaption;
	public Text m_comMessage;
	public Text m_textYesButton;
	public Text m_textNoButton;

	public delegate void OnCallBackFunc();
	OnCallBackFunc m_callbackMyFunc1;
	OnCallBackFunc m_callbackMyFunc2;

	/// <summary>
	/// YESNO형식의 메시지 박스를 화면에 표시
	/// </summary>
	/// <param name="strCaption">메시지 박스의 캡션</param>
	/// <param name="strMsg">메시지 박스의 내용</param>
	/// <param name="button1Caption">YES 의 캡션 이름을 바꾼다</param>
	/// <param name="button2Caption">NO의 캡션 이름을 바꾼다</param>
	/// <param name="callbackFunc1">YES를 눌렀을때 CALLBACK 받고 싶은 FUNCTION정의</param>
	/// <param name="callbackFunc2">NO를 눌렀을때 CALLBACK 받고 싶은 FUNCTION정의</param>
	public void ShowMessageBox(string strCaption = "", string strMsg = "", string button1Caption = "", string button2Caption = "", OnCallBackFunc callbackFunc1 = null, OnCallBackFunc callbackFunc2 = null)
	{
		// Every argument defaults to an empty string or null, so omitted texts blank out the
		// labels and omitted actions clear any callbacks left from an earlier call.
		this.m_comCaption.text = strCaption;
		this.m_comMessage.text = strMsg;
		this.m_textYesButton.text = button1Caption;
		this.m_textNoButton.text = button2Caption;
		this.m_callbackMyFunc1 = callbackFunc1;
		this.m_callbackMyFunc2 = callbackFunc2;
	}
	public void OnClick_YESNO_Yes()
	{
		if (this.m_callbackMyFunc1 != null)
			this.m_callbackMyFunc1();
		// The callback runs before Destroy, and Destroy takes effect at the end of the frame, so
		// the callback still sees this popup and its fields intact.
		Destroy(this.gameObject);
	}
	
	public void OnClick_YESNO_No()
	{
		if (this.m_callbackMyFunc2 != null)
			this.m_callbackMyFunc2();
		Destroy(this.gameObject);
	}
}
