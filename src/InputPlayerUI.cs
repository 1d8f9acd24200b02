/*
 * Drives the player setup screen: four fixed slots whose widgets mirror the records held by
 * InputPlayerMana, with slot n showing list index n. Slot 0 is filled at start, and slots 1 to 3
 * switch between a nickname input panel and a detail panel. Typing a name and adding appends a
 * partner to the manager, and editing the detail widgets writes back through the Modify methods.
 * Deleting asks for confirmation, then redraws every slot, because removal shifts indices. The
 * ball item count from ItemManager decides how many partner slots are open at all.
 */
using UnityEngine;
using System.Text;
using UnityEngine.UI;

public class InputPlayerUI : MonoBehaviour
{

    public GameObject[] LoginDonotInputRoot;
    public Text textPlayerTitle;

    public GameObject[] LoginInputRoot;
    public Text[] textNickName;
    public Text[] textPlaceholderNickName;
    public Text[] textAddBtn;
    public InputField[] InputNickName;
    public GameObject[] DetailInfoRoot;
    public InputField[] NickName;

    public Text[] textTeeBox;
    public Dropdown[] TeeBox;

    public Text[] textHand;
    public Dropdown[] Hand;

    public Text[] textGrade;
    public Dropdown[] Grade;

    public Toggle[] GreenHeightColor;
    public Text[] textGreenHeightColor;

    public Toggle[] ConcedeLine;
    public Text[] textConcedeLine;

    public Text textPlayerNextBtn;

    /// <summary>
    /// Keeps the slot chosen in DelPlayer until the confirmation box calls DelPlayerMessageBox_Yes,
    /// whose callback has no parameter to carry it.
    /// </summary>
    byte m_nDeletePlayerIdx;

    /////////////////////////////////////////////////////



    // Use this for initialization
    void Start()
    {
        // SetText runs first so the dropdowns hold their options before SetPlayerInfoToUI sets
        // their values. SettingPlayerInputUI runs last so the item-based locking overrides the
        // panels shown just before it.
        SetText();
        ShowPlayerInputUI();
        InitPlayerInputInfo();
        HidePlayerDetailInfoUI();
        SetPlayerInfoToUI(0);
        SettingPlayerInputUI();
    }

    public void SetText()
    {
        // Every label comes from StringTable by numeric id. Null entries in the label arrays are
        // skipped, but the dropdown arrays are not checked.
        textPlayerTitle.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(70);

        for (short i = 0; i < textNickName.Length; i++)
        {
            if (textNickName[i] == null) continue;

            textNickName[i].text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(87);
        }

        for (short i = 0; i < textPlaceholderNickName.Length; i++)
        {
            if (textPlaceholderNickName[i] == null) continue;

            textPlaceholderNickName[i].text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(87);
        }

        for (short i = 0; i < textAddBtn.Length; i++)
        {
            if (textAddBtn[i] == null) continue;

            textAddBtn[i].text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(88);
        }
        
        for (short i = 0; i < textTeeBox.Length; i++)
        {
            if (textTeeBox[i] == null) continue;

            textTeeBox[i].text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(71);
        }

        for (short i = 0; i < TeeBox.Length; i++)
        {
            // The options are cleared and rebuilt in a fixed order. SetPlayerInfoToUI and
            // ModifyPlayerInfo cast between an option's position and the GolfParameter enum's
            // integer value, so reordering or inserting entries changes which setting a choice
            // means.
            TeeBox[i].options.Clear();
            TeeBox[i].options.Add(new Dropdown.OptionData(com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(72)));
            TeeBox[i].options.Add(new Dropdown.OptionData(com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(73)));
            TeeBox[i].options.Add(new Dropdown.OptionData(com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(74)));
            TeeBox[i].options.Add(new Dropdown.OptionData(com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(75)));
            TeeBox[i].options.Add(new Dropdown.OptionData(com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(76)));
        }

        for (short i = 0; i < textHand.Length; i++)
        {
            if (textHand[i] == null) continue;

            textHand[i].text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(77);
        }

        for (short i = 0; i < Hand.Length; i++)
        {
            Hand[i].options.Clear();
            Hand[i].options.Add(new Dropdown.OptionData(com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(78)));
            Hand[i].options.Add(new Dropdown.OptionData(com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(79)));
        }

        for (short i = 0; i < textGrade.Length; i++)
        {
            if (textGrade[i] == null) continue;

            textGrade[i].text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(80);
        }

        for (short i = 0; i < Grade.Length; i++)
        {
            Grade[i].options.Clear();
            Grade[i].options.Add(new Dropdown.OptionData(com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(81)));
            Grade[i].options.Add(new Dropdown.OptionData(com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(82)));
            Grade[i].options.Add(new Dropdown.OptionData(com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(83)));
            Grade[i].options.Add(new Dropdown.OptionData(com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(84)));
        }

        for (short i = 0; i < GreenHeightColor.Length; i++)
        {
            if (textGreenHeightColor[i].text == null) continue;

            textGreenHeightColor[i].text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(85);
        }

        for (short i = 0; i < textConcedeLine.Length; i++)
        {
            if (textConcedeLine[i].text == null) continue;

            textConcedeLine[i].text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(86);
        }

        textPlayerNextBtn.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(301);
    }

