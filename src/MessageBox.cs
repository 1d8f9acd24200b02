/*
 * Shows a modal message box that has a caption, a message, one icon and one of six button layouts,
 * and sends each button press to a stored callback. ShowMessageBox first hides every icon and
 * every button group. It then turns on the chosen ones, writes the button captions, and stores up
 * to three callbacks. Each OnClick handler runs the callback for its slot and then destroys the
 * whole box. A box can therefore be answered only once, and each answer needs a new instance that
 * has had ShowMessageBox called on it.
 */
using UnityEngine;

using UnityEngine.UI;

public class MessageBox : MonoBehaviour
{

    public GameObject          m_comMessageBoxRoot;

    public Text                m_comCaption;
    public Text                m_comMessage;


    public GameObject          m_comIcon_NoHoleTicket;
    public GameObject          m_comIcon_NoBall;
    public GameObject          m_comIcon_NoCCMembership;
    public GameObject          m_comIcon_NoPackageItem;

    public GameObject          m_comIcon_DisconnectNetwork;
    public GameObject          m_comIcon_DisconnectServer;
    public GameObject          m_comIcon_Login;


    public GameObject          m_comIcon_Question;
    public GameObject          m_comIcon_Stop;
    public GameObject          m_comIcon_Information;
    public GameObject          m_comIcon_Exclamation;


    public GameObject          m_comButton_OK;
    public GameObject          m_comButton_OK_CANCEL;
    public GameObject          m_comButton_ABORT_RETRY_IGNORE;
    public GameObject          m_comButton_YES_NO_CANCEL;
    public GameObject          m_comButton_YES_NO;
    public GameObject          m_comButton_RETRY_CANCEL;


    /// <summary>
    /// Slot 1 belongs to the first button of the layout (OK, Abort, Yes or Retry), slot 2 to the
    /// second and slot 3 to the third. Slots that the chosen layout has no button for are stored
    /// but never called.
    /// </summary>
    public delegate void OnCallBackFunc();
    OnCallBackFunc m_callbackMyFunc1 = null;
    OnCallBackFunc m_callbackMyFunc2 = null;
    OnCallBackFunc m_callbackMyFunc3 = null;

    /// <summary>
    /// Each value turns on the icon object of the same name in ShowMessageBox. IT_MAX, or any value
    /// outside 0 to 10, matches no branch and leaves every icon hidden.
    /// </summary>
    public enum ICON_TYPE : int
    {
        IT_NO_HOLE_TICKET_ITEM = 0,
        IT_NO_BALL_ITEM = 1,
        IT_NO_CC_MEMBERSHIP = 2,
		IT_NO_PACKAGE_ITEM	= 3,
        IT_DISCONNECT_NETWORK = 4,
        IT_DISCONNECT_SERVER = 5,
        IT_LOGIN = 6,
        IT_QUESTION = 7,
        IT_STOP = 8,
        IT_INFORMATION = 9,
        IT_EXCLAMATION = 10,
        IT_MAX = 11,
    }

    /// <summary>
    /// Each value chooses one button group. A value outside 0 to 5 leaves all groups hidden, but
    /// the callbacks are still stored.
    /// </summary>
    public enum BUTTON_TYPE : int
    {
        BT_OK = 0,
        BT_OKCANCEL = 1,
        BT_ABORTRETRYIGNORE = 2,
        BT_YESNOCANCEL = 3,
        BT_YESNO = 4,
        BT_RETRYCANCEL = 5,
    }

