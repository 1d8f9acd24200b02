/*
 * Controls the aiming pole placed ahead of the ball. While the ball manager is in ready status,
 * horizontal touch or mouse drags request a left or right turn. Each Update then steps that turn
 * by rotating the camera offset around the ball's vertical axis, which gives a new horizontal shot
 * direction. The pole is dropped onto the ground with a downward raycast, and the new direction,
 * distance and height are written to the user state; the green grid and minimap are refreshed too.
 * Update also bobs, spins and scales the pole. Init must run before Update does anything, since
 * m_comGameProc stays null until then.
 */
using System.Collections.Generic;  // for List<>
using UnityEngine;  // for MonoBehaviour
using UnityEngine.EventSystems; // for EventSystem

public class Pole : MonoBehaviour
{

    /// <summary>
    /// Passed to RotationPolePosi: DR_LEFT gives a negative angle step, and any other value gives a
    /// positive one.
    /// </summary>
    public enum DIRECTION_ROTATION
    {
        DR_LEFT = 0,
        DR_RIGHT = 1,
    }

    // 게임 프로세스
    [HideInInspector]
    private GameProcess m_comGameProc;

    // 기둥 트랜스폼
    [HideInInspector]
    public Transform m_trPole;

    // 볼 위치 에서 기둥 위치 까지 의 거리
    [HideInInspector]
    public float m_fBallPosiToPoleDist;

    // 감지 위치와 거리
    [HideInInspector]
    public Vector3 m_vDetectPosi;
    /// <summary>
    /// Paired with m_vDetectPosi; SetDetectPosi stores it and GetDetectPosi returns it, and nothing
    /// else in this class reads it.
    /// </summary>
    [HideInInspector]
    public float m_fDetectDist;

    // 기둥의 원본 위치
    [HideInInspector]
    public Vector3 m_vPosiSourcePosi;

    // 기둥 기본 위치
    [HideInInspector]
    public float m_fBaseYPosi;

    // 기둥 연산된 위치
    [HideInInspector]
    public float m_fYPosi;

    // 기둥 다른 Y 값
    [HideInInspector]
    public float m_fYAdd;

    // 회전 값
    [HideInInspector]
    public float m_fRotate;

    // 증가
    [HideInInspector]
    public bool m_bAdd;

    // 보이기
    [HideInInspector]
    public bool m_bShow;

    // 스퀘어 각도 처리 값
    private float m_fProcessShotSquareAngle;

    // 스퀘어 각도 처리 값 스피드
    private float m_fProcessShotSquareAngleSpeed;

    // 스퀘어 각도
    private float m_fShotSquareAngle;

    // 총 회전 각도
    private float m_fTotalChangeShotSquareAngle;

    // 스퀘어 각도 처리 여부
    private bool m_bProcessShotAngle;


    // 메쉬 렌더러 참조
    private MeshRenderer m_meshRenderer;

    // 마우스 down 체크
    private bool m_bMouseDown;

    // 이전 마우스 포지션
    private Vector3 m_vOldMousePosi;

    // 클릭 카운트
    private short m_nClickCount;

    // 첫번째 클리시간
    private float m_fFirstClickTime;

    // 더블탭
    private bool m_bDoubleTap;

    // 초기화
    public void Init()
    {
        // 게임 프로세스
        m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();

        // The pole stays hidden after Init until ShowPole(true) enables the renderer.
        m_meshRenderer = GetComponent<MeshRenderer>();
        m_meshRenderer.enabled = false;

        // Update and SetPolePosiDist move and scale the pole through this cached transform.
        m_trPole = GetComponent<Transform>();

        // Default distance until SetPolePosiDist supplies the real one; it drives the scale, the
        // bob height and the bob step.
        m_fBallPosiToPoleDist = 200.0f;
        m_fBaseYPosi = 0.0f;
        m_fYPosi = 0.0f;
        // Matches the distance formula used later at the default distance: (200 / 30 + 2) / 100 ≈
        // 0.0867 per Update call.
        m_fYAdd = 0.08666666f;
        m_bAdd = true;
        m_fRotate = 0.0f;
        m_bShow = true;

        m_fProcessShotSquareAngle = 0.0f;
        // These values are never used before RotationPolePosi overwrites them, because
        // m_bProcessShotAngle starts false and ChangeShotDirection returns early.
        m_fProcessShotSquareAngleSpeed = 0.5f;
        m_fShotSquareAngle = 3.0f;
        m_fTotalChangeShotSquareAngle = 0.0f;
        m_bProcessShotAngle = false;
    }

