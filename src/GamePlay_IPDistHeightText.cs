/*
 * Fills two pairs of distance and height labels from StringTable in Awake, using id 149 for both
 * distance labels and id 150 for both height labels.
 */
using UnityEngine;
using UnityEngine.UI;
using com.kleberswf.lib.core;

public class GamePlay_IPDistHeightText : MonoBehaviour {

    public Text textDist_1;
    public Text textHeight_1;
    public Text textDist_2;
    public Text textHeight_2;

	// Use this for initialization
	void Awake () {
        textDist_1.text = StringTable.Instance.GetString(149);
        textHeight_1.text = StringTable.Instance.GetString(150);
        textDist_2.text = StringTable.Instance.GetString(149);
        textHeight_2.text = StringTable.Instance.GetString(150);
    }
}
