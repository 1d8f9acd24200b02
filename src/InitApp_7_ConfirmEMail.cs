using UnityEngine;
using UnityEngine.UI;

public class InitApp_7_ConfirmEMail : MonoBehaviour {

	public Text TitleText;
	public Text GuideText;
	public Text IDText;
	public Text RequestText;
	public Text CancelText;

	/// <summary>
	/// Runs before Start, so labels are filled before the screen is first drawn.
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
		TitleText.text = StringTable.Instance.GetString((int)gstring.ConfirmEMailTitle);
		GuideText.text = StringTable.Instance.GetString((int)gstring.ConfirmEMailGuide);
		IDText.text = StringTable.Instance.GetString((int)gstring.ID);
		RequestText.text = StringTable.Instance.GetString((int)gstring.RequestConfirmEMail);
		CancelText.text = StringTable.Instance.GetString((int)gstring.Cancel);
	}
}
