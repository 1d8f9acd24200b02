using UnityEngine;
using UnityEngine.UI;

public class InitApp_6_DisconnectNetwork : MonoBehaviour {

	public Text TitleText;
	public Text ReconnectText;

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
		TitleText.text = StringTable.Instance.GetString((int)gstring.DisconnectServer);
		ReconnectText.text = StringTable.Instance.GetString((int)gstring.Reconnect);
	}
}
