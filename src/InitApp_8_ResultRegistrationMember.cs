using UnityEngine;
using UnityEngine.UI;

public class InitApp_8_ResultRegistrationMember : MonoBehaviour {

	public Text TitleText;
	public Text CongratulationText;
	public Text IDText;
	public Text NicknameText;
	public Text ConfirmMailSentText;
	public Text ConfirmMailTimeLimitText;
	public Text ConfirmMailSpamText;
	public Text ThankYouText;
	public Text LoginText;

	public Text RegistrationIDText;
	public Text RegistrationNicknameText;

	/// <summary>
	/// Runs before Start, so labels are filled before the screen is first drawn.
	/// </summary>
	void Awake()
	{
		SetText();
	}

	public void SetText()
	{
		TitleText.text = StringTable.Instance.GetString((int)gstring.JoinSuccess);
		CongratulationText.text = StringTable.Instance.GetString((int)gstring.JoinCongratulation);
		IDText.text = StringTable.Instance.GetString((int)gstring.ID);
		NicknameText.text = StringTable.Instance.GetString((int)gstring.Nickname);
		ConfirmMailSentText.text = StringTable.Instance.GetString((int)gstring.ConfirmMailSent);
		ConfirmMailTimeLimitText.text = StringTable.Instance.GetString((int)gstring.ConfirmMailTimeLimit);
		ConfirmMailSpamText.text = StringTable.Instance.GetString((int)gstring.ConfirmMailSpam);
		ThankYouText.text = StringTable.Instance.GetString((int)gstring.ThankYou);
		LoginText.text = StringTable.Instance.GetString((int)gstring.Login);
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
