/*
 * Positions the pin flag and blows its cloth with the wind. Init finds the pole, pole collider and
 * cloth objects by name and must run before SetFlagWindDir, which uses the cached cloth.
 * SetFlagMove and MoveFlagTempPosi each store a position in m_vFlagPosi, which RecoveryFlagPosi
 * later restores.
 */
using UnityEngine;


public class Flag : MonoBehaviour
{
	//사용.
	MeshCollider m_comMeshCollider = null;
	CapsuleCollider m_comCapsuleCollider = null;
	UnityEngine.Cloth m_comCloth = null;
	Vector3 m_vFlagPosi = Vector3.zero;
	

	public void Init()
	{
		GameObject comTemp = GameObject.Find("Flag_Pole");
		if (comTemp)
		{
			m_comMeshCollider = comTemp.GetComponent<MeshCollider>();
		}

		comTemp = GameObject.Find("Flag_PoleCollider");
		if (comTemp)
		{
			m_comCapsuleCollider = comTemp.GetComponent<CapsuleCollider>();
		}


		m_comCloth = GameObject.Find("Flag_Cloth").GetComponent<Cloth>();

	}

	public void ShowActive( bool show )
	{
		gameObject.SetActive( show );
	}

	public bool IsShowActive()
	{
		return gameObject.activeSelf;
	}

	// Flag Pole's Mesh Collider.
	public void EnableFlagPoleMeshCollider(bool enable)
	{
		// Each collider is toggled only if its object was found in Init, so either may be skipped.
		if (m_comMeshCollider)
		{
			m_comMeshCollider.enabled = enable;
		}

		if (m_comCapsuleCollider)
		{
			m_comCapsuleCollider.enabled = enable;
		}
	}

	// 깃발 이동.
	public void SetFlagMove(Vector3 posi)
	{
		transform.position = posi;
		m_vFlagPosi = posi;
	}

	// 깃발 이동.
	public void MoveFlagTempPosi()
	{
		// The position is saved before the flag is pushed 10000 units along x and z, so
		// RecoveryFlagPosi can bring it back.
		m_vFlagPosi = transform.position;

		Vector3 tempPosi = transform.position;
		tempPosi.x += 10000;
		tempPosi.z += 10000;
		transform.position = tempPosi;
	}

	// 깃발 위치 복귀
	public void RecoveryFlagPosi()
	{
		transform.position = m_vFlagPosi;
	}

	// 깃발 바람 방향.
	public void SetFlagWindDir(Vector3 vWindDir)
	{
		// Only the horizontal wind direction counts; it is scaled to length 5 with a fixed upward
		// 3, so wind (3,0,4) normalizes to (0.6,0,0.8) and gives (3,3,4).
		m_comCloth.externalAcceleration = new Vector3(vWindDir.normalized.x * 5f, 3f, vWindDir.normalized.z * 5f);
	}
}
