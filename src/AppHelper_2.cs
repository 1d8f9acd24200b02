/*
 * Shows a title from StringTable entry 662 and a body built from entries 663 to 668, then destroys
 * its own GameObject five seconds of game time after the moment recorded in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class AppHelper_2 : MonoBehaviour
{
    public Text testTitle;
    public Text testDesc;

    float fShowTime;

    void Awake()
    {
        fShowTime = Time.time;
        SetText();
    }

    void SetText()
    {
        testTitle.text  = StringTable.Instance.GetString(662);
        // The six entries are joined with \r\n\r\n, leaving a blank line between each pair, all in
        // the one description field.
        testDesc.text   = string.Format(
                                        "{0}\r\n\r\n{1}\r\n\r\n{2}\r\n\r\n{3}\r\n\r\n{4}\r\n\r\n{5}",
                                        StringTable.Instance.GetString(663),
                                        StringTable.Instance.GetString(664),
                                        StringTable.Instance.GetString(665),
                                        StringTable.Instance.GetString(666),
                                        StringTable.Instance.GetString(667),
                                        StringTable.Instance.GetString(668)
                                        );
    }

    void Update()
    {
        if (Time.time - fShowTime >= 5.0f)
        {
            Destroy(gameObject);
        }
    }
}
