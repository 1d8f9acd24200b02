/*
 * Drives a change-password popup. It checks the three input fields locally, sends the current and
 * new password to the server, and shows the result as a localized status message. While a request
 * is pending both buttons are hidden, and failure replies clear the inputs, which shows the
 * buttons again. A success reply saves the new password to SecurityPlayerPrefs and starts a
 * two-second timer that Update polls before it resets and deactivates the popup.
 */
using UnityEngine;

using UnityEngine.UI;

public class ChangePassworld : MonoBehaviour {
    public InputField CurrentPW;
    public InputField NewPW1;
    public InputField NewPW2;
    public Text textChangePW_State;
    public GameObject CancelButton;
    public GameObject ChangeButton;

    /// <summary>
    /// HidePopup sets this flag. While it is true, Update closes the popup once two seconds have
    /// passed since m_fHidePopupStartTime.
    /// </summary>
    private bool m_bHidePopup;
    private float m_fHidePopupStartTime;

    // Use this for initialization
    void Awake ()
    {
        m_bHidePopup = false;
        m_fHidePopupStartTime = Time.time;
        ClearInputData();
	}
	
    void Start()
    {
        m_bHidePopup = false;
        m_fHidePopupStartTime = Time.time;
        ClearInputData();
    }
	// Update is called once per frame
	void Update () {
        if(m_bHidePopup == true )
        {
            // Example: HidePopup at Time.time 10.0 closes the popup on the first frame at or after
            // 12.0.
            if( (Time.time - m_fHidePopupStartTime) >= 2f )
            {
                CancelButton.SetActive(true);
                ChangeButton.SetActive(true);
                m_bHidePopup = false;
                ClearInputData();
                this.gameObject.SetActive(false);
            }
        }
	}

    /// <summary>
    /// This also re-shows both buttons, so every failure path that calls it lets the user try
    /// again.
    /// </summary>
    public void ClearInputData()
    {
        CurrentPW.text = string.Empty;
        NewPW1.text = string.Empty;
        NewPW2.text = string.Empty;
        CancelButton.SetActive(true);
        ChangeButton.SetActive(true);
    }

    public void HidePopup()
    {
        m_bHidePopup = true;
        m_fHidePopupStartTime = Time.time;
    }

    public void OnClick_Cancel()
    {
        ClearInputData();
        this.gameObject.SetActive(false);
    }

    public void OnClick_ChangePassword()
    {
        // 현재 비번 에러 체크.
        if (string.IsNullOrEmpty(CurrentPW.text))
        {
            // The checks stop at the first rule that fails, so only one message is shown at a
            // time.
            textChangePW_State.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.CHANGEPW_STATE_NOT_INPUT_CURRENTPW);
            return;
        }

        // 변경할 비번 에러 체크.
        if (string.IsNullOrEmpty(NewPW1.text))
        {
            textChangePW_State.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.CHANGEPW_STATE_NOT_INPUT_NEWPW);
            return;
        }
        // A new password shorter than 6 characters is rejected; for example, "abc12" has 5. The
        // same message is reused for the re-entry length check below.
        if (NewPW1.text.Length < 6)
        {
            textChangePW_State.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.CHANGEPW_STATE_NEWPW_ERR);
            return;
        }

        // 변경할 비번 재입력  에러 체크.
        if (string.IsNullOrEmpty(NewPW2.text))
        {
            textChangePW_State.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.CHANGEPW_STATE_NOT_INPUT_NEWPWRE);
            return;
        }
        if (NewPW2.text.Length < 6)
        {
            textChangePW_State.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.CHANGEPW_STATE_NEWPW_ERR);
            return;
        }

        // 새로입력한 비번 입력중 서로 다를시 에러 체크.
        if (NewPW1.text != NewPW2.text)
        {
            textChangePW_State.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.CHANGEPW_STATE_NEWPW_AND_NEWPWRE_ERR);
            return;
        }

        // With both buttons hidden, the user cannot send a second request while this one awaits
        // its reply.
        CancelButton.SetActive(false);
        ChangeButton.SetActive(false);

        ObnoTro.ClientPacketHelper.Instance.RequestChangeLoginPassword(ItemManager.Instance.GetMemberGUID(), CurrentPW.text, NewPW1.text, (nResultCode, dwUserGuid) =>
        {
            // Reply codes not listed here change nothing, so both buttons stay hidden.
            switch ((PublicClass.eAckCode)nResultCode)
            {
                case PublicClass.eAckCode.ACK_FAILURE:
                {
                    textChangePW_State.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.CHANGEPW_STATE_FAIL);
                    ClearInputData();
                    break;
                }
                case PublicClass.eAckCode.ACK_SUCCESS:
                {
                    textChangePW_State.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.CHANGEPW_STATE_SUCCESS);
                    // NewPW1 still holds the new password here, because the fields are only
                    // cleared when the two-second timer in Update fires.
                    ObnoTro.SecurityPlayerPrefs.SetString("LoginPW", NewPW1.text);

                    // 보여주기용 텍스트데이터 호출 이 지난후 팝업창 꺼짐.
                    HidePopup();
                    break;
                }
                case PublicClass.eAckCode.ACK_CHANGE_PASSWORD_INVALID_USER:
                {
                    textChangePW_State.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.CHANGEPW_STATE_FAIL);
                    ClearInputData();
                    break;
                }
                case PublicClass.eAckCode.ACK_CHANGE_PASSWORD_INVALID_PASSWORD:
                {
                    // 현재 비번이 다름.
                    textChangePW_State.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.CHANGEPW_STATE_NOT_PASSWORD);
                    ClearInputData();
                    break;
                }
            }
        });
    }
}
