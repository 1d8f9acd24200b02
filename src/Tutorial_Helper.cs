/*
 * Controls a tutorial overlay whose help panel can be switched off for good and whose go-to-main
 * button and page counter hide themselves after two seconds without input. Awake reads a persisted
 * flag to decide whether the help panel starts visible, then shows the button and counter and
 * stamps the time. Update hides them once two seconds pass, and reshows them with a restarted
 * timer on a touch or click. The Android back key first closes the help panel and, if it is
 * already closed, deactivates this object and activates comMainMenu.
 */
using UnityEngine;



using System;        // For exceptions and StringComparison
using System.Text;
using UnityEngine.UI;

using com.kleberswf.lib.core;
using KerberosSigned;

using ObnoTro;
using ObnoTro.Asset;

using FenneRio;

public class Tutorial_Helper : MonoBehaviour {

    public GameObject comMainMenu;

    public Text textNoShowCheck;
    public Text textHelper_01;

    // 도우미메뉴
    public GameObject comHelperMain;
    // 메인메뉴로 가기 버튼
    public GameObject comGotoMainBtn;
    // 페이지
    public GameObject comPageCount;

    /// <summary>
    /// True while the button and counter are shown; Update tests it so the two-second hide fires
    /// once and not on every later frame.
    /// </summary>
    private bool bShowGotoMainButton;
    private float fStartShowGotoMainButtonTime;
    

    // Use this for initialization
    void Awake()
    {
        SetText();

        int nDisableHelper = 1;
        // The default of 1 means the helper shows until CheckShowHelper stores 0; only a stored 0
        // hides it, and any other value shows it.
        nDisableHelper = SecurityPlayerPrefs.GetInt("ShowTutorialHelper", (int)1);
        if (nDisableHelper == 0)
        {
            ShowHelper(false);
        }
        else
        {
            ShowHelper(true);
        }

        bShowGotoMainButton = true;

        ShowGotoMainButton(true);
        
    }

    void SetText()
    {
        textNoShowCheck.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(832);
        textHelper_01.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(833);
    }
    

    // Update is called once per frame
    void Update () {
	    if( bShowGotoMainButton )
        {
            // Example: if the button was shown at Time.time 10.0, the difference reaches 2.0 at
            // 12.0 and the button hides; a touch at 11.5 would have moved the start to 11.5 and
            // the hide to 13.5.
            if( (Time.time - fStartShowGotoMainButtonTime) >= 2.0f )
            {
                ShowGotoMainButton(false);
            }
        }

        bool bTouchCheck = false;
        int numTouches = Input.touchCount;
        if (numTouches > 0)
        {
            // Only the first touch counts, and only in its Began or Ended phase, so a finger held
            // still or moving does not keep the button visible.
            Touch touch = Input.GetTouch(0);

            if (touch.phase == TouchPhase.Began ||
                touch.phase == TouchPhase.Ended)
            {
                bTouchCheck = true;
            }
        }

        // 마우스 버튼이 눌렸는지 체크합니다.
        if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(0) || Input.GetMouseButtonUp(0))
        {
            bTouchCheck = true;
        }

        if( bTouchCheck == true )
        {
            ShowGotoMainButton(true);
        }



        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            if (comHelperMain.activeSelf == true)
            {
                ShowHelper(false);
            }
            else
            {
                GotoMainButton();
            }
        }

    }

    public void CheckShowHelper()
    {
        SecurityPlayerPrefs.SetInt("ShowTutorialHelper", (int)0);

        if(comHelperMain)
        {
            ShowHelper(false);
        }
    }

    public void ShowHelper(bool show)
    {
        if( comHelperMain )
        {
            comHelperMain.SetActive(show);
        }
    }

    public void ShowGotoMainButton(bool show)
    {
        bShowGotoMainButton = show;

        if (comGotoMainBtn)
        {
            comGotoMainBtn.SetActive(show);
        }

        if (comPageCount)
        {
            comPageCount.SetActive(show);
        }

        if (show == true)
        {
            fStartShowGotoMainButtonTime = Time.time;
        }
    }

    public void GotoMainButton()
    {
        this.gameObject.SetActive(false);

        if (comMainMenu)
        {
            comMainMenu.SetActive(true);
        }
    }

}
