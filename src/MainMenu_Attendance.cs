/*
 * Shows the attendance title and the user's attendance day count from ItemManager when the object
 * wakes. On request, it opens the attendance popup by instantiating its prefab under the scene
 * object named Canvas.
 */
using UnityEngine;
  
using UnityEngine.UI;

public class MainMenu_Attendance : MonoBehaviour {

    public UnityEngine.UI.Text m_textAttendanceTitle;
    public UnityEngine.UI.Text m_textAttendanceDayCount;

    // Use this for initialization
    void Awake () {
        SetText();

        int nAttendanceCount = 1;
        // The starting value of 1 is always replaced by the count from ItemManager.
        nAttendanceCount = ItemManager.Instance.GetUserAttendanceCount();
        m_textAttendanceDayCount.text = nAttendanceCount.ToString();

    }
	
    void SetText()
    {
        m_textAttendanceTitle.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.MISSION_ATTENDANCE);
    }

    public void ShowAttendance()
    {
        GameObject PopupAttendanceInst = (GameObject)Instantiate(GameModeMana.Instance.GetPopupAttendance_GameObject());
        if (PopupAttendanceInst != null)
        {
            Attendance_Popup AttendancePopupComponent = PopupAttendanceInst.GetComponent<Attendance_Popup>();
            if (AttendancePopupComponent)
            {
                GameObject CanvasRoot = GameObject.Find("Canvas");
                // SetParent keeps the world position by default, so the local position and scale
                // are reset afterwards to centre the popup at unit scale.
                AttendancePopupComponent.transform.SetParent(CanvasRoot.transform);
                AttendancePopupComponent.transform.localPosition = Vector3.zero;
                AttendancePopupComponent.transform.localScale = Vector3.one;
            }
        }
    }
}
