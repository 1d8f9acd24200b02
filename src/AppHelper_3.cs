/*
 * Sets a title from StringTable entry 669 and a three-line body from entries 670 to 672 in Awake,
 * then destroys its own GameObject once five seconds of game time have passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class AppHelper_3 : MonoBehaviour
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
        testTitle.text  = StringTable.Instance.GetString(669);
        // Single \r\n separators put each entry on its own line with no blank line between them.
        testDesc.text   = string.Format(
                                        "{0}\r\n{1}\r\n{2}",
                                        StringTable.Instance.GetString(670),
                                        StringTable.Instance.GetString(671),
                                        StringTable.Instance.GetString(672)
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
