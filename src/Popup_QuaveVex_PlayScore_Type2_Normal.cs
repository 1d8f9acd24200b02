/*
 * Fills four obtained/total label pairs with string-table entries 349 and 350 when the popup
 * wakes, before any score is shown.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class Popup_QuaveVex_PlayScore_Type2_Normal : MonoBehaviour
{
    public Text textObtained_1;
    public Text texTotal_1;

    public Text textObtained_2;
    public Text texTotal_2;

    public Text textObtained_3;
    public Text texTotal_3;

    public Text textObtained_4;
    public Text texTotal_4;

    /// <summary>
    /// The Text fields are public and set from outside, so each must be assigned before Awake runs.
    /// </summary>
    public void Awake()
    {
        textObtained_1.text = StringTable.Instance.GetString(349);
        texTotal_1.text     = StringTable.Instance.GetString(350);

        textObtained_2.text = StringTable.Instance.GetString(349);
        texTotal_2.text     = StringTable.Instance.GetString(350);

        textObtained_3.text = StringTable.Instance.GetString(349);
        texTotal_3.text     = StringTable.Instance.GetString(350);

        textObtained_4.text = StringTable.Instance.GetString(349);
        texTotal_4.text     = StringTable.Instance.GetString(350);
    }
}
