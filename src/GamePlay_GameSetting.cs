/*
 * Shows the course-environment settings popup and copies values between its controls, the CCEnv
 * singleton and the CCManager. Awake caches GameProcess, localizes labels and rebuilds option
 * lists, and only then loads CCEnv into the controls, so indices are set after their options
 * exist. Apply writes the controls back to both stores, then makes follow-up calls to wind,
 * concede line, shot honor, play status and holecup size before destroying the popup. Cancel
 * destroys the popup without writing anything. The concede length is typed as a whole number,
 * clamped to 30..200 when editing ends, and handed to the managers divided by 100.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System;
using com.kleberswf.lib.core;
using Facebook.Unity;
using UnityEngine.Networking;
using System.Xml.Serialization;

public class GamePlay_GameSetting : MonoBehaviour {

    /// <summary>
    /// Set in Awake and used by Apply and CCEnvValueFromUI.
    /// </summary>
    private GameProcess m_comGameProc;

    public Text textCCEnv_Title;
    public Text textCCEnv_subTitle_1;
    public Text textCCEnv_subTitle_2;
    public Text textCCEnv_DistUnit;
    public Text textCCEnv_HeightUnit;
    public Text textCCEnv_SpeedUnit;
    public Text textCCEnv_PuttingLevel;
    public Text textCCEnv_GreenSpeed;
    public Text textCCEnv_GreenStrength;
    public Text textCCEnv_Holeout;
    public Text textCCEnv_WindPower;
    public Text textCCEnv_ConcedeLength;
    public Text textCCEnv_GreenGridWidth;
    public Text textCCEnv_GreenHeightColorTime;
    public Text textCCEnv_Cancel;
    public Text textCCEnv_Apply;

    /// <summary>
    /// Each dropdown index is cast directly to and from its GolfParameter enum, so option order
    /// must follow enum order. The exceptions are grid width, which is offset by one, and wind
    /// power, which is cast to byte.
    /// </summary>
    public Dropdown m_comDistUnit;
    public Dropdown m_comHeightUnit;
    public Dropdown m_comSpeedUnit;
    public Dropdown m_comPuttingLevel;
    public Dropdown m_comGreenSpeed;
    public Dropdown m_comGreenStrength;
    public Dropdown m_comHoleout;
    public Dropdown m_comWindPower;
    public Toggle m_comUseConcedeCheck;
    public InputField m_comConcedeLength;
    public Dropdown m_comGreenGridWidth;
    public Dropdown m_comGreenHeightColorTime;

    /// <summary>
    /// The order matters: option lists must be rebuilt before CCEnvValueToUI assigns indices into
    /// them.
    /// </summary>
    private void Awake() {
        m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();
        SetText();
        CCEnvValueToUI();
    }

    /// <summary>
    /// Seven dropdowns are cleared and refilled here. The speed unit, wind power and grid width
    /// dropdowns keep the options they already carry.
    /// </summary>
    public void SetText() {
        textCCEnv_Title.text = StringTable.Instance.GetString(531);
        textCCEnv_subTitle_1.text = StringTable.Instance.GetString(103);
        textCCEnv_subTitle_2.text = StringTable.Instance.GetString(110);
        textCCEnv_DistUnit.text = StringTable.Instance.GetString(104);
        textCCEnv_HeightUnit.text = StringTable.Instance.GetString(107);
        textCCEnv_SpeedUnit.text = StringTable.Instance.GetString(109);
        textCCEnv_PuttingLevel.text = StringTable.Instance.GetString(111);
        textCCEnv_GreenSpeed.text = StringTable.Instance.GetString(117);
        textCCEnv_GreenStrength.text = StringTable.Instance.GetString(124);
        textCCEnv_Holeout.text = StringTable.Instance.GetString(128);
        textCCEnv_WindPower.text = StringTable.Instance.GetString(131);
        textCCEnv_ConcedeLength.text = StringTable.Instance.GetString(132);
        textCCEnv_GreenGridWidth.text = StringTable.Instance.GetString(133);
        textCCEnv_GreenHeightColorTime.text = StringTable.Instance.GetString(134);
        textCCEnv_Cancel.text = StringTable.Instance.GetString(299);
        textCCEnv_Apply.text = StringTable.Instance.GetString(566);
        // Distance gets two options and height three. The first two use the same ids, so indices 0
        // and 1 mean the same unit in both.
        m_comDistUnit.options.Clear();
        m_comDistUnit.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString(105)));
        m_comDistUnit.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString(106)));
        m_comHeightUnit.options.Clear();
        m_comHeightUnit.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString(105)));
        m_comHeightUnit.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString(106)));
        m_comHeightUnit.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString(108)));
        m_comPuttingLevel.options.Clear();
        m_comPuttingLevel.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString(112)));
        m_comPuttingLevel.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString(113)));
        m_comPuttingLevel.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString(114)));
        m_comPuttingLevel.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString(115)));
        m_comPuttingLevel.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString(116)));
        m_comGreenSpeed.options.Clear();
        m_comGreenSpeed.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString(118)));
        m_comGreenSpeed.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString(119)));
        m_comGreenSpeed.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString(120)));
        m_comGreenSpeed.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString(121)));
        m_comGreenSpeed.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString(122)));
        m_comGreenStrength.options.Clear();
        m_comGreenStrength.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString(125)));
        m_comGreenStrength.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString(126)));
        m_comGreenStrength.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString(127)));
        // Options go in as id 130 then 129, so index 0 shows id 130.
        m_comHoleout.options.Clear();
        m_comHoleout.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString(130)));
        m_comHoleout.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString(129)));
        m_comGreenHeightColorTime.options.Clear();
        m_comGreenHeightColorTime.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString(135)));
        m_comGreenHeightColorTime.options.Add(new Dropdown.OptionData(StringTable.Instance.GetString(136)));
    }

    /// <summary>
    /// Discards edits, since the controls write nothing until Apply. The game menu hid itself
    /// before opening this popup and is not re-shown here.
    /// </summary>
    public void Click_Cancel() {
        Destroy(this.gameObject);
    }

    /// <summary>
    /// The values are stored first, so any of the calls below that read CCEnv or the CCManager
    /// already see the new settings. The popup is destroyed only after all of them.
    /// </summary>
    public void Click_Apply() {
        CCEnvValueFromUI();
        m_comGameProc.GetComPointer().GetWindMana_Pointer().NextHole();
        // The concede line is rebuilt at the holecup's position, after CCEnvValueFromUI has passed
        // the new concede value to the concede object.
        Transform hpt = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi();
        m_comGameProc.GetComPointer().GetConcede_Pointer().CreateConcedeLine(hpt.position);
        // The index of the player whose shot is current is pushed as first-shot honor.
        byte p = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentShotPlayerIndex();
        m_comGameProc.GetComPointer().GetUser_Pointer().PushFirstShotHonor(p);
        // Quavevex refreshes the current player, while other modes advance to the next player
        // status.
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX) {
            m_comGameProc.GetComPointer().GetBall_Mana_Pointer().SetPlayStatus(Ball_Mana.PLAY_STATUS.PSTATUS_REFRESH_PLAYER);
        }
        else {
		    m_comGameProc.GetComPointer().GetBall_Mana_Pointer().SetPlayStatus(Ball_Mana.PLAY_STATUS.PSTATUS_NEXT_PLAYER);
        }
        m_comGameProc.GetComPointer().GetHolecup_Pointer().PlayGameChangeHolecupSize();
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Only changes whether the length field can be edited. The check state is saved on Apply.
    /// </summary>
    public void Click_CCEnv_UseConcedeCheck() {
        m_comConcedeLength.interactable = m_comUseConcedeCheck.isOn;
    }

    /// <summary>
    /// Stored enums become dropdown indices. Grid width is stored 1-based and shown 0-based, so a
    /// stored 3 selects index 2. The concede length appears as plain integer text.
    /// </summary>
    public void CCEnvValueToUI() {
        m_comDistUnit.value = (int)CCEnv.Instance.GetDistUnit();
        m_comHeightUnit.value = (int)CCEnv.Instance.GetHeightUnit();
        m_comSpeedUnit.value = (int)CCEnv.Instance.GetSpeedUnit();
        m_comPuttingLevel.value = (int)CCEnv.Instance.GetPuttingLevel();
        m_comGreenSpeed.value = (int)CCEnv.Instance.GetGreenSpeed();
        m_comGreenStrength.value = (int)CCEnv.Instance.GetGreenStrength();
        m_comHoleout.value = (int)CCEnv.Instance.GetHoleout();
        m_comWindPower.value = (int)CCEnv.Instance.GetWindPower();
        m_comUseConcedeCheck.isOn = CCEnv.Instance.IsUseConcede();
        // Set explicitly, so the field's editable state matches the check even if setting isOn
        // raises no handler.
        m_comConcedeLength.interactable = m_comUseConcedeCheck.isOn;
        m_comConcedeLength.text = CCEnv.Instance.GetConcedeLength().ToString();
        m_comGreenGridWidth.value = CCEnv.Instance.GetGreenGridWidth() - 1;
        m_comGreenHeightColorTime.value = (int)CCEnv.Instance.GetGreenHeightColorShowTime();
    }

    /// <summary>
    /// Every setting is written twice, first to the CCEnv singleton and then to the CCManager
    /// through its CCEnv_ setters, using the same control values.
    /// </summary>
    public void CCEnvValueFromUI() {
        CCEnv.Instance.SetDistUnit((GolfParameter.UNIT_LENGTH)m_comDistUnit.value);
        CCEnv.Instance.SetHeightUnit((GolfParameter.UNIT_LENGTH)m_comHeightUnit.value);
        CCEnv.Instance.SetSpeedUnit((GolfParameter.UNIT_SPEED)m_comSpeedUnit.value);
        CCEnv.Instance.SetPuttingLevel((GolfParameter.PUTTING_LEVEL)m_comPuttingLevel.value);
        CCEnv.Instance.SetGreenSpeed((GolfParameter.GREEN_SPEED)m_comGreenSpeed.value);
        CCEnv.Instance.SetGreenStrength((GolfParameter.GREEN_STRENGTH)m_comGreenStrength.value);
        CCEnv.Instance.SetHoleout((GolfParameter.HOLEOUT_TYPE)m_comHoleout.value);
        CCEnv.Instance.SetWindPower((byte)m_comWindPower.value);
        CCEnv.Instance.SetUseConcede(m_comUseConcedeCheck.isOn);
        // Empty, non-numeric or out-of-range text keeps the stored concede length.
        ushort concede;
        if (!ushort.TryParse(m_comConcedeLength.text, out concede)) concede = CCEnv.Instance.GetConcedeLength();
        CCEnv.Instance.SetConcedeLength(concede);
        // Reverses the display offset: index 0 stores width 1.
        CCEnv.Instance.SetGreenGridWidth((byte)(m_comGreenGridWidth.value + 1));
        CCEnv.Instance.SetGreenHeightColorShowTime((GolfParameter.GREEN_HEIGHT_COLOR_TIME)m_comGreenHeightColorTime.value);

        m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_SetUnitLength((GolfParameter.UNIT_LENGTH)m_comDistUnit.value);
        m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_SetUnitHeight((GolfParameter.UNIT_LENGTH)m_comHeightUnit.value);
        m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_SetUnitSpeed((GolfParameter.UNIT_SPEED)m_comSpeedUnit.value);
        m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_SetPuttingLevel((GolfParameter.PUTTING_LEVEL)m_comPuttingLevel.value);
        m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_SetGreenTexture((GolfParameter.GREEN_SPEED)m_comGreenSpeed.value);
        m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_SetGreenStrength((GolfParameter.GREEN_STRENGTH)m_comGreenStrength.value);
        m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_SetAutoHoleOut((GolfParameter.HOLEOUT_TYPE)m_comHoleout.value);
        m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_SetWindPower((byte)m_comWindPower.value);
        m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_SetUseConcede(m_comUseConcedeCheck.isOn);
        // The stored integer is scaled down by 100, so 150 becomes 1.5f. The CCManager and the
        // concede object receive the same float.
        float cs = concede / 100f;
        m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_SetConcede(cs);
        m_comGameProc.GetComPointer().GetConcede_Pointer().SetConcedeValue(cs);
        m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_SetGreenGridWidth((byte)(m_comGreenGridWidth.value + 1));
        m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_SetGreenHeightColorShowTime((GolfParameter.GREEN_HEIGHT_COLOR_TIME)m_comGreenHeightColorTime.value);
    }

    /// <summary>
    /// Rewrites only the text, never CCEnv. For example, 25 becomes "30", 250 becomes "200", and
    /// 120 is left unchanged. Negative input or input above 65535 fails TryParse and is left as
    /// typed.
    /// </summary>
    public void CCEnvConcedeValueEndEdit() {
        // Empty or non-numeric text is left as it is; Apply then keeps the stored length.
        ushort con;
        if (!ushort.TryParse(m_comConcedeLength.text, out con)) return;
        GameModeMana.Instance.DebugLog("[펀골프]" + con);

        if (con < 30) {
            con = 30;
            GameModeMana.Instance.DebugLog("[펀골프]" + con);
            m_comConcedeLength.text = string.Format("{0}", con);
            GameModeMana.Instance.DebugLog("[펀골프]" + m_comConcedeLength.text);
        }
        else
        if (con >= 200) {
            con = 200;
            GameModeMana.Instance.DebugLog("[펀골프]" + con);
            m_comConcedeLength.text = string.Format("{0}", con);
            GameModeMana.Instance.DebugLog("[펀골프]" + m_comConcedeLength.text);
        }
    }
}