    private void Update()
    {
        // Init has not been called yet, so there is nothing to drive.
        if (m_comGameProc == null)
        {
            return;
        }

        if (!m_comGameProc.IsCompleteLoadAssetsBundle())
        {
            return;
        }

        // Input, turning and the bob/spin animation all run only in ready status; any other status
        // goes to the reset branch below.
        if (m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetPlayStatus() == Ball_Mana.PLAY_STATUS.PSTATUS_READY)
        {
            // Pointer input over a UI element is ignored so UI clicks do not turn the aim.
            if (!EventSystem.current.IsPointerOverGameObject())
            {
                // Whenever any touch exists, touch input is used and mouse input is not read in
                // that frame.
                if (Input.touchCount > 0)
                {
                    // 터치 입력
                    if (Input.GetTouch(0).tapCount == 2)
                    {
                        // The flag is cleared again at the end of this same ready branch, so a
                        // double tap only suppresses turning for the current frame.
                        m_bDoubleTap = true;
                    }
                    else if (Input.GetTouch(0).phase == TouchPhase.Moved)
                    {
                        Vector2 vDelta = Input.GetTouch(0).deltaPosition;
                        // Strength is half the horizontal pixel delta, capped at 24. For example,
                        // delta.x = -10 gives strength 5, which becomes a left turn of speed -0.5
                        // toward -2.5 degrees.
                        float fStrength = Mathf.Min(24.0f, Mathf.Abs(vDelta.x) * 0.5f);

                        // A delta.x of exactly 0 takes the right branch with strength 0.
                        if (vDelta.x < 0.0f)
                        {
                            RotationPolePosi(DIRECTION_ROTATION.DR_LEFT, fStrength);
                        }
                        else
                        {
                            RotationPolePosi(DIRECTION_ROTATION.DR_RIGHT, fStrength);
                        }
                    }
                }
                else
                {
                    // 마우스 입력
                    if (Input.GetMouseButtonDown(0))
                    {
                        // The drag reference point is taken only on the first press, not on
                        // repeated down events while the button is still held.
                        if (!m_bMouseDown)
                        {
                            m_vOldMousePosi = Input.mousePosition;
                        }

                        m_bMouseDown = true;

                        // Marks the start of the double-click window when the press is the first
                        // of a pair.
                        if (m_nClickCount == 0)
                        {
                            m_fFirstClickTime = Time.time;
                        }
                    }
                    else if (Input.GetMouseButtonUp(0))
                    {
                        m_bMouseDown = false;
                        // Clicks are counted on release, not on press.
                        m_nClickCount++;

                        if (m_nClickCount >= 2)
                        {
                            // The second release must come within 0.7 s of the first press to
                            // count as a double click. Either way the counter resets, so a third
                            // click starts a new pair.
                            if (Time.time - m_fFirstClickTime <= 0.7f)
                            {
                                m_bDoubleTap = true;
                            }
                            else
                            {
                                m_bDoubleTap = false;
                            }

                            m_nClickCount = 0;
                        }
                    }

                    // Mouse dragging turns the aim only with the shot-ready camera, while the
                    // button is held, and not when a double click was just detected.
                    if (m_comGameProc.GetComPointer().GetGolfCamera_Pointer().GetCameraKind() == GolfCamera.CAMERA_KIND.CAM_SHOT_READY && !m_bDoubleTap && m_bMouseDown)
                    {
                        Vector2 vDelta = new Vector2(Input.mousePosition.x - m_vOldMousePosi.x, Input.mousePosition.x - m_vOldMousePosi.y);
                        float fStrength = Mathf.Min(24.0f, Mathf.Abs(vDelta.x) * 0.5f);

                        // Moves below the threshold (|dx| ≤ 0.2 px) leave m_vOldMousePosi
                        // unchanged, so small motions add up until they pass it.
                        if (fStrength > 0.1f)
                        {
                            if (vDelta.x < 0.0f)
                            {
                                RotationPolePosi(DIRECTION_ROTATION.DR_LEFT, fStrength);
                            }
                            else
                            {
                                RotationPolePosi(DIRECTION_ROTATION.DR_RIGHT, fStrength);
                            }

                            // Resets the reference so the next delta is measured from this frame's
                            // mouse position.
                            m_vOldMousePosi = Input.mousePosition;
                        }
                    }
                }
            }

            // After a double tap or click, all click tracking starts over.
            if (m_bDoubleTap)
            {
                m_bMouseDown = false;
                m_nClickCount = 0;
                m_fFirstClickTime = 0.0f;
                m_bDoubleTap = false;
            }
        }
        else
        {
            // Leaving ready status drops any half-finished click or drag. The return also skips
            // the direction step and the bob/spin/scale animation.
            m_bMouseDown = false;
            m_nClickCount = 0;
            m_fFirstClickTime = 0.0f;
            m_bDoubleTap = false;
            return;
        }

        // 샷 방향 변경
        ChangeShotDirection();

        float fScale;
        float fMaxHeight = 13.0f;
        Vector3 vPosi = new Vector3(m_trPole.position.x, m_trPole.position.y, m_trPole.position.z);
        Vector3 vAngle = new Vector3(m_trPole.eulerAngles.x, m_trPole.eulerAngles.y, m_trPole.eulerAngles.z);

        // 위아래 움직임
        vPosi.y = vPosi.y + m_fYAdd;
        m_fYPosi = m_fYPosi + m_fYAdd;

        // 회전
        m_fRotate += Time.deltaTime * 40.0f;
        if (m_fRotate >= 360.0f)
        {
            m_fRotate -= 360.0f;
        }

        m_trPole.position = vPosi;

        // 거리에 따른 크기
        if (m_fBallPosiToPoleDist <= 70.0f)
        {
            fScale = m_fBallPosiToPoleDist / 70.0f + 0.3f;
        }
        else
        {
            fScale = m_fBallPosiToPoleDist / 300.0f + 2.6f;
        }

        m_trPole.localScale = new Vector3(fScale, fScale, fScale);

        vAngle.y = m_fRotate;
        m_trPole.eulerAngles = vAngle;

        // 거리에 따른 최대 높이
        if (m_fBallPosiToPoleDist < 50.0f)
        {
            fMaxHeight = 13.0f * (m_fBallPosiToPoleDist / 50.0f);
        }

        // At the top the step turns downward. Its size comes from the distance; for example, a
        // distance of 60 gives (2 + 2) / 100 = 0.04 per call.
        if (m_bAdd && m_fYPosi >= fMaxHeight)
        {
            m_fYAdd = (m_fBallPosiToPoleDist / 30.0f + 2.0f) / 100.0f;
            m_fYAdd = m_fYAdd * -1.0f;
            m_bAdd = false;
        }
        else if (!m_bAdd && m_fYPosi <= 0.0f)
        {
            m_fYAdd = (m_fBallPosiToPoleDist / 30.0f + 2.0f) / 100.0f;
            m_fYAdd = m_fYAdd * 1.0f;
            m_bAdd = true;
        }
    }

