/*
 * Drives an in-game menu panel: on Awake it finds the object named "GameProcess", caches its
 * GameProcess component, and fills each assigned label from StringTable by numeric id. While the
 * panel is active, Update keeps the camera label in step with the golf camera's fixed flag, and
 * CameraMoveORFix flips that flag and relabels at once. The question handlers open a description
 * popup under the object named "Canvas". ShowIP hides the panel and puts camera, ball status and
 * UI into a holecup preview, while GameSetting hides it and spawns a settings popup stretched over
 * the canvas. Each method that uses m_comGameProc calls Init first if the reference is null.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using com.kleberswf.lib.core;
using Facebook.Unity;
using System.Xml.Serialization;

public class GamePlay_GameMenu : MonoBehaviour {
    public Text textMainMenuTitle;
    public Text textScoreCard;
    public Text textPass;
    public Text textMulligan;
    public Text textShowIP;
    public Text textShowHolecup;
    public Text textDrop;
    public Text textGameSetting;
    public Text textCameraMove;
    public Text textFunMenu;
    public Text textExitGame;
    public Text textClose;

    /// <summary>
    /// Reached through GetComPointer() for camera, ball and UI objects; null until Init has run.
    /// </summary>
    private GameProcess m_comGameProc;

    private void Awake() {
        Init();
    }

    /// <summary>
    /// Needs an active object named "GameProcess" in the scene, or GetComponent is called on a null
    /// reference. Calling it again repeats the lookup and rewrites every label.
    /// </summary>
    public void Init() {
        m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();
        SetText();
    }

    /// <summary>
    /// Unity objects convert to false when unassigned, so each label is written only if it is set
    /// in the Inspector and missing ones are skipped without error.
    /// </summary>
    private void SetText() {
        if(textMainMenuTitle) {
            textMainMenuTitle.text = StringTable.Instance.GetString(489);
        }
        if(textScoreCard) {
            textScoreCard.text = StringTable.Instance.GetString(490);
        }
        if(textPass) {
            textPass.text = StringTable.Instance.GetString(491);
        }
        if(textMulligan) {
            textMulligan.text = StringTable.Instance.GetString(492);
        }
        if(textShowIP) {
            textShowIP.text = StringTable.Instance.GetString(493);
        }
        if(textShowHolecup) {
            textShowHolecup.text = StringTable.Instance.GetString(494);
        }
        if(textDrop) {
            textDrop.text = StringTable.Instance.GetString(495);
        }
        if(textGameSetting) {
            textGameSetting.text = StringTable.Instance.GetString(531);
        }
        if(textCameraMove) {
            // The camera label always starts with id 534 whatever the camera state is, and Update
            // corrects it on the next frame.
            textCameraMove.text = StringTable.Instance.GetString(534);
        }
        if(textFunMenu) {
            textFunMenu.text = StringTable.Instance.GetString(211);
        }
        if(textExitGame) {
            textExitGame.text = StringTable.Instance.GetString(496);
        }
        if(textClose) {
            textClose.text = StringTable.Instance.GetString(313);
        }
    }

    /// <summary>
    /// Runs every frame while active, so a camera change made elsewhere still shows: fixed gives id
    /// 534, moving gives 533. If no camera label is assigned, the whole check is skipped.
    /// </summary>
    private void Update() {
        if(textCameraMove) {
            // The reference is restored before the getter chain below dereferences it.
            if(m_comGameProc == null) { Init(); }
            bool bCameraFix = m_comGameProc.GetComPointer().GetGolfCamera_Pointer().IsCameraFix();
            if(bCameraFix == true) {
                textCameraMove.text = StringTable.Instance.GetString(534);
            }
            else {
                textCameraMove.text = StringTable.Instance.GetString(533);
            }
        }
    }

    /// <summary>
    /// This and the next four handlers differ only in the title id and description id they pass.
    /// Each parents its popup to the "Canvas" object's transform.
    /// </summary>
    public void ShowPassQuestion() {
        GameObject canvas = GameObject.Find("Canvas");
        GameModeMana.Instance.ShowPopupDescriptionWindow(StringTable.Instance.GetString(491), StringTable.Instance.GetString(497), canvas.transform);
    }

    public void ShowShowIPQuestion() {
        GameObject canvas = GameObject.Find("Canvas");
        GameModeMana.Instance.ShowPopupDescriptionWindow(StringTable.Instance.GetString(493), StringTable.Instance.GetString(498), canvas.transform);
    }

    public void ShowShowHolecupQuestion() {
        GameObject canvas = GameObject.Find("Canvas");
        GameModeMana.Instance.ShowPopupDescriptionWindow(StringTable.Instance.GetString(494), StringTable.Instance.GetString(499), canvas.transform);
    }

    public void ShowShowDropQuestion() {
        GameObject canvas = GameObject.Find("Canvas");
        GameModeMana.Instance.ShowPopupDescriptionWindow(StringTable.Instance.GetString(495), StringTable.Instance.GetString(500), canvas.transform);
    }

    public void ShowCameraMoveORFixQuestion() {
        GameObject canvas = GameObject.Find("Canvas");
        GameModeMana.Instance.ShowPopupDescriptionWindow(StringTable.Instance.GetString(535), StringTable.Instance.GetString(536), canvas.transform);
    }

    public void ShowScoreCard() {

    }

    public void Pass() {
    }

    public void UseMulligan() {

    }

    /// <summary>
    /// The panel is hidden first. The camera then switches to the holecup move view with club kind
    /// WOOD1, the ball enters the holecup-show status, the ready UI is hidden, and the green height
    /// colour is shown with 30f passed through unchanged.
    /// </summary>
    public void ShowIP() {
        if(m_comGameProc == null) { Init(); }
        this.gameObject.SetActive(false);

        m_comGameProc.GetComPointer().GetGolfCamera_Pointer().SetCameraKind(GolfCamera.CAMERA_KIND.CAM_SHOW_MOVE_HOLECUP, GolfClub._CLUB_KIND.WOOD1);
        m_comGameProc.GetComPointer().GetBall_Mana_Pointer().SetPlayStatus(Ball_Mana.PLAY_STATUS.PSTATUS_SHOW_HOLECUP);
        m_comGameProc.GetComPointer().GetGame_PlayUI_Pointer().ShowReadyUI(false);
        m_comGameProc.GetComPointer().GetGame_ReadyUI_Pointer().ShowGreenHeightColor_ShowIP(30f);
    }

    public void ShowHolcup() {
    }

    public void PenaltyDrop() {
    }

    /// <summary>
    /// Reads the fixed flag, inverts it and writes it back, then relabels with the same mapping as
    /// Update. Unlike Update, it requires textCameraMove to be assigned.
    /// </summary>
    public void CameraMoveORFix() {
        if(m_comGameProc == null) { Init(); }
        bool bCameraFix = m_comGameProc.GetComPointer().GetGolfCamera_Pointer().IsCameraFix();
        bCameraFix = !bCameraFix;
        m_comGameProc.GetComPointer().GetGolfCamera_Pointer().SetCameraFix(bCameraFix);
        if(bCameraFix == true) {
            textCameraMove.text = StringTable.Instance.GetString(534);
        }
        else {
            textCameraMove.text = StringTable.Instance.GetString(533);
        }
    }

    /// <summary>
    /// For the four today-mission kinds it returns at once and leaves the menu visible, so no
    /// settings popup opens there.
    /// </summary>
    public void GameSetting() {
        GolfParameter.MISSION_KIND mk = GameModeMana.Instance.GetMissionKind();
        if(mk == GolfParameter.MISSION_KIND.MK_TODAY_MISSION || mk == GolfParameter.MISSION_KIND.MK_TODAY_MISSION_TARGETGOLF || mk == GolfParameter.MISSION_KIND.MK_TODAY_MISSION_BULLSEYE || mk == GolfParameter.MISSION_KIND.MK_TODAY_MISSION_DART) {
            return;
        }
        this.gameObject.SetActive(false);
        GameObject prefab = (GameObject)Instantiate(GameModeMana.Instance.GetPopupGameSetting_GameObject());
        GamePlay_GameSetting pgs = prefab.GetComponent<GamePlay_GameSetting>();
        // If the instance has no GamePlay_GameSetting, it stays unparented where Instantiate
        // placed it.
        if (pgs)
        {
            GameObject guiCanvas = GameObject.Find("Canvas");
            // SetParent keeps world position by default, so the layout is reset afterwards.
            // Anchors 0..1 with zero offsets stretch the popup over the whole canvas, and local
            // position and scale are reset to the identity.
            pgs.transform.SetParent(guiCanvas.transform);
            RectTransform rect = pgs.GetComponent<RectTransform>();
            rect.offsetMin = new Vector2(0, 0);
            rect.offsetMax = new Vector2(0, 0);
            rect.anchorMin = new Vector2(0, 0);
            rect.anchorMax = new Vector2(1, 1);
            pgs.transform.localPosition = Vector3.zero;
            pgs.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Only deactivates the panel, so Update stops. Unity does not run Awake again when the object
    /// is re-enabled, and the cached reference and labels remain.
    /// </summary>
    public void CloseMainMenu() {
        this.gameObject.SetActive(false);
    }
}
