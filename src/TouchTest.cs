/*
 * On Android, the Escape key opens a yes/no message box under the Canvas asking whether to quit.
 * Yes quits the application and no closes the box. bShowExitUI blocks a second box while one is
 * open, and both callbacks clear it.
 */
using UnityEngine;

public class TouchTest : MonoBehaviour 
{
	private bool bShowExitUI = false;

	void Start () 
	{
		bShowExitUI = false;
	}

	void Update () 
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKeyDown (KeyCode.Escape) && !bShowExitUI)
			{
				Click_ExitApp ();
			}
		}
	}

	public void Click_ExitApp()
	{
		GameObject comGOCanvas = GameObject.Find ("Canvas");
		if (comGOCanvas)
		{
			// The flag is set only when a Canvas exists, so repeated Escape presses do not stack
			// boxes. Without a Canvas nothing is shown and the flag stays false.
			bShowExitUI = true;

			GameObject comGOMessageBox = Instantiate (com.kleberswf.lib.core.SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject ());
			MessageBox comMessageBox = comGOMessageBox.GetComponent<MessageBox> ();
			if (comMessageBox)
			{
				comMessageBox.transform.SetParent (comGOCanvas.transform);
				comMessageBox.transform.localPosition = Vector3.zero;
				comMessageBox.transform.localScale = Vector3.one;

				comMessageBox.ShowMessageBox (
					MessageBox.ICON_TYPE.IT_QUESTION,
					MessageBox.BUTTON_TYPE.BT_YESNO,
					com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString (207),
					com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString (208),
					com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString (209),
					com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString (210),
					string.Empty,
					new MessageBox.OnCallBackFunc (ExitProgram),
					new MessageBox.OnCallBackFunc (NoExit),
					null,
					TextAnchor.MiddleCenter
				);
			}
		}
	}

	void NoExit()
	{
		bShowExitUI = false;
	}

	void ExitProgram()
	{
		// The flag is cleared before quitting, the same as in NoExit.
		bShowExitUI = false;
		Application.Quit();
	}
}
