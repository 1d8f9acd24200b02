/*
 * Sets the par 3 statistics panel's column headings, score-category row headings and init button
 * caption from the string table once, in Awake. The values shown under them are written elsewhere.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using com.kleberswf.lib.core;

public class DRGamePlay_StatisticsPar3 : MonoBehaviour
{
	//------------
	// member field
	public Text textLastTitle					= null;
	public Text textAvgTitle					= null;
	public Text textMaxTitle					= null;

	public Text textScoreTitle					= null;
	public Text textPuttingCountTitle			= null;
	public Text textHoleinoneTitle				= null;
	public Text textBirdieTitle					= null;
	public Text textParTitle					= null;
	public Text textBogeyTitle					= null;
	public Text textDoubleBogeyTitle			= null;
	public Text textDoubleParTitle				= null;

	public Text textInitBtn						= null;

	//---------------
	// member method
	void Awake()
    {
		// The column headings and init caption reuse entries 323 to 325 and 335, which the other
		// statistics panels share.
		textLastTitle.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(323);
		textAvgTitle.text           = SingletonMonoBehaviour<StringTable>.Instance.GetString(324);
		textMaxTitle.text           = SingletonMonoBehaviour<StringTable>.Instance.GetString(325);

		// Score and category rows take entries 336 to 343 in field order. An unassigned Text field
		// makes Awake throw before the later labels are set.
		textScoreTitle.text         = SingletonMonoBehaviour<StringTable>.Instance.GetString(336);
		textPuttingCountTitle.text  = SingletonMonoBehaviour<StringTable>.Instance.GetString(337);
		textHoleinoneTitle.text     = SingletonMonoBehaviour<StringTable>.Instance.GetString(338);
		textBirdieTitle.text        = SingletonMonoBehaviour<StringTable>.Instance.GetString(339);
		textParTitle.text           = SingletonMonoBehaviour<StringTable>.Instance.GetString(340);
		textBogeyTitle.text         = SingletonMonoBehaviour<StringTable>.Instance.GetString(341);
		textDoubleBogeyTitle.text   = SingletonMonoBehaviour<StringTable>.Instance.GetString(342);
		textDoubleParTitle.text     = SingletonMonoBehaviour<StringTable>.Instance.GetString(343);

		textInitBtn.text            = SingletonMonoBehaviour<StringTable>.Instance.GetString(335);
	}
}
