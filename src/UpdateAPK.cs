/*
 * Downloads an updated Android package and hands it to the installer, showing progress on a radial
 * bar and quitting the app after any failure message. Awake looks up the progress bar by name,
 * sets the downloading flag and starts the download through the DefaultAndroidPlugin singleton. On
 * each frame while that flag is set, Update polls the plugin's status and progress. When the
 * status reports the end, the flag is cleared and the result is read once, which either starts the
 * install or shows an error box whose OK button calls Application.Quit.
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


public class UpdateAPK : MonoBehaviour
{
    /// <summary>
    /// GameObject.Find only returns active objects, so these references are null if the named
    /// object is missing or inactive when Awake runs.
    /// </summary>
    private GameObject m_comDataLoadingUI;
    
    private GameObject m_comRadialProgressBar;
    
    
    

    // 에셋번들 다운로드중인지 여부
	private bool m_bDownloadingAssetsBundle = false;
	
    // 다운로드가 매번 체크하지 않고 100%이 됬을 때 다운로드가 종료됬는지 체크하기 위함
	private bool m_bCompleteDownloadAssetsBundle = false;
    
    // 상태 텍스트
    public Text m_LoadStateText;

    /// <summary>
    /// When true, Update quits the app at the start of the frame, before any download polling.
    /// </summary>
    private bool m_bExitProcess = false;


    // Use this for initialization
    void Awake()
    {
        m_comDataLoadingUI = GameObject.Find("DataLoadingUI");

        m_bExitProcess = false;


        // Later steps call SetActive and GetComponent on this reference without a check, so an
        // active object named RadialProgressBar must exist at this point.
        m_comRadialProgressBar = GameObject.Find("RadialProgressBar");
        m_bDownloadingAssetsBundle = true;

        m_bCompleteDownloadAssetsBundle = false;
        m_LoadStateText.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(643);

        StartDownload();
    }

    public void StartDownload()
    {
        // 펀골프 버전 정보 가져오기
        uint etcPatchVersion = SingletonMonoBehaviour<GameModeMana>.Instance.GetEtcPatchVersion_QuaveVexAppBundleVersionCode();

        // The URL is the server address, then the server path, then
        // /App_Update/Version_N/QuaveVex_Update_N.APK with the same version N twice; for version
        // 42 the tail is /App_Update/Version_42/QuaveVex_Update_42.APK.
        string baseurl = string.Empty;
        string savePath = string.Empty;
        string fileName = string.Empty;

        // 다운로드 경로 생성
        baseurl = string.Format("{0}{1}/App_Update/Version_{2}/QuaveVex_Update_{3}.APK", SingletonMonoBehaviour<GameModeMana>.Instance.GetPatchServerURL_CHINA(), SingletonMonoBehaviour<GameModeMana>.Instance.GetPatchServerPath_CHINA(), etcPatchVersion, etcPatchVersion);

        // The file goes to the external storage path plus /Quavevex under the fixed name
        // Quavevex.apk, so every run targets the same file.
        savePath = string.Format("{0}/Quavevex", SingletonMonoBehaviour<DefaultAndroidPlugin>.Instance.GetExternalStoragePath()); 
        fileName = string.Format("Quavevex.apk");

        // A false return means the plugin did not start the download; this path reports Error code
        // : 0, while the result handler uses 1 for a failed download and 2 for a failed file save.
        bool bCheckLoadStart = SingletonMonoBehaviour<DefaultAndroidPlugin>.Instance.StartApkFileDownload(baseurl, savePath, fileName);
        if (!bCheckLoadStart)
        {
            m_LoadStateText.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(646);
            // 에러 표시. 확인버튼 누르면 종료
            string strTitle = string.Empty;
            string strMsg = string.Empty;
            strTitle = SingletonMonoBehaviour<StringTable>.Instance.GetString(648);
            strMsg = SingletonMonoBehaviour<StringTable>.Instance.GetString(647) + "\r\nError code : 0";
            ShowMessageBox(strTitle, strMsg);
        }
    }

    // 다운로드 초기화
    void StopDownload()
    {
        // 다운로드 멈추기
        SingletonMonoBehaviour<DefaultAndroidPlugin>.Instance.StopApkFileDownload();
        m_comRadialProgressBar.SetActive(true);
    }

    void StartAPKInstall()
    {
        SingletonMonoBehaviour<DefaultAndroidPlugin>.Instance.StartApkInstall();
    }

    void UpdateDownloadStatus()
    {
        int nDownloadStatus = SingletonMonoBehaviour<DefaultAndroidPlugin>.Instance.GetApkFileDownloadStatus();
        float fProgress = SingletonMonoBehaviour<DefaultAndroidPlugin>.Instance.GetApkFileDownloadProgress();

        // Only the three listed statuses act; any other value leaves the UI unchanged for this
        // frame.
        switch (nDownloadStatus)
        {
            case (int)DownloadStatus.DOWNLOAD_START:
                {
                    m_comRadialProgressBar.SetActive(true);
                }
                break;

            case (int)DownloadStatus.DOWNLOADING:
                {
                    // Each colour component is divided by 255 because Unity's Color takes values
                    // from 0 to 1; 197 becomes about 0.773.
                    m_comRadialProgressBar.GetComponent<ProgressBar>().SetProgressColor(new Color(255.0f / 255.0f, 6.0f / 255.0f, 197.0f / 255.0f, 255.0f / 255.0f));
                    m_comRadialProgressBar.GetComponent<ProgressBar>().SetLoadingText(string.Format("download"));
                    m_comRadialProgressBar.GetComponent<ProgressBar>().SetCurrentAmount(fProgress);
                }
                break;

            case (int)DownloadStatus.DOWNLOAD_END:
                {
                    m_comRadialProgressBar.GetComponent<ProgressBar>().SetProgressColor(new Color(255.0f / 255.0f, 6.0f / 255.0f, 197.0f / 255.0f, 255.0f / 255.0f));
                    m_comRadialProgressBar.GetComponent<ProgressBar>().SetLoadingText(string.Format("download"));
                    m_comRadialProgressBar.GetComponent<ProgressBar>().SetCurrentAmount(fProgress);


                    // Clearing the flag stops Update from polling again, so ResultDownloadStatus
                    // runs once per download end.
                    m_bDownloadingAssetsBundle = false;
                    m_bCompleteDownloadAssetsBundle = true;

                    ResultDownloadStatus();
                }
                break;
        }
    }

    // 다운로드 결과
    void ResultDownloadStatus()
    {
        int nDownloadResult = SingletonMonoBehaviour<DefaultAndroidPlugin>.Instance.GetApkFileDownloadResult();
        float fProgress = SingletonMonoBehaviour<DefaultAndroidPlugin>.Instance.GetApkFileDownloadProgress();

        // NO_ERROR takes no action, and any result value not listed is ignored in the same way.
        switch (nDownloadResult)
        {
            case (int)DownloadResult.NO_ERROR:
                {
                    // 에러 없음. 계속 진행
                }
                break;

            case (int)DownloadResult.SUCCESS_END:
                {
                    m_LoadStateText.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(645);
                    m_comRadialProgressBar.GetComponent<ProgressBar>().SetProgressColor(new Color(255.0f / 255.0f, 6.0f / 255.0f, 197.0f / 255.0f, 255.0f / 255.0f));
                    m_comRadialProgressBar.GetComponent<ProgressBar>().SetLoadingText(string.Format("download"));
                    m_comRadialProgressBar.GetComponent<ProgressBar>().SetCurrentAmount(fProgress);

                    // The install starts only after the label and bar have been updated to show
                    // completion.
                    StartAPKInstall();
                }
                break ;

            case (int)DownloadResult.DOWNLOAD_FAIL:
                {
                    m_LoadStateText.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(646);
                    // 에러 표시. 확인버튼 누르면 종료
                    string strTitle = string.Empty;
                    string strMsg = string.Empty;
                    strTitle = SingletonMonoBehaviour<StringTable>.Instance.GetString(648);
                    strMsg = SingletonMonoBehaviour<StringTable>.Instance.GetString(647) + "\r\nError code : 1";
                    ShowMessageBox(strTitle, strMsg);
                }
                break;

            case (int)DownloadResult.FILESAVE_FAIL:
                {
                    m_LoadStateText.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(646);
                    // 에러 표시. 확인버튼 누르면 종료
                    string strTitle = string.Empty;
                    string strMsg = string.Empty;
                    strTitle = SingletonMonoBehaviour<StringTable>.Instance.GetString(648);
                    strMsg = SingletonMonoBehaviour<StringTable>.Instance.GetString(647) + "\r\nError code : 2";
                    ShowMessageBox(strTitle, strMsg);
                }
                break;
        }
    }



    // 공통적으로 MessageBox 표시
    void ShowMessageBox( string strTitle, string strMsg )
    {
        GameObject comCanvas = null;

        // If no active object named Canvas exists, nothing is created and no error box appears.
        comCanvas = GameObject.Find("Canvas");
        if(comCanvas)
        {
            GameObject comMessageBoxUIPrefab = null;

            comMessageBoxUIPrefab = (GameObject)GameObject.Instantiate(SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject());

            MessageBox messageBox = comMessageBoxUIPrefab.GetComponent<MessageBox>();
	        if (messageBox)
	        {
		        // SetParent keeps the world position by default, so the local position and scale
		        // are reset afterwards to put the box at the canvas centre at unit scale.
		        messageBox.transform.SetParent(comCanvas.transform);

		        messageBox.transform.localPosition = Vector3.zero;
		        messageBox.transform.localScale = Vector3.one;
		        // The OK button's label is entry 168 and its callback is ExitProgram, so
		        // dismissing the box quits the application.
		        messageBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_STOP, MessageBox.BUTTON_TYPE.BT_OK, strTitle, strMsg, SingletonMonoBehaviour<StringTable>.Instance.GetString(168), string.Empty, string.Empty, ExitProgram, null, null, TextAnchor.MiddleCenter);
	        }
        }
    }

    void ExitProgram()
    {
        Application.Quit();
    }

    // Update is called once per frame
    void Update()
    {
        if( m_bExitProcess == true )
        {
            ExitProgram();
        }

        if (m_bDownloadingAssetsBundle)
        {
            // APK 다운로드 상태 표시
            UpdateDownloadStatus();
        }
    }
}
