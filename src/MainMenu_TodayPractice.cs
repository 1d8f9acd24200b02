/*
 * Fills the today's-practice panel from StringTable with a title and four practice entries, each
 * with a reward label. Awake sets the plain entry texts. SetPracticeState later overwrites the
 * four entry labels with a red status suffix built from per-shot flags and counts, and leaves the
 * title and reward labels as Awake set them.
 */
using UnityEngine;

using UnityEngine.UI;


public class MainMenu_TodayPractice : MonoBehaviour {

    public Text Title;
    public Text TodayPractice_1;
    public Text TodayPractice_1_Gift;
    public Text TodayPractice_2;
    public Text TodayPractice_2_Gift;
    public Text TodayPractice_3;
    public Text TodayPractice_3_Gift;
    public Text TodayPractice_4;
    public Text TodayPractice_4_Gift;

	// Use this for initialization
	void Awake () {
        Title.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYPRACTICE_TITLE);

        TodayPractice_1.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYPRACTICE_1);
        TodayPractice_1_Gift.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYPRACTICE_1_REWARD);
        TodayPractice_2.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYPRACTICE_2);
        TodayPractice_2_Gift.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYPRACTICE_2_REWARD);
        TodayPractice_3.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYPRACTICE_3);
        TodayPractice_3_Gift.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYPRACTICE_3_REWARD);
        TodayPractice_4.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYPRACTICE_4);
        TodayPractice_4_Gift.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYPRACTICE_4_REWARD);
    }

    /// <summary>
    /// Each b-prefixed int is tested only against 0. Any other value shows its paired count against
    /// a fixed target of 50. Counts are not clamped, so 73 shows as "(73/50)".
    /// </summary>
    public void SetPracticeState(int bCompleteDriverShot,int nDriverShotCount, int bCompleteIronShot, int nIronShotCount, int bCompleteShortShot, int nShortShotCount, int bCompletePuttingShot, int nPuttingShotCount)
    {
        if (bCompleteDriverShot == 0)
        {
            // Example: a bCompleteDriverShot of 0 gives the entry-1 text followed by "(" plus the
            // MISSION_TODAYPRACTICE_NOTCHALLENGE string plus ")". A Unity rich-text colour tag
            // turns the bracket red, and nDriverShotCount is ignored.
            TodayPractice_1.text = string.Format("{0} <color=#ff5555ff>({1})</color>", StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYPRACTICE_1), StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYPRACTICE_NOTCHALLENGE));
        }
        else
        {
            // Example: a flag of 1 and an nDriverShotCount of 12 give the entry-1 text followed by
            // "(12/50)" in red.
            TodayPractice_1.text = string.Format("{0} <color=#ff5555ff>({1}/{2})</color>", StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYPRACTICE_1), nDriverShotCount, 50);
        }

        // The iron, short and putting shots below follow the same rule with entries 2, 3 and 4.
        if (bCompleteIronShot == 0)
        {
            TodayPractice_2.text = string.Format("{0} <color=#ff5555ff>({1})</color>", StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYPRACTICE_2), StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYPRACTICE_NOTCHALLENGE));
        }
        else
        {
            TodayPractice_2.text = string.Format("{0} <color=#ff5555ff>({1}/{2})</color>", StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYPRACTICE_2), nIronShotCount, 50);
        }

        if (bCompleteShortShot == 0)
        {
            TodayPractice_3.text = string.Format("{0} <color=#ff5555ff>({1})</color>", StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYPRACTICE_3), StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYPRACTICE_NOTCHALLENGE));
        }
        else
        {
            TodayPractice_3.text = string.Format("{0} <color=#ff5555ff>({1}/{2})</color>", StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYPRACTICE_3), nShortShotCount, 50);
        }

        if (bCompletePuttingShot == 0)
        {
            TodayPractice_4.text = string.Format("{0} <color=#ff5555ff>({1})</color>", StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYPRACTICE_4), StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYPRACTICE_NOTCHALLENGE));
        }
        else
        {
            TodayPractice_4.text = string.Format("{0} <color=#ff5555ff>({1}/{2})</color>", StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_TODAYPRACTICE_4), nPuttingShotCount, 50);
        }
    }
}
