/*
 * Localizes ten shot-data caption labels once in Awake, using consecutive StringTable ids 139
 * through 148 in field order.
 */
using UnityEngine;
using UnityEngine.UI;
using com.kleberswf.lib.core;

public class GamePlay_ShotInfoText : MonoBehaviour
{

    public Text textBallSpeed;
    public Text textLaunchAngle;
    public Text textSideAngle;
    public Text textSideSpin;
    public Text textBackSpin;
    public Text textCarryDist;
    public Text textTotDist;
    public Text textToHoleDist;
    public Text textOffPine;
    public Text textLandingAngle;

	// Use this for initialization
	void Awake () {
        // None of these labels is null-checked, unlike the optional ones in the game menu, so
        // every field must be assigned or Awake throws at the first missing one.
        textBallSpeed.text = StringTable.Instance.GetString(139);
        textLaunchAngle.text = StringTable.Instance.GetString(140);
        textSideAngle.text = StringTable.Instance.GetString(141);
        textSideSpin.text = StringTable.Instance.GetString(142);
        textBackSpin.text = StringTable.Instance.GetString(143);
        textCarryDist.text = StringTable.Instance.GetString(144);
        textTotDist.text = StringTable.Instance.GetString(145);
        textToHoleDist.text = StringTable.Instance.GetString(146);
        textOffPine.text = StringTable.Instance.GetString(147);
        textLandingAngle.text = StringTable.Instance.GetString(148);
    }
}
