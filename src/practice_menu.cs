/*
 * Loads practice_menu2 after m_ReadyTime seconds, or earlier on a new touch or a primary mouse
 * press.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class practice_menu : MonoBehaviour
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
        // Only the first touch is checked, so other touches that begin at the same time are not
        // seen.
        if (Time.time - m_fStartTime >= m_ReadyTime || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0))
        {
            SceneManager.LoadScene("practice_menu2");
        }
    }
}
