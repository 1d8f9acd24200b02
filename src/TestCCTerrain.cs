/*
 * Holds inspector references to a terrain, its data and render flags.
 */
using UnityEngine;

public class TestCCTerrain : MonoBehaviour 
{
	public Terrain m_comTerrain;
	public TerrainData m_comTerrainData;
	public TerrainRenderFlags m_comTerrainRenderFlags;

	void Start () 
	{
	
	}

	void Update () 
	{
	
	}
}
