/*
 * Holds the course and play settings for the current session as a singleton: selected course, hole
 * count, display units, putting and green options, wind, concede and green-grid settings. Init
 * sets every field. The three unit fields come from SecurityPlayerPrefs when the stored value is
 * in range; otherwise they fall back to a default chosen by system language. The unit setters also
 * write through SecurityPlayerPrefs.SetInt. All other setters change memory only, so Init resets
 * those fields to fixed defaults. Enum-typed getters cast the stored bytes back to GolfParameter
 * enums.
 */
using UnityEngine;
using com.kleberswf.lib.core;
using ObnoTro;
 
public class CCEnv : SingletonMonoBehaviour<CCEnv>
{
    /// <summary>
    /// Init sets this to 1; SetCCIndex overrides it.
    /// </summary>
    public short CCIndex;
    public int CCDataVersion;
    public byte CCHoleCount;

    public byte DistUnit;
    public byte HeightUnit;
    public byte SpeedUnit;

    public byte PuttingLevel;
    public byte GreenSpeed;
    public byte GreenStrength;
    public byte Holeout;

    public byte WindPower;

    public bool isUseConcede;
    public ushort ConcedeLength;

    public byte GreenGridWidth;
    public byte GreenHeightColorShowTime;

    public void Init()
    {
        SystemLanguage lang = Application.systemLanguage;
        
        CCIndex = 1;
        CCDataVersion = 0;
        CCHoleCount = 0;

        // The default of -1 marks a missing value. Only 0..2 are accepted, so a missing value or a
        // stored 3 falls through to the language default. For example, a stored 2 gives DistUnit
        // 2.
        int distUnitValue = SecurityPlayerPrefs.GetInt("QuaveVex_DistUnit", -1);
        if (distUnitValue >= 0 && distUnitValue < 3)
        {
            DistUnit = (byte)distUnitValue;
        }
        else
        {
            // English and Japanese map to 1; Korean, every Chinese variant and any other language
            // map to 0.
            if (lang == SystemLanguage.Korean) DistUnit = 0;
            else if (lang == SystemLanguage.English) DistUnit = 1;
            else if (lang == SystemLanguage.Chinese || lang == SystemLanguage.ChineseSimplified || lang == SystemLanguage.ChineseTraditional) DistUnit = 0;
            else if (lang == SystemLanguage.Japanese) DistUnit = 1;
            else DistUnit = 0;

            SecurityPlayerPrefs.GetInt("QuaveVex_DistUnit", DistUnit);
        }

        int heightUnitValue = SecurityPlayerPrefs.GetInt("QuaveVex_HeightUnit", -1);
        if (heightUnitValue >= 0 && heightUnitValue < 3)
        {
            HeightUnit = (byte)heightUnitValue;
        }
        else
        {
            // English and Japanese map to 2 here rather than 1; every other language maps to 0.
            if (lang == SystemLanguage.Korean) HeightUnit = 0;
            else if (lang == SystemLanguage.English) HeightUnit = 2;
            else if (lang == SystemLanguage.Chinese || lang == SystemLanguage.ChineseSimplified || lang == SystemLanguage.ChineseTraditional) HeightUnit = 0;
            else if (lang == SystemLanguage.Japanese) HeightUnit = 2;
            else HeightUnit = 0;

            SecurityPlayerPrefs.GetInt("QuaveVex_HeightUnit", HeightUnit);
        }

        int speedUnitValue = SecurityPlayerPrefs.GetInt("QuaveVex_SpeedUnit", -1);
        // Accepts only 0..1, a narrower range than the two length units.
        if (speedUnitValue >= 0 && speedUnitValue < 2)
        {
            SpeedUnit = (byte)speedUnitValue;
        }
        else
        {
            SpeedUnit = 0;
            if (lang == SystemLanguage.Korean) SpeedUnit = 0;
            else if (lang == SystemLanguage.English) SpeedUnit = 1;
            else if (lang == SystemLanguage.Chinese || lang == SystemLanguage.ChineseSimplified || lang == SystemLanguage.ChineseTraditional) SpeedUnit = 0;
            else if (lang == SystemLanguage.Japanese) SpeedUnit = 1;
            else SpeedUnit = 0;
            
            SecurityPlayerPrefs.GetInt("QuaveVex_SpeedUnit", SpeedUnit);
        }

        // From here on Init always assigns fixed defaults, replacing any values set earlier in the
        // session.
        PuttingLevel = 2;

        GreenSpeed = 2;
        GreenStrength = 1;
        Holeout = 1;

        WindPower = 1;

        isUseConcede = true;
        // The default concede length is 100, stored as a ushort without any conversion.
        ConcedeLength = 100;

        GreenGridWidth = 2;
        GreenHeightColorShowTime = 0;
    }

