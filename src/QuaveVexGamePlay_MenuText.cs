using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using com.kleberswf.lib.core;

/// <summary>
/// Sets the quavevex menu title, the scorecard button caption and the target-zone heading once, in
/// Awake.
/// </summary>
public class QuaveVexGamePlay_MenuText : MonoBehaviour
{
	//------------
	// member field
	public Text textQuaveVexMenu				= null;
	public Text textScorecardBtn			= null;
	public Text textTargetZone_Title		= null;

	//---------------
	// member method
	void Awake()
    {
		// Ids 346 to 348 continue right after the driving-range statistics entries in the string
		// table.
		textQuaveVexMenu.text        = SingletonMonoBehaviour<StringTable>.Instance.GetString(346);
		textScorecardBtn.text       = SingletonMonoBehaviour<StringTable>.Instance.GetString(347);

		textTargetZone_Title.text   = SingletonMonoBehaviour<StringTable>.Instance.GetString(348);
	}
}
