/*
 * Draws a ring of radius m_Radius around a hole position as a world-space LineRenderer, with each
 * point dropped onto the ground below by a raycast. CreateConcedeLine destroys any earlier ring
 * first, so m_comGameObject holds at most one ring at a time. ShowConcedeLine toggles that ring,
 * and SetConcedeValue sets the radius used by the next build.
 */
using UnityEngine;

public class ConcedeLine : MonoBehaviour {

	private GameObject		m_comGameObject;
	public float 			m_Width = 0.02f;
	public float 			m_Radius = 1f;
	public Color 			m_Color = new Color(1f,1f,1f,0.667f);

	public void Init()
	{
		m_comGameObject	= null;
	}

	public void DestroyConcedeLine() 
	{
		if( m_comGameObject )
		{
			DestroyObject( m_comGameObject );
			m_comGameObject = null;
		}
	}

	public void SetConcedeValue( float concede)
	{
		m_Radius = concede;
	}

	public float GetConcedeValue()
	{
		return m_Radius;
	}

	public void CreateConcedeLine(Vector3 holePosi)
	{
		DestroyConcedeLine(); 
		m_comGameObject = new GameObject("CreateConcedeLine");

		short ii;
		short nAngle = 6;	 
		LineRenderer comLineRenderer = m_comGameObject.AddComponent< LineRenderer >();

		comLineRenderer.material = new Material( Shader.Find("Particles/Alpha Blended") );
		comLineRenderer.material.renderQueue = 3007;			//투케이션 패널보다 약간 쪽제는 좋으나 Global에 의해서 뒤에것이 보일수있음.

		comLineRenderer.useWorldSpace = true;
		// With a 6 degree step there are 360/6 + 1 = 61 vertices; the extra one closes the ring
		// because the loop visits both 0 and 360 degrees.
		comLineRenderer.SetVertexCount( 360 / nAngle + 1 );
		comLineRenderer.SetColors( m_Color, m_Color );
		comLineRenderer.SetWidth( m_Width, m_Width );

		Vector3 vec3Pos;
		RaycastHit rayHit;
		float fRadius;
		int nMask = 1 << LayerMask.NameToLayer("Ball") | 1 << LayerMask.NameToLayer("Flag") | 1 << LayerMask.NameToLayer("Pole");
		nMask = ~ nMask;
		ii = 0;

		
		// The radius is pulled in by half the line width, so the outer edge of the drawn line
		// falls on m_Radius.
		fRadius = m_Radius - m_Width / 2;

		for( float fAngle = 0f; fAngle <= 360f; fAngle += nAngle )
		{
			vec3Pos.x = holePosi.x + fRadius * Mathf.Cos( fAngle * Mathf.Deg2Rad );
			vec3Pos.y = holePosi.y + 100f;
			vec3Pos.z = holePosi.z + fRadius * Mathf.Sin( fAngle * Mathf.Deg2Rad );
			
			if( Physics.Raycast ( vec3Pos, Vector3.down, out rayHit, Mathf.Infinity, nMask ) ) 
			{
				vec3Pos = rayHit.point;
				vec3Pos.y += 0.025f;
			}
			
			comLineRenderer.SetPosition( ii, vec3Pos );
			
			ii ++;
			
		}
	}
	
	public void ShowConcedeLine( bool show )
	{
		if( m_comGameObject )
			m_comGameObject.SetActive( show );
	}

}
