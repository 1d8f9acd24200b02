/*
 * Fills the three mission menu headings, for today's practice, today's mission and challenge mode,
 * with localized strings from StringTable once, in Awake.
 */
using UnityEngine;
  
using UnityEngine.UI;

public class MainMenu_Mission : MonoBehaviour {
    public UnityEngine.UI.Text TodayPractice;
    public UnityEngine.UI.Text TodayMission;
    public UnityEngine.UI.Text ChallengeMode;

	// Use this for initialization
	void Awake () {

        TodayPractice.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYPRACTICE_TITLE) ;
        TodayMission.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYMISSION_TITLE);
        ChallengeMode.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_CHALLENGEMODE_TITLE);
    }
}