    public void SettingPlayerInputUI()
    {
        int i;

        // The item count is the number of players allowed, slot 0 included.
        int itemCount = com.kleberswf.lib.core.SingletonMonoBehaviour<ItemManager>.Instance.GetBallItemCount();

        // All partner slots are opened first, then the loop below locks them from the top down.
        for (i = 1; i < 4; i++)
        {
            LoginDonotInputRoot[i].SetActive(false);
            LoginInputRoot[i].SetActive(true);
        }

        if (itemCount < 4)
        {
            // Worked example with itemCount 2: i=4 locks slot 3, i=3 locks slot 2, then the loop
            // stops at 2, leaving slot 1 open for two players in all. With itemCount 0, slots 3 to
            // 1 are locked, and the i>1 check keeps slot 0 from ever being locked.
            for (i = 4; i > itemCount; i--)
            {
                if (i > 1)
                {
                    LoginDonotInputRoot[i - 1].SetActive(true);
                    LoginInputRoot[i - 1].SetActive(false);
                }
            }
        }
        else
        {
            // With four or more items, every partner slot stays open.
            for (i = 1; i < 4; i++)
            {
                LoginDonotInputRoot[i].SetActive(false);
                LoginInputRoot[i].SetActive(true);
            }
        }

        return;
    }

    public void UpdatePlayerInfoToUI()
    {
        byte i;

        byte nPlayerCount = com.kleberswf.lib.core.SingletonMonoBehaviour<InputPlayerMana>.Instance.GetPlayerCount();

        // Slot 0 is not reset here because the loop below redraws it whenever the list is
        // non-empty. Slots 1 to 3 go back to empty input mode first, so that a slot left over
        // after a deletion does not keep old data.
        for (i = 1; i < 4; i++)
        {
            // 플레이어 숨김
            ShowPlayerDetailInfoUI(i, false);
            // 인풋 ui 보이기
            ShowPlayerInputUI(i, true);
            // 닉네임 초기화
            InitPlayerInputInfo(i);
        }

        for (i = 0; i < nPlayerCount; i++)
        {
            // Redraws each record at its current index, so records that shifted down after a
            // deletion land in the slot below.
            SetPlayerInfoToUI(i);
        }

        // Reapplies item-based locking last, since the loop above reopened every input panel.
        SettingPlayerInputUI();
    }

    // 인풋 ui 활성화 - all
    public void ShowPlayerInputUI()
    {
        for (byte i = 1; i < 4; i++)
        {
            ShowPlayerInputUI(i, true);
        }
    }

    // 인풋 ui 비활성화 - all
    public void HidePlayerInputUI()
    {
        for (byte i = 1; i < 4; i++)
        {
            ShowPlayerInputUI(i, false);
        }
    }
    // 인풋 ui 활성화 - index
    public void ShowPlayerInputUI(byte nIdx, bool show)
    {
        // Only indices 0 to 3 are handled, and a null input panel is skipped.
        // ShowPlayerDetailInfoUI below does not check for null.
        if (nIdx >= 4) return;

        if (LoginInputRoot[nIdx] != null)
        {
            LoginInputRoot[nIdx].SetActive(show);
        }
    }

