/*
 * Sets the putting statistics panel's headings and init button caption from the string table once,
 * in Awake. It reuses the column and button entries shared by the other statistics panels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using com.kleberswf.lib.core;

public class DRGamePlay_StatisticsPutting : MonoBehaviour
{
	//------------
	// member field
	public Text textLastTitle				= null;
	public Text textAvgTitle				= null;
	public Text textMaxTitle				= null;

	public Text textToHoleDistTitle			= null;
	public Text textHoleinCountTitle		= null;

	public Text textInitBtn					= null;

	//---------------
	// member method
	void Awake()
    {
		textLastTitle.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(323);
		textAvgTitle.text           = SingletonMonoBehaviour<StringTable>.Instance.GetString(324);
		textMaxTitle.text           = SingletonMonoBehaviour<StringTable>.Instance.GetString(325);

		// Entries 344 and 345 are this panel's own rows, and 344 is also read by the shot game
		// panel.
		textToHoleDistTitle.text    = SingletonMonoBehaviour<StringTable>.Instance.GetString(344);
		textHoleinCountTitle.text   = SingletonMonoBehaviour<StringTable>.Instance.GetString(345);

		textInitBtn.text            = SingletonMonoBehaviour<StringTable>.Instance.GetString(335);
	}
}
