/*
 * Fills the sign-up page's fourteen labels with text from StringTable, once when the component
 * wakes and again whenever SetText is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitApp_2_2InputMemberInfo : MonoBehaviour {

	public Text TitleText;
	public Text StateLineText;
	public Text IDText;
	public Text IDCheckText;
	public Text PasswordText;
	public Text ConfirmPasswordText;
	public Text PasswordGuideText;
	public Text NicknameText;
	public Text NicknameCheckText;
	public Text GenderText;
	public Text FemaleText;
	public Text MaleText;
	public Text JoinText;
	public Text CancelText;

	/// <summary>
	/// Awake runs before any Start, so StringTable.Instance must already be loaded here or the
	/// labels get whatever it holds at that moment.
	/// </summary>
	void Awake()
	{
		SetText();
	}

	/// <summary>
	/// Public so InitApp can refill the labels once the downloaded string table is in.
	/// </summary>
	public void SetText()
	{
		// Each gstring value, cast to int, is the index of a string in the table. Every Text field
		// must be assigned in the scene, or SetText throws at the first unassigned one and the
		// labels after it keep their old text.
		TitleText.text = StringTable.Instance.GetString((int)gstring.SignUp);
		StateLineText.text = StringTable.Instance.GetString((int)gstring.InputMemberInfoStateLine);
		IDText.text = StringTable.Instance.GetString((int)gstring.ID);
		IDCheckText.text = StringTable.Instance.GetString((int)gstring.IDDuplicationCheck);
		PasswordText.text = StringTable.Instance.GetString((int)gstring.Password);
		ConfirmPasswordText.text = StringTable.Instance.GetString((int)gstring.ConfirmPassword);
		PasswordGuideText.text = StringTable.Instance.GetString((int)gstring.PasswordGuide);
		NicknameText.text = StringTable.Instance.GetString((int)gstring.Nickname);
		NicknameCheckText.text = StringTable.Instance.GetString((int)gstring.NicknameDuplicateCheck);
		GenderText.text = StringTable.Instance.GetString((int)gstring.Gender);
		FemaleText.text = StringTable.Instance.GetString((int)gstring.Female);
		MaleText.text = StringTable.Instance.GetString((int)gstring.Male);
		JoinText.text = StringTable.Instance.GetString((int)gstring.Join);
		CancelText.text = StringTable.Instance.GetString((int)gstring.Cancel);
	}
}
