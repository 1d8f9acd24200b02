/*
 * Sets its single label from StringTable id 153 once, when the component awakes.
 */
using UnityEngine;
using UnityEngine.UI;
using com.kleberswf.lib.core;

public class GamePlay_MulliganText : MonoBehaviour {

    public Text textMulligan;

	// Use this for initialization
	void Awake () {
        textMulligan.text = StringTable.Instance.GetString(153);
    }
}
