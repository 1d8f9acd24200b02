using UnityEngine;

/// <summary>
/// Root component of the attendance popup prefab
/// (Resources/MultipurposeUIPrefeb/MessageBox/Attendance_Popup_Root). MainMenu_Attendance only
/// looks it up on the instantiated popup and places its transform under "Canvas".
/// </summary>
public class Attendance_Popup : MonoBehaviour {
}
