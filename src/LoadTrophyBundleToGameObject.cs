/*
 * Loads five trophy bundle entries in sequence, and Update drives the whole process as a
 * frame-polled state machine. Awake creates a stretched "TrophyBundleRoot" container and builds
 * the entry list. After a 0.1 s start delay, each entry waits 0.05 s and is then started by
 * NextDownloadPatch: it either downloads through its Multi_BundleLoader coroutine or is marked
 * complete at once. Update then polls that loader. When an entry completes, its object may be
 * reparented, hidden and handed to GameModeMana, and the index moves to the next entry. A loader
 * error code makes a later frame quit the application. IsCompleteLoad reports true after the last
 * entry finishes.
 */
using UnityEngine;
using System;

using System.Xml.Serialization;
using System.Collections.Generic;

public class LoadTrophyBundleToGameObject : MonoBehaviour
{
    /// <summary>
    /// Must be assigned in the inspector before Awake runs, because Awake parents the new trophy
    /// root under it straight away.
    /// </summary>
    public GameObject comTargetParentRoot;

    /// <summary>
    /// Container created in Awake. Every inserted bundle object is parented here, and it is
    /// stretched to fill comTargetParentRoot.
    /// </summary>
    private GameObject comTrophyRoot;

    /// <summary>
    /// One bundle entry. Its position in m_listDownloadPatch decides which GameModeMana setter
    /// receives its object in Update: 0 network, 1 normal, 2 special, 3 world championship, 4 club
    /// championship.
    /// </summary>
    public class PATCH_LIST
    {
        /// <summary>
        /// When false, NextDownloadPatch skips the download and only marks the loader complete, so
        /// Update moves past this entry on its next poll.
        /// </summary>
        public bool bDownloadBundle;
        public string strBundleURL;
        public int nDownloadBundleVersion;
        /// <summary>
        /// Created for every entry, including skipped ones, because Update reads its return code
        /// and completion flag whatever bDownloadBundle says.
        /// </summary>
        public Multi_BundleLoader m_comMultiBundleLoader;
        /// <summary>
        /// Only entries with this set have their loaded object reparented and registered. In the
        /// list built below, only index 1 has it.
        /// </summary>
        public bool bInsertGameObject;
        public string strInsertGameObjectName;//TrohpyGameObject 컴포넌트가 있는 게임오브젝트 명
    }

    /// <summary>
    /// Filled with exactly m_nTotalDownloadPatchCount entries by InitDownladBudleList, and indexed
    /// by m_nCurrnetDownLoadPatchIndex.
    /// </summary>
    List<PATCH_LIST> m_listDownloadPatch;

    /// <summary>
    /// Advanced only by Update, after the current entry reports completion. When it reaches
    /// m_nTotalDownloadPatchCount, loading is over and NextDownloadPatch does nothing.
    /// </summary>
    private Int16 m_nCurrnetDownLoadPatchIndex;

    private Int16 m_nTotalDownloadPatchCount;

    /// <summary>
    /// True while Update is polling entries. When it turns false, m_bCompleteLoadAssetsBundle is
    /// latched. m_bExitProcess is set on a loader error and makes Update quit.
    /// </summary>
    private bool m_bLoadingAssetsBundle;
    private bool m_bCompleteLoadAssetsBundle;
    private bool m_bExitProcess;

    /// <summary>
    /// Start-delay gate. Update does nothing else until 0.1 s has passed since
    /// m_fStartReadyPatchDownload.
    /// </summary>
    private bool m_bReadyPatchDownload;
    private float m_fStartReadyPatchDownload;

    /// <summary>
    /// Per-entry gate. Each entry is started 0.05 s after this flag is raised.
    /// </summary>
    private bool m_bReadyNextDownload;
    private float m_fStartReadyNextDownload;

