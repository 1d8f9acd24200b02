/*
 * Fills the login-selection screen's six labels with strings that the StringTable singleton looks
 * up by enum index, once on Awake and again whenever SetText is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitApp_1_1_SelectLoginType : MonoBehaviour {

	public Text GoogleLoginText;
	public Text FacebookLoginText;
	public Text WeChatLoginText;
	public Text QuaveVexLoginText;
	public Text StateLineText;
	public Text SelectLoginTypeWaitMsg;

	/// <summary>
	/// Every Text field must be assigned in the Inspector, or SetText throws here.
	/// </summary>
	void Awake()
	{
		SetText();
	}

	/// <summary>
	/// This is public so callers can refresh the labels after Awake. Each gstring value is cast to
	/// int because GetString takes an integer index.
	/// </summary>
	public void SetText()
	{
		GoogleLoginText.text = StringTable.Instance.GetString((int)gstring.GoogleLogin);
		FacebookLoginText.text = StringTable.Instance.GetString((int)gstring.FacebookLogin);
		WeChatLoginText.text = StringTable.Instance.GetString((int)gstring.WeChatLogin);
		QuaveVexLoginText.text = StringTable.Instance.GetString((int)gstring.QuaveVexLogin);
		StateLineText.text = StringTable.Instance.GetString((int)gstring.StateLine);
		SelectLoginTypeWaitMsg.text = StringTable.Instance.GetString((int)gstring.SelectLoginTypeWaitMsg);
	}
}
