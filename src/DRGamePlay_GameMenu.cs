/*
 * Fills the driving-range menu's labels. In Awake it caches the scene's GameProcess component and
 * sets the mode button and practice-mode captions from the string table. Afterwards,
 * ModifyDistText rewrites the distance captions of one sub-game group in metres or yards. Metre
 * captions are fixed literals. Yard captions multiply each metre value by the M2Y factor reached
 * through the cached GameProcess component, so the yard path needs Awake to have run first. Each
 * call touches only the chosen group, and the other groups keep whatever text they already show.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using com.kleberswf.lib.core;

public class DRGamePlay_GameMenu : MonoBehaviour
{
	//------------
	// member field
	GameProcess m_comGameProc                  = null;

	/// <summary>
	/// All caption fields are assigned in the Inspector. Each one this class writes to must be set,
	/// or that assignment throws a NullReferenceException and the lines after it in the same method
	/// are skipped.
	/// </summary>
	public Text textPraticeModeBtn             = null;
	public Text textDistanceBtn                = null;

	/// <summary>
	/// Seven practice-mode captions, filled in Awake from consecutive string table entries 316 to
	/// 322 in field order.
	/// </summary>
	public Text textPraticeMode_1              = null;
	public Text textPraticeMode_2              = null;
	public Text textPraticeMode_3              = null;
	public Text textPraticeMode_4              = null;
	public Text textPraticeMode_5              = null;
	public Text textPraticeMode_6              = null;
	public Text textPraticeMode_7              = null;

	/// <summary>
	/// Each distance group has one label per fixed metre value, named by that value. The group's
	/// Modify method writes either that value with an m suffix or its yard conversion.
	/// </summary>
	public Text textDriverDist_300m            = null;
	public Text textDriverDist_250m            = null;
	public Text textDriverDist_200m            = null;
	public Text textDriverDist_150m            = null;

	public Text textIronDist_250m              = null;
	public Text textIronDist_200m              = null;
	public Text textIronDist_150m              = null;
	public Text textIronDist_100m              = null;

	public Text textPar3Dist_150m              = null;
	public Text textPar3Dist_140m              = null;
	public Text textPar3Dist_130m              = null;
	public Text textPar3Dist_120m              = null;
	public Text textPar3Dist_110m              = null;
	public Text textPar3Dist_100m              = null;
	public Text textPar3Dist_90m               = null;

	public Text textLobDist_70m                = null;
	public Text textLobDist_65m                = null;
	public Text textLobDist_60m                = null;
	public Text textLobDist_55m                = null;
	public Text textLobDist_50m                = null;

	public Text textAproachDist_40m            = null;
	public Text textAproachDist_35m            = null;
	public Text textAproachDist_30m            = null;
	public Text textAproachDist_25m            = null;
	public Text textAproachDist_20m            = null;
	public Text textAproachDist_15m            = null;

	public Text textBunkerDist_45m             = null;
	public Text textBunkerDist_40m             = null;
	public Text textBunkerDist_35m             = null;
	public Text textBunkerDist_30m             = null;
	public Text textBunkerDist_25m             = null;
	public Text textBunkerDist_20m             = null;
	public Text textBunkerDist_15m             = null;

	public Text textPuttingDist_30m            = null;
	public Text textPuttingDist_25m            = null;
	public Text textPuttingDist_20m            = null;
	public Text textPuttingDist_15m            = null;
	public Text textPuttingDist_10m            = null;
	public Text textPuttingDist_8m             = null;
	public Text textPuttingDist_6m             = null;
	public Text textPuttingDist_4m             = null;
	public Text textPuttingDist_2m             = null;

	//------------
	// member method
	void Awake()
    {
		// GameObject.Find returns null when no active object named GameProcess exists, and the
		// chained GetComponent call then throws. The scene must hold that object with a
		// GameProcess component before this menu wakes.
		m_comGameProc              = GameObject.Find("GameProcess").GetComponent<GameProcess>();

		// Only the two button captions and the practice-mode captions come from the string table.
		// The distance labels are written later, by ModifyDistText, and never localised.
		textPraticeModeBtn.text    = SingletonMonoBehaviour<StringTable>.Instance.GetString(314);
		textDistanceBtn.text       = SingletonMonoBehaviour<StringTable>.Instance.GetString(315);

		textPraticeMode_1.text     = SingletonMonoBehaviour<StringTable>.Instance.GetString(316);
		textPraticeMode_2.text     = SingletonMonoBehaviour<StringTable>.Instance.GetString(317);
		textPraticeMode_3.text     = SingletonMonoBehaviour<StringTable>.Instance.GetString(318);
		textPraticeMode_4.text     = SingletonMonoBehaviour<StringTable>.Instance.GetString(319);
		textPraticeMode_5.text     = SingletonMonoBehaviour<StringTable>.Instance.GetString(320);
		textPraticeMode_6.text     = SingletonMonoBehaviour<StringTable>.Instance.GetString(321);
		textPraticeMode_7.text     = SingletonMonoBehaviour<StringTable>.Instance.GetString(322);
	}

	/// <summary>
	/// Dispatches on the sub-game type, so one call refreshes a single group's labels; call it
	/// again for every group whose unit must change. A type with no case falls to the default
	/// branch and leaves all labels unchanged.
	/// </summary>
	public void ModifyDistText(DrivingRange._DR_SubGame_Type oDRSubGameType, GolfParameter.UNIT_LENGTH oDistUnit)
	{
		switch (oDRSubGameType)
		{
			case DrivingRange._DR_SubGame_Type.DRST_Driver:
				ModifyDriverDistText(oDistUnit);
				break;

			case DrivingRange._DR_SubGame_Type.DRST_Iron:
				ModifyIronDistText(oDistUnit);
				break;

			case DrivingRange._DR_SubGame_Type.DRST_Par3:
				ModifyPar3DistText(oDistUnit);
				break;

			case DrivingRange._DR_SubGame_Type.DRST_Lob:
				ModifyLobDistText(oDistUnit);
				break;

			case DrivingRange._DR_SubGame_Type.DRST_Aproach:
				ModifyAproachDistText(oDistUnit);
				break;

			case DrivingRange._DR_SubGame_Type.DRST_Bunker:
				ModifyBunkerDistText(oDistUnit);
				break;

			case DrivingRange._DR_SubGame_Type.DRST_Putting:
				ModifyPuttingDistText(oDistUnit);
				break;

			default :
				break;
		}
	}

	void ModifyDriverDistText(GolfParameter.UNIT_LENGTH oDistUnit)
	{
		// Only UL_M yields metre text, and every other unit value takes the yard branch. The metre
		// branch never touches m_comGameProc, so it works even before Awake.
		if(oDistUnit == GolfParameter.UNIT_LENGTH.UL_M)
		{
			textDriverDist_300m.text = "300m";
			textDriverDist_250m.text = "250m";
			textDriverDist_200m.text = "200m";
			textDriverDist_150m.text = "150m";
		}
		else
		{
            // Yards are metres times M2Y, formatted with F0, which rounds to a whole number with
            // no decimals. With a hypothetical M2Y of 1.1, 300 * 1.1 gives 330 and the label reads
            // 330yd. The GetComPointer and GetConstants_Pointer chain is re-evaluated on each
            // line.
            textDriverDist_300m.text = string.Format("{0:F0}yd", 300.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textDriverDist_250m.text = string.Format("{0:F0}yd", 250.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textDriverDist_200m.text = string.Format("{0:F0}yd", 200.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textDriverDist_150m.text = string.Format("{0:F0}yd", 150.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
		}
	}

	/// <summary>
	/// Uses the same metre-or-yard pattern as the driver group, for four iron targets from 250 m
	/// down to 100 m in 50 m steps.
	/// </summary>
	void ModifyIronDistText(GolfParameter.UNIT_LENGTH oDistUnit)
	{

		if(oDistUnit == GolfParameter.UNIT_LENGTH.UL_M)
		{
			textIronDist_250m.text = "250m";
			textIronDist_200m.text = "200m";
			textIronDist_150m.text = "150m";
			textIronDist_100m.text = "100m";
		}
		else
		{
            textIronDist_250m.text = string.Format("{0:F0}yd", 250.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textIronDist_200m.text = string.Format("{0:F0}yd", 200.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textIronDist_150m.text = string.Format("{0:F0}yd", 150.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textIronDist_100m.text = string.Format("{0:F0}yd", 100.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
		}
	}

	/// <summary>
	/// Seven par 3 targets in 10 m steps from 150 m to 90 m, with the same branching as the other
	/// groups.
	/// </summary>
	void ModifyPar3DistText(GolfParameter.UNIT_LENGTH oDistUnit)
	{
		if(oDistUnit == GolfParameter.UNIT_LENGTH.UL_M)
		{
			textPar3Dist_150m.text = "150m";
			textPar3Dist_140m.text = "140m";
			textPar3Dist_130m.text = "130m";
			textPar3Dist_120m.text = "120m";
			textPar3Dist_110m.text = "110m";
			textPar3Dist_100m.text = "100m";
			textPar3Dist_90m.text  = "90m";
		}
		else
		{
            textPar3Dist_150m.text = string.Format("{0:F0}yd", 150.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textPar3Dist_140m.text = string.Format("{0:F0}yd", 140.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textPar3Dist_130m.text = string.Format("{0:F0}yd", 130.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textPar3Dist_120m.text = string.Format("{0:F0}yd", 120.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textPar3Dist_110m.text = string.Format("{0:F0}yd", 110.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textPar3Dist_100m.text = string.Format("{0:F0}yd", 100.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            // With a hypothetical M2Y of 1.1, 90 gives 99 and the label reads 99yd.
            textPar3Dist_90m.text  = string.Format("{0:F0}yd", 90.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
		}
	}

	/// <summary>
	/// Five lob targets in 5 m steps from 70 m to 50 m.
	/// </summary>
	void ModifyLobDistText(GolfParameter.UNIT_LENGTH oDistUnit)
	{
		if(oDistUnit == GolfParameter.UNIT_LENGTH.UL_M)
		{
			textLobDist_70m.text  = "70m";
			textLobDist_65m.text  = "65m";
			textLobDist_60m.text  = "60m";
			textLobDist_55m.text  = "55m";
			textLobDist_50m.text  = "50m";
		}
		else
		{
            textLobDist_70m.text = string.Format("{0:F0}yd", 70.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textLobDist_65m.text = string.Format("{0:F0}yd", 65.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textLobDist_60m.text = string.Format("{0:F0}yd", 60.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textLobDist_55m.text = string.Format("{0:F0}yd", 55.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textLobDist_50m.text = string.Format("{0:F0}yd", 50.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
		}
	}

	/// <summary>
	/// Six approach targets in 5 m steps from 40 m to 15 m.
	/// </summary>
	void ModifyAproachDistText(GolfParameter.UNIT_LENGTH oDistUnit)
	{
		if(oDistUnit == GolfParameter.UNIT_LENGTH.UL_M)
		{
			textAproachDist_40m.text  = "40m";
			textAproachDist_35m.text  = "35m";
			textAproachDist_30m.text  = "30m";
			textAproachDist_25m.text  = "25m";
			textAproachDist_20m.text  = "20m";
			textAproachDist_15m.text  = "15m";
		}
		else
		{
            textAproachDist_40m.text = string.Format("{0:F0}yd", 40.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textAproachDist_35m.text = string.Format("{0:F0}yd", 35.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textAproachDist_30m.text = string.Format("{0:F0}yd", 30.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textAproachDist_25m.text = string.Format("{0:F0}yd", 25.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textAproachDist_20m.text = string.Format("{0:F0}yd", 20.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textAproachDist_15m.text = string.Format("{0:F0}yd", 15.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
		}
	}

	/// <summary>
	/// Seven bunker targets in 5 m steps from 45 m to 15 m.
	/// </summary>
	void ModifyBunkerDistText(GolfParameter.UNIT_LENGTH oDistUnit)
	{
		if(oDistUnit == GolfParameter.UNIT_LENGTH.UL_M)
		{
			textBunkerDist_45m.text = "45m";
			textBunkerDist_40m.text = "40m";
			textBunkerDist_35m.text = "35m";
			textBunkerDist_30m.text = "30m";
			textBunkerDist_25m.text = "25m";
			textBunkerDist_20m.text = "20m";
			textBunkerDist_15m.text = "15m";
		}
		else
		{
            textBunkerDist_45m.text = string.Format("{0:F0}yd", 45.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textBunkerDist_40m.text = string.Format("{0:F0}yd", 40.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textBunkerDist_35m.text = string.Format("{0:F0}yd", 35.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textBunkerDist_30m.text = string.Format("{0:F0}yd", 30.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textBunkerDist_25m.text = string.Format("{0:F0}yd", 25.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textBunkerDist_20m.text = string.Format("{0:F0}yd", 20.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textBunkerDist_15m.text = string.Format("{0:F0}yd", 15.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
		}
	}

	/// <summary>
	/// Nine putting targets: 5 m steps from 30 m to 10 m, then 2 m steps down to 2 m.
	/// </summary>
	void ModifyPuttingDistText(GolfParameter.UNIT_LENGTH oDistUnit)
	{
		if(oDistUnit == GolfParameter.UNIT_LENGTH.UL_M)
		{
			textPuttingDist_30m.text = "30m";
			textPuttingDist_25m.text = "25m";
			textPuttingDist_20m.text = "20m";
			textPuttingDist_15m.text = "15m";
			textPuttingDist_10m.text = "10m";
			textPuttingDist_8m.text = "8m";
			textPuttingDist_6m.text = "6m";
			textPuttingDist_4m.text = "4m";
			textPuttingDist_2m.text = "2m";
		}
		else
		{
            textPuttingDist_30m.text = string.Format("{0:F0}yd", 30.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textPuttingDist_25m.text = string.Format("{0:F0}yd", 25.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textPuttingDist_20m.text = string.Format("{0:F0}yd", 20.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textPuttingDist_15m.text = string.Format("{0:F0}yd", 15.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textPuttingDist_10m.text = string.Format("{0:F0}yd", 10.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            // F0 rounding is coarse at short putts. With a hypothetical M2Y of 1.1, 8 gives 8.8,
            // shown as 9yd, and 2 gives 2.2, shown as 2yd.
            textPuttingDist_8m.text  = string.Format("{0:F0}yd", 8.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textPuttingDist_6m.text  = string.Format("{0:F0}yd", 6.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textPuttingDist_4m.text  = string.Format("{0:F0}yd", 4.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            textPuttingDist_2m.text  = string.Format("{0:F0}yd", 2.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
		}
	}
}