    void Awake()
    {
        // Loading starts in the "busy" state, so IsCompleteLoad stays false until every entry has
        // been processed.
        m_nCurrnetDownLoadPatchIndex = 0;
        m_nTotalDownloadPatchCount = 0;
        m_bExitProcess = false;
        m_bLoadingAssetsBundle = true;
        m_bCompleteLoadAssetsBundle = false;

        // Starts the start-delay clock. The first entry is armed in the first Update at least 0.1
        // s after Awake.
        m_bReadyPatchDownload = true;
        m_fStartReadyPatchDownload = Time.time;
        m_bReadyNextDownload = false;
        m_fStartReadyNextDownload = Time.time;

        GameObject comNewGameObject = new GameObject();
        comTrophyRoot = Instantiate(comNewGameObject, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        RectTransform comRectTransform = new RectTransform();

        // Parents the root under comTargetParentRoot. A null target throws here, before the bundle
        // list is built.
        comTrophyRoot.name = "TrophyBundleRoot";
        comTrophyRoot.transform.SetParent(comTargetParentRoot.transform);
        // Adding a RectTransform replaces the plain Transform, which allows the anchor and offset
        // setup below.
        comTrophyRoot.AddComponent<RectTransform>();

        comTrophyRoot.layer = LayerMask.NameToLayer("CanvasParticle");

        RectTransform tmpRectTransform = comTrophyRoot.GetComponent<RectTransform>();

        // Zero offsets with anchors from (0,0) to (1,1) stretch the root to exactly its parent's
        // rect, with a centred pivot.
        tmpRectTransform.offsetMin = new Vector2(0, 0);
        tmpRectTransform.offsetMax = new Vector2(0, 0);

        tmpRectTransform.anchorMin = new Vector2(0, 0);
        tmpRectTransform.anchorMax = new Vector2(1.0f, 1.0f);

        tmpRectTransform.pivot = new Vector2(0.5f, 0.5f);

        // Called after the root exists, so the list and loaders are ready before Update polls
        // them.
        InitDownladBudleList();
    }

    private void InitDownladBudleList()
    {
        Int16 nIndex;
        string tempStrPatchUrl        = string.Empty;
        string tempStrPatchDir        = string.Empty;

        string tempTrophyPath_PlatForm    = string.Empty;

        string tempTrophyPath_Network    = string.Empty;
        string tempTrophyPath_Normal    = string.Empty;
        string tempTrophyPath_Special    = string.Empty;
        string tempTrophyPath_WorldChampionship    = string.Empty;
        string tempTrophyPath_ClubChampionship    = string.Empty;

        string tempTrophyPath_File        = string.Empty;


        // The patch server URL and path are read once, here. Changes made to them in GameModeMana
        // later do not affect the URLs already built.
        tempStrPatchUrl        = com.kleberswf.lib.core.SingletonMonoBehaviour<GameModeMana>.Instance.GetPatchServerURL();

        tempStrPatchDir        = com.kleberswf.lib.core.SingletonMonoBehaviour<GameModeMana>.Instance.GetPatchServerPath();


        // Every trophy category uses the same folder on a given platform. On platforms not listed,
        // such as a Windows player build, all five path parts stay empty.
        if (Application.platform ==RuntimePlatform  .Android)
        {
            tempTrophyPath_Network = string.Format("/Android/Trophy");
            tempTrophyPath_Normal = string.Format("/Android/Trophy");
            tempTrophyPath_Special = string.Format("/Android/Trophy");
            tempTrophyPath_WorldChampionship = string.Format("/Android/Trophy");
            tempTrophyPath_ClubChampionship = string.Format("/Android/Trophy");
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            tempTrophyPath_Network = string.Format("/Windows/Trophy");
            tempTrophyPath_Normal = string.Format("/Windows/Trophy");
            tempTrophyPath_Special = string.Format("/Windows/Trophy");
            tempTrophyPath_WorldChampionship = string.Format("/Windows/Trophy");
            tempTrophyPath_ClubChampionship = string.Format("/Windows/Trophy");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXEditor ||
            Application.platform == RuntimePlatform.OSXPlayer ||
            Application.platform == RuntimePlatform.tvOS)
        {
            tempTrophyPath_Network = string.Format("/iOS/Trophy");
            tempTrophyPath_Normal = string.Format("/iOS/Trophy");
            tempTrophyPath_Special = string.Format("/iOS/Trophy");
            tempTrophyPath_WorldChampionship = string.Format("/iOS/Trophy");
            tempTrophyPath_ClubChampionship = string.Format("/iOS/Trophy");
        }


        // Must match the five index branches below and the index-to-setter chain in Update.
        m_nTotalDownloadPatchCount = (Int16)5;

        m_listDownloadPatch = new List<PATCH_LIST>();

        for (nIndex = 0; nIndex < m_nTotalDownloadPatchCount; nIndex++)
        {
            PATCH_LIST tempPatchList = new PATCH_LIST();

            // The entry is added before its fields are set, so m_listDownloadPatch[nIndex] refers
            // to this new entry.
            m_listDownloadPatch.Add(tempPatchList);

            if (nIndex == (Int16)0)
            {
                // Index 0 is not downloaded and not inserted. It is only marked complete, so
                // nothing is registered for it.
                m_listDownloadPatch[(int)nIndex].bDownloadBundle = false;

                tempTrophyPath_PlatForm = tempTrophyPath_Network;

                tempTrophyPath_File = "/Trophy_Network_Game.unity3d";

                m_listDownloadPatch[(int)nIndex].nDownloadBundleVersion = (int)com.kleberswf.lib.core.SingletonMonoBehaviour<GameModeMana>.Instance.GetTropyPatchVersion_Network();

                m_listDownloadPatch[(int)nIndex].bInsertGameObject = false;
                m_listDownloadPatch[(int)nIndex].strInsertGameObjectName = "Trophy_Network_Game";
            }
            else if (nIndex == (Int16)1)
            {
                // Index 1 is the only entry that is both downloaded and inserted, so it is the
                // only one that reaches GameModeMana with a real object.
                m_listDownloadPatch[(int)nIndex].bDownloadBundle = true;

                tempTrophyPath_PlatForm = tempTrophyPath_Normal;

                tempTrophyPath_File = "/Trophy_Normal_Game.unity3d";

                m_listDownloadPatch[(int)nIndex].nDownloadBundleVersion = (int)com.kleberswf.lib.core.SingletonMonoBehaviour<GameModeMana>.Instance.GetTropyPatchVersion_Normal();

                m_listDownloadPatch[(int)nIndex].bInsertGameObject = true;
                m_listDownloadPatch[(int)nIndex].strInsertGameObjectName = "Trophy_Normal_Game";
            }
            else if (nIndex == (Int16)2)
            {
                m_listDownloadPatch[(int)nIndex].bDownloadBundle = false;

                tempTrophyPath_PlatForm = tempTrophyPath_Special;

                tempTrophyPath_File = "/Trophy_Special_Game.unity3d";

                m_listDownloadPatch[(int)nIndex].nDownloadBundleVersion = (int)com.kleberswf.lib.core.SingletonMonoBehaviour<GameModeMana>.Instance.GetTropyPatchVersion_Special();

                m_listDownloadPatch[(int)nIndex].bInsertGameObject = false;
                m_listDownloadPatch[(int)nIndex].strInsertGameObjectName = "Trophy_Special_Game";
            }
            else if (nIndex == (Int16)3)
            {
                m_listDownloadPatch[(int)nIndex].bDownloadBundle = false;

                tempTrophyPath_PlatForm = tempTrophyPath_WorldChampionship;

                tempTrophyPath_File = "/Trophy_WorldChampionship_Game.unity3d";

                m_listDownloadPatch[(int)nIndex].nDownloadBundleVersion = (int)com.kleberswf.lib.core.SingletonMonoBehaviour<GameModeMana>.Instance.GetTropyPatchVersion_WorldChampionship();

                m_listDownloadPatch[(int)nIndex].bInsertGameObject = false;
                m_listDownloadPatch[(int)nIndex].strInsertGameObjectName = "Trophy_WorldChampionship_Game";
            }
            else if (nIndex == (Int16)4)
            {
                m_listDownloadPatch[(int)nIndex].bDownloadBundle = false;

                tempTrophyPath_PlatForm = tempTrophyPath_ClubChampionship;

                tempTrophyPath_File = "/Trophy_ClubChampionship_Game.unity3d";

                m_listDownloadPatch[(int)nIndex].nDownloadBundleVersion = (int)com.kleberswf.lib.core.SingletonMonoBehaviour<GameModeMana>.Instance.GetTropyPatchVersion_ClubChampionship();

                m_listDownloadPatch[(int)nIndex].bInsertGameObject = false;
                m_listDownloadPatch[(int)nIndex].strInsertGameObjectName = "Trophy_ClubChampionship_Game";
            }

            // Joins the four parts with no separators added. For example, URL "U" and path "P" on
            // Android give "UP/Android/Trophy/Trophy_Normal_Game.unity3d", so each part must carry
            // its own slashes.
            m_listDownloadPatch[(int)nIndex].strBundleURL = string.Format("{0}{1}{2}{3}", tempStrPatchUrl, tempStrPatchDir, tempTrophyPath_PlatForm, tempTrophyPath_File);
            // A new loader per entry keeps return codes and completion state separate between
            // entries.
            m_listDownloadPatch[(int)nIndex].m_comMultiBundleLoader = new Multi_BundleLoader();
        }
    }

    /// <summary>
    /// Starts work on the current entry only. Update calls it after the per-entry delay.
    /// </summary>
    private void NextDownloadPatch()
    {
        Int16 tempCurrPatchIndex;

        // Out-of-range indices return without doing anything, which covers the case where it is
        // called after the last entry.
        if (m_nCurrnetDownLoadPatchIndex < 0)
            return;

        if(m_nCurrnetDownLoadPatchIndex >= m_nTotalDownloadPatchCount)
            return;

        tempCurrPatchIndex = m_nCurrnetDownLoadPatchIndex;

        // A download entry is initialised with its URL, version, insert flag and object name. Its
        // DownloadAndCache coroutine runs on this MonoBehaviour, so deactivating or destroying
        // this object stops the download.
        if (m_listDownloadPatch[tempCurrPatchIndex].bDownloadBundle == true)
        {
            m_listDownloadPatch[tempCurrPatchIndex].m_comMultiBundleLoader.Init
            (
                m_listDownloadPatch[tempCurrPatchIndex].strBundleURL,
                m_listDownloadPatch[tempCurrPatchIndex].nDownloadBundleVersion,
                m_listDownloadPatch[tempCurrPatchIndex].bInsertGameObject,
                m_listDownloadPatch[tempCurrPatchIndex].strInsertGameObjectName
            );

            StartCoroutine(m_listDownloadPatch[tempCurrPatchIndex].m_comMultiBundleLoader.DownloadAndCache());
        }
        else
        {
            // A skipped entry is flagged complete at once, so the next Update poll moves past it
            // without any network work.
            m_listDownloadPatch[tempCurrPatchIndex].m_comMultiBundleLoader.SetCompleteBundleLoad(true);
        }
    }

    /// <summary>
    /// The order of the checks matters. The start gate and the per-entry gate both return early, so
    /// polling never reads an entry that has not been started. The exit check runs before polling,
    /// so a flagged error stops all further progress.
    /// </summary>
    void Update()
    {
        //Ready Patch Download
        if (m_bReadyPatchDownload == true)
        {
            // After 0.1 s the start gate hands over to the per-entry gate with a fresh timestamp.
            // For the first entry, the two delays add up to about 0.15 s.
            if(Time.time - m_fStartReadyPatchDownload >= 0.1f)
            {
                m_bReadyPatchDownload = false;

                m_bReadyNextDownload = true;
                m_fStartReadyNextDownload = Time.time;
            }
            else
                return;
        }

        //Ready Next Download Patch
        if (m_bReadyNextDownload == true)
        {
            // Returns on every frame while the gate is raised, including the frame it fires.
            // Polling of the newly started entry therefore begins on the next frame.
            if(Time.time - m_fStartReadyNextDownload >= 0.05f)
            {
                NextDownloadPatch();

                m_bReadyNextDownload = false;
            }
            return;
        }

        // Returns on every frame once the flag is set. Application.Quit has no effect in the
        // Editor, where nothing else happens after this point.
        if (m_bExitProcess == true)
        {
            com.kleberswf.lib.core.SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]데이터 로딩 실패 종료 처리 완료");

            Application.Quit();

            return;
        }

        if (m_bLoadingAssetsBundle == true)
        {
            // Either loader error code flags the exit. The completion check below still runs in
            // the same frame.
            if (m_listDownloadPatch[m_nCurrnetDownLoadPatchIndex].m_comMultiBundleLoader.GetBundleReturnCode() == Multi_BundleLoader.BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_CACHE_OR_DOWNLOAD ||
                m_listDownloadPatch[m_nCurrnetDownLoadPatchIndex].m_comMultiBundleLoader.GetBundleReturnCode() == Multi_BundleLoader.BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_ASSET_ASYNC)
            {
                com.kleberswf.lib.core.SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]데이터 로딩 실패 종료 처리  " + m_listDownloadPatch[m_nCurrnetDownLoadPatchIndex].m_comMultiBundleLoader.GetBundleReturnCode());
                m_bExitProcess = true;
            }

            if (m_listDownloadPatch[m_nCurrnetDownLoadPatchIndex].m_comMultiBundleLoader.IsCompleteBundleLoad() == true)
            {
                //Insert GameObject
                if (m_listDownloadPatch[m_nCurrnetDownLoadPatchIndex].bInsertGameObject == true)
                {
                    GameObject comNewInstantiateGameObject = m_listDownloadPatch[m_nCurrnetDownLoadPatchIndex].m_comMultiBundleLoader.GetBundleGameObject();

                    // If the loader returns no object, insertion is skipped, but the index still
                    // advances.
                    if (comNewInstantiateGameObject != null && comTrophyRoot != null)
                    {
                        // SetParent keeps the world position by default. The local position and
                        // scale are reset below to undo that adjustment.
                        comNewInstantiateGameObject.transform.SetParent(comTrophyRoot.transform);

                        // The bundle object must have a RectTransform, because it is used without
                        // a null check.
                        RectTransform tempRectTransform = comNewInstantiateGameObject.GetComponent<RectTransform>();

                        tempRectTransform.offsetMin = new Vector2(0, 0);
                        tempRectTransform.offsetMax = new Vector2(0, 0);

                        tempRectTransform.anchorMin = new Vector2(0, 0);
                        tempRectTransform.anchorMax = new Vector2(1.0f, 1.0f);

                        tempRectTransform.pivot = new Vector2(0.5f, 0.5f);

                        comNewInstantiateGameObject.transform.localPosition = Vector3.zero;
                        comNewInstantiateGameObject.transform.localScale = Vector3.one;

                        // Handed to GameModeMana while inactive.
                        comNewInstantiateGameObject.SetActive(false);

                        // The index decides the receiving setter. This chain must stay in step
                        // with the entry order in InitDownladBudleList.
                        if (m_nCurrnetDownLoadPatchIndex == 0)
                            com.kleberswf.lib.core.SingletonMonoBehaviour<GameModeMana>.Instance.SetTrophyNetworkGameObject(comNewInstantiateGameObject);
                        else if (m_nCurrnetDownLoadPatchIndex == 1)
                            com.kleberswf.lib.core.SingletonMonoBehaviour<GameModeMana>.Instance.SetTrophyNormalGameObject(comNewInstantiateGameObject);
                        else if (m_nCurrnetDownLoadPatchIndex == 2)
                            com.kleberswf.lib.core.SingletonMonoBehaviour<GameModeMana>.Instance.SetTrophySpecialGameObject(comNewInstantiateGameObject);
                        else if (m_nCurrnetDownLoadPatchIndex == 3)
                            com.kleberswf.lib.core.SingletonMonoBehaviour<GameModeMana>.Instance.SetTrophyWorldChampionshipGameObject(comNewInstantiateGameObject);
                        else if (m_nCurrnetDownLoadPatchIndex == 4)
                            com.kleberswf.lib.core.SingletonMonoBehaviour<GameModeMana>.Instance.SetTrophyClubChampionshipGameObject(comNewInstantiateGameObject);
                    }
                }

                m_nCurrnetDownLoadPatchIndex++;

                // After the last entry, loading ends. Otherwise the per-entry gate is raised again
                // with a new timestamp, so each entry waits its own 0.05 s.
                if (m_nCurrnetDownLoadPatchIndex >= m_nTotalDownloadPatchCount)
                {
                    m_bLoadingAssetsBundle = false;
                }
                else
                {
                    m_bReadyNextDownload = true;
                    m_fStartReadyNextDownload = Time.time;
                }
            }
        }

        // Latched once and never cleared. IsCompleteLoad reads this flag.
        if (m_bLoadingAssetsBundle == false && m_bCompleteLoadAssetsBundle == false)
            m_bCompleteLoadAssetsBundle = true;
    }

    /// <summary>
    /// Callers poll this to know when all five entries have been processed, whether or not any were
    /// downloaded.
    /// </summary>
    public bool IsCompleteLoad()
    {
        return m_bCompleteLoadAssetsBundle;
    }
}