    /// <summary>
    /// The caption parameters fill the buttons from left to right in the same slot order as the
    /// callbacks. An empty caption leaves that button's existing label text as it is.
    /// </summary>
    public void ShowMessageBox
    (
		MessageBox.ICON_TYPE iconType, 
		MessageBox.BUTTON_TYPE buttonType, 
		string strCaption = "", 
		string strMsg = "", 
		string button1Caption = "", 
		string button2Caption = "", 
		string button3Caption = "", 
		OnCallBackFunc callbackFunc1 = null, 
		OnCallBackFunc callbackFunc2 = null, 
		OnCallBackFunc callbackFunc3 = null, 
		TextAnchor alignment = TextAnchor.MiddleCenter 
    )
    {

        // The message alignment is set on every call, so a box shown again without an alignment
        // argument goes back to MiddleCenter.
        m_comCaption.text = strCaption;
        m_comMessage.text = strMsg;
        m_comMessage.alignment = alignment;

        // Every icon is switched off before one is switched on. Without this, calling the method
        // again on the same box would leave the previous icon visible next to the new one.
        m_comIcon_NoHoleTicket.SetActive(false);
        m_comIcon_NoBall.SetActive(false);
        m_comIcon_NoCCMembership.SetActive(false);
        m_comIcon_NoPackageItem.SetActive(false);

        m_comIcon_DisconnectNetwork.SetActive(false);
        m_comIcon_DisconnectServer.SetActive(false);
        m_comIcon_Login.SetActive(false);

        m_comIcon_Question.SetActive(false);
        m_comIcon_Stop.SetActive(false);
        m_comIcon_Information.SetActive(false);
        m_comIcon_Exclamation.SetActive(false);



        if (iconType == ICON_TYPE.IT_NO_HOLE_TICKET_ITEM)
        {
            m_comIcon_NoHoleTicket.SetActive(true);
        }
        else if (iconType == ICON_TYPE.IT_NO_BALL_ITEM)
        {
            m_comIcon_NoBall.SetActive(true);
        }
        else if (iconType == ICON_TYPE.IT_NO_CC_MEMBERSHIP)
        {
            m_comIcon_NoCCMembership.SetActive(true);
        }
        else if (iconType == ICON_TYPE.IT_NO_PACKAGE_ITEM )
        {
            m_comIcon_NoPackageItem.SetActive( true );
        }
        else if (iconType == ICON_TYPE.IT_DISCONNECT_NETWORK)
        {
            m_comIcon_DisconnectNetwork.SetActive(true);
        }
        else if (iconType == ICON_TYPE.IT_DISCONNECT_SERVER)
        {
            m_comIcon_DisconnectServer.SetActive(true);
        }
        else if (iconType == ICON_TYPE.IT_LOGIN)
        {
            m_comIcon_Login.SetActive(true);
        }
        else if (iconType == ICON_TYPE.IT_QUESTION)
        {
            m_comIcon_Question.SetActive(true);
        }
        else if (iconType == ICON_TYPE.IT_STOP)
        {
            m_comIcon_Stop.SetActive(true);
        }
        else if (iconType == ICON_TYPE.IT_INFORMATION)
        {
            m_comIcon_Information.SetActive(true);
        }
        else if (iconType == ICON_TYPE.IT_EXCLAMATION)
        {
            m_comIcon_Exclamation.SetActive(true);
        }






        // The button groups are reset the same way, so only the group for buttonType is left
        // active.
        m_comButton_OK.SetActive(false);
        m_comButton_OK_CANCEL.SetActive(false);
        m_comButton_ABORT_RETRY_IGNORE.SetActive(false);
        m_comButton_YES_NO_CANCEL.SetActive(false);
        m_comButton_YES_NO.SetActive(false);
        m_comButton_RETRY_CANCEL.SetActive(false);


        if (buttonType == BUTTON_TYPE.BT_OK)
        {
            m_comButton_OK.SetActive(true);
        }
        else if (buttonType == BUTTON_TYPE.BT_OKCANCEL)
        {
            m_comButton_OK_CANCEL.SetActive(true);
        }
        else if (buttonType == BUTTON_TYPE.BT_ABORTRETRYIGNORE)
        {
            m_comButton_ABORT_RETRY_IGNORE.SetActive(true);
        }
        else if (buttonType == BUTTON_TYPE.BT_YESNOCANCEL)
        {
            m_comButton_YES_NO_CANCEL.SetActive(true);
        }
        else if (buttonType == BUTTON_TYPE.BT_YESNO)
        {
            m_comButton_YES_NO.SetActive(true);
        }
        else if (buttonType == BUTTON_TYPE.BT_RETRYCANCEL)
        {
            m_comButton_RETRY_CANCEL.SetActive(true);
        }

        // GameObject.Find returns only active objects, so these label lookups have to come after
        // the matching button group is activated above. Labels inside a group that is still
        // inactive would not be found, and their captions would be skipped without any error.
        GameObject com;

        if (buttonType == BUTTON_TYPE.BT_OK)
        {
            com = GameObject.Find("MessagePopupWindow_MB_OK_BTN_Text");
            SetText(com, button1Caption);
        }
        else if (buttonType == BUTTON_TYPE.BT_OKCANCEL)
        {
            // The OK label name appears in both BT_OK and BT_OKCANCEL, and the CANCEL label name
            // in three layouts. Which object Find returns depends on which objects are active when
            // it runs.
            com = GameObject.Find("MessagePopupWindow_MB_OK_BTN_Text");
            SetText(com, button1Caption);
            com = GameObject.Find("MessagePopupWindow_MB_CANCEL_BTN_Text");
            SetText(com, button2Caption);
        }
        else if (buttonType == BUTTON_TYPE.BT_ABORTRETRYIGNORE)
        {
            // For BT_ABORTRETRYIGNORE, button1Caption goes to Abort, button2Caption to Retry and
            // button3Caption to Ignore, matching callback slots 1, 2 and 3.
            com = GameObject.Find("MessagePopupWindow_MB_ABORT_BTN_Text");
            SetText(com, button1Caption);
            com = GameObject.Find("MessagePopupWindow_MB_RETRY_BTN_Text");
            SetText(com, button2Caption);
            com = GameObject.Find("MessagePopupWindow_MB_IGNORE_BTN_Text");
            SetText(com, button3Caption);
        }
        else if (buttonType == BUTTON_TYPE.BT_YESNOCANCEL)
        {
            com = GameObject.Find("MessagePopupWindow_MB_YES_BTN_Text");
            SetText(com, button1Caption);
            com = GameObject.Find("MessagePopupWindow_MB_NO_BTN_Text");
            SetText(com, button2Caption);
            com = GameObject.Find("MessagePopupWindow_MB_CANCEL_BTN_Text");
            SetText(com, button3Caption);
        }
        else if (buttonType == BUTTON_TYPE.BT_YESNO)
        {
            com = GameObject.Find("MessagePopupWindow_MB_YES_BTN_Text");
            SetText(com, button1Caption);
            com = GameObject.Find("MessagePopupWindow_MB_NO_BTN_Text");
            SetText(com, button2Caption);
        }
        else if (buttonType == BUTTON_TYPE.BT_RETRYCANCEL)
        {
            com = GameObject.Find("MessagePopupWindow_MB_RETRY_BTN_Text");
            SetText(com, button1Caption);
            com = GameObject.Find("MessagePopupWindow_MB_CANCEL_BTN_Text");
            SetText(com, button2Caption);
        }
            
        

            // The callbacks are replaced on every call, nulls included, so callbacks left from an
            // earlier ShowMessageBox call on this box are dropped.
            m_callbackMyFunc1 = callbackFunc1;
            m_callbackMyFunc2 = callbackFunc2;
            m_callbackMyFunc3 = callbackFunc3;
    }


