/*
 * Colors a mesh's vertices by their world height relative to a base height, using a 128-entry
 * gradient built once in Init, and shows that coloring for a limited time. Init caches components
 * (two of them found by scene name), builds the gradient and hides the object. SetBaseYPosi should
 * be called before ShowActive(true), because showing recomputes the colors from the stored base
 * height and restarts the timer. Update hides the object again once the show time has passed, but
 * only after asset loading completes and while the manager's show-time setting reads zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class GreenColorHeight : MonoBehaviour {
    private GameProcess             m_comGameProc;

    private GameObject              m_comGameObject;
    private Renderer                m_comRenderer;        
    private Renderer                m_comGreenRenderer;
    private MeshFilter              m_meshFilter;

    /// <summary>
    /// Gradient indexed by clamped height: seven anchor colors at 0, 21, 42, 63, 84, 105 and 127,
    /// with every other entry linearly interpolated between its two neighbouring anchors.
    /// </summary>
    private List<Color>             m_colorGreenHeightBaseColor;

    /// <summary>
    /// Vertices at exactly this world y map to gradient index 63, the middle anchor.
    /// </summary>
    private float                   m_fBaseHeightValue;


    private float                   m_fStartTime;
    private float                   m_fShowTime;


    // Use this for initialization
    public void                     Init() {
        // GameObject.Find returns null when no object has that name, so GetComponent would then
        // throw; both named objects must exist before Init runs.
        m_comGameProc               = GameObject.Find( "GameProcess" ).GetComponent< GameProcess >();
        m_comGameObject             = gameObject;
        m_comRenderer               = m_comGameObject.GetComponent< Renderer >();
        m_comGreenRenderer          = GameObject.Find( "Green" ).GetComponent< Renderer >();        
        m_meshFilter                = gameObject.GetComponent< MeshFilter >();

        CreateGreenHeightBaseColor();

        m_fStartTime                = Time.time;
        // Default show time in seconds, the same value HideActive passes back in.
        m_fShowTime                 = 7.0f;

        // Starts hidden, so Update does no timing until ShowActive(true) is called.
        m_comGameObject.SetActive( false );
    }

    private void                    CreateGreenHeightBaseColor() {
        int                         b, c;
        float                       d;

        m_colorGreenHeightBaseColor = new List<Color>();        

        // Placeholder fill so the indexed assignments below are in range; the segment loops
        // overwrite all 128 entries, since their ranges cover 0 to 127 without gaps.
        for ( int a = 0 ; a < 128 ; a++ ) {
            m_colorGreenHeightBaseColor.Add( new Color( 120.0f / 255.0f, 120.0f / 255.0f, 50.0f / 255.0f, 1.0f ) );
        }
        
        m_colorGreenHeightBaseColor[ 0 ]    = new Color(   5.0f / 255.0f,  30.0f / 255.0f, 255.0f / 255.0f, 1.0f );
        m_colorGreenHeightBaseColor[ 21 ]   = new Color(   0.0f / 255.0f,  95.0f / 255.0f, 255.0f / 255.0f, 1.0f );
        m_colorGreenHeightBaseColor[ 42 ]   = new Color(   0.0f / 255.0f, 170.0f / 255.0f, 255.0f / 255.0f, 1.0f );
        m_colorGreenHeightBaseColor[ 63 ]   = new Color( 120.0f / 255.0f, 220.0f / 255.0f,  50.0f / 255.0f, 1.0f );
        m_colorGreenHeightBaseColor[ 84 ]   = new Color( 255.0f / 255.0f, 170.0f / 255.0f,   0.0f / 255.0f, 1.0f );
        m_colorGreenHeightBaseColor[ 105 ]  = new Color( 255.0f / 255.0f,  95.0f / 255.0f,   0.0f / 255.0f, 1.0f );
        m_colorGreenHeightBaseColor[ 127 ]  = new Color( 255.0f / 255.0f,  30.0f / 255.0f,   5.0f / 255.0f, 1.0f );

        b                                   = 0;
        c                                   = 21;
        // Each segment interpolates from anchor b to anchor c inclusive, so the anchors are
        // rewritten with themselves (d = 0 and d = 1). For example, a = 10 gives d = 10/21 ≈
        // 0.476, so green ≈ (30 + 0.476 × 65) / 255 ≈ 61/255.
        for ( int a = b ; a <= c ; a++  ) {
            // Each loop reads only its own two anchors, which no earlier loop changes, so the
            // segment order does not affect the result.
            d                       = ( float )( a - b ) / ( float )( c - b );
            float r                 = Mathf.Lerp( m_colorGreenHeightBaseColor[ b ].r, m_colorGreenHeightBaseColor[ c ].r, d );
            float g                 = Mathf.Lerp( m_colorGreenHeightBaseColor[ b ].g, m_colorGreenHeightBaseColor[ c ].g, d );
            float bb                = Mathf.Lerp( m_colorGreenHeightBaseColor[ b ].b, m_colorGreenHeightBaseColor[ c ].b, d );
            m_colorGreenHeightBaseColor[ a ] = new Color( r, g, bb, 1.0f );
        }

        b                       = 21;
        c                       = 42;
        for ( int a = b ; a <= c ; a++  ) {
            d                       = ( float )( a - b ) / ( float )( c - b );
            float r                 = Mathf.Lerp( m_colorGreenHeightBaseColor[ b ].r, m_colorGreenHeightBaseColor[ c ].r, d );
            float g                 = Mathf.Lerp( m_colorGreenHeightBaseColor[ b ].g, m_colorGreenHeightBaseColor[ c ].g, d );
            float bb                = Mathf.Lerp( m_colorGreenHeightBaseColor[ b ].b, m_colorGreenHeightBaseColor[ c ].b, d );
            m_colorGreenHeightBaseColor[ a ] = new Color( r, g, bb, 1.0f );
        }

        b                       = 42;
        c                       = 63;
        for ( int a = b ; a <= c ; a++  ) {
            d                       = ( float )( a - b ) / ( float )( c - b );
            float r                 = Mathf.Lerp( m_colorGreenHeightBaseColor[ b ].r, m_colorGreenHeightBaseColor[ c ].r, d );
            float g                 = Mathf.Lerp( m_colorGreenHeightBaseColor[ b ].g, m_colorGreenHeightBaseColor[ c ].g, d );
            float bb                = Mathf.Lerp( m_colorGreenHeightBaseColor[ b ].b, m_colorGreenHeightBaseColor[ c ].b, d );
            m_colorGreenHeightBaseColor[ a ] = new Color( r, g, bb, 1.0f );
        }

        b                       = 63;
        c                       = 84;
        for ( int a = b ; a <= c ; a++  ) {
            d                       = ( float )( a - b ) / ( float )( c - b );
            float r                 = Mathf.Lerp( m_colorGreenHeightBaseColor[ b ].r, m_colorGreenHeightBaseColor[ c ].r, d );
            float g                 = Mathf.Lerp( m_colorGreenHeightBaseColor[ b ].g, m_colorGreenHeightBaseColor[ c ].g, d );
            float bb                = Mathf.Lerp( m_colorGreenHeightBaseColor[ b ].b, m_colorGreenHeightBaseColor[ c ].b, d );
            m_colorGreenHeightBaseColor[ a ] = new Color( r, g, bb, 1.0f );
        }

        b                       = 84;
        c                       = 105;
        for ( int a = b ; a <= c ; a++  ) {
            d                       = ( float )( a - b ) / ( float )( c - b );
            float r                 = Mathf.Lerp( m_colorGreenHeightBaseColor[ b ].r, m_colorGreenHeightBaseColor[ c ].r, d );
            float g                 = Mathf.Lerp( m_colorGreenHeightBaseColor[ b ].g, m_colorGreenHeightBaseColor[ c ].g, d );
            float bb                = Mathf.Lerp( m_colorGreenHeightBaseColor[ b ].b, m_colorGreenHeightBaseColor[ c ].b, d );
            m_colorGreenHeightBaseColor[ a ] = new Color( r, g, bb, 1.0f );
        }

        // The last segment spans 22 steps instead of 21, so it ends exactly on index 127.
        b                       = 105;
        c                       = 127;
        for ( int a = b ; a <= c ; a++  ) {
            d                       = ( float )( a - b ) / ( float )( c - b );
            float r                 = Mathf.Lerp( m_colorGreenHeightBaseColor[ b ].r, m_colorGreenHeightBaseColor[ c ].r, d );
            float g                 = Mathf.Lerp( m_colorGreenHeightBaseColor[ b ].g, m_colorGreenHeightBaseColor[ c ].g, d );
            float bb                = Mathf.Lerp( m_colorGreenHeightBaseColor[ b ].b, m_colorGreenHeightBaseColor[ c ].b, d );
            m_colorGreenHeightBaseColor[ a ] = new Color( r, g, bb, 1.0f );
        }
    }

    public void                     EnableGreen( bool enable ) {
        m_comGreenRenderer.enabled = enable;
    }

    public bool                     IsActive() {
        return m_comGameObject.activeSelf;
    }

    /// <summary>
    /// Showing always rebuilds the vertex colors, so changes to the base height or mesh position
    /// since the last show take effect.
    /// </summary>
    public void                     ShowActive( bool show, float fShowTime ) {
        m_comGameObject.SetActive( show );

        if ( show == true ) {
            CreateGreenHeightColor();
            m_fStartTime            = Time.time;
            m_fShowTime             = fShowTime;
        }
    }

    public void                     HideActive() {
        // Turns the "Green" renderer back on, since a caller may have switched it off with
        // EnableGreen while this overlay was shown.
        EnableGreen( true );

        ShowActive( false, 7.0f );
    }    

    public void                     SetBaseYPosi( float yPosi ) {
        m_fBaseHeightValue          = yPosi;

        // Stored for the vertex coloring and also passed to the shader. Renderer.material gives
        // this renderer its own material instance, so other objects sharing the material are not
        // affected.
        m_comRenderer.material.SetFloat( "_BaseYPosi", yPosi );
    }

	// Update is called once per frame
	void Update () {
        if ( m_comGameProc == null )
            return;

        if ( m_comGameProc.IsCompleteLoadAssetsBundle() == false )
            return;

                if ( m_comGameObject && m_comGameObject.activeSelf == true ) {
            // Auto-hide happens only when this setting is zero. Any other value leaves the object
            // shown until something calls HideActive or ShowActive(false).
            if ( m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetGreenHeightColorShowTime() == 0 ) {
                if ( Time.time - m_fStartTime >= m_fShowTime
                    ) {
                    HideActive();
                }
            }
        }
	}

    public void         CreateGreenHeightColor() {
        if ( m_meshFilter == null )
            return;

        int                         colorIndex;

        Matrix4x4                   localToWorld = m_comRenderer.transform.localToWorldMatrix;

        // Local-space positions, converted to world space in place inside the loop below.
        Vector3[]                   worldPos = m_meshFilter.mesh.vertices;

        // A mesh with no vertex colors gets a blue entry per vertex first, so the color array
        // below has one slot per vertex.
        if ( m_meshFilter.mesh.colors.Length == 0 ) {
            List< Color >                   currentCol = null;
            currentCol                      = new List<Color>();

            for ( int a = 0 ; a < m_meshFilter.mesh.vertexCount ; a++ ) {
                currentCol.Add( new Color( 0.0f, 0.0f, 1.0f, 1.0f ) );
            }

            m_meshFilter.mesh.SetColors( currentCol );
        }

        float                           multiplier = 1.0f;
        // With a multiplier of 1, this gives a one-unit band centred on the base height; heights
        // outside it clamp to the end colors.
        float                           deadZone = 0.5f / multiplier;

        Color[]                         currentCol2 = m_meshFilter.mesh.colors;
        for ( int a = 0 ; a < m_meshFilter.mesh.colors.Length ; a++ ) {
            worldPos[ a ]               = localToWorld.MultiplyPoint( worldPos[ a ] );
            // Shifting by deadZone puts the base height at 0.5 within the 0 to 1 band.
            float                       height = worldPos[ a ].y - m_fBaseHeightValue + deadZone;
            // Clamping keeps the index within 0 to 127. A vertex 0.2 above the base gives height
            // 0.7 and index 88. Anything 0.5 or more below the base gives index 0, and anything
            // 0.5 or more above gives index 127.
            float                       multipliedHeight = Mathf.Min( Mathf.Max( height, 0.0f ), deadZone * 2.0f ) * multiplier;

            colorIndex                  = ( int )( multipliedHeight * 127.0f );
            currentCol2[ a ]            = m_colorGreenHeightBaseColor[ colorIndex ];
        }

        // Colors must be assigned back to the mesh, because the array obtained above is separate
        // from the mesh's own data.
        m_meshFilter.mesh.colors        = currentCol2;
        m_meshFilter.mesh.RecalculateBounds();
        m_meshFilter.mesh.RecalculateNormals();
    }
}
