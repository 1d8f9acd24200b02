/*
 * Resizes the hole in the meshes of objects tagged "Holecup" and "Green" by pushing nearby
 * vertices outward or inward around the hole's axis. Awake caches each object's mesh components
 * and original vertices. RechangeHolecupGreenSize then resets every mesh to those originals and
 * reshapes each one. The hole meshes are processed first because they produce the scale rate that
 * the green meshes reuse. Each mesh collider is reassigned afterwards so physics matches the new
 * shape.
 */
using UnityEngine;
using System.Collections.Generic;


public class ChangeHolecupSize : MonoBehaviour
{
	/// <summary>
	/// One entry per "Holecup" object in the order the tag search returned them; entries without a
	/// MeshFilter stay in the list so indices still line up.
	/// </summary>
	List<GameObjectDataList> m_listHD;
	/// <summary>
	/// Same layout as m_listHD, for objects tagged "Green".
	/// </summary>
	List<GameObjectDataList> m_listGD;



	/// <summary>
	/// The vertices are snapshotted once here, so every later resize starts from the unmodified
	/// shape rather than compounding earlier ones.
	/// </summary>
	void Awake()
	{
		m_listHD = new List<GameObjectDataList>();
		m_listGD = new List<GameObjectDataList>();

		int nCount;
		GameObject[] arrGO = GameObject.FindGameObjectsWithTag("Holecup");
		for (nCount = 0; nCount < arrGO.Length; ++nCount) {
			m_listHD.Add(new GameObjectDataList());
			m_listHD[nCount].m_comGO = arrGO[nCount];
			m_listHD[nCount].m_meshFilter = m_listHD[nCount].m_comGO.GetComponent<MeshFilter>();
			// The entry keeps null components; the loops in the resize methods check for this and
			// skip it.
			if (m_listHD[nCount].m_meshFilter == null) {
				continue;
			}

			m_listHD[nCount].m_meshCollider = m_listHD[nCount].m_comGO.GetComponent<MeshCollider>();
			m_listHD[nCount].m_meshRenderer = m_listHD[nCount].m_comGO.GetComponent<MeshRenderer>();
			m_listHD[nCount].m_vecVertices = m_listHD[nCount].m_meshFilter.mesh.vertices;
		}

		GameObject[] arrGD = GameObject.FindGameObjectsWithTag("Green");
		for (nCount = 0; nCount < arrGD.Length; ++nCount) {
			m_listGD.Add(new GameObjectDataList());
			m_listGD[nCount].m_comGO = arrGD[nCount];
			m_listGD[nCount].m_meshFilter = m_listGD[nCount].m_comGO.GetComponent<MeshFilter>();
			if (m_listGD[nCount].m_meshFilter == null) {
				continue;
			}

			m_listGD[nCount].m_meshCollider = m_listGD[nCount].m_comGO.GetComponent<MeshCollider>();
			m_listGD[nCount].m_meshRenderer = m_listGD[nCount].m_comGO.GetComponent<MeshRenderer>();
			m_listGD[nCount].m_vecVertices = m_listGD[nCount].m_meshFilter.mesh.vertices;
		}
	}

	/// <summary>
	/// Restores and reshapes all cached meshes; fChangeRadius is the radius the nearest hole vertex
	/// should end up at.
	/// </summary>
	public void RechangeHolecupGreenSize(Transform trHolecupPosi, float fBaseRadius, float fChangeRadius, float fHolecupHeight)
	{
		int nCount;
		bool blFind = false;
		float fChangeDistRate = 1.0f;

		for (nCount = 0; nCount < m_listHD.Count; ++nCount) {
			if (m_listHD [nCount].m_meshFilter == null) {
				continue;
			}

			// Resetting to the cached vertices first means a second call with the same arguments
			// gives the same result.
			m_listHD [nCount].m_meshFilter.mesh.vertices = m_listHD [nCount].m_vecVertices;
			m_listHD [nCount].m_meshFilter.mesh.RecalculateBounds ();
			m_listHD [nCount].m_meshFilter.mesh.RecalculateNormals ();

			if (m_listHD [nCount].m_meshCollider) {
				// Clearing sharedMesh before reassigning it makes the collider rebuild from the
				// updated vertices.
				m_listHD [nCount].m_meshCollider.sharedMesh = null;
				m_listHD [nCount].m_meshCollider.sharedMesh = m_listHD [nCount].m_meshFilter.mesh;
			}

			// The rate is passed by ref, so the last hole mesh that finds a vertex sets it. If
			// none does, it stays at 1.0 and the green meshes keep their positions.
			blFind = ChangeHolecupRadiusSize (nCount, trHolecupPosi, fBaseRadius, fChangeRadius, ref fChangeDistRate);
		}

		// Must run after the hole loop because it depends on fChangeDistRate.
		for (nCount = 0; nCount < m_listGD.Count; ++nCount) {
			if (m_listGD [nCount].m_meshFilter == null) {
				continue;
			}

			m_listGD [nCount].m_meshFilter.mesh.vertices = m_listGD [nCount].m_vecVertices;
			m_listGD [nCount].m_meshFilter.mesh.RecalculateBounds ();
			m_listGD [nCount].m_meshFilter.mesh.RecalculateNormals ();

			if (m_listGD [nCount].m_meshCollider) {
				m_listGD [nCount].m_meshCollider.sharedMesh = null;
				m_listGD [nCount].m_meshCollider.sharedMesh = m_listGD [nCount].m_meshFilter.mesh;
			}

			ChangeGreenRadiusSize (nCount, trHolecupPosi, fBaseRadius, fChangeDistRate);
		}
	}