    public void SetCCIndex(short idx)
    {
        CCIndex = idx;
    }

    public short GetCCIndex()
    {
        return CCIndex;
    }

    public void SetCCDataVersion(int version)
    {
        CCDataVersion = version;
    }

    public int GetCCDataVersion()
    {
        return CCDataVersion;
    }

    /// <summary>
    /// Stores the enum's numeric value in a byte, and GetCCHoleCount casts it back. The getters for
    /// the other enum-typed settings follow the same pattern.
    /// </summary>
    public void SetCCHoleCount(GolfParameter.HOLECOUNT_TYPE holeCount)
    {
        CCHoleCount = (byte)holeCount;
    }

    public GolfParameter.HOLECOUNT_TYPE GetCCHoleCount()
    {
        return ((GolfParameter.HOLECOUNT_TYPE)CCHoleCount);
    }

    /// <summary>
    /// The unit is saved with SetInt, so the next Init accepts it through the stored-value branch
    /// when it is in 0..2.
    /// </summary>
    public void SetDistUnit(GolfParameter.UNIT_LENGTH value)
    {
        DistUnit = (byte)value;
        SecurityPlayerPrefs.SetInt("QuaveVex_DistUnit", DistUnit);
    }

    public GolfParameter.UNIT_LENGTH GetDistUnit()
    {
        return (GolfParameter.UNIT_LENGTH)DistUnit;
    }

    public void SetHeightUnit(GolfParameter.UNIT_LENGTH value)
    {
        HeightUnit = (byte)value;
        SecurityPlayerPrefs.SetInt("QuaveVex_HeightUnit", HeightUnit);
    }

    public GolfParameter.UNIT_LENGTH GetHeightUnit()
    {
        return (GolfParameter.UNIT_LENGTH)HeightUnit;
    }

    public void SetSpeedUnit(GolfParameter.UNIT_SPEED value)
    {
        SpeedUnit = (byte)value;
        SecurityPlayerPrefs.SetInt("QuaveVex_SpeedUnit", SpeedUnit);
    }

    public GolfParameter.UNIT_SPEED GetSpeedUnit()
    {
        return (GolfParameter.UNIT_SPEED)SpeedUnit;
    }

    /// <summary>
    /// Set in memory only, so the next Init resets it to 2.
    /// </summary>
    public void SetPuttingLevel(GolfParameter.PUTTING_LEVEL value)
    {
        PuttingLevel = (byte)value;
    }

    public GolfParameter.PUTTING_LEVEL GetPuttingLevel()
    {
        return (GolfParameter.PUTTING_LEVEL)PuttingLevel;
    }

    public void SetGreenSpeed(GolfParameter.GREEN_SPEED value)
    {
        GreenSpeed = (byte)value;
    }

    public GolfParameter.GREEN_SPEED GetGreenSpeed()
    {
        return (GolfParameter.GREEN_SPEED)GreenSpeed;
    }

    public void SetGreenStrength(GolfParameter.GREEN_STRENGTH value)
    {
        GreenStrength = (byte)value;
    }

    public GolfParameter.GREEN_STRENGTH GetGreenStrength()
    {
        return (GolfParameter.GREEN_STRENGTH)GreenStrength;
    }

    public void SetHoleout(GolfParameter.HOLEOUT_TYPE value)
    {
        Holeout = (byte)value;
    }

    public GolfParameter.HOLEOUT_TYPE GetHoleout()
    {
        return (GolfParameter.HOLEOUT_TYPE)Holeout;
    }

    /// <summary>
    /// Stored raw, with no range check.
    /// </summary>
    public void SetWindPower(byte value)
    {
        WindPower = value;
    }

    public byte GetWindPower()
    {
        return WindPower;
    }

    public void SetUseConcede(bool use)
    {
        isUseConcede = use;
    }

    public bool IsUseConcede()
    {
        return isUseConcede;
    }

    /// <summary>
    /// Stored in memory only, so Init resets it to 100.
    /// </summary>
    public void SetConcedeLength(ushort value)
    {
        ConcedeLength = value;
    }

    public ushort GetConcedeLength()
    {
        return ConcedeLength;
    }

    public void SetGreenGridWidth(byte value)
    {
        GreenGridWidth = value;
    }

    public byte GetGreenGridWidth()
    {
        return GreenGridWidth;
    }

    public void SetGreenHeightColorShowTime(GolfParameter.GREEN_HEIGHT_COLOR_TIME value)
    {
        GreenHeightColorShowTime = (byte)value;
    }

    public GolfParameter.GREEN_HEIGHT_COLOR_TIME GetGreenHeightColorShowTime()
    {
        return (GolfParameter.GREEN_HEIGHT_COLOR_TIME)GreenHeightColorShowTime;
    }
}
