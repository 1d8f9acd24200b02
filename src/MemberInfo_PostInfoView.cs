/*
 * Builds the post list. SetPostListToListView destroys the previous rows, then creates one row per
 * post from ItemManager, alternating between two prefabs, and fills each row's PostElementInfo. It
 * then sets a flag that Update uses to scroll the list over the following frames.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using ObnoTro;
using SyteLor;
using com.kleberswf.lib.core;
using DefaultCollections;
using UnityEngine.SceneManagement;

public class MemberInfo_PostInfoView : MonoBehaviour
{
    public GameObject m_UI_PostListViewItemButton_1;
    public GameObject m_UI_PostListViewItemButton_2;
    /// <summary>
    /// Rows created by the last rebuild; they are owned here and destroyed at the start of the next
    /// rebuild.
    /// </summary>
    private List<GameObject> m_comListButtons;
    public InputField m_strPostCount;
    public GameObject m_comListViewRoot;
    public ScrollRect ListScrollbarRect;
    private bool m_bListScrollBarMove;
    private float m_fListScrollBarValue;

    // Use this for initialization
    void Awake()
    {
        m_comListButtons = new List<GameObject>();

        m_bListScrollBarMove = false;
        m_fListScrollBarValue = 0.0f;
    }

    // Update is called once per frame
    void Update()
    {
        // Runs only after a rebuild; the value is clamped at 1 and the flag cleared, so scrolling
        // stops at the top (verticalNormalizedPosition 1).
        if (m_bListScrollBarMove == true)
        {
            m_fListScrollBarValue += Time.time * 1.0f;
            if (m_fListScrollBarValue >= 1.0f)
            {
                m_fListScrollBarValue = 1.0f;
                m_bListScrollBarMove = false;
            }
            // Canvases are updated before and after the position is set, so the new rows' layout
            // is current when the scroll value is applied.
            Canvas.ForceUpdateCanvases();
            ListScrollbarRect.verticalNormalizedPosition = m_fListScrollBarValue;
            Canvas.ForceUpdateCanvases();
        }
    }

    public void SetPostCount(ushort count)
    {
        m_strPostCount.text = string.Format("{0}", count);
    }

    public void SetPostListToListView()
    {
        ushort nListCount;

        // 리스트 버튼 제거
        if (m_comListButtons != null)
        {
            for (nListCount = 0; nListCount < this.m_comListButtons.Count; nListCount++)
            {
                DestroyObject(m_comListButtons[nListCount]);
            }
            this.m_comListButtons.Clear();
        }

        if (m_comListViewRoot)
        {
            ushort nListCreatedCount;
            ushort nTotalListCount = SingletonMonoBehaviour<ItemManager>.Instance.GetPostCount();
            this.SetPostCount(nTotalListCount);
            List<ItemManager._POST_INFO> PostList = SingletonMonoBehaviour<ItemManager>.Instance.GetPostList();

            nListCreatedCount = 0;
            for (nListCount = 0; nListCount < nTotalListCount; nListCount++)
            {
                // Prefabs alternate on the count of rows actually filled, e.g. three posts give
                // prefab 1, 2, 1; a row lacking PostElementInfo does not advance that count.
                if (nListCreatedCount % 2 == 0)
                {
                    m_comListButtons.Add(GameObject.Instantiate(m_UI_PostListViewItemButton_1));
                }
                else
                {
                    m_comListButtons.Add(GameObject.Instantiate(m_UI_PostListViewItemButton_2));
                }

                PostElementInfo comListObject = m_comListButtons[nListCount].GetComponent<PostElementInfo>();
                if (comListObject)
                {
                    comListObject.transform.SetParent(m_comListViewRoot.transform);
                    comListObject.transform.localPosition = Vector3.zero;
                    comListObject.transform.localScale = Vector3.one;

                    ulong guidPost = PostList[nListCount].m_lGUID;
                    string namePost = PostList[nListCount].m_strName;
                    comListObject.SetPostInfo(guidPost, namePost);
                    nListCreatedCount++;
                }
            }
        }

        // Scrolling restarts from 0 after every rebuild, even when the list root is missing.
        m_bListScrollBarMove = true;
        m_fListScrollBarValue = 0.0f;
    }
}
