/*
 * Fills the today's-mission panel once, in Awake, with localized strings: a title plus three
 * mission descriptions, each with its reward text.
 */
using UnityEngine;

using UnityEngine.UI;


public class MainMenu_TodayMisson : MonoBehaviour {
    public Text Title;
    public Text TodayMission_1;
    public Text TodayMission_1_Gift;
    public Text TodayMission_2;
    public Text TodayMission_2_Gift;
    public Text TodayMission_3;
    public Text TodayMission_3_Gift;

	// Use this for initialization
	void Awake () {
        Title.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYMISSION_TITLE);

        // Each mission label and its _Gift label read paired entries from StringTable. The title
        // uses the same key that MainMenu_Mission uses for its heading.
        TodayMission_1.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYMISSION_1);
        TodayMission_1_Gift.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYMISSION_1_REWARD);
        TodayMission_2.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYMISSION_2);
        TodayMission_2_Gift.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYMISSION_2_REWARD);
        TodayMission_3.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYMISSION_3);
        TodayMission_3_Gift.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYMISSION_3_REWARD);
    }
}
