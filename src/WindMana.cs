/*
 * Holds the current wind as a power, an angle in degrees and a horizontal vector, refreshed from
 * the course settings by Init and NextHole. Init must run first, since it stores the GameProcess
 * reference that NextHole reads.
 */
using UnityEngine;

public class WindMana : MonoBehaviour {

    public static double D3DX_PI = 3.14159274101257324219f;
    public static double DtoR = D3DX_PI / 180.0f;

	GameProcess		m_comGameProc;
	public float 	WindPower = 1.0f;
	public float 	WindAngle = 90.0f;
	public Vector3 	WindDir = new Vector3( 0.0f, 0.0f, 0.0f );
	public Vector3 	Wind = new Vector3( 0.0f, 0.0f, 0.0f );

	// Use this for initialization
	public void Init()
    {
		m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();

		WindPower = m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetWindPower();

		// Only the two stroke modes get wind, with power jittered by up to 0.1 either way around
		// the course value; other modes get zero power but still a random angle.
		if( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE_EXERSICE || m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE )
			SetWindVector( UnityEngine.Random.Range( WindPower-0.1f, WindPower+0.1f ), UnityEngine.Random.Range( 0.0f, 360.0f ));
		else
			SetWindVector( 0.0f, UnityEngine.Random.Range( 0.0f, 360.0f ) );

	}

	public void NextHole()
	{
		WindPower = m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetWindPower();
		// No mode check here, so later holes get jittered wind power in every mode.
		SetWindVector( UnityEngine.Random.Range( WindPower-0.1f, WindPower+0.1f ), UnityEngine.Random.Range( 0.0f, 360.0f ));
	}

	public void SetWindVector(float fPower, float fFromWindAngle)
	{
		WindPower 	= fPower;
		WindAngle 	= fFromWindAngle;

        // Degrees are converted to radians and the vector lies in the XZ plane; for example, 90
        // degrees gives WindDir near (0, 0, 1), so power 2 gives Wind near (0, 0, 2).
        WindDir.x = Mathf.Cos(0.017453292519943295f * fFromWindAngle);
        WindDir.y = 0.0f;
        WindDir.z = Mathf.Sin(0.017453292519943295f * fFromWindAngle);

        Wind = WindPower * WindDir;
    }

	public Vector3 GetWindDirection() { return WindDir; }
	public float   GetWindPower() { return WindPower; }
}
