/*
 * Runs a Unity parameter panel that reads the captions of dropdowns it finds by name at click time
 * and passes them, or the GolfClub._CLUB_KIND made from the club caption, to the
 * TittleParameterValue singleton to send, fetch, reset or apply values. Most handlers call
 * GameObject.Find on every click instead of keeping references, so active objects with exactly
 * these names must exist in the scene; otherwise Find returns null and the GetComponent call after
 * it throws. Per-club values go from the singleton to five InputFields as text. The title is
 * filled from the StringTable singleton once, in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using jalrolix;

public class SetTittleParameterUI : MonoBehaviour {

    /// <summary>
    /// Set in the Inspector; Start writes to it, so it must be assigned before this object starts.
    /// </summary>
    public Text textTitle;

	public void Start()
    {
		// Start runs once per object, so the title is read from the table only the first time the
		// panel becomes active.
		textTitle.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(137);
	}

    public void Click_HideWindow()
    {
        // Deactivates the panel's own GameObject; showing it again will not run Start a second
        // time.
        gameObject.SetActive( false );
    }

	public void Click_SimulatorMode()
	{
        // The dropdown's caption text, not its index, is what gets sent, so the visible option
        // label is the value.
        Dropdown dd	= GameObject.Find( "SimulatorMode_Select" ).GetComponent<Dropdown>();
		com.kleberswf.lib.core.SingletonMonoBehaviour<TittleParameterValue>.Instance.SendSimulatorMode( dd.captionText.text );
	}

	public void Click_SwingReady()
	{
        Dropdown dd	= GameObject.Find( "SwingReady" ).GetComponent<Dropdown>();
	}
	
	public void Click_SendSimulatorSwing()
	{
        Dropdown	dd_Mode	= GameObject.Find( "SimulatorMode_Select" ).GetComponent<Dropdown>();
        Dropdown	dd_Swing	= GameObject.Find( "SwingReady_Select" ).GetComponent<Dropdown>();

		// Both captions are read at the moment of the click and passed in order: the mode first,
		// the swing second.
		com.kleberswf.lib.core.SingletonMonoBehaviour<TittleParameterValue>.Instance.SendSimulatorSwing( dd_Mode.captionText.text, dd_Swing.captionText.text );		
	}	

	/// <summary>
	/// Compares the caption exactly and case-sensitively; any caption missing from the chain,
	/// including null or empty, keeps the WOOD1 default. For example, "Iron7" gives IRON7, while
	/// "driver" and "Driver" both give WOOD1, so a WOOD1 result does not show whether the caption
	/// was recognised.
	/// </summary>
	public GolfClub._CLUB_KIND GetGolfClubIndex( string strClubName )
	{
		GolfClub._CLUB_KIND	i	= GolfClub._CLUB_KIND.WOOD1;
			
		if ( strClubName == "Driver" ) {		i = GolfClub._CLUB_KIND.WOOD1;				}
		else if ( strClubName == "W2" ) {		i = GolfClub._CLUB_KIND.WOOD2;				}		
		else if ( strClubName == "W3" ) {		i = GolfClub._CLUB_KIND.WOOD3;				}		
		else if ( strClubName == "W4" ) {		i = GolfClub._CLUB_KIND.WOOD4;				}		
		else if ( strClubName == "W5" ) {		i = GolfClub._CLUB_KIND.WOOD5;				}		
		else if ( strClubName == "W6" ) {		i = GolfClub._CLUB_KIND.WOOD6;				}		
		else if ( strClubName == "W7" ) {		i = GolfClub._CLUB_KIND.WOOD7;				}		
		else if ( strClubName == "W8" ) {		i = GolfClub._CLUB_KIND.WOOD8;				}		
		else if ( strClubName == "W9" ) {		i = GolfClub._CLUB_KIND.WOOD9;				}		
		else if ( strClubName == "Iron1" ) {		i = GolfClub._CLUB_KIND.IRON1;				}					
		else if ( strClubName == "Iron2" ) {		i = GolfClub._CLUB_KIND.IRON2;				}					
		else if ( strClubName == "Iron3" ) {		i = GolfClub._CLUB_KIND.IRON3;				}					
		else if ( strClubName == "Iron4" ) {		i = GolfClub._CLUB_KIND.IRON4;				}					
		else if ( strClubName == "Iron5" ) {		i = GolfClub._CLUB_KIND.IRON5;				}					
		else if ( strClubName == "Iron6" ) {		i = GolfClub._CLUB_KIND.IRON6;				}					
		else if ( strClubName == "Iron7" ) {		i = GolfClub._CLUB_KIND.IRON7;				}					
		else if ( strClubName == "Iron8" ) {		i = GolfClub._CLUB_KIND.IRON8;				}					
		else if ( strClubName == "Iron9" ) {		i = GolfClub._CLUB_KIND.IRON9;				}					
		else if ( strClubName == "PW" ) {		i = GolfClub._CLUB_KIND.PW;					}
		else if ( strClubName == "GW" ) {		i = GolfClub._CLUB_KIND.GW;					}
		else if ( strClubName == "SW" ) {		i = GolfClub._CLUB_KIND.SW;					}
		else if ( strClubName == "LW" ) {		i = GolfClub._CLUB_KIND.LW;					}
		else if ( strClubName == "Putter" ) {		i = GolfClub._CLUB_KIND.PUTTER;				}

		return i;
	}

    public void SelectDropdownItem(short nIdx)
    {
        // nIdx is a position in the dropdown's option list, so 0 selects the first option; the
        // short widens to int on assignment.
        Dropdown dd = GameObject.Find("ClubSelect_Select").GetComponent<Dropdown>();

        // Setting value changes the selection and its caption, which Click_SelectClub reads next.
        dd.value = nIdx;

        // Called directly so the five fields show the newly selected club's values.
        Click_SelectClub();
    }

	public	void	Click_SelectClub()
	{
        Dropdown dd	= GameObject.Find( "ClubSelect_Select" ).GetComponent<Dropdown>();

		// These locals start at zero and are filled through the ref arguments below.
		int		n_backswingspeed = 0;
		int		n_backswingdiff = 0;
		float	n_minimumspeed = 0;
		int		n_address_min = 0;
		int		n_address_max = 0;

        // The club is taken from the caption text, so it depends on the labels matching the
        // strings in GetGolfClubIndex.
        GolfClub._CLUB_KIND		eClubIndex	= GetGolfClubIndex( dd.captionText.text );

		com.kleberswf.lib.core.SingletonMonoBehaviour<TittleParameterValue>.Instance.GetClubParameterValue( eClubIndex, 
				ref n_backswingspeed, ref n_backswingdiff, ref n_minimumspeed, 
					ref n_address_min, ref n_address_max );

        // The same InputField variable is reused for each of the five fields.
        InputField ed	= GameObject.Find( "BackswingSpeed_Edit" ).GetComponent<InputField>();
        ed.text = n_backswingspeed.ToString();

		ed		= GameObject.Find( "BackswingDiff_Edit" ).GetComponent<InputField>();
        ed.text = n_backswingdiff.ToString();

		ed		= GameObject.Find( "MininmumSpeed_Edit" ).GetComponent<InputField>();
        // float.ToString uses the current culture, so 1.5 can appear as "1,5" on some systems.
        ed.text = n_minimumspeed.ToString();

		ed		= GameObject.Find( "AddressAngleMin_Edit" ).GetComponent<InputField>();
        ed.text = n_address_min.ToString();

		ed		= GameObject.Find( "AddressAngleMax_Edit" ).GetComponent<InputField>();
        ed.text = n_address_max.ToString();

	}	

	/// <summary>
	/// Each call re-reads the dropdown and does its own reset and read-back, so the five fields all
	/// end up showing the selected club's values.
	/// </summary>
	public	void	Click_DefaultAll()
	{
		Click_DefaultBackswingSpeed();
		Click_DefaultBackswingDiff();
		Click_DefaultMimimumSpeed();
		Click_DefaultAddressAngleMin();
		Click_DefaultAddressAngleMax();
	}	
	
	public	void	Click_DefaultBackswingSpeed()
	{
        Dropdown dd	= GameObject.Find( "ClubSelect_Select" ).GetComponent<Dropdown>();
        GolfClub._CLUB_KIND		eClubIndex	= GetGolfClubIndex( dd.captionText.text );
		// The reset comes before the read so the field shows the restored value, not the one from
		// before.
		com.kleberswf.lib.core.SingletonMonoBehaviour<TittleParameterValue>.Instance.DefaultBackswingSpeed( eClubIndex );	

        InputField ed	= GameObject.Find( "BackswingSpeed_Edit" ).GetComponent<InputField>();
		int		n_backswingspeed = 0;
		com.kleberswf.lib.core.SingletonMonoBehaviour<TittleParameterValue>.Instance.GetBackswingSpeed( eClubIndex, ref n_backswingspeed );	
        ed.text = n_backswingspeed.ToString();
		
	}
	
	public	void	Click_DefaultBackswingDiff()
	{
        Dropdown dd	= GameObject.Find( "ClubSelect_Select" ).GetComponent<Dropdown>();
        GolfClub._CLUB_KIND		eClubIndex	= GetGolfClubIndex( dd.captionText.text );
		// Same reset-then-read pattern as for backswing speed, for the backswing diff field.
		com.kleberswf.lib.core.SingletonMonoBehaviour<TittleParameterValue>.Instance.DefaultBackswingDiff( eClubIndex );	

        InputField ed	= GameObject.Find( "BackswingDiff_Edit" ).GetComponent<InputField>();
		int		n_backswingdiff = 0;
		com.kleberswf.lib.core.SingletonMonoBehaviour<TittleParameterValue>.Instance.GetBackswingDiff( eClubIndex, ref n_backswingdiff );	
        ed.text = n_backswingdiff.ToString();
	}
	
	public	void	Click_DefaultMimimumSpeed()
	{	
        Dropdown dd	= GameObject.Find( "ClubSelect_Select" ).GetComponent<Dropdown>();
        GolfClub._CLUB_KIND		eClubIndex	= GetGolfClubIndex( dd.captionText.text );
		com.kleberswf.lib.core.SingletonMonoBehaviour<TittleParameterValue>.Instance.DefaultMinimumSpeed( eClubIndex );	

        InputField ed	= GameObject.Find( "MininmumSpeed_Edit" ).GetComponent<InputField>();
		// Minimum speed is the only one of the five values held as a float; the others are ints.
		float		n_minimumspeed	= 0;
		com.kleberswf.lib.core.SingletonMonoBehaviour<TittleParameterValue>.Instance.GetMinimumSpeed( eClubIndex, ref n_minimumspeed );	
        ed.text = n_minimumspeed.ToString();
	}
	
	public	void	Click_DefaultAddressAngleMin()
	{	
        Dropdown dd	= GameObject.Find( "ClubSelect_Select" ).GetComponent<Dropdown>();
        GolfClub._CLUB_KIND		eClubIndex	= GetGolfClubIndex( dd.captionText.text );
		// Min and max angles are reset by separate handlers, so Click_DefaultAll is the one that
		// restores both together.
		com.kleberswf.lib.core.SingletonMonoBehaviour<TittleParameterValue>.Instance.DefaultAddressAngleMin( eClubIndex );

        InputField ed	= GameObject.Find( "AddressAngleMin_Edit" ).GetComponent<InputField>();
		int		n_angle	= 0;
		com.kleberswf.lib.core.SingletonMonoBehaviour<TittleParameterValue>.Instance.GetAddressAngleMin( eClubIndex, ref n_angle );	
        ed.text = n_angle.ToString();
	}

	public	void	Click_DefaultAddressAngleMax()
	{	
        Dropdown dd	= GameObject.Find( "ClubSelect_Select" ).GetComponent<Dropdown>();
        GolfClub._CLUB_KIND		eClubIndex	= GetGolfClubIndex( dd.captionText.text );
		com.kleberswf.lib.core.SingletonMonoBehaviour<TittleParameterValue>.Instance.DefaultAddressAngleMax( eClubIndex );

        InputField ed	= GameObject.Find( "AddressAngleMax_Edit" ).GetComponent<InputField>();
		int		n_angle	= 0;
		com.kleberswf.lib.core.SingletonMonoBehaviour<TittleParameterValue>.Instance.GetAddressAngleMax( eClubIndex, ref n_angle );	
        ed.text = n_angle.ToString();
	}

	public	void	Click_ApplyClubParameterValue()
	{	
        Dropdown dd	= GameObject.Find( "ClubSelect_Select" ).GetComponent<Dropdown>();
        GolfClub._CLUB_KIND		eClubIndex	= GetGolfClubIndex( dd.captionText.text );

		// Only the club kind is passed; this method reads none of the five InputFields.
		com.kleberswf.lib.core.SingletonMonoBehaviour<TittleParameterValue>.Instance.ApplyClubParameterValue( eClubIndex );
	}	
}