    // 다음 홀
    public void NextHole()
    {
        // Resets only the bob and spin state; the position, distance and any pending turn are
        // kept.
        m_fBaseYPosi = 0.0f;
        m_fYPosi = 0.0f;
        m_fYAdd = 0.08666666f;
        m_bAdd = true;
        m_fRotate = 0.0f;
        m_bShow = true;
    }

    // 감지 위치 설정
    public void SetDetectPosi(Vector3 vDetectPosi, float fLength)
    {
        // Also restarts the running total of turned angle, so the ±30 degree limit counts from
        // this call.
        m_fTotalChangeShotSquareAngle = 0.0f;
        m_vDetectPosi = vDetectPosi;
        m_fDetectDist = fLength;
    }

    // 감지 위치 얻기
    public void GetDetectPosi(ref Vector3 vDetectPosi, ref float fLength)
    {
        vDetectPosi = m_vDetectPosi;
        fLength = m_fDetectDist;
    }

    // 감지 위치 얻기
    public void GetDetectPosi(ref Vector3 vDetectPosi)
    {
        vDetectPosi = m_vDetectPosi;
    }

    // 기둥 위치와 거리 설정
    public void SetPolePosiDist(Vector3 posi, float dist)
    {
        // Places the pole at the given point and restarts the bob from there with a distance-based
        // step. ChangeShotDirection calls this on every turning step.
        m_fBaseYPosi = 0.0f;
        m_vPosiSourcePosi = posi;
        m_trPole.position = posi;
        m_fBallPosiToPoleDist = dist;
        m_fBaseYPosi = 0.0f;
        m_fYPosi = 0.0f;
        m_fYAdd = (m_fBallPosiToPoleDist / 30.0f + 2.0f) / 100.0f;
        m_bAdd = true;
        m_fRotate = 0.0f;
    }

    // 기둥 위치 얻기
    public Vector3 GetPolePosi()
    {
        // Includes the current bob offset, unlike GetPoleSourcePosi, which returns the point
        // SetPolePosiDist was given.
        return m_trPole.position;
    }

