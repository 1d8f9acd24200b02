/*
 * Runs the tutorial menu: it labels a title and nine topic entries, keeps all nine topic screens
 * hidden at start, and on a topic choice swaps itself out for that topic's screen plus the helper
 * overlay. Each ShowTutorial method follows the same order: hide every screen, show the helper,
 * activate the chosen screen, set the page counter, call Init on that screen's Scrollbar_Snap, and
 * finally deactivate this menu object. The Android back key, or Click_MainMenu, leaves the
 * tutorial by loading the MainMenu scene.
 */
using UnityEngine;


using System;        // For exceptions and StringComparison
using System.Text;
using UnityEngine.UI;

using com.kleberswf.lib.core;
using KerberosSigned;

using ObnoTro.Asset;

using FenneRio;


using UnityEngine.SceneManagement;

public class Tutorial_MainMenu : MonoBehaviour {

    // 도우미 메뉴
    public GameObject comHelper;

    // 페이지수
    public Text textPageCount;

    // 전체 메뉴 화면
    public GameObject com_01_Main;
    public GameObject com_02_ItemShot;
    public GameObject com_03_MyInfo;
    public GameObject com_04_AttendanceCheck;
    public GameObject com_05_Exercises;
    public GameObject com_06_Challenge;
    public GameObject com_07_DrivingRange;
    public GameObject com_08_QuaveVex;
    public GameObject com_09_Stroke;

    // 상단 타이틀
    public Text textTitle;
    // 메뉴 화면
    public Text text_01_Main;
    public Text text_02_ItemShot;
    public Text text_03_MyInfo;
    public Text text_04_AttendanceCheck;
    public Text text_05_Exercises;
    public Text text_06_Challenge;
    public Text text_07_DrivingRange;
    public Text text_08_QuaveVex;
    public Text text_09_Stroke;

    /// <summary>
    /// Each Scrollbar_Snap pairs with the com_ screen of the same number and has Init called
    /// whenever that screen is opened; an unassigned one is skipped.
    /// </summary>
    public Scrollbar_Snap cls_01_Main;
    public Scrollbar_Snap cls_02_ItemShot;
    public Scrollbar_Snap cls_03_MyInfo;
    public Scrollbar_Snap cls_04_AttendanceCheck;
    public Scrollbar_Snap cls_05_Exercises;
    public Scrollbar_Snap cls_06_Challenge;
    public Scrollbar_Snap cls_07_DrivingRange;
    public Scrollbar_Snap cls_08_QuaveVex;
    public Scrollbar_Snap cls_09_Stroke;


    // Use this for initialization
    void Awake()
    {
        // SetText dereferences every Text field without a null check, so all ten must be assigned,
        // while the screens and the helper are each guarded and may be left empty.
        SetText();

        // Hiding every screen here means none is visible until a ShowTutorial method picks one,
        // whatever state they were saved in.
        AllHideTutorial();
        ShowHelper(false);

    }

