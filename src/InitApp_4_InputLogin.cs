/*
 * Fills the login page's eight labels from StringTable on wake and again on each SetText call.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitApp_4_InputLogin : MonoBehaviour {

	public Text StateLineText;
	public Text IDText;
	public Text PasswordText;
	public Text AutoLoginText;
	public Text LoginText;
	public Text SignUpText;
	public Text FindPasswordText;
	public Text ChangeLoginTypeText;

	void Awake()
	{
		SetText();
	}

	/// <summary>
	/// Public so InitApp can refill the labels once the downloaded string table is in.
	/// </summary>
	public void SetText()
	{
		// Any Text left unassigned makes SetText throw there, and the labels after it are not set.
		StateLineText.text = StringTable.Instance.GetString((int)gstring.InputLoginStateLine);
		IDText.text = StringTable.Instance.GetString((int)gstring.ID);
		PasswordText.text = StringTable.Instance.GetString((int)gstring.Password);
		AutoLoginText.text = StringTable.Instance.GetString((int)gstring.AutoLogin);
		LoginText.text = StringTable.Instance.GetString((int)gstring.Login);
		SignUpText.text = StringTable.Instance.GetString((int)gstring.SignUp);
		FindPasswordText.text = StringTable.Instance.GetString((int)gstring.FindPassword);
		ChangeLoginTypeText.text = StringTable.Instance.GetString((int)gstring.ChangeLoginType);
	}
}
