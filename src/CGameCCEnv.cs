using UnityEngine;

public class CGameCCEnv : com.kleberswf.lib.core.SingletonMonoBehaviour<CGameCCEnv>
{
	public ushort nCCIndex;										// CC 인덱스
	public string strCCName;									// CC 이름
	public GolfParameter.HOLECOUNT_TYPE nHoleCount;				// CC가 갖고 있는 홀 갯수
	/// <summary>
	/// Out and in course indices default to 0 and 1, the two nine-hole halves of an 18-hole course.
	/// </summary>
	public byte nOutCourseIdx;		// OutCourse Index.
	public byte nInCourseIdx;		// InCourse Index.

	public byte nCCLevel;											// cc난이도
	public byte nCCGreenLevel;										// cc 그린 난이도
	public byte[] nBasePar;											// 각홀에 기본 Par
	public GolfParameter.UNIT_LENGTH nDistUnit;					// 거리 단위
	public GolfParameter.UNIT_LENGTH nHeightUnit;					// 높이 단위
	public GolfParameter.UNIT_SPEED nSpeedUnit;					// 속도 단위
	public GolfParameter.PUTTING_LEVEL nPuttingLevel;				// 퍼팅 레벨
	public GolfParameter.GREEN_SPEED	nGreenSpeed;				// 그린스피트
	public GolfParameter.GREEN_STRENGTH	nGreenStrength;			// 강도
	public GolfParameter.HOLEOUT_TYPE nHoleOut;					// HoleOut 룰
	public float	fWindPower;												// 바람값
	public ushort nConcedeLength;									// 컨시드 기준 거리
	public byte nGreenGridWidth;
	public GolfParameter.GREEN_HEIGHT_COLOR_TIME nGreenHeightColorTime;

	/// <summary>
	/// Default environment; the string lookup needs StringTable.Instance to be available when this
	/// runs.
	/// </summary>
	public void Init()
	{
		// 등급
		nCCIndex							= 0;
		
		// 이름
		strCCName							= StringTable.Instance.GetString(99);
		
		// 홀수
		nHoleCount							= GolfParameter.HOLECOUNT_TYPE.HCT_18;
		
		// OutCourse Index.
		nOutCourseIdx						= 0;
		
		// InCourse Index.
		nInCourseIdx						= 1;
		
		// 공용 난이도
		nCCLevel							= 3;
		
		// 공용 그린 난이도
		nCCGreenLevel						= 3;
		
		// 각홀 기본 Par
		nBasePar							= new byte[18];
		// Every hole defaults to par 4, so an 18-hole default course totals par 72.
		for (short i = 0; i < 18; i++)
		{
			nBasePar[i]				= 4;
		}
		
		// 길이단위
		nDistUnit						= GolfParameter.UNIT_LENGTH.UL_METTER;
		
		// 높이단위
		nHeightUnit						= GolfParameter.UNIT_LENGTH.UL_METTER;
		
		// 스피드 단위
		nSpeedUnit						= GolfParameter.UNIT_SPEED.UW_SPEED_MSEC;

		// 퍼팅레벨
		nPuttingLevel = GolfParameter.PUTTING_LEVEL.PL_3;
		
		// 그린스피드
		nGreenSpeed						= GolfParameter.GREEN_SPEED.GS_3;
		
		// 그린강도
		nGreenStrength					= GolfParameter.GREEN_STRENGTH.GSTRENGTH_2;

		// HoleOut 룰
		nHoleOut = GolfParameter.HOLEOUT_TYPE.HOT_DOUBLEPAR;

		// WindPower.
		fWindPower						= 2.0f;
		
		// Concede Length
		nConcedeLength					= 100;

		// GreenGridWidth
		nGreenGridWidth = 2;

		// GreenHeightColorTime.
		nGreenHeightColorTime = GolfParameter.GREEN_HEIGHT_COLOR_TIME.GHCT_CONTINUOUSLY;
	}
}
