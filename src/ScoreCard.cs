/*
 * Holds per-hole par values for a course and turns a hole's difference from par into a named score
 * category and its display label. Init must run before the totals or labels are used: it sums the
 * par array into nine-hole and full totals and fills the label strings that GetScoreString
 * returns. GetBasePar and GetResultTextIndex take hole numbers from 1 and map them to zero-based
 * array slots. The nested GAME_SCORE_CARD and GAME_SCORE_FIELD classes hold a player's per-hole
 * shots, results, win values and match outcome.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreCard : MonoBehaviour {

	private short m_9HoleTotalBasePar;		//홀의 9개의 Par의 합
	private short m_TotalBasePar;			//18홀의 Par 합

	/// <summary>
	/// The values index the labels in GetScoreString; SR_OVER_SCORE has no label there and yields
	/// an empty string.
	/// </summary>
	public enum SCORE_RESULT
	{
		SR_HOLEINONE = 0,
		SR_ALBATROSS = 1,
		SR_EAGLE = 2,
		SR_BIRDIE = 3,
		SR_PAR = 4,
		SR_BOGEY = 5,
		SR_DOUBLE_BOGEY = 6,
		SR_TRIPLE_BOGEY = 7,
		SR_QUADRUPLEBOGEY = 8,
		SR_QUINTRUPLEBOGEY = 9,
		SR_DOUBLE_PAR = 10,

		SR_OVER_SCORE = 11,
	}

	public class GAME_SCORE_FIELD
	{
		public ushort nShotCount;			//코스별 샷 개수

		//매치
		public short nResult;				//파와의 관계(전으로 -, 후로 +, 파 = 0)
		public SCORE_RESULT nResultText;
		public bool bMulligan;				//멀리건
		public bool bFinishGame;			//파 4까지만이기때문에, 5개 이상에서의 클럽처크상황때 체크
		public MATCH_VALUE nMatchValue;		//매치 결과

		public GAME_SCORE_FIELD()
		{
			nShotCount = 0;
			nResult = 0;
			// A fresh field therefore reads as a hole in one, with zero shots, until a result is
			// written.
			nResultText = SCORE_RESULT.SR_HOLEINONE;
			bMulligan = false;
			bFinishGame = false;
			nMatchValue = MATCH_VALUE.MV_NONE;
		}
	}

	public enum MATCH_VALUE
	{
		MV_NONE = -1,			//비교전
		MV_DRAW = 0,			//무승부
		MV_LOSS = 1,			//진
		MV_WIN = 2,				//승
	}

	public class GAME_SCORE_CARD
	{
		public List<GAME_SCORE_FIELD> vScore;		//코스별 점수계산 매완
		public List<int> uWinValue;					//스트로크,포인트,매치 게임 승점
		public List<int> uSkinValue;					//스킨 게임 승점 = 4번홀에 사용됨
		public bool bJoinCheck_NewPointGame;		//새로 조인했는지 체크(스코어카드 재계산하기 위해서)
		public bool bJoinNewPointGame;				//ㄴ 위에꺼보면 새로 조인한 사람
		public GAME_SCORE_CARD()
		{
			vScore = new List<GAME_SCORE_FIELD>();
			uWinValue = new List<int>();		
			uSkinValue = new List<int>();		

			// Each of the three lists gets 21 entries in step, so an index valid in one is valid
			// in all three.
			for(byte i = 0;i < 21;i++)
			{
				GAME_SCORE_FIELD vTemp = new GAME_SCORE_FIELD();
				vScore.Add( vTemp );
				uWinValue.Add( 0 );
				uSkinValue.Add( 0 );
			}
			bJoinCheck_NewPointGame = false;
			bJoinNewPointGame = false;
		}
	}

	/// <summary>
	/// Par per hole, zero-based. The size of 18 can be changed in the Inspector, and every total
	/// and lookup follows the actual Length.
	/// </summary>
	public byte[] m_BasePar = new byte[18];

	[HideInInspector] public string STR_HOLEINONE;
	[HideInInspector] public string STR_ALBATROSS;
	[HideInInspector] public string STR_EAGLE;
	[HideInInspector] public string STR_BIRDIE;
	[HideInInspector] public string STR_PAR;
	[HideInInspector] public string STR_BOGEY;
	[HideInInspector] public string STR_DOUBLE_BOGEY;
	[HideInInspector] public string STR_TRIPLE_BOGEY;
	[HideInInspector] public string STR_QUADRUPLEBOGEY;
	[HideInInspector] public string STR_QUINTRUPLEBOGEY;
	[HideInInspector] public string STR_DOUBLE_PAR;

	public void Init()
	{
		m_9HoleTotalBasePar = 0;
		m_TotalBasePar = 0;
		
		// With fewer than nine holes the nine-hole total stays 0. For example, front-nine pars
		// 4,4,3,5,4,4,3,5,4 give 36.
		if(m_BasePar.Length >= 9)
		{
			for(byte i = 0;i < 9;i++)
			{
				m_9HoleTotalBasePar += m_BasePar[i];
			}
		}
		
		// Byte entries are added into a short; 18 holes of at most 255 each, 4590 in all, fit.
		for(byte i = 0;i < m_BasePar.Length;i++)
		{
			m_TotalBasePar += m_BasePar[i];
		}
		
		STR_HOLEINONE = "Hole in one";
		STR_ALBATROSS = "Albatross";
		STR_EAGLE = "Eagle";
		STR_BIRDIE = "Birdie";
		STR_PAR = "Par";
		STR_BOGEY = "Bogey";
		STR_DOUBLE_BOGEY = "Double Bogey";
		STR_TRIPLE_BOGEY = "Triple Bogey";
		STR_QUADRUPLEBOGEY = "Quardruple Bogey";
		STR_QUINTRUPLEBOGEY = "Quintruple Bogey";
		STR_DOUBLE_PAR = "Double Par";
	}

	/// <summary>
	/// Takes a 1-based hole number; 0 or a number past the array returns 4 instead of failing. For
	/// example, hole 1 reads m_BasePar[0].
	/// </summary>
	public byte GetBasePar(byte nHoleIdx)
	{
		byte nReturn = 4;
		if(nHoleIdx < 1 || nHoleIdx > m_BasePar.Length)
			return nReturn;

		return m_BasePar[nHoleIdx-1];
	}

	public byte GetHoleCount()
	{
		return (byte)m_BasePar.Length;;
	}

	public short Get9HoleTotalBasePar()
	{
		return m_9HoleTotalBasePar;
	}

	public short GetTotalBasePar()
	{
		return m_TotalBasePar;
	}

	/// <summary>
	/// Any value without a case, such as SR_OVER_SCORE, gives an empty string.
	/// </summary>
	public string GetScoreString(SCORE_RESULT score)
	{
		string szRetText = string.Empty;
		switch(score)
		{
		case SCORE_RESULT.SR_HOLEINONE:
			szRetText = STR_HOLEINONE;
			break;
		case SCORE_RESULT.SR_ALBATROSS:
			szRetText = STR_ALBATROSS;
			break;
		case SCORE_RESULT.SR_EAGLE:
			szRetText = STR_EAGLE;
			break;
		case SCORE_RESULT.SR_BIRDIE:
			szRetText = STR_BIRDIE;
			break;
		case SCORE_RESULT.SR_PAR:
			szRetText = STR_PAR;
			break;
		case SCORE_RESULT.SR_BOGEY:
			szRetText = STR_BOGEY;
			break;
		case SCORE_RESULT.SR_DOUBLE_BOGEY:
			szRetText = STR_DOUBLE_BOGEY;
			break;
		case SCORE_RESULT.SR_TRIPLE_BOGEY:
			szRetText = STR_TRIPLE_BOGEY;
			break;
		case SCORE_RESULT.SR_QUADRUPLEBOGEY:
			szRetText = STR_QUADRUPLEBOGEY;
			break;
		case SCORE_RESULT.SR_QUINTRUPLEBOGEY:
			szRetText = STR_QUINTRUPLEBOGEY;
			break;
		case SCORE_RESULT.SR_DOUBLE_PAR:
			szRetText = STR_DOUBLE_PAR;
			break;
		default:
			szRetText = string.Empty;
			break;
		}
		return szRetText;
	}

	/// <summary>
	/// result is strokes minus par for the 1-based hole. Par 4 with result -2 (two strokes) gives
	/// SR_EAGLE, and par 3 with result -2 (one stroke) gives SR_HOLEINONE. An out-of-range hole, a
	/// par other than 3 to 6, or a result outside the listed values all give SR_DOUBLE_PAR.
	/// </summary>
	public SCORE_RESULT GetResultTextIndex(byte hole, int result)
	{
		SCORE_RESULT ret = SCORE_RESULT.SR_DOUBLE_PAR;
		if(hole <=0 || hole > m_BasePar.Length)
			return ret;

		// Converts to zero-based; the check above ensures hole is at least 1 here.
		hole -= 1;
		byte nPar = m_BasePar[hole];
		// The highest listed result for each par equals par, which is twice par in strokes. For
		// example, par 3 with result 3 is 6 strokes, SR_DOUBLE_PAR. Results above that also reach
		// SR_DOUBLE_PAR through the default.
		if(nPar == 3)
		{						//타수-기준타수
			if(result == -2)
				ret = SCORE_RESULT.SR_HOLEINONE;
			else if(result == -1)
				ret = SCORE_RESULT.SR_BIRDIE;
			else if(result == 0)
				ret = SCORE_RESULT.SR_PAR;
			else if(result == 1)
				ret = SCORE_RESULT.SR_BOGEY;
			else if(result == 2)
				ret = SCORE_RESULT.SR_DOUBLE_BOGEY;
			else if(result == 3)
				ret = SCORE_RESULT.SR_DOUBLE_PAR;

		}
		else if(nPar == 4)
		{						//타수-기준타수
			if(result == -3)
				ret = SCORE_RESULT.SR_HOLEINONE;
			else if(result == -2)
				ret = SCORE_RESULT.SR_EAGLE;
			else if(result == -1)
				ret = SCORE_RESULT.SR_BIRDIE;
			else if(result == 0)
				ret = SCORE_RESULT.SR_PAR;
			else if(result == 1)
				ret = SCORE_RESULT.SR_BOGEY;
			else if(result == 2)
				ret = SCORE_RESULT.SR_DOUBLE_BOGEY;
			else if(result == 3)
				ret = SCORE_RESULT.SR_TRIPLE_BOGEY;
			else if(result == 4)
				ret = SCORE_RESULT.SR_DOUBLE_PAR;

		}
		else if(nPar == 5)
		{						//타수-기준타수
			if(result == -4)
				ret = SCORE_RESULT.SR_HOLEINONE;
			else if(result == -3)
				ret = SCORE_RESULT.SR_ALBATROSS;
			else if(result == -2)
				ret = SCORE_RESULT.SR_EAGLE;
			else if(result == -1)
				ret = SCORE_RESULT.SR_BIRDIE;
			else if(result == 0)
				ret = SCORE_RESULT.SR_PAR;
			else if(result == 1)
				ret = SCORE_RESULT.SR_BOGEY;
			else if(result == 2)
				ret = SCORE_RESULT.SR_DOUBLE_BOGEY;
			else if(result == 3)
				ret = SCORE_RESULT.SR_TRIPLE_BOGEY;
			else if(result == 4)
				ret = SCORE_RESULT.SR_QUADRUPLEBOGEY;
			else if(result == 5)
				ret = SCORE_RESULT.SR_DOUBLE_PAR;


		}
		else if(nPar == 6)
		{						//타수-기준타수
			// For par 6, both -4 (two strokes) and -3 (three strokes) give SR_ALBATROSS.
			if(result == -5)
				ret = SCORE_RESULT.SR_HOLEINONE;
			else if(result == -4)
				ret = SCORE_RESULT.SR_ALBATROSS;
			else if(result == -3)
				ret = SCORE_RESULT.SR_ALBATROSS;
			else if(result == -2)
				ret = SCORE_RESULT.SR_EAGLE;
			else if(result == -1)
				ret = SCORE_RESULT.SR_BIRDIE;
			else if(result == 0)
				ret = SCORE_RESULT.SR_PAR;
			else if(result == 1)
				ret = SCORE_RESULT.SR_BOGEY;
			else if(result == 2)
				ret = SCORE_RESULT.SR_DOUBLE_BOGEY;
			else if(result == 3)
				ret = SCORE_RESULT.SR_TRIPLE_BOGEY;
			else if(result == 4)
				ret = SCORE_RESULT.SR_QUADRUPLEBOGEY;
			else if(result == 5)
				ret = SCORE_RESULT.SR_QUINTRUPLEBOGEY;
			else if(result == 6)
				ret = SCORE_RESULT.SR_DOUBLE_PAR;

		}

		return ret;
	}
}
