/*
 * Holds per-club tuning values for the Tittle swing sensor, stores them in PlayerPrefs and hands
 * them to TittleAndroidPlugin. Init must run first: it builds the table of built-in defaults and
 * then overlays any saved values with LoadTittleParameterValue. ApplyClubParameterValue reads
 * edited values from scene input fields and saves them, and the Send methods read one club's entry
 * and pass it to the plugin. Every per-club lookup uses the index (int)club - 1 into
 * m_listTittleClubParamValue. The PlayerPrefs keys are the club's enum name plus a fixed suffix,
 * and load, save and reset all build them the same way.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FenneRio;
using UnityEngine.UI;
using com.kleberswf.lib.core;

/// <summary>
/// Tittle Sensor Parameter Value
/// </summary>
public class TittleParameterValue : SingletonMonoBehaviour<TittleParameterValue>
{

	/// <summary>
	/// One club's record: a set of default values fixed at construction, and a set of current
	/// values that can be changed, saved and reset back to those defaults.
	/// </summary>
	public class _TITTLE_PARAMETER_VALUE
	{
        /// <summary>
        /// Kept as the numeric value of GolfClub._CLUB_KIND; the load and save loops cast it back
        /// to the enum to build PlayerPrefs keys.
        /// </summary>
        public short nClubType;
        /// <summary>
        /// The five Default fields are written only by the six-argument constructor, and the
        /// Default methods below copy them back into the matching current fields.
        /// </summary>
        public int nDefaultBackswingSpeed;
        public int nDefaultBackswingDiff;
        public float fDefaultMinimumSpeed;
        public int nDefaultAddressAngleMin;
        public int nDefaultAddressAngleMax;
        /// <summary>
        /// Current values: these are what gets read, saved to PlayerPrefs and sent to the plugin.
        /// </summary>
        public int nBackswingSpeed;
        public int nBackswingDiff;
        public float fMinimumSpeed;
        public int nAddressAngleMin;
        public int nAddressAngleMax;

        /// <summary>
        /// The Default fields are left at zero here, so calling a Default method on an object built
        /// this way sets that current value to 0 (or 0.0f).
        /// </summary>
        public _TITTLE_PARAMETER_VALUE()
        {
            nClubType = 1;
            nBackswingSpeed = 0;
            nBackswingDiff = 0;
            fMinimumSpeed = 0.0f;
            nAddressAngleMin = 0;
            nAddressAngleMax = 0;
        }


        /// <summary>
        /// Copies every value into both the default and the current set, so a new record starts out
        /// already at its defaults.
        /// </summary>
        public _TITTLE_PARAMETER_VALUE(short club, int bsSpeed, int bsDiff, float minSpeed, int addAngMin, int addAngMax)
        {
            nClubType = club;
            nDefaultBackswingSpeed = bsSpeed;
            nDefaultBackswingDiff = bsDiff;
            fDefaultMinimumSpeed = minSpeed;
            nDefaultAddressAngleMin = addAngMin;
            nDefaultAddressAngleMax = addAngMax;

            nBackswingSpeed = bsSpeed;
            nBackswingDiff = bsDiff;
            fMinimumSpeed = minSpeed;
            nAddressAngleMin = addAngMin;
            nAddressAngleMax = addAngMax;
        }

        public void SetClubType(short club) { nClubType = club; }
        public short GetClubType() { return nClubType; }

        /// <summary>
        /// Each Default method discards the current value and restores the one given at
        /// construction; the object's other fields are not touched.
        /// </summary>
        public void DefaultBackswingSpeed() { nBackswingSpeed = nDefaultBackswingSpeed; }
        public void SetBackswingSpeed(int value) { nBackswingSpeed = value; }
        public int GetBackswingSpeed() { return nBackswingSpeed; }

        public void DefaultBackswingDiff() { nBackswingDiff = nDefaultBackswingDiff; }
        public void SetBackswingDiff(int value) { nBackswingDiff = value; }
        public int GetBackswingDiff() { return nBackswingDiff; }

        public void DefaultMinimumSpeed() { fMinimumSpeed = fDefaultMinimumSpeed; }
        public void SetMinimumSpeed(float value) { fMinimumSpeed = value; }
        public float GetMinimumSpeed() { return fMinimumSpeed; }


        public void DefaultAddressAngleMin() { nAddressAngleMin = nDefaultAddressAngleMin; }
        public void SetAddressAngleMin(int value) { nAddressAngleMin = value; }
        public int GetAddressAngleMin() { return nAddressAngleMin; }


        public void DefaultAddressAngleMax() { nAddressAngleMax = nDefaultAddressAngleMax; }
        public void SetAddressAngleMax(int value) { nAddressAngleMax = value; }
        public int GetAddressAngleMax() { return nAddressAngleMax; }
    }



    /// <summary>
    /// Null until Init runs. Position i must hold the club whose numeric kind is i + 1, because
    /// every lookup by club uses (int)club - 1 as the index.
    /// </summary>
    public List<_TITTLE_PARAMETER_VALUE> m_listTittleClubParamValue;

    /// <summary>
    /// Replaces any existing list, so calling Init again drops unsaved changes and reloads from
    /// PlayerPrefs. The rows are added in kind order, WOOD1 at index 0 through PUTTER at index 22,
    /// for 23 entries in all.
    /// </summary>
    public void Init()
    {
        m_listTittleClubParamValue = new List<_TITTLE_PARAMETER_VALUE>();

		// Arguments in order: club, backswing speed, backswing diff, minimum speed, address angle
		// min, address angle max; every wood row gets the same values.
		m_listTittleClubParamValue.Add(new _TITTLE_PARAMETER_VALUE((short)GolfClub._CLUB_KIND.WOOD1,	  -150, 100, 16.0f, 1000, 2200));
        m_listTittleClubParamValue.Add(new _TITTLE_PARAMETER_VALUE((short)GolfClub._CLUB_KIND.WOOD2,	  -150, 100, 16.0f, 1000, 2200));
        m_listTittleClubParamValue.Add(new _TITTLE_PARAMETER_VALUE((short)GolfClub._CLUB_KIND.WOOD3,	  -150, 100, 16.0f, 1000, 2200));
        m_listTittleClubParamValue.Add(new _TITTLE_PARAMETER_VALUE((short)GolfClub._CLUB_KIND.WOOD4,	  -150, 100, 16.0f, 1000, 2200));
        m_listTittleClubParamValue.Add(new _TITTLE_PARAMETER_VALUE((short)GolfClub._CLUB_KIND.WOOD5,	  -150, 100, 16.0f, 1000, 2200));
        m_listTittleClubParamValue.Add(new _TITTLE_PARAMETER_VALUE((short)GolfClub._CLUB_KIND.WOOD6,	  -150, 100, 16.0f, 1000, 2200));
        m_listTittleClubParamValue.Add(new _TITTLE_PARAMETER_VALUE((short)GolfClub._CLUB_KIND.WOOD7,	  -150, 100, 16.0f, 1000, 2200));
        m_listTittleClubParamValue.Add(new _TITTLE_PARAMETER_VALUE((short)GolfClub._CLUB_KIND.WOOD8,	  -150, 100, 16.0f, 1000, 2200));
        m_listTittleClubParamValue.Add(new _TITTLE_PARAMETER_VALUE((short)GolfClub._CLUB_KIND.WOOD9,	  -150, 100, 16.0f, 1000, 2200));

        m_listTittleClubParamValue.Add(new _TITTLE_PARAMETER_VALUE((short)GolfClub._CLUB_KIND.IRON1,	  -150, 100, 8.0f,  1000, 2200));
        m_listTittleClubParamValue.Add(new _TITTLE_PARAMETER_VALUE((short)GolfClub._CLUB_KIND.IRON2,	  -150, 100, 8.0f,  1000, 2200));
        m_listTittleClubParamValue.Add(new _TITTLE_PARAMETER_VALUE((short)GolfClub._CLUB_KIND.IRON3,	  -150, 100, 8.0f,  1000, 2200));
        m_listTittleClubParamValue.Add(new _TITTLE_PARAMETER_VALUE((short)GolfClub._CLUB_KIND.IRON4,	  -150, 100, 8.0f,  1000, 2200));
        m_listTittleClubParamValue.Add(new _TITTLE_PARAMETER_VALUE((short)GolfClub._CLUB_KIND.IRON5,	  -150, 100, 8.0f,  1000, 2200));
        m_listTittleClubParamValue.Add(new _TITTLE_PARAMETER_VALUE((short)GolfClub._CLUB_KIND.IRON6,	  -150, 100, 8.0f,  1000, 2200));
        m_listTittleClubParamValue.Add(new _TITTLE_PARAMETER_VALUE((short)GolfClub._CLUB_KIND.IRON7,	  -150, 100, 8.0f,  1000, 2200));
        m_listTittleClubParamValue.Add(new _TITTLE_PARAMETER_VALUE((short)GolfClub._CLUB_KIND.IRON8,	  -150, 100, 8.0f,  1000, 2200));
        m_listTittleClubParamValue.Add(new _TITTLE_PARAMETER_VALUE((short)GolfClub._CLUB_KIND.IRON9,	  -150, 100, 8.0f,  1000, 2200));

        // Wedges use a smaller backswing speed and diff than woods and irons (-40 and 25 against
        // -150 and 100); SW and LW also lower the minimum speed to 1.3.
        m_listTittleClubParamValue.Add(new _TITTLE_PARAMETER_VALUE((short)GolfClub._CLUB_KIND.PW,		   -40, 25, 4.0f,  1000, 2200));
        m_listTittleClubParamValue.Add(new _TITTLE_PARAMETER_VALUE((short)GolfClub._CLUB_KIND.GW,		   -40, 25, 4.0f,  1000, 2200));
        m_listTittleClubParamValue.Add(new _TITTLE_PARAMETER_VALUE((short)GolfClub._CLUB_KIND.SW,		   -40, 25, 1.3f,  1000, 2200));
        m_listTittleClubParamValue.Add(new _TITTLE_PARAMETER_VALUE((short)GolfClub._CLUB_KIND.LW,		   -40, 25, 1.3f,  1000, 2200));
        // The putter has the smallest values of the table, while the address angle range 1000 to
        // 2200 is the same for every club.
        m_listTittleClubParamValue.Add(new _TITTLE_PARAMETER_VALUE((short)GolfClub._CLUB_KIND.PUTTER,	   -15, 10, 1.15f, 1000, 2200));

		// Must come after the table is built, since it reads the defaults it falls back to from
		// each entry.
		LoadTittleParameterValue();
    }

    /// <summary>
    /// For each entry, PlayerPrefs returns the saved value, or the entry's built-in default when
    /// the key has never been written. On a first run every club therefore keeps its table values.
    /// </summary>
    public void LoadTittleParameterValue()
    {
        for (int i = 0; i < m_listTittleClubParamValue.Count; ++i)
        {
            // Enum ToString gives the member name, so WOOD1 builds keys such as "WOOD1_BS_Speed";
            // these key strings must match the ones used in the save and reset methods exactly.
            GolfClub._CLUB_KIND club = (GolfClub._CLUB_KIND)m_listTittleClubParamValue[i].nClubType;

            string strCheck = string.Format("{0}_BS_Speed", club.ToString());
            m_listTittleClubParamValue[i].SetBackswingSpeed(PlayerPrefs.GetInt(strCheck, m_listTittleClubParamValue[i].nDefaultBackswingSpeed));

            strCheck = string.Format("{0}_BS_Diff", club.ToString());
            m_listTittleClubParamValue[i].SetBackswingDiff(PlayerPrefs.GetInt(strCheck, m_listTittleClubParamValue[i].nDefaultBackswingDiff));

            strCheck = string.Format("{0}_Min_Speed", club.ToString());
            m_listTittleClubParamValue[i].SetMinimumSpeed(PlayerPrefs.GetFloat(strCheck, m_listTittleClubParamValue[i].fDefaultMinimumSpeed));

            strCheck = string.Format("{0}_AddressAngleMin", club.ToString());
            m_listTittleClubParamValue[i].SetAddressAngleMin(PlayerPrefs.GetInt(strCheck, m_listTittleClubParamValue[i].nDefaultAddressAngleMin));

            strCheck = string.Format("{0}_AddressAngleMax", club.ToString());
            m_listTittleClubParamValue[i].SetAddressAngleMax(PlayerPrefs.GetInt(strCheck, m_listTittleClubParamValue[i].nDefaultAddressAngleMax));
        }
    }

    /// <summary>
    /// Writes the current values of all entries under the same keys the loader reads, then flushes
    /// them to storage once at the end.
    /// </summary>
    public void SaveTittleParameterValue()
    {        
        for (int i = 0; i < m_listTittleClubParamValue.Count; ++i)
        {
            GolfClub._CLUB_KIND club = (GolfClub._CLUB_KIND)m_listTittleClubParamValue[i].nClubType;

            string strCheck = string.Format("{0}_BS_Speed", club.ToString());
            PlayerPrefs.SetInt(strCheck, m_listTittleClubParamValue[i].GetBackswingSpeed());      

            strCheck = string.Format("{0}_BS_Diff", club.ToString());
            PlayerPrefs.SetInt(strCheck, m_listTittleClubParamValue[i].GetBackswingDiff()); 

            strCheck = string.Format("{0}_Min_Speed", club.ToString());
            PlayerPrefs.SetFloat(strCheck, m_listTittleClubParamValue[i].GetMinimumSpeed());  

            strCheck = string.Format("{0}_AddressAngleMin", club.ToString());
            PlayerPrefs.SetInt(strCheck, m_listTittleClubParamValue[i].GetAddressAngleMin());

            strCheck = string.Format("{0}_AddressAngleMax", club.ToString());
            PlayerPrefs.SetInt(strCheck, m_listTittleClubParamValue[i].GetAddressAngleMax()); 
        }

        // A single Save after the loop, rather than one per key, writes all 23 clubs in one flush.
        PlayerPrefs.Save();
    }


    /// <summary>
    /// Saves one club only. Values of 24 and above are ignored, because the list has 23 entries
    /// (indices 0 to 22); the club's value must also be at least 1, since index (int)club - 1 would
    /// otherwise be negative.
    /// </summary>
    public void SaveTittleParameterValue(GolfClub._CLUB_KIND club)
    {
        if ((int)club >= 24) return;

        string strCheck;
        
        strCheck = string.Format("{0}_BS_Speed", club.ToString());
        // Index example: PUTTER is the 23rd entry, so if its kind value is 23 this reads index 22.
        PlayerPrefs.SetInt(strCheck, m_listTittleClubParamValue[(int)club - 1].GetBackswingSpeed());

        strCheck = string.Format("{0}_BS_Diff", club.ToString());
        PlayerPrefs.SetInt(strCheck, m_listTittleClubParamValue[(int)club - 1].GetBackswingDiff());

        strCheck = string.Format("{0}_Min_Speed", club.ToString());
        PlayerPrefs.SetFloat(strCheck, m_listTittleClubParamValue[(int)club - 1].GetMinimumSpeed());

        strCheck = string.Format("{0}_AddressAngleMin", club.ToString());
        PlayerPrefs.SetInt(strCheck, m_listTittleClubParamValue[(int)club - 1].GetAddressAngleMin());

        strCheck = string.Format("{0}_AddressAngleMax", club.ToString());
        PlayerPrefs.SetInt(strCheck, m_listTittleClubParamValue[(int)club - 1].GetAddressAngleMax());
 
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Returns all five current values through ref parameters. No range check is done here, so club
    /// must map to an index from 0 to 22.
    /// </summary>
    public void GetClubParameterValue(GolfClub._CLUB_KIND club, ref int nBackswingSpeed, ref int nBackswingDiff, ref float fMinimumSpeed, ref int nAddressAngleMin, ref int nAddressAngleMax)
    {
        nBackswingSpeed = m_listTittleClubParamValue[(int)club - 1].GetBackswingSpeed();
        nBackswingDiff = m_listTittleClubParamValue[(int)club - 1].GetBackswingDiff();
        fMinimumSpeed = m_listTittleClubParamValue[(int)club - 1].GetMinimumSpeed();
        nAddressAngleMin = m_listTittleClubParamValue[(int)club - 1].GetAddressAngleMin();
        nAddressAngleMax = m_listTittleClubParamValue[(int)club - 1].GetAddressAngleMax();
    }
    /// <summary>
    /// The single-value getters below use the same (int)club - 1 lookup, also with no range check.
    /// </summary>
    public void GetBackswingSpeed(GolfClub._CLUB_KIND club, ref int nBackswingSpeed)
    {
        nBackswingSpeed = m_listTittleClubParamValue[(int)club - 1].GetBackswingSpeed();
    }
    public void GetBackswingDiff(GolfClub._CLUB_KIND club, ref int nBackswingDiff)
    {
        nBackswingDiff = m_listTittleClubParamValue[(int)club - 1].GetBackswingDiff();
    }
    public void GetMinimumSpeed(GolfClub._CLUB_KIND club, ref float fMinimumSpeed)
    {
        fMinimumSpeed = m_listTittleClubParamValue[(int)club - 1].GetMinimumSpeed();
    }
    public void GetAddressAngleMin(GolfClub._CLUB_KIND club, ref int nAddressAngleMin)
    {
        nAddressAngleMin = m_listTittleClubParamValue[(int)club - 1].GetAddressAngleMin();
    }
    public void GetAddressAngleMax(GolfClub._CLUB_KIND club, ref int nAddressAngleMax)
    {
        nAddressAngleMax = m_listTittleClubParamValue[(int)club - 1].GetAddressAngleMax();
    }

    /// <summary>
    /// Resets one value of one club to its built-in default and writes it to PlayerPrefs under the
    /// same key the loader reads.
    /// </summary>
    public void DefaultBackswingSpeed(GolfClub._CLUB_KIND club)
    {
        // Same upper bound as the save: 24 and above would run past the 23 entries.
        if ((int)club >= 24) return;

        m_listTittleClubParamValue[(int)club - 1].DefaultBackswingSpeed();

        string strCheck = string.Format("{0}_BS_Speed", club.ToString());
        // No PlayerPrefs.Save call here, unlike SaveTittleParameterValue, so the write is only
        // flushed to storage when a later Save runs.
        PlayerPrefs.SetInt(strCheck, m_listTittleClubParamValue[(int)club - 1].GetBackswingSpeed());
    }

    public void DefaultBackswingDiff(GolfClub._CLUB_KIND club)
    {
        if ((int)club >= 24) return;

        m_listTittleClubParamValue[(int)club - 1].DefaultBackswingDiff();

        string strCheck = string.Format("{0}_BS_Diff", club.ToString());
        PlayerPrefs.SetInt(strCheck, m_listTittleClubParamValue[(int)club - 1].GetBackswingDiff());
    }

    public void DefaultMinimumSpeed(GolfClub._CLUB_KIND club)
    {
        if ((int)club >= 24) return;

        m_listTittleClubParamValue[(int)club - 1].DefaultMinimumSpeed();

        string strCheck = string.Format("{0}_Min_Speed", club.ToString());
        PlayerPrefs.SetFloat(strCheck, m_listTittleClubParamValue[(int)club - 1].GetMinimumSpeed());
    }

    public void DefaultAddressAngleMin(GolfClub._CLUB_KIND club)
    {
        if ((int)club >= 24) return;

        m_listTittleClubParamValue[(int)club - 1].DefaultAddressAngleMin();

        string strCheck = string.Format("{0}_AddressAngleMin", club.ToString());
        PlayerPrefs.SetInt(strCheck, m_listTittleClubParamValue[(int)club - 1].GetAddressAngleMin());
    }

    public void DefaultAddressAngleMax(GolfClub._CLUB_KIND club)
    {
        if ((int)club >= 24) return;

        m_listTittleClubParamValue[(int)club - 1].DefaultAddressAngleMax();

        string strCheck = string.Format("{0}_AddressAngleMax", club.ToString());
        PlayerPrefs.SetInt(strCheck, m_listTittleClubParamValue[(int)club - 1].GetAddressAngleMax()); 
    }

    /// <summary>
    /// Converts a label to the plugin's numeric mode: "Auto" gives 1 and "Manual" gives 2.
    /// </summary>
    public void SendSimulatorMode(string strSimulatorText)
    {
        int nSimulatorMode = 1; // Auto
        // Any other text, including null, leaves the starting value 1, so the plugin is sent Auto.
        if (strSimulatorText == "Auto")
        {
            nSimulatorMode = 1;
        }
        else if (strSimulatorText == "Manual")
        {
            nSimulatorMode = 2;
        }

        TittleAndroidPlugin.Instance.SetSimulatorMode(nSimulatorMode);
    }


    /// <summary>
    /// Maps "Wait" to 0 and "Ready" to 1, any other text staying 0; the result is not passed on
    /// anywhere from this method.
    /// </summary>
    public void SendSwingMode(string strSwingText)
    {
        int nSwingMode = 0; // Wait
        if (strSwingText == "Wait")
        {
            nSwingMode = 0;
        }
        else if (strSwingText == "Ready")
        {
            nSwingMode = 1;
        }
    }


    /// <summary>
    /// Works out both modes with the same mappings as the two methods above, but only the simulator
    /// mode is handed to the plugin.
    /// </summary>
    public void SendSimulatorSwing(string strSimulatorText, string strSwingText)
    {
        int nSimulatorMode = 1; // Auto
        int nSwingMode = 0; // Wait

        if (strSimulatorText == "Auto")
        {
            nSimulatorMode = 1;
        }
        else if (strSimulatorText == "Manual")
        {
            nSimulatorMode = 2;
        }

        if (strSwingText == "Wait")
        {
            nSwingMode = 0;
        }
        else if (strSwingText == "Ready")
        {
            nSwingMode = 1;
        }


        // For example, ("Manual", "Ready") sends 2 here.
        TittleAndroidPlugin.Instance.SetSimulatorMode(nSimulatorMode);
    }

    /// <summary>
    /// Turns a club kind into the name string passed to ChangeClubWithSwingDetectOffset.
    /// </summary>
    public string GetTittleClubName(GolfClub._CLUB_KIND club)
    {
        // Kinds not listed in the switch fall through and get "Driver".
        string str = "Driver";

        switch (club)
        {           
            case GolfClub._CLUB_KIND.WOOD1: str = "Driver"; break;
            // The clubs that return null have no name here, and
            // SendClubParameterValue_ToTittle_WithClubType passes that null through to the plugin
            // unchanged.
            case GolfClub._CLUB_KIND.WOOD2: return null;
            case GolfClub._CLUB_KIND.WOOD3: str = "3-Wood"; break;
            case GolfClub._CLUB_KIND.WOOD4: return null;
            case GolfClub._CLUB_KIND.WOOD5: str = "5-Wood"; break;
            case GolfClub._CLUB_KIND.WOOD6: return null;
            case GolfClub._CLUB_KIND.WOOD7: str = "7-Wood"; break;
            case GolfClub._CLUB_KIND.WOOD8: return null;
            case GolfClub._CLUB_KIND.WOOD9: return null;

            case GolfClub._CLUB_KIND.IRON1: return null;
            case GolfClub._CLUB_KIND.IRON2: return null;
            case GolfClub._CLUB_KIND.IRON3: str = "4-Iron"; break;
            case GolfClub._CLUB_KIND.IRON4: str = "4-Iron"; break;
            case GolfClub._CLUB_KIND.IRON5: str = "5-Iron"; break;
            case GolfClub._CLUB_KIND.IRON6: str = "6-Iron"; break;
            case GolfClub._CLUB_KIND.IRON7: str = "7-Iron"; break;
            case GolfClub._CLUB_KIND.IRON8: str = "8-Iron"; break;
            case GolfClub._CLUB_KIND.IRON9: str = "9-Iron"; break;

            case GolfClub._CLUB_KIND.PW: str = "PW"; break;
            case GolfClub._CLUB_KIND.GW: str = "GW"; break;
            case GolfClub._CLUB_KIND.SW: str = "SW"; break;
            case GolfClub._CLUB_KIND.LW: str = "LW"; break;
            case GolfClub._CLUB_KIND.PUTTER: str = "PT"; break;
        }

        return str;
    }

	/// <summary>
	/// Reads five values from named InputField objects in the scene, stores them as the club's
	/// current values, then saves that club. GameObject.Find only finds active objects, so the five
	/// fields must exist and be active when this runs.
	/// </summary>
	public void ApplyClubParameterValue(GolfClub._CLUB_KIND club)
    {
		// The same bound as the save; the club must also be 1 or more for the list index to be
		// valid.
		if ((int)club >= 24)
			return;
		
        InputField input;

        // backswing speed
        input = GameObject.Find("BackswingSpeed_Edit").GetComponent<InputField>();
        // Convert.ToInt16 accepts only whole numbers from -32768 to 32767; text such as "-150.5"
        // or "" throws a FormatException, and the fields after it are then not read.
        short nBackswingSpeed = Convert.ToInt16(input.text);

        // backswing diff
        input = GameObject.Find("BackswingDiff_Edit").GetComponent<InputField>();
        int nBackswingDiff = Convert.ToInt32(input.text);
        
        // minimum speed
        input = GameObject.Find("MininmumSpeed_Edit").GetComponent<InputField>();
        // Unlike the backswing fields, this value is parsed as a double, so decimal text such as
        // "1.15" is accepted.
        float nMinimumSpeed = (float)Convert.ToDouble(input.text);

        // address min angle
        input = GameObject.Find("AddressAngleMin_Edit").GetComponent<InputField>();
        // The cast truncates toward zero, so "1500.9" becomes 1500.
        short nAddressAngleMin = (short)Convert.ToDouble(input.text);

        // address max angle
        input = GameObject.Find("AddressAngleMax_Edit").GetComponent<InputField>();
        short nAddressAngleMax = (short)Convert.ToDouble(input.text);


        // All five values are stored only after every field has parsed, so a bad entry in any
        // field leaves this club's values unchanged.
        m_listTittleClubParamValue[(int)club - 1].SetBackswingSpeed(nBackswingSpeed);
        m_listTittleClubParamValue[(int)club - 1].SetBackswingDiff(nBackswingDiff);
        m_listTittleClubParamValue[(int)club - 1].SetMinimumSpeed(nMinimumSpeed);
        m_listTittleClubParamValue[(int)club - 1].SetAddressAngleMin(nAddressAngleMin);
        m_listTittleClubParamValue[(int)club - 1].SetAddressAngleMax(nAddressAngleMax);

        // Saving right away keeps the stored values the same as the new ones.
        SaveTittleParameterValue(club);
    }    


    /// <summary>
    /// Sends the club's name and current values to the plugin. Values held as int are cast to
    /// short, so each must fit in -32768 to 32767.
    /// </summary>
    public void SendClubParameterValue_ToTittle_WithClubType(GolfClub._CLUB_KIND club, float fToHoleDist = 300.0f)
    {
        //Backswing Speed, Backswing diff, minimum speed, address min angle, address max angle
        short nBackswingSpeed;
        int nBackswingDiff;
        float nMinimumSpeed;
        short nAddressAngleMin, nAddressAngleMax;

        // May be null for some kinds (see GetTittleClubName), and that null is passed on as it is.
        string strTittleClubType = GetTittleClubName(club);

        // No range check here, so club must map to an index from 0 to 22.
        nBackswingSpeed = (short)m_listTittleClubParamValue[(int)club - 1].GetBackswingSpeed();
        nBackswingDiff = m_listTittleClubParamValue[(int)club - 1].GetBackswingDiff();
        nMinimumSpeed = m_listTittleClubParamValue[(int)club - 1].GetMinimumSpeed();
        // Only for the putter within 5.0 of the hole, for example 3.2: the value sent is 0.7
        // instead of the stored one (1.15 by default). The stored value is not changed, and with
        // the default distance of 300 the stored value is always used.
        if (club == GolfClub._CLUB_KIND.PUTTER && fToHoleDist < 5.0f)
        {
            nMinimumSpeed = 0.7f;
        }
        
        nAddressAngleMin = (short)m_listTittleClubParamValue[(int)club - 1].GetAddressAngleMin();
        nAddressAngleMax = (short)m_listTittleClubParamValue[(int)club - 1].GetAddressAngleMax();

		// The plugin is handed the club name as well as the values, unlike
		// SendClubParameterValue_ToTittle.
		TittleAndroidPlugin.Instance.ChangeClubWithSwingDetectOffset (strTittleClubType, nBackswingSpeed, nBackswingDiff, 
            nMinimumSpeed, nAddressAngleMin, nAddressAngleMax);
    }

    /// <summary>
    /// Sends the same five values without a club name and without the putter distance override.
    /// </summary>
    public void SendClubParameterValue_ToTittle(GolfClub._CLUB_KIND club)
    {
        //Backswing Speed, Backswing diff, minimum speed, address min angle, address max angle
        short nBackswingSpeed;
        int nBackswingDiff;
        float nMinimumSpeed;
        short nAddressAngleMin, nAddressAngleMax;

        nBackswingSpeed = (short)m_listTittleClubParamValue[(int)club - 1].GetBackswingSpeed();
        nBackswingDiff = m_listTittleClubParamValue[(int)club - 1].GetBackswingDiff();
        nMinimumSpeed = m_listTittleClubParamValue[(int)club - 1].GetMinimumSpeed();
        nAddressAngleMin = (short)m_listTittleClubParamValue[(int)club - 1].GetAddressAngleMin();
        nAddressAngleMax = (short)m_listTittleClubParamValue[(int)club - 1].GetAddressAngleMax();

        // The plugin receives the values in the order: backswing speed, backswing diff, minimum
        // speed, address angle min, address angle max.
        TittleAndroidPlugin.Instance.ChangeSwingDetectOffset(nBackswingSpeed, nBackswingDiff, nMinimumSpeed, nAddressAngleMin, nAddressAngleMax);
    }
}