    // 기둥 원본 위치 얻기
    public Vector3 GetPoleSourcePosi()
    {
        return m_vPosiSourcePosi;
    }

    // 기둥까지 거리 얻기
    public float GetToPoleDist()
    {
        return m_fBallPosiToPoleDist;
    }

    // 기둥 회전 시작
    public void RotationPolePosi(DIRECTION_ROTATION dirDirection, float fRotationStrength = 1.0f)
    {
        // Turn requests outside the ready, refresh-player and next-player statuses are ignored.
        if (m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetPlayStatus() != Ball_Mana.PLAY_STATUS.PSTATUS_READY &&
            m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetPlayStatus() != Ball_Mana.PLAY_STATUS.PSTATUS_REFRESH_PLAYER &&
            m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetPlayStatus() != Ball_Mana.PLAY_STATUS.PSTATUS_NEXT_PLAYER)
        {
            return;
        }

        if (dirDirection == DIRECTION_ROTATION.DR_LEFT)
        {
            // Each request restarts progress from 0. The step is 0.1 × strength and the target is
            // 0.5 × strength, so a turn finishes in about five steps. For example, strength 10
            // gives -1 degree per step toward -5.
            m_fProcessShotSquareAngle = 0.0f;
            m_fProcessShotSquareAngleSpeed = -0.1f * fRotationStrength;
            m_fShotSquareAngle = -0.5f * fRotationStrength;
            m_bProcessShotAngle = true;
        }
        else
        {
            m_fProcessShotSquareAngle = 0.0f;
            m_fProcessShotSquareAngleSpeed = 0.1f * fRotationStrength;
            m_fShotSquareAngle = 0.5f * fRotationStrength;
            m_bProcessShotAngle = true;
        }
    }

    // 샷 방향 변경
    public void ChangeShotDirection()
    {
        if (m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetPlayStatus() != Ball_Mana.PLAY_STATUS.PSTATUS_READY &&
            m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetPlayStatus() != Ball_Mana.PLAY_STATUS.PSTATUS_REFRESH_PLAYER &&
            m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetPlayStatus() != Ball_Mana.PLAY_STATUS.PSTATUS_NEXT_PLAYER)
        {
            return;
        }

        // This quavevex play type never lets the player change the aim.
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX &&
            m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlayMainType() == 2)
        {
            return;
        }

        // No turn is pending, so the direction and pole stay as they are.
        if (!m_bProcessShotAngle)
        {
            return;
        }

        Vector3 vCameraPosi, vBallPosi, vPolePosi, vShotDir, vRotated, vCameraOffset, vCameraDir;
        Matrix4x4 matRotation = new Matrix4x4();

        // 총 회전 각도 제한
        m_fTotalChangeShotSquareAngle += m_fProcessShotSquareAngleSpeed;
        if (Mathf.Abs(m_fTotalChangeShotSquareAngle) >= 30.0f)
        {
            m_bProcessShotAngle = false;

            if (m_fTotalChangeShotSquareAngle < 0.0f)
            {
                m_fTotalChangeShotSquareAngle = -30.0f;
            }
            else
            {
                m_fTotalChangeShotSquareAngle = 30.0f;
            }

            return;
        }

        // The stop flag is set here, but this last step is still applied below.
        m_fProcessShotSquareAngle += m_fProcessShotSquareAngleSpeed;
        if (Mathf.Abs(m_fProcessShotSquareAngle) >= Mathf.Abs(m_fShotSquareAngle))
        {
            m_bProcessShotAngle = false;
        }

        vBallPosi = m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetBallPosi();
        vCameraPosi = m_comGameProc.GetComPointer().GetGolfCamera_Pointer().GetCameraPosi();

        // 카메라를 볼 중심으로 회전
        vCameraOffset = vCameraPosi - vBallPosi;
        vCameraDir = vCameraOffset.normalized;
        float fCameraDist = vCameraOffset.magnitude;
        // Only this step's increment (m_fProcessShotSquareAngleSpeed degrees) is applied around
        // the vertical axis, because the current camera position already includes earlier steps.
        Quaternion qRotation = Quaternion.Euler(0.0f, m_fProcessShotSquareAngleSpeed, 0.0f);

        vRotated = vCameraDir * fCameraDist;
        matRotation.SetTRS(new Vector3(0.0f, 0.0f, 0.0f), qRotation, Vector3.one);
        // With zero translation the matrix only rotates the offset. vCameraPosi is a local value
        // used to find the direction and is not written back here.
        vCameraOffset = matRotation.MultiplyVector(vRotated);
        vCameraPosi = vBallPosi + vCameraOffset;

