using UnityEngine;
using UnityEngine.UI;

public class InitApp_8_ResultRegistrationMember : MonoBehaviour {

	public Text ResultTitleText;
	public Text ResultCongratulationText;
	public Text ResultIDText;
	public Text ResultNicknameText;
	public Text ResultConfirmMailSentText;
	public Text ResultConfirmMailTimeLimitText;
	public Text ResultConfirmMailSpamText;
	public Text ResultThankYouText;
	public Text ResultLoginText;

	public Text RegistrationIDText;
	public Text RegistrationNicknameText;

	/// <summary>
	/// Runs before Start, so labels are filled before the screen is first drawn.
	/// </summary>
	void Awake()
	{
		SetText();
	}

	/// <summary>
	/// Public like the other pages' SetText, though InitApp holds no field for this page and so does
	/// not refill it after the string table download.
	/// </summary>
	public void SetText()
	{
		ResultTitleText.text = StringTable.Instance.GetString((int)gstring.JoinSuccess);
		ResultCongratulationText.text = StringTable.Instance.GetString((int)gstring.JoinCongratulation);
		ResultIDText.text = StringTable.Instance.GetString((int)gstring.ID);
		ResultNicknameText.text = StringTable.Instance.GetString((int)gstring.Nickname);
		ResultConfirmMailSentText.text = StringTable.Instance.GetString((int)gstring.ConfirmMailSent);
		ResultConfirmMailTimeLimitText.text = StringTable.Instance.GetString((int)gstring.ConfirmMailTimeLimit);
		ResultConfirmMailSpamText.text = StringTable.Instance.GetString((int)gstring.ConfirmMailSpam);
		ResultThankYouText.text = StringTable.Instance.GetString((int)gstring.ThankYou);
		ResultLoginText.text = StringTable.Instance.GetString((int)gstring.Login);
	}

	/// <summary>
	/// Shows the ID and nickname the member has just joined with.
	/// </summary>
	public void SetRegistrationResult(string id, string nickname)
	{
		RegistrationIDText.text = id;
		RegistrationNicknameText.text = nickname;
	}
}
