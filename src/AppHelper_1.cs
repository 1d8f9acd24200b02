/*
 * Fills a help panel's thirteen Text fields from StringTable entries 649 through 661 when the
 * object wakes, then destroys its own GameObject once five seconds of game time have passed. Awake
 * records the start time before filling the text, and Update checks the elapsed time every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class AppHelper_1 : MonoBehaviour
{
    public Text testTitle;

    public Text testDesc_1;
    public Text testDesc_1_1;
    public Text testDesc_1_2;

    public Text testDesc_2;
    public Text testDesc_2_1;
    public Text testDesc_2_2;
    public Text testDesc_2_3;
    public Text testDesc_2_4;

    public Text testDesc_3;
    public Text testDesc_3_1;
    public Text testDesc_3_2;
    public Text testDesc_3_3;

    /// <summary>
    /// Time.time captured in Awake; the five-second lifetime in Update is measured from this value.
    /// </summary>
    float fShowTime;

    void Awake()
    {
        fShowTime = Time.time;
        SetText();
    }

    void SetText()
    {
        testTitle.text      = StringTable.Instance.GetString(649);

        testDesc_1.text     = StringTable.Instance.GetString(650);
        testDesc_1_1.text   = StringTable.Instance.GetString(651);
        testDesc_1_2.text   = StringTable.Instance.GetString(652);

        testDesc_2.text     = StringTable.Instance.GetString(653);
        testDesc_2_1.text   = StringTable.Instance.GetString(654);
        testDesc_2_2.text   = StringTable.Instance.GetString(655);
        testDesc_2_3.text   = StringTable.Instance.GetString(656);
        testDesc_2_4.text   = StringTable.Instance.GetString(657);

        testDesc_3.text     = StringTable.Instance.GetString(658);
        testDesc_3_1.text   = StringTable.Instance.GetString(659);
        testDesc_3_2.text   = StringTable.Instance.GetString(660);
        testDesc_3_3.text   = StringTable.Instance.GetString(661);
    }

    void Update()
    {
        
        // Time.time is scaled game time, so a panel shown at 12.0 is destroyed on the first frame
        // at or after 17.0, and it stays while Time.timeScale is zero.
        if (Time.time - fShowTime >= 5.0f)
        {
            Destroy(gameObject);
        }
    }
}
