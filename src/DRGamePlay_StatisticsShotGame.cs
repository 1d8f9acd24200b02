/*
 * Sets the shot game statistics panel's column headings, its single distance-to-hole row heading
 * and the init button caption from the string table once, in Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using com.kleberswf.lib.core;

public class DRGamePlay_StatisticsShotGame : MonoBehaviour
{
	//------------
	// member field
	public Text textLastTitle				= null;
	public Text textAvgTitle				= null;
	public Text textMaxTitle				= null;

	public Text textToHoleDistTitle			= null;

	public Text textInitBtn					= null;

	//---------------
	// member method
	void Awake()
    {
		textLastTitle.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(323);
		textAvgTitle.text           = SingletonMonoBehaviour<StringTable>.Instance.GetString(324);
		textMaxTitle.text           = SingletonMonoBehaviour<StringTable>.Instance.GetString(325);

		// This is the same entry 344 the putting panel uses for its first row, so both show
		// identical text.
		textToHoleDistTitle.text    = SingletonMonoBehaviour<StringTable>.Instance.GetString(344);

		textInitBtn.text            = SingletonMonoBehaviour<StringTable>.Instance.GetString(335);
	}
}