    /////////////////////////////////////////////////////

    // 델 ui 활성화 - all
    public void ShowPlayerDetailInfoUI()
    {
        for (byte i = 1; i < 4; i++)
        {
            ShowPlayerDetailInfoUI(i, true);
        }
    }
    // 델 ui 비활성화
    public void HidePlayerDetailInfoUI()
    {
        for (byte i = 1; i < 4; i++)
        {
            ShowPlayerDetailInfoUI(i, false);
        }
    }
    // 델 ui 활성화 - index
    public void ShowPlayerDetailInfoUI(byte nIdx, bool show)
    {
        if (nIdx >= 4) return;

        DetailInfoRoot[nIdx].SetActive(show);
    }

    /////////////////////////////////////////////////////
    public void InitPlayerInputInfo()
    {
        for (byte i = 1; i < 4; i++)
        {
            InitPlayerInputInfo(i);
        }
    }

    public void InitPlayerInputInfo(byte nIdx)
    {
        // There is no bounds check here, so nIdx must lie within InputNickName.
        InputNickName[nIdx].text = string.Empty;
    }

    public void InitPlayerDetailInfoToUI()
    {
        for (byte i = 0; i < 4; i++)
        {
            InitPlayerDetailInfoToUI(i);
        }
    }

    void InitPlayerDetailInfoToUI(byte nIdx)
    {
        if (nIdx >= 4)
            return;

        NickName[nIdx].text = string.Empty;
        // These are fixed option positions for a blank slot, not enum values, so they follow the
        // option order built in SetText.
        TeeBox[nIdx].value = 2;
        Hand[nIdx].value = 0;
        Grade[nIdx].value = 1;
        GreenHeightColor[nIdx].isOn = true;
        ConcedeLine[nIdx].isOn = true;
    }

    public void SetPlayerInfoToUI()
    {
        byte nPlayerCount = com.kleberswf.lib.core.SingletonMonoBehaviour<InputPlayerMana>.Instance.GetPlayerCount();

        for (byte i = 0; i < nPlayerCount; i++)
        {
            SetPlayerInfoToUI(i);
        }
    }

    void SetPlayerInfoToUI(byte nIdx)
    {
        if (nIdx >= 4)
            return;

        string strPlayerNickName = string.Empty;
        GolfParameter._TEE_BOX_TYPE eTeeIndex = GolfParameter._TEE_BOX_TYPE.TBT_WHITE;
        GolfParameter.HAND_INDEX eHandIndex = GolfParameter.HAND_INDEX.HAND_RIGHT;
        GolfParameter.PLAYER_GRADE eGrade = GolfParameter.PLAYER_GRADE.PD_AMATEUR;
        bool bShowGreenColorHeight = true;
        bool bShowConcedeLine = true;

        // The detail panel is shown before the data is fetched. The return value of GetPlayerInfo
        // is ignored, so for an index past the player count the locals keep the defaults above.
        // That slot then shows an empty nickname and default settings.
        DetailInfoRoot[nIdx].SetActive(true);

        com.kleberswf.lib.core.SingletonMonoBehaviour<InputPlayerMana>.Instance.GetPlayerInfo(nIdx, ref strPlayerNickName, ref eTeeIndex, ref eHandIndex, ref eGrade, ref bShowGreenColorHeight, ref bShowConcedeLine);

        NickName[nIdx].text = strPlayerNickName;
        // Casts each enum to int to use as the dropdown position. This relies on the option order
        // in SetText.
        TeeBox[nIdx].value = (int)eTeeIndex;
        Hand[nIdx].value = (int)eHandIndex;
        Grade[nIdx].value = (int)eGrade;
        GreenHeightColor[nIdx].isOn = bShowGreenColorHeight;
        ConcedeLine[nIdx].isOn = bShowConcedeLine;
    }

    public void ModifyPlayerNickName(int nIdx)
    {
        // Sends the slot's text to the manager as it is. An index past the player count returns -1
        // there and nothing changes.
        com.kleberswf.lib.core.SingletonMonoBehaviour<InputPlayerMana>.Instance.ModifyPlayerNickName((byte)nIdx, NickName[nIdx].text);
    }

