/*
 * Exposes one public unsigned score that others set, and GetScore returns it as stored without any
 * checks.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetScore : MonoBehaviour
{
    
	///////////////////////////////////////////////////////////////////////////////////////
	// Member variable
	public ushort		m_Score;

    ///////////////////////////////////////////////////////////////////////////////////////
    // Function
    public TargetScore()
    {
    }

    public ushort GetScore()
    {
        return m_Score;
    }
}