    /// <summary>
    /// Writes a button caption only when the object exists, the text is not empty and the object
    /// has a Text component. In every other case the label keeps its prefab text.
    /// </summary>
    void    SetText(GameObject com, string text)
    {
        if (com == null) return;

        if (text == string.Empty) return;

        Text t =     com.GetComponent<Text>();
        if ( t != null)
        {
            t.text = text;
        }
    }



    /// <summary>
    /// Every click handler runs its callback before Destroy, so the callback runs while this box
    /// still exists. If the callback throws, Destroy is not reached and the box stays open.
    /// </summary>
    public void     OnClick_OK_Ok()
    {
        if (m_callbackMyFunc1 != null)
        {
            m_callbackMyFunc1();
        }
        Destroy(this.gameObject);
    }


    /// <summary>
    /// OK in the OK/Cancel layout uses slot 1, the same slot as the single OK button.
    /// </summary>
    public void     OnClick_OKCANCEL_Ok()
    {
        if (m_callbackMyFunc1 != null)
        {
            m_callbackMyFunc1();
        }
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Cancel in the OK/Cancel layout uses slot 2.
    /// </summary>
    public void     OnClick_OKCANCEL_Cancel()
    {
        if (m_callbackMyFunc2 != null)
        {
            m_callbackMyFunc2();
        }
        Destroy(this.gameObject);
    }


    public void     OnClick_ABORTRETRYIGNORE_Abort()
    {
        if (m_callbackMyFunc1 != null)
        {
            m_callbackMyFunc1();
        }
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Retry is the second button of this layout, so it uses slot 2. In the Retry/Cancel layout,
    /// Retry uses slot 1.
    /// </summary>
    public void     OnClick_ABORTRETRYIGNORE_Retry()
    {
        if (m_callbackMyFunc2 != null)
        {
            m_callbackMyFunc2();
        }
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Ignore is the only handler here besides YESNOCANCEL_Cancel that reads slot 3.
    /// </summary>
    public void     OnClick_ABORTRETRYIGNORE_Ignore()
    {
        if (m_callbackMyFunc3 != null)
        {
            m_callbackMyFunc3();
        }
        Destroy(this.gameObject);
    }


    public void     OnClick_YESNOCANCEL_Yes()
    {
        if (m_callbackMyFunc1 != null)
        {
            m_callbackMyFunc1();
        }
        Destroy(this.gameObject);
    }
    /// <summary>
    /// No in both Yes/No layouts uses slot 2.
    /// </summary>
    public void     OnClick_YESNOCANCEL_No()
    {
        if (m_callbackMyFunc2 != null)
        {
            m_callbackMyFunc2();
        }
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Cancel in the three-button layout uses slot 3, while Cancel in the two-button layouts uses
    /// slot 2.
    /// </summary>
    public void     OnClick_YESNOCANCEL_Cancel()
    {
        if (m_callbackMyFunc3 != null)
        {
            m_callbackMyFunc3();
        }
        Destroy(this.gameObject);
    }


    public void     OnClick_YESNO_Yes()
    {
        if (m_callbackMyFunc1 != null)
        {
            m_callbackMyFunc1();
        }
        Destroy(this.gameObject);
    }
    public void     OnClick_YESNO_No()
    {
        if (m_callbackMyFunc2 != null)
        {
            m_callbackMyFunc2();
        }
        Destroy(this.gameObject);
    }



    /// <summary>
    /// Retry is the first button of the Retry/Cancel layout and uses slot 1.
    /// </summary>
    public void     OnClick_RETRYCANCEL_Retry()
    {
        if (m_callbackMyFunc1 != null)
        {
            m_callbackMyFunc1();
        }
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Cancel in the Retry/Cancel layout uses slot 2.
    /// </summary>
    public void     OnClick_RETRYCANCEL_Cancel()
    {
        if (m_callbackMyFunc2 != null)
        {
            m_callbackMyFunc2();
        }
        Destroy(this.gameObject);
    }

}