    public void ModifyPlayerInfo(int nIdx)
    {
        // The inverse of SetPlayerInfoToUI: each dropdown position is cast back to its
        // GolfParameter enum.
        com.kleberswf.lib.core.SingletonMonoBehaviour<InputPlayerMana>.Instance.ModifyPlayerInfo((byte)nIdx, NickName[nIdx].text, (GolfParameter._TEE_BOX_TYPE)TeeBox[nIdx].value, (GolfParameter.HAND_INDEX)Hand[nIdx].value
            , (GolfParameter.PLAYER_GRADE)Grade[nIdx].value, GreenHeightColor[nIdx].isOn, ConcedeLine[nIdx].isOn);
    }

    public void AddPlayer(int nIdx)
    {
        string strNickName = InputNickName[nIdx].text;

        sbyte cReturn = -1;
        cReturn = com.kleberswf.lib.core.SingletonMonoBehaviour<InputPlayerMana>.Instance.FindPlayerNickName(strNickName);
        // The duplicate check runs before the empty check. An empty name therefore shows this
        // notice when some record still has an empty nickname. The box is created under this UI,
        // centred, at unit scale.
        if (cReturn != -1)
        {
            // 동일한 닉네임이 존재하고 있으면 추가 못함
            GameObject obj = GameObject.Instantiate(com.kleberswf.lib.core.SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject());
            MessageBox msgBox = obj.GetComponent<MessageBox>();
            if (msgBox)
            {
                msgBox.transform.SetParent(gameObject.transform);
                msgBox.transform.localPosition = Vector3.zero;
                msgBox.transform.localScale = Vector3.one;

                msgBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_INFORMATION, MessageBox.BUTTON_TYPE.BT_OK, com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(293)
                    , string.Format("{0}\r\n{1}", com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(294), com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(295))
                    , string.Empty, string.Empty, string.Empty, null, null, null, TextAnchor.MiddleCenter);
            }

            return;
        }

        // An empty name is ignored with no message.
        if (strNickName.Length == 0)
        {
            // 어떤 메시지도 안보이게 추가
            return;
        }

        // Clears the typed field of the slot whose button was pressed.
        InitPlayerInputInfo((byte)nIdx);

        byte i;
        // The new record's index is the count before adding, not nIdx. With a master and one
        // partner, c is 2, so the new player fills slot 2 whichever slot's add button was used.
        byte c = com.kleberswf.lib.core.SingletonMonoBehaviour<InputPlayerMana>.Instance.GetPlayerCount();
        i = c;
        com.kleberswf.lib.core.SingletonMonoBehaviour<InputPlayerMana>.Instance.AddPartnerPlayer(strNickName);
        // Switches that slot from the input panel to the detail panel and fills it from the new
        // record.
        ShowPlayerInputUI((byte)i, false);
        ShowPlayerDetailInfoUI((byte)i, true);
        SetPlayerInfoToUI((byte)i);
    }

    public void DelPlayer(int nIdx)
    {
        // Stored here because the Yes callback cannot take the index.
        m_nDeletePlayerIdx = (byte)nIdx;

        GameObject obj = GameObject.Instantiate(com.kleberswf.lib.core.SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject());
        MessageBox msgBox = obj.GetComponent<MessageBox>();
        if (msgBox)
        {
            msgBox.transform.SetParent(gameObject.transform);
            msgBox.transform.localPosition = Vector3.zero;
            msgBox.transform.localScale = Vector3.one;

            // Only Yes gets a handler. Choosing No deletes nothing.
            msgBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_QUESTION, MessageBox.BUTTON_TYPE.BT_YESNO, com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(296)
                , com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(297)
                , string.Empty, string.Empty, string.Empty, this.DelPlayerMessageBox_Yes, null, null, TextAnchor.MiddleCenter);
        }
    }

    public void DelPlayerMessageBox_Yes()
    {
        // The return value is ignored. A full redraw follows because the deletion shifts every
        // later record's index.
        com.kleberswf.lib.core.SingletonMonoBehaviour<InputPlayerMana>.Instance.DeletePlayer(m_nDeletePlayerIdx);
        UpdatePlayerInfoToUI();
    }

}
