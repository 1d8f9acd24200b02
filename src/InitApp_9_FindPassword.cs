using UnityEngine;
using UnityEngine.UI;

public class InitApp_9_FindPassword : MonoBehaviour {

	public Text TitleText;
	public Text StateLineText;
	public Text IDText;
	public Text NicknameText;
	public Text FindText;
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
		TitleText.text = StringTable.Instance.GetString((int)gstring.FindPasswordTitle);
		StateLineText.text = StringTable.Instance.GetString((int)gstring.FindPasswordStateLine);
		IDText.text = StringTable.Instance.GetString((int)gstring.ID);
		NicknameText.text = StringTable.Instance.GetString((int)gstring.Nickname);
		FindText.text = StringTable.Instance.GetString((int)gstring.Find);
		CancelText.text = StringTable.Instance.GetString((int)gstring.Cancel);
	}
}
