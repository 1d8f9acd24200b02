/*
 * Fills the agreement page's seven labels from StringTable when the page wakes, and again each
 * time SetText is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitApp_2_1AgreementPage : MonoBehaviour {

	public Text AccessTermsText;
	public Text AccessTermsAgreeText;
	public Text PersonalInfoCollectionAgreementText;
	public Text PersonalInfoCollectionAgreeText;
	public Text ConfirmText;
	public Text CancelText;
	public Text AgreementWaitMsg;

	void Awake()
	{
		SetText();
	}

	/// <summary>
	/// Public so InitApp can refill the labels once the downloaded string table is in.
	/// </summary>
	public void SetText()
	{
		// Every label field must be assigned, or SetText stops at the first missing one.
		AccessTermsText.text = StringTable.Instance.GetString((int)gstring.AccessTerms);
		AccessTermsAgreeText.text = StringTable.Instance.GetString((int)gstring.Agree);
		PersonalInfoCollectionAgreementText.text = StringTable.Instance.GetString((int)gstring.PersonalInfoCollectionAgreement);
		// Both agree labels show the same Agree string.
		PersonalInfoCollectionAgreeText.text = StringTable.Instance.GetString((int)gstring.Agree);
		ConfirmText.text = StringTable.Instance.GetString((int)gstring.Confirm);
		CancelText.text = StringTable.Instance.GetString((int)gstring.Cancel);
		// The wait message reuses the login-type wait string.
		AgreementWaitMsg.text = StringTable.Instance.GetString((int)gstring.SelectLoginTypeWaitMsg);
	}
}