	bool ChangeHolecupRadiusSize(int idx, Transform trHolecupPosi, float fBaseRadius, float fChangeRadius, ref float fChangeDistRate)
	{
		if (m_listHD [idx].m_comGO == null || m_listHD [idx].m_meshFilter == null) {
			return false;
		}

		int nCount;
		bool blFind = false;
		// Only vertices within five times the base radius of the hole axis are affected.
		float fHoleBaseRadius = fBaseRadius * 5f;
		float dShortDist = 0.0f;
		float dDist = 0.0f;
		float fDist = 999.99f;
		Vector3 offset = Vector3.zero;
		Vector3 normal = Vector3.zero;
		Vector3 xa = Vector3.zero;
		Vector3 xb = Vector3.zero;

		Vector3 [] vertices = m_listHD [idx].m_meshFilter.mesh.vertices;
		for (nCount=0; nCount < m_listHD[idx].m_meshFilter.mesh.vertexCount; ++nCount) {
			offset = vertices[nCount];
			xb = offset;
			xa = trHolecupPosi.localPosition;
			// Copying the vertex's z into the centre makes the distance and direction purely in
			// the XY plane, as if measured from a line along z.
			xa.z = offset.z;
			dDist = Vector3.Magnitude (offset - xa);
			normal = Vector3.Normalize (offset - xa);

			// Finds the nearest vertex in the range. The 0.01 floor skips a vertex sitting on the
			// centre, which would make the division below huge.
			if (dDist <= fHoleBaseRadius && dDist >= 0.01f && fDist > dDist) {
				blFind = true;
				fDist = dDist;
			}
		}

		if (blFind) {
			// Example: nearest ring at 0.25 with fChangeRadius 0.5 gives rate 2. With fBaseRadius
			// 0.5 the limit is 2.5, so a vertex at 1.0 moves to 2.0.
			fChangeDistRate = fChangeRadius / fDist;

			for (nCount=0; nCount < m_listHD[idx].m_meshFilter.mesh.vertexCount; ++nCount) {
				offset = vertices [nCount];
				xb = offset;
				xa = trHolecupPosi.localPosition;
				xa.z = offset.z;
				dDist = Vector3.Magnitude (offset - xa);
				normal = Vector3.Normalize (offset - xa);

				if (dDist <= fHoleBaseRadius) {
					dShortDist = dDist * fChangeDistRate;
					offset = xa + normal*dShortDist;
					vertices [nCount] = offset;
				}
			}

			m_listHD [idx].m_meshFilter.mesh.vertices = vertices;
			m_listHD [idx].m_meshFilter.mesh.RecalculateBounds();
			m_listHD [idx].m_meshFilter.mesh.RecalculateNormals();

			if (m_listHD [idx].m_meshCollider != null) {
				m_listHD [idx].m_meshCollider.sharedMesh = null;
				m_listHD [idx].m_meshCollider.sharedMesh = m_listHD [idx].m_meshFilter.mesh;
			}
		}
			
		return blFind;
	}

	void ChangeGreenRadiusSize(int idx, Transform trHolecupPosi, float fBaseRadius, float fChangeDistRate)
	{
		if (m_listGD [idx].m_comGO == null || m_listGD [idx].m_meshFilter == null) {
			return;
		}

		int nCount;
		float fHoleBaseRadius = fBaseRadius * 5f;
		float dShortDist = 0.0f;
		float dDist = 0.0f;
		Vector3 offset = Vector3.zero;
		Vector3 normal = Vector3.zero;
		Vector3 xa = Vector3.zero;
		Vector3 xb = Vector3.zero;

		// The UV array is rewritten below for all vertices, not just the moved ones.
		Vector2 [] meshuv = m_listGD [idx].m_meshFilter.mesh.uv;
		Vector3 [] meshvt = m_listGD [idx].m_meshFilter.mesh.vertices;
		Vector2 texScale = new Vector2(m_listGD[idx].m_meshRenderer.material.mainTextureScale.x, m_listGD[idx].m_meshRenderer.material.mainTextureScale.y);

		for (nCount=0; nCount < m_listGD[idx].m_meshFilter.mesh.vertexCount; ++nCount) {
			offset = meshvt[nCount];
			xb = offset;
			xa = trHolecupPosi.localPosition;
			xa.z = offset.z;
			dDist = Vector3.Magnitude (offset - xa);
			normal = Vector3.Normalize (offset - xa);

			// Same radial scaling as the hole mesh, using the rate it produced so both edges stay
			// matched.
			if (dDist <= fHoleBaseRadius) {
				dShortDist = dDist * fChangeDistRate;
				offset = xa + normal*dShortDist;
				meshvt [nCount] = offset;
			}

			// Planar UV mapping taken from the new XY position, for example x = 5 gives u = 1.
			meshuv [nCount].x = meshvt [nCount].x * 0.2f;
			meshuv [nCount].y = meshvt [nCount].y * 0.2f;
		}

		m_listGD [idx].m_meshFilter.mesh.vertices = meshvt;
		m_listGD [idx].m_meshFilter.mesh.uv = meshuv;
		m_listGD [idx].m_meshFilter.mesh.RecalculateBounds();
		m_listGD [idx].m_meshFilter.mesh.RecalculateNormals();

		if (m_listGD [idx].m_meshCollider != null) {
			m_listGD [idx].m_meshCollider.sharedMesh = null;
			m_listGD [idx].m_meshCollider.sharedMesh = m_listGD [idx].m_meshFilter.mesh;
		}
	}

	private class GameObjectDataList
	{
		public GameObject						m_comGO;
		public MeshFilter						m_meshFilter;
		public MeshCollider						m_meshCollider;
		public MeshRenderer						m_meshRenderer;
		/// <summary>
		/// Original vertex positions captured in Awake, used to undo any earlier resize.
		/// </summary>
		public Vector3[] 						m_vecVertices;
	}
}
