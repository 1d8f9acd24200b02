/*
 * Builds five concentric, ground-hugging ring meshes around the hole as a putting target, each
 * with its own material, and sets the score numbers shown on the rings. RemakeBullsEyeCircle sizes
 * the rings from the distance to the hole and builds them from the outermost ring inward. Each
 * build first deletes any object with the same name, so repeated calls replace rings rather than
 * stack them. Init must run first, because both builders reach other components through
 * m_comGameProc.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuaveVex_Putting_BullsEye_Circle : MonoBehaviour {

	[HideInInspector]
	public GameProcess m_comGameProc;
	public Material[] m_comMaterial;

	private float				PUTTING_BULLS_EYE_CONCEDEDIST		= 1.3f;

	public short				CIRCLE_VERTEXT_COUNT				= 1440;
	public float				m_fAddHeight						= 0.1f;

	// Use this for initialization

	public void Init ()
{
		m_comGameProc = GameObject.Find( "GameProcess" ).GetComponent<GameProcess>();
	}
	
	public void RemakeBullsEyeCircle( Vector3 holePosi, float toHoleDist ) 
	{
		float fRadius = PUTTING_BULLS_EYE_CONCEDEDIST;

		// The outer radius goes linearly from 1.3 at distance 3 to 2.8 at distance 12, and
		// Mathf.Lerp clamps it to those ends; e.g. distance 7.5 gives t = 0.5 and a radius of
		// 2.05.
		fRadius = Mathf.Lerp( PUTTING_BULLS_EYE_CONCEDEDIST, 2.8f, (toHoleDist-3)/9);

		short nCnt = 5; //1 Circle: Blue,Green,Gold,Orange,Red
		// Thickness splits the diameter into 2n-1 = 9 bands, so five rings of this width stepping
		// inward fill the radius; a radius of 2.05 gives about 0.456 per ring.
		float fTickness = fRadius * 2 / ( nCnt * 2 - 1);

		// The outermost ring's number is byMiddle and each inner ring counts down by one; e.g.
		// distance 9 gives 7, 6, 5, 4, 3 for ring indices 4 down to 0.
		byte byMiddle = 5;
		//Line Length
		if( toHoleDist >= 5f && toHoleDist < 8f )				byMiddle = 6;
		else if( toHoleDist >= 8f && toHoleDist < 11f )		byMiddle = 7;
		else if( toHoleDist >= 11f && toHoleDist <= 13f )		byMiddle = 8;
		else 													byMiddle = 5;

		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPuttingZone_BullsEye_Text( 4, byMiddle );
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPuttingZone_BullsEye_Text( 3, (byte)(byMiddle - 1) );
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPuttingZone_BullsEye_Text( 2, (byte)(byMiddle - 2) );
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPuttingZone_BullsEye_Text( 1, (byte)(byMiddle - 3) );
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPuttingZone_BullsEye_Text( 0, (byte)(byMiddle - 4) );

 
		MakeBullsEyeCircle( holePosi, "BullsEye_Circle_Blue", 4, fRadius, fTickness );
		fRadius -= fTickness;

		MakeBullsEyeCircle( holePosi, "BullsEye_Circle_Green", 3, fRadius, fTickness );
		fRadius -= fTickness;		
		
		MakeBullsEyeCircle( holePosi, "BullsEye_Circle_Gold", 2, fRadius, fTickness );
		fRadius -= fTickness;
		
		MakeBullsEyeCircle( holePosi, "BullsEye_Circle_Orange", 1, fRadius, fTickness );
		fRadius -= fTickness;
		
		MakeBullsEyeCircle( holePosi, "BullsEye_Circle_Red", 0, fRadius, fTickness );
	}	
	
	private void MakeBullsEyeCircle( Vector3 holePosi, string name, byte materialIndex, float fRadius, float fTickness )
	{
		DestroyObject( GameObject.Find( name ) );

		short ii;
		short nPoints = CIRCLE_VERTEXT_COUNT; 
		int nTriangleCnt = 0;
		Vector3 vecPosi;
		RaycastHit rayHit;
		GameObject flag = null;
		GameObject poleCollider = null;
		
		flag = GameObject.Find( "Flag_Pole" );
		if (flag) {
			flag.SetActive (false);		//Raycast 가 Flag에 닿지 않도록 하기 위해서.
		}
		poleCollider = GameObject.Find( "Flag_PoleCollider" );
		if (poleCollider) {
			poleCollider.SetActive (false);		//Raycast 가 Flag에 닿지 않도록 하기 위해서.
		}
		
		GameObject circle = new GameObject( name );
		
		//Mesh를 위한 MeshFilter, MeshRenderer 설정
		MeshFilter filter = circle.AddComponent< MeshFilter >();
		MeshRenderer renderer = circle.AddComponent< MeshRenderer >();
		
		List<Vector3> verts = new List<Vector3>();
		List<int> triangles = new List<int>();		//Vertex를 이어서 Fill 된 삼각형을 만든다.
		List<Vector3> normals = new List<Vector3>();	//법선 백터 Shader 효과
		List<Color> colors = new List<Color>();		//Mesh에 Color, Gradient 효과
		
		float fAngle = 0f;
		float fDrawRadius;

		// Dividing by count-1 makes the last vertex land on, or wrap back to, the first point at 0
		// degrees, so the strip closes without an extra triangle.
		float fAngleTick = 360f / ( CIRCLE_VERTEXT_COUNT - 1 );

		GolfParameter.PUTTING_LEVEL eCurrentPuttingLevel;
		eCurrentPuttingLevel = m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetPuttingLevel();
		float fPuttingLevelHolecupRaidus = m_comGameProc.GetComPointer().GetConstants_Pointer().GetPuttingLevelHolecupRaidus( eCurrentPuttingLevel );

		//Layer MASK
		int nMask = 1 << LayerMask.NameToLayer("Ball") | 1 << LayerMask.NameToLayer("Flag") | 1 << LayerMask.NameToLayer("Pole");
		nMask = ~ nMask;

		for (ii = 0; ii < nPoints; ii++) {
			for( byte cc = 0 ; cc < 2 ; ++cc ) {

				// Each angle adds two vertices, the outer edge then the inner edge, so vertex 2k
				// is outer and vertex 2k+1 is inner.
				if( cc == (int)0 )
				{
					fDrawRadius = fRadius;
				}
				else
				{
					fDrawRadius = fRadius - fTickness;

					// The inner edge is kept at least 1.2 times the cup radius for the current
					// putting level, so the innermost ring leaves an opening around the cup.
					if( fDrawRadius <= fPuttingLevelHolecupRaidus*1.2f)
					{
						fDrawRadius = fPuttingLevelHolecupRaidus*1.2f;
					}
				}

				vecPosi.x = holePosi.x + fDrawRadius * Mathf.Cos( Mathf.Deg2Rad * fAngle );
				vecPosi.y = holePosi.y + 10f;
				vecPosi.z = holePosi.z + fDrawRadius * Mathf.Sin( Mathf.Deg2Rad * fAngle );

				// Vertices sit m_fAddHeight above whatever the downward ray hits outside the ball,
				// flag and pole layers; a miss drops the vertex 10 units below the hole.
				if( Physics.Raycast ( vecPosi, Vector3.down, out rayHit, Mathf.Infinity, nMask ) ) {
					vecPosi.y = rayHit.point.y + m_fAddHeight;
				}
				else {
					vecPosi.y = holePosi.y - 10f;
				}

				verts.Add( vecPosi );
				normals.Add( new Vector3( 0 , 1 , 0) );
				colors.Add(new Color( 1, 0, 0, 0.5f) );

				nTriangleCnt ++;
			}
			
			
			fAngle += fAngleTick;
			
			if( fAngle >= 360 ) fAngle -= 360;
		}
		
		// Two triangles per neighbouring pair of angles join the outer and inner edges into a quad
		// strip; 1439 steps use indices up to 2*1438+3 = 2879, the last vertex.
		for( ii = 0 ; ii < CIRCLE_VERTEXT_COUNT - 1 ; ++ii ) {
			int t = ii * 2;
			
			triangles.Add(t + 1); 
			triangles.Add(t + 2);
			triangles.Add(t); 

			triangles.Add(t + 3); 
			triangles.Add(t + 2);
			triangles.Add(t + 1); 
		}

		
		filter.mesh.Clear();
		
		filter.mesh.vertices = verts.ToArray();
		filter.mesh.triangles = triangles.ToArray();
		
		filter.mesh.normals = normals.ToArray();
		filter.mesh.colors = colors.ToArray();
		
		
		filter.mesh.Optimize();
		filter.mesh = filter.mesh;
		
		//Renderer 셋팅
		renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;		//그림자 생성 안 함
		renderer.receiveShadows = false;
		renderer.material = m_comMaterial[materialIndex];

		if( flag ) {	flag.SetActive (true); }
		if( poleCollider ) {	poleCollider.SetActive (true); }
 
	}

	public void DeleteBullsEyeCirlce()
	{
		DestroyObject( GameObject.Find( "BullsEye_Circle_Blue" ) );
		DestroyObject( GameObject.Find( "BullsEye_Circle_Green" ) );
		DestroyObject( GameObject.Find( "BullsEye_Circle_Gold" ) );
		DestroyObject( GameObject.Find( "BullsEye_Circle_Orange" ) );
		DestroyObject( GameObject.Find( "BullsEye_Circle_Red" ) );
	}

}
