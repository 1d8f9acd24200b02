/*
 * Shows or hides an optional background image and sets a wait message; each call does nothing
 * while its reference is unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaitCircleUI : MonoBehaviour
{
	public Image BackgroundImage;
	public Text textWaitMessage;

	public void ShowWaitBackgroundImage(bool show)
	{
		if (BackgroundImage)
		{
			BackgroundImage.enabled = show;
		}
	}

	public void SetWaitMessageText(string msg)
	{
		if (textWaitMessage)
		{
			textWaitMessage.text = msg;
		}
	}
}
