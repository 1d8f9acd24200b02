using UnityEngine;

/// <summary>
/// The game camera on "Main Camera". While the player gets ready it stands behind the ball and
/// looks at the aim point (the pole), so turning the camera around the ball turns the aim
/// (Pole.ChangeShotDirection). During the shot it follows the ball from behind, or with the
/// camera fixed it stays where it was and only turns to the ball. It can also fly over to show the
/// cup. Ball_Mana hands it the ball's position while the ball flies and rolls.
/// </summary>
public class GolfCamera : MonoBehaviour
{
	public enum CAMERA_KIND
	{
		CAM_NULL = 0,				// still
		CAM_SHOT_READY,				// getting ready: behind the ball, towards the pole
		CAM_SHOT,					// shot: follows the ball
		CAM_SHOW_MOVE_HOLECUP,		// shows the cup
	}

	// Shot-ready camera: distance behind the ball and height.
	public float m_fReadyBackDist			= 4.0f;
	public float m_fReadyHeight				= 1.5f;
	// Shot camera: distance behind the moving ball and height (closer for the putter).
	public float m_fShotBackDist			= 8.0f;
	public float m_fShotHeight				= 3.0f;
	public float m_fPutterBackDist			= 2.5f;
	public float m_fPutterHeight			= 1.0f;
	// Cup view: distance in front of the cup and height.
	public float m_fHolecupViewDist			= 12.0f;
	public float m_fHolecupViewHeight		= 6.0f;

	private GameProcess m_comGameProc		= null;
	private Camera m_comCamera				= null;
	private CAMERA_KIND m_nCameraKind		= CAMERA_KIND.CAM_NULL;
	private GolfClub._CLUB_KIND m_nClubKind	= GolfClub._CLUB_KIND.WOOD1;
	private bool m_bCameraFix				= false;
	private bool m_bMakeGreenMinimapTexture	= false;
	private Vector3 m_vBallPosi				= Vector3.zero;
	private Vector3 m_vShotDir				= Vector3.forward;
	private bool m_bBallRunning				= false;

	public void Init()
	{
		m_comGameProc				= GameObject.Find("GameProcess").GetComponent<GameProcess>();
		m_comCamera					= GetComponent<Camera>();
		m_nCameraKind				= CAMERA_KIND.CAM_NULL;
		m_bMakeGreenMinimapTexture	= false;
		m_bBallRunning				= false;
	}

	/// <summary>
	/// Switches the camera work. Shot-ready places the camera behind the ball at once; a shot
	/// keeps the direction the camera looked in as the direction to follow the ball.
	/// </summary>
	public void SetCameraKind(CAMERA_KIND kind, GolfClub._CLUB_KIND club)
	{
		m_nCameraKind	= kind;
		m_nClubKind		= club;

		switch (m_nCameraKind)
		{
		case CAMERA_KIND.CAM_SHOT_READY:
			PlaceBehindBall();
			break;
		case CAMERA_KIND.CAM_SHOT:
			m_vShotDir		= FlatDir(transform.forward, m_vShotDir);
			m_vBallPosi		= m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetBallPosi();
			m_bBallRunning	= false;
			break;
		case CAMERA_KIND.CAM_SHOW_MOVE_HOLECUP:
			PlaceOverHolecup();
			break;
		}
	}

	public CAMERA_KIND GetCameraKind()
	{
		return m_nCameraKind;
	}

	public Vector3 GetCameraPosi()
	{
		return transform.position;
	}

	public Camera GetCameraComponentPointer()
	{
		return m_comCamera;
	}

	public bool IsCameraFix()
	{
		return m_bCameraFix;
	}

	public void SetCameraFix(bool bFix)
	{
		m_bCameraFix = bFix;
	}

	/// <summary>
	/// Asks for the green picture of the minimap. It is taken at the end of the frame; until then
	/// IsMakeGreenMinimapTexture is true (GreenGrid waits for it).
	/// </summary>
	public void MakeGreenMinimapTexture()
	{
		m_bMakeGreenMinimapTexture = true;
	}

	public bool IsMakeGreenMinimapTexture()
	{
		return m_bMakeGreenMinimapTexture;
	}

	/// <summary>
	/// The ball's position while it flies (bRun false) or rolls (bRun true).
	/// </summary>
	public void StoreBallPosition(Vector3 vPosi, bool bRun)
	{
		m_vBallPosi		= vPosi;
		m_bBallRunning	= bRun;
	}

	void LateUpdate()
	{
		if (m_comGameProc == null || !m_comGameProc.IsCompleteLoadAssetsBundle())
		{
			return;
		}

		// The minimap's green picture has been taken this frame.
		m_bMakeGreenMinimapTexture = false;

		switch (m_nCameraKind)
		{
		case CAMERA_KIND.CAM_SHOT_READY:
			PlaceBehindBall();
			break;
		case CAMERA_KIND.CAM_SHOT:
			if (!m_bCameraFix)
			{
				float fBack		= m_nClubKind == GolfClub._CLUB_KIND.PUTTER ? m_fPutterBackDist : m_fShotBackDist;
				float fHeight	= m_nClubKind == GolfClub._CLUB_KIND.PUTTER ? m_fPutterHeight : m_fShotHeight;
				// A rolling ball is followed from closer.
				if (m_bBallRunning)
				{
					fBack	*= 0.5f;
				}
				transform.position = m_vBallPosi - m_vShotDir * fBack + Vector3.up * fHeight;
			}
			transform.LookAt(m_vBallPosi);
			break;
		}
	}

	// Behind the ball, looking at the pole (the aim point).
	private void PlaceBehindBall()
	{
		Vector3 vBallPosi	= m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetBallPosi();
		Vector3 vAimPosi	= m_comGameProc.GetComPointer().GetPole_Pointer().GetPolePosi();
		m_vShotDir			= FlatDir(vAimPosi - vBallPosi, m_vShotDir);
		m_vBallPosi			= vBallPosi;

		transform.position	= vBallPosi - m_vShotDir * m_fReadyBackDist + Vector3.up * m_fReadyHeight;
		transform.LookAt(vBallPosi + m_vShotDir * m_fReadyBackDist);
	}

	// Above and in front of the cup, looking at it.
	private void PlaceOverHolecup()
	{
		Vector3 vHolecupPosi	= m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi().position;
		transform.position		= vHolecupPosi - m_vShotDir * m_fHolecupViewDist + Vector3.up * m_fHolecupViewHeight;
		transform.LookAt(vHolecupPosi);
	}

	// The horizontal direction; the previous one when it has no length.
	private static Vector3 FlatDir(Vector3 vDir, Vector3 vBefore)
	{
		vDir.y = 0.0f;
		if (vDir.sqrMagnitude < 0.0001f)
		{
			return vBefore;
		}
		return vDir.normalized;
	}
}