    // Update is called once per frame
    void Update()
    {
        // Unity does not call Update on an inactive object, so once a topic deactivates this menu,
        // this back-key handler stops acting until the menu is active again.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            Click_MainMenu();
        }
    }

    void SetText()
    {
        textTitle.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(834);
        text_01_Main.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(835);
        text_02_ItemShot.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(836);
        text_03_MyInfo.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(837);
        text_04_AttendanceCheck.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(838);
        text_05_Exercises.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(839);
        text_06_Challenge.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(840);
        text_07_DrivingRange.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(841);
        text_08_QuaveVex.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(842);
        text_09_Stroke.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(843);
    }

    /// <summary>
    /// Only switches the helper object; it does not touch any topic screen.
    /// </summary>
    void ShowHelper(bool show)
    {
        if (comHelper)
        {
            comHelper.SetActive(show);
        }
    }

    /// <summary>
    /// Unity's implicit bool test treats unassigned and destroyed references as false, so each
    /// screen is deactivated only if it exists.
    /// </summary>
    void AllHideTutorial()
    {
        if (com_01_Main)
        {
            com_01_Main.SetActive(false);
        }

        if (com_02_ItemShot)
        {
            com_02_ItemShot.SetActive(false);
        }

        if (com_03_MyInfo)
        {
            com_03_MyInfo.SetActive(false);
        }

        if (com_04_AttendanceCheck)
        {
            com_04_AttendanceCheck.SetActive(false);
        }

        if (com_05_Exercises)
        {
            com_05_Exercises.SetActive(false);
        }

        if (com_06_Challenge)
        {
            com_06_Challenge.SetActive(false);
        }

        if (com_07_DrivingRange)
        {
            com_07_DrivingRange.SetActive(false);
        }

        if (com_08_QuaveVex)
        {
            com_08_QuaveVex.SetActive(false);
        }

        if (com_09_Stroke)
        {
            com_09_Stroke.SetActive(false);
        }
    }

    public void ShowTutorial_01_Main()
    {
        // Hiding everything first leaves at most one topic screen active, even if an earlier one
        // was left on.
        AllHideTutorial();

        ShowHelper(true);
        if (com_01_Main)
        {
            com_01_Main.SetActive(true);

            if (textPageCount)
            {
                // string.Format with no arguments returns the format string as is, so the counter
                // reads 1 / 1 here, and every topic sets the same value.
                textPageCount.text = string.Format("1 / 1");
            }

            if(cls_01_Main)
            {
                // Init is called after the screen is activated, and on every opening of the topic,
                // not only the first.
                cls_01_Main.Init();
            }
        }

        // Deactivated last, after the other objects have been switched, so this menu's Update and
        // its back-key handling stop while the topic is shown.
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Same sequence as ShowTutorial_01_Main, applied to the item shot screen and its scroller.
    /// </summary>
    public void ShowTutorial_02_ItemShot()
    {
        AllHideTutorial();

        ShowHelper(true);
        if (com_02_ItemShot)
        {
            com_02_ItemShot.SetActive(true);

            if (textPageCount)
            {
                textPageCount.text = string.Format("1 / 1");
            }

            if (cls_02_ItemShot)
            {
                cls_02_ItemShot.Init();
            }
        }

        this.gameObject.SetActive(false);
    }

    public void ShowTutorial_03_MyInfo()
    {
        AllHideTutorial();

        ShowHelper(true);
        if (com_03_MyInfo)
        {
            com_03_MyInfo.SetActive(true);

            if (textPageCount)
            {
                textPageCount.text = string.Format("1 / 1");
            }

            if (cls_03_MyInfo)
            {
                cls_03_MyInfo.Init();
            }
        }

        this.gameObject.SetActive(false);
    }

    public void ShowTutorial_04_AttendanceCheck()
    {
        AllHideTutorial();

        ShowHelper(true);
        if (com_04_AttendanceCheck)
        {
            com_04_AttendanceCheck.SetActive(true);

            if (textPageCount)
            {
                textPageCount.text = string.Format("1 / 1");
            }

            if (cls_04_AttendanceCheck)
            {
                cls_04_AttendanceCheck.Init();
            }
        }

        this.gameObject.SetActive(false);
    }

    public void ShowTutorial_05_Exercises()
    {
        AllHideTutorial();

        ShowHelper(true);
        // If com_05_Exercises is unassigned, the page counter and scroller are skipped, but the
        // helper still shows and the menu still hides.
        if (com_05_Exercises)
        {
            com_05_Exercises.SetActive(true);

            if (textPageCount)
            {
                textPageCount.text = string.Format("1 / 1");
            }

            if (cls_05_Exercises)
            {
                cls_05_Exercises.Init();
            }
        }

        this.gameObject.SetActive(false);
    }

    public void ShowTutorial_06_Challenge()
    {
        AllHideTutorial();

        ShowHelper(true);
        if (com_06_Challenge)
        {
            com_06_Challenge.SetActive(true);

            if (textPageCount)
            {
                textPageCount.text = string.Format("1 / 1");
            }

            if (cls_06_Challenge)
            {
                cls_06_Challenge.Init();
            }
        }

        this.gameObject.SetActive(false);
    }

    public void ShowTutorial_07_DrivingRange()
    {
        AllHideTutorial();

        ShowHelper(true);
        if (com_07_DrivingRange)
        {
            com_07_DrivingRange.SetActive(true);

            if (textPageCount)
            {
                textPageCount.text = string.Format("1 / 1");
            }

            if (cls_07_DrivingRange)
            {
                cls_07_DrivingRange.Init();
            }
        }

        this.gameObject.SetActive(false);
    }

    public void ShowTutorial_08_QuaveVex()
    {
        AllHideTutorial();

        ShowHelper(true);
        if (com_08_QuaveVex)
        {
            com_08_QuaveVex.SetActive(true);

            if (textPageCount)
            {
                textPageCount.text = string.Format("1 / 1");
            }

            if (cls_08_QuaveVex)
            {
                cls_08_QuaveVex.Init();
            }
        }

        this.gameObject.SetActive(false);
    }

    public void ShowTutorial_09_Stroke()
    {
        AllHideTutorial();

        ShowHelper(true);
        if (com_09_Stroke)
        {
            com_09_Stroke.SetActive(true);

            if (textPageCount)
            {
                textPageCount.text = string.Format("1 / 1");
            }

            if (cls_09_Stroke)
            {
                cls_09_Stroke.Init();
            }
        }

        this.gameObject.SetActive(false);
    }


    /// <summary>
    /// LoadScene given only a name replaces the current scene, so the objects of this scene are
    /// unloaded with it.
    /// </summary>
    public void Click_MainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