        // 새 샷 방향
        vBallPosi.y = vCameraPosi.y;
        vShotDir = Vector3.Normalize(vBallPosi - vCameraPosi);

        // 새 기둥 위치
        vBallPosi = m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetBallPosi();
        vPolePosi = vBallPosi + vShotDir * m_fBallPosiToPoleDist;

        RaycastHit hit;
        // Inverting the mask makes the ray ignore the Ball, Flag and Pole layers, so it lands on
        // what lies under them.
        int nLayerMask = 1 << LayerMask.NameToLayer("Ball") | 1 << LayerMask.NameToLayer("Flag") | 1 << LayerMask.NameToLayer("Pole");
        nLayerMask = ~nLayerMask;

        // Casts down from 10000 units above the target. If nothing is hit, the pole keeps the
        // ball's height.
        if (Physics.Raycast(new Vector3(vPolePosi.x, vPolePosi.y + 10000.0f, vPolePosi.z), Vector3.down, out hit, float.PositiveInfinity, nLayerMask))
        {
            vPolePosi = hit.point;

            // Over the hole cup the pole uses the cup's top height instead of the hit point.
            if (hit.collider.tag == "Holecup")
            {
                Vector3 vHolecupTopPosi = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupTopPosi();
                vPolePosi.y = vHolecupTopPosi.y;
            }
        }

        SetPolePosiDist(vPolePosi, m_fBallPosiToPoleDist);

        m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerShotDirection(vShotDir);
        m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerPoleDist(m_fBallPosiToPoleDist);
        // The height is stored relative to the ball.
        m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerPoleHeight(vPolePosi.y - vBallPosi.y);

        // After the final step, the rotation values are cleared so a stale speed is not reused.
        if (!m_bProcessShotAngle)
        {
            m_fProcessShotSquareAngle = 0.0f;
            m_fProcessShotSquareAngleSpeed = 0.0f;
            m_fShotSquareAngle = 0.0f;
            m_bProcessShotAngle = false;
        }

        // 그린 그리드 다시 만들기
        if (!m_bProcessShotAngle)
        {
            float fToHoleDist = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerToHoleDist();
            GolfParameter._TerrainPosi terrain = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround();

            if (terrain == GolfParameter._TerrainPosi.TP_APRON || terrain == GolfParameter._TerrainPosi.TP_GREEN)
            {
                Transform trHolecup = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi();
                m_comGameProc.GetComPointer().GetGreenGrid_Pointer().DeleteGreenGrid();
                m_comGameProc.GetComPointer().GetGreenGrid_Pointer().ReadyMakeGreenGrid(vBallPosi, trHolecup.position, m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerShotDirection(), fToHoleDist);
            }
        }

        // 미니맵 갱신
        if (m_comGameProc.GetComPointer().GetMinimap_Pointer() != null)
        {
            Vector3 vPlayerBallPosi = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerBallPosi();
            Vector3 vHolecupPosi = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi().position;
            // The pole position is read back through the component pointer and includes the bob
            // offset just set.
            vPolePosi = m_comGameProc.GetComPointer().GetPole_Pointer().GetPolePosi();
            m_comGameProc.GetComPointer().GetMinimap_Pointer().SetBallPoleHolePosi(vPlayerBallPosi, vPolePosi, vHolecupPosi);

            Vector3 vPlayerShotDir = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerShotDirection();
            Vector3 vWindDir = m_comGameProc.GetComPointer().GetWindMana_Pointer().GetWindDirection();
            float fWindPower = m_comGameProc.GetComPointer().GetWindMana_Pointer().GetWindPower();
            m_comGameProc.GetComPointer().GetMinimap_Pointer().SetWindInfo(vPlayerShotDir, vWindDir, fWindPower);

            List<Vector3> listBallPosi = new List<Vector3>();
            byte nPlayerCount = m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerCount();
            // The count is a byte, so at most 255 player balls are listed.
            for (byte i = 0; i < nPlayerCount; i++)
            {
                listBallPosi.Add(m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerBallPosi(i));
            }

            m_comGameProc.GetComPointer().GetMinimap_Pointer().SetPlayerBallPosi(listBallPosi);
            listBallPosi.Clear();
        }
    }

    // 기둥 보이기
    public void ShowPole(bool show)
    {
        // Toggles only the renderer; m_bShow is not changed.
        m_meshRenderer.enabled = show;
    }
}
