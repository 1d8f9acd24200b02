/*
 * Waits m_ReadyTime seconds or for a new touch or primary mouse press, then sets standby play
 * state and loads main_menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class practice_menu2 : MonoBehaviour
{
    private float m_fStartTime;
    public float m_ReadyTime = 5.0f;

    // Use this for initialization
    void Start()
    {
        m_fStartTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time - m_fStartTime >= m_ReadyTime || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0))
        {
            // The state is set before the scene loads.
            GameModeMana.Instance.SetPlayGameState(GolfParameter.PLAYGAME_STATE.PGS_STANBY);
            SceneManager.LoadScene("main_menu");
        }
    }
}
