using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 튜토리얼 콘텐츠를 넘기기 위해서 터치 입력을 처리 하는 스크립트 파일
/// </summary>
public class Scrollbar_Snap : MonoBehaviour
{
    /// <summary>
    /// 현재 튜토리얼 페이지를 표시 하는 텍스트 객체
    /// ex) 1 / 4
    /// </summary>
    public Text textShowPageInfo;

    /// <summary>
    /// 입력을 처리 하기 위한 스크롤 뷰 객체
    /// </summary>
    public ScrollRect m_comListScrollRect;

    /// <summary>
    /// 튜토리얼 페이지 개수
    /// </summary>
    public int nElementsCount;

    /// <summary>
    /// 현재 튜토리얼 페이지
    /// </summary>
    int nCurrentPage;

    /// <summary>
    /// 스크를바 제어가 사용자 터치 입력에 의해서 일어 났는지를 판별 하는 변수 true : 터치, false : 자동 이동
    /// </summary>
    bool bManualScroll;

    /// <summary>
    /// 현재 이동 하는 페이지 방향이 위 인지 아래인지를 판별 하는 변수 true : 위, false : 아래
    /// </summary>
    bool bMoveUp;

    /// <summary>
    /// 현재 스크롤바 위치
    /// </summary>
    float fCurrentPosition;

    /// <summary>
    /// 이동할 목표 스크롤바 위치
    /// </summary>
    float fNextPosition;

    /// <summary>
    /// 페이지에 해당하는 비율
    /// </summary>
    float fPageRate;

    /// <summary>
    /// 사용자의 터치 입력의 감도
    /// </summary>
    float fSenseRate;

    /// <summary>
    /// 스크롤바 이동시 이동 속도
    /// </summary>
    float fMoveSpeed;

    void Awake()
    {
        Init();
    }

    /// <summary>
    /// 기본 정보 초기화.
    /// </summary>
    public void Init()
    {
        nCurrentPage = 0;
        bManualScroll = true;
        fCurrentPosition = 0f;
        fNextPosition = 0f;
        // With N pages there are N-1 gaps, so one page spans 1/(N-1) of the normalized scroll
        // range; for example, 5 pages gives 0.25. nElementsCount must be at least 2, or this
        // divides by zero or goes negative.
        fPageRate = (1.0f / (nElementsCount - 1));
        // A release that moved less than 5% of a page counts as too small to turn the page.
        fSenseRate = fPageRate * 0.05f;
        fMoveSpeed = fPageRate * 0.05f;
    }

    void Update()
    {
        // Despite the name, false means it is waiting for the user's release, and true means the
        // view is auto-scrolling toward fNextPosition.
        if (!bManualScroll)
        {
            bool bPressTouch = false;

            int nFingerCount = Input.touchCount;
            if (nFingerCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    bPressTouch = true;
                }
            }

            if (Input.GetMouseButtonUp(0))
            {
                bPressTouch = true;
            }

            if (bPressTouch)
            {
                // A drag past the threshold moves one page in the drag direction, clamped to the
                // range 0 to 1.
                if (Mathf.Abs(m_comListScrollRect.horizontalNormalizedPosition - fCurrentPosition) >= fSenseRate)
                {
                    if (m_comListScrollRect.horizontalNormalizedPosition > fCurrentPosition)
                    {
                        bMoveUp = true;
                        fNextPosition = fCurrentPosition + fPageRate;
                        if (fNextPosition > 1f)
                        {
                            fNextPosition = 1f;
                        }
                    }
                    else
                    {
                        bMoveUp = false;
                        fNextPosition = fCurrentPosition - fPageRate;
                        if (fNextPosition < 0f)
                        {
                            fNextPosition = 0f;
                        }
                    }
                    fMoveSpeed = fPageRate * 0.05f;
                }
                else
                {
                    // A small drag eases back to the page it started from, so the direction is
                    // reversed and the speed drops to one tenth.
                    if (m_comListScrollRect.horizontalNormalizedPosition > fCurrentPosition)
                    {
                        bMoveUp = false;
                    }
                    else
                    {
                        bMoveUp = true;
                    }
                    fMoveSpeed = fPageRate * 0.005f;
                }

                // The animation starts from where the user released, not from the previous snap
                // point.
                fCurrentPosition = m_comListScrollRect.horizontalNormalizedPosition;
                bManualScroll = true;
            }
        }
        else
        {
            if (bMoveUp)
            {
                fCurrentPosition = fCurrentPosition + fMoveSpeed;
                if (fCurrentPosition >= fNextPosition)
                {
                    fCurrentPosition = fNextPosition;
                    bManualScroll = false;
                }
            }
            else
            {
                fCurrentPosition = fCurrentPosition - fMoveSpeed;
                if (fCurrentPosition <= fNextPosition)
                {
                    fCurrentPosition = fNextPosition;
                    bManualScroll = false;
                }
            }

            // The canvas is forced to update around the assignment so the ScrollRect applies the
            // position in this frame.
            Canvas.ForceUpdateCanvases();
            m_comListScrollRect.horizontalNormalizedPosition = fCurrentPosition;
            Canvas.ForceUpdateCanvases();

            // Maps the position to a page from 1 to N. For example, with 5 pages a position of 0.5
            // gives (int)(2.5+1) = 3; a position of 1 gives 6, which is clamped to 5.
            nCurrentPage = (int)(fCurrentPosition * nElementsCount + 1);
            if (nCurrentPage < 1)
            {
                nCurrentPage = 1;
            }
            if (nCurrentPage > nElementsCount)
            {
                nCurrentPage = nElementsCount;
            }

            textShowPageInfo.text = string.Format("{0} / {1}", nCurrentPage, nElementsCount);
        }
    }
}
