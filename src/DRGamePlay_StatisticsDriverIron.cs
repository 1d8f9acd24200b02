/*
 * Fills the driver and iron statistics panel's titles from the string table once, in Awake. These
 * are the last, average and maximum column headings, the shot-metric row headings and the init
 * button caption. Nothing here writes the statistic values themselves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using com.kleberswf.lib.core;

public class DRGamePlay_StatisticsDriverIron : MonoBehaviour
{
	//------------
	// member field
	public Text textLastTitle				= null;
	public Text textAvgTitle				= null;
	public Text textMaxTitle				= null;

	public Text textBallSpeedTitle			= null;
	public Text textDistTitle				= null;
	public Text textCarryTitle				= null;
	public Text textLaunchAngleTitle		= null;
	public Text textSideAngleTitle			= null;
	public Text textOffpinTitle				= null;
	public Text textLandingTitle			= null;
	public Text textSideSpinTitle			= null;
	public Text textBackSpinTitle			= null;

	public Text textInitBtn					= null;

	//---------------
	// member method
	void Awake()
    {
		// Entries 323 to 325 and 335 are the same ones the par 3, putting and shot game statistics
		// panels read, so editing those strings changes every panel at once.
		textLastTitle.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(323);
		textAvgTitle.text           = SingletonMonoBehaviour<StringTable>.Instance.GetString(324);
		textMaxTitle.text           = SingletonMonoBehaviour<StringTable>.Instance.GetString(325);

		// Row headings take entries 326 to 334 in field order. Each Text field must be assigned in
		// the Inspector, or Awake throws at that line.
		textBallSpeedTitle.text     = SingletonMonoBehaviour<StringTable>.Instance.GetString(326);
		textDistTitle.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(327);
		textCarryTitle.text         = SingletonMonoBehaviour<StringTable>.Instance.GetString(328);
		textLaunchAngleTitle.text   = SingletonMonoBehaviour<StringTable>.Instance.GetString(329);
		textSideAngleTitle.text     = SingletonMonoBehaviour<StringTable>.Instance.GetString(330);
		textOffpinTitle.text        = SingletonMonoBehaviour<StringTable>.Instance.GetString(331);
		textLandingTitle.text       = SingletonMonoBehaviour<StringTable>.Instance.GetString(332);
		textSideSpinTitle.text      = SingletonMonoBehaviour<StringTable>.Instance.GetString(333);
		textBackSpinTitle.text      = SingletonMonoBehaviour<StringTable>.Instance.GetString(334);

		textInitBtn.text            = SingletonMonoBehaviour<StringTable>.Instance.GetString(335);
	}
}
