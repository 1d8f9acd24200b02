/*
 * Hosts the member-info screen as five tabs. On start it fills every label from StringTable and
 * opens the base-info tab. Each tab handler switches the per-tab button objects so that only the
 * selected tab's plain and highlighted objects are active, sets the header text, then asks one of
 * the view components to refresh its content. The Android back key and Click_GoToMainMenu both
 * leave for the MainMenu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using com.kleberswf.lib.core;

public class MemberInfo_Main : MonoBehaviour
{   
    // Item View
    public GameObject m_comBaseInfoButton;
    /// <summary>
    /// Plain tab buttons; after any tab handler runs, exactly one of the five is active.
    /// </summary>
    public GameObject m_comItemInfoButton;
    public GameObject m_comBuyCCInfoButton;
    public GameObject m_comPostInfoButton;
    public GameObject m_comAppSettingButton;
    // Item View 버튼 선택모드
    public GameObject m_comBaseInfoButton_ON;
    /// <summary>
    /// Highlighted variants; each handler activates the selected tab's variant alongside its plain
    /// button and deactivates the other eight objects.
    /// </summary>
    public GameObject m_comItemInfoButton_ON;
    public GameObject m_comBuyCCInfoButton_ON;
    public GameObject m_comPostInfoButton_ON;
    public GameObject m_comAppSettingButton_ON;
    // UI View
    public Text m_strText;
    /// <summary>
    /// View components that the tab handlers call directly with no null check, so each must be
    /// assigned in the Inspector.
    /// </summary>
    public MemberInfo_BaseInfoView m_clsBaseInfoView;
    public MemberInfo_ItemInfoView m_clsItemInfoView;
    public MemberInfo_BuyCCInfoView m_clsBuyCCInfoView;
    public MemberInfo_PostInfoView m_clsPostInfoView;
    public MemberInfo_AppSetting m_clsAppSettingView;

    /// <summary>
    /// Labels filled once in SetText; some share a StringTable entry with another label, e.g.
    /// textChangePWBtn and textChangePW_Title both use entry 387.
    /// </summary>
    public Text textTitle;
    public Text textBaseInfo;
    public Text textItemInfo;
    public Text textCCInfo;
    public Text textPost;
    public Text textAppSetting;
    public Text textSubTitle;
    public Text textLoginType;
    public Text textID;
    public Text textNickname;
    public Text textAccountCode;
    public Text textAutoLoginCheck;
    public Text textChangePW;
    public Text textLogoutBtn;
    public Text textCopyBtn;
    public Text textChangePWBtn;
    public Text textItem_Ball;
    public Text textItem_BallBuyBtn;
    public Text textCC_Count;
    public Text textCC_EmptyCC;
    public Text textPost_Count;
    public Text textChangePW_Title;
    public Text textChangePW_Msg;
    public Text textChangePW_CurrentPW;
    public Text textChangePW_NewPW_1;
    public Text textChangePW_NewPW_2;
    public Text textChangePW_CancelBTN;
    public Text textChangePW_ChangeBTN;

    // Use this for initialization
    void Start()
    {
        // SetText runs before Click_BaseInfo, so labels are filled before the first tab is shown;
        // calling the handler here also makes base info the tab the screen opens on.
        SetText();
        Click_BaseInfo();
    }

    public void SetText()
    {
        textTitle.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(61);
        textBaseInfo.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(62);
        textItemInfo.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(63);
        textCCInfo.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(449);
        textPost.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(471);
        textAppSetting.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(549);
        textSubTitle.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(289);
        textLoginType.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(487);
        textID.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(6);
        textNickname.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(11);
        textAccountCode.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(488);
        textAutoLoginCheck.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(20);
        textLogoutBtn.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(21);
        textCopyBtn.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(590);
        textChangePWBtn.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(387);
        textItem_Ball.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(43);
        textItem_BallBuyBtn.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(66);
        textCC_Count.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(455);
        textCC_EmptyCC.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(456);
        textPost_Count.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(472);
        textChangePW_Title.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(387);
        textChangePW_Msg.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(399);
        textChangePW_CurrentPW.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(388);
        textChangePW_NewPW_1.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(389);
        textChangePW_NewPW_2.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(390);
        textChangePW_CancelBTN.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(299);
        textChangePW_ChangeBTN.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(398);
    }

    // Update is called once per frame
    void Update()
    {
        //  키보드 입력처리
        if (Application.platform == RuntimePlatform.Android &&
            Input.GetKeyDown(KeyCode.Escape))
        {
            // Unity reports the Android back button as Escape; the platform check means Escape on
            // other platforms is ignored.
            Click_GoToMainMenu();
        }
    }
    
    /// <summary>
    /// Selects base info. Its button and highlight are shown, the other tabs' eight objects are
    /// hidden, and the header uses the same entry as the sub-title label.
    /// </summary>
    public void Click_BaseInfo()
    {
        m_comBaseInfoButton.SetActive(true);
        m_comItemInfoButton.SetActive(false);
        m_comBuyCCInfoButton.SetActive(false);
        m_comPostInfoButton.SetActive(false);
        m_comAppSettingButton.SetActive(false);
        m_comBaseInfoButton_ON.SetActive(true);
        m_comItemInfoButton_ON.SetActive(false);
        m_comBuyCCInfoButton_ON.SetActive(false);
        m_comPostInfoButton_ON.SetActive(false);
        m_comAppSettingButton_ON.SetActive(false);
        m_strText.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(289);

        // The view is refreshed after the tab objects are switched, so its data is reloaded every
        // time the tab is chosen, not only on start.
        m_clsBaseInfoView.SetMemberBaseInfo();
    }

    public void Click_ItemInfo()
    {
        m_comBaseInfoButton.SetActive(false);
        m_comItemInfoButton.SetActive(true);
        m_comBuyCCInfoButton.SetActive(false);
        m_comPostInfoButton.SetActive(false);
        m_comAppSettingButton.SetActive(false);
        m_comBaseInfoButton_ON.SetActive(false);
        m_comItemInfoButton_ON.SetActive(true);
        m_comBuyCCInfoButton_ON.SetActive(false);
        m_comPostInfoButton_ON.SetActive(false);
        m_comAppSettingButton_ON.SetActive(false);
        m_strText.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(290);

        // Refreshes once on selection; the item view also rewrites its ball count every frame on
        // its own.
        m_clsItemInfoView.SetMemberItemInfo();
    }

    public void Click_BuyCCInfo()
    {
        m_comBaseInfoButton.SetActive(false);
        m_comItemInfoButton.SetActive(false);
        m_comBuyCCInfoButton.SetActive(true);
        m_comPostInfoButton.SetActive(false);
        m_comAppSettingButton.SetActive(false);
        m_comBaseInfoButton_ON.SetActive(false);
        m_comItemInfoButton_ON.SetActive(false);
        m_comBuyCCInfoButton_ON.SetActive(true);
        m_comPostInfoButton_ON.SetActive(false);
        m_comAppSettingButton_ON.SetActive(false);
        m_strText.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(449);

        m_clsBuyCCInfoView.SetBuyCCListToListView();
    }

    public void Click_PostInfo()
    {
        m_comBaseInfoButton.SetActive(false);
        m_comItemInfoButton.SetActive(false);
        m_comBuyCCInfoButton.SetActive(false);
        m_comPostInfoButton.SetActive(true);
        m_comAppSettingButton.SetActive(false);
        m_comBaseInfoButton_ON.SetActive(false);
        m_comItemInfoButton_ON.SetActive(false);
        m_comBuyCCInfoButton_ON.SetActive(false);
        m_comPostInfoButton_ON.SetActive(true);
        m_comAppSettingButton_ON.SetActive(false);
        m_strText.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(471);

        // The post list is rebuilt from ItemManager on each selection, which also restarts its
        // scroll animation.
        m_clsPostInfoView.SetPostListToListView();
    }

    // 환경설정창
    public void Click_AppSetting()
    {
        m_comBaseInfoButton.SetActive(false);
        m_comItemInfoButton.SetActive(false);
        m_comBuyCCInfoButton.SetActive(false);
        m_comPostInfoButton.SetActive(false);
        m_comAppSettingButton.SetActive(true);
        m_comBaseInfoButton_ON.SetActive(false);
        m_comItemInfoButton_ON.SetActive(false);
        m_comBuyCCInfoButton_ON.SetActive(false);
        m_comPostInfoButton_ON.SetActive(false);
        m_comAppSettingButton_ON.SetActive(true);
        // Header uses the same entry as the tab label set in SetText.
        m_strText.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(549);

        m_clsPostInfoView.SetPostListToListView();
    }
    
    public void Click_GoToMainMenu()
    {
        // Loads MainMenu in single mode, which unloads this scene.
        SceneManager.LoadScene("MainMenu");
    }

    /// <summary>
    /// Clears Unity's AssetBundle cache for the whole application, not only for this screen.
    /// </summary>
    public void Click_CleanCache()
    {
        // Clearing all cached data
        Caching.CleanCache();
    }
}
