/*
 * Switches Unity's quality level and full-screen 16:9 resolution from a stored graphics setting,
 * or restores the screen size captured at startup. Init must run before ChangeOriginalQuality so
 * that there is a size to restore.
 */
using UnityEngine;
using com.kleberswf.lib.core;

public class GraphicQuality : SingletonMonoBehaviour< GraphicQuality >
{
	private int
		m_fOriginalScreenWidth;

	private int
		m_fOriginalScreenHeight;

	public void Init()
	{
		m_fOriginalScreenWidth = Screen.width;
		m_fOriginalScreenHeight = Screen.height;
	}

	public void ChangeCurrentQuality()
	{
		int nWidth = 1280;
		// Defaults to 1 when unset; any value outside 0–2 falls to the last branch.
		int nLevel = ObnoTro.SecurityPlayerPrefs.GetInt( "GraphicLevel", 1 );
		if( nLevel == 0 )
		{
			QualitySettings.SetQualityLevel( 2, true );
			nWidth = 1920;
		}
		else if( nLevel == 1 )
		{
			QualitySettings.SetQualityLevel( 1, true );
			nWidth = 1280;
		}
		else if( nLevel == 2 )
		{
			QualitySettings.SetQualityLevel( 0, true );
			nWidth = 800;
		}
		else
		{
			QualitySettings.SetQualityLevel( 2, true );
			nWidth = 1280;
		}
		// Integer division keeps 16:9: 800 / 16 = 50, and 50 × 9 = 450.
		Screen.SetResolution( nWidth, ( nWidth / 16 ) * 9, true );
	}

	public void ChangeOriginalQuality()
	{
		QualitySettings.SetQualityLevel( 2, true );
		Screen.SetResolution( m_fOriginalScreenWidth, m_fOriginalScreenHeight, true );
	}
}
