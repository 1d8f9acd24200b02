/*
 * Holds a backspin table loaded from a comma-separated text resource and turns ball speed, launch
 * angle and side angle into a backspin value; it also computes side spin from club kind and
 * angles. Awake creates 80 empty speed buckets before loading, and the loader appends each row to
 * the bucket for its integer speed, so rows in a bucket keep file order. The public backspin
 * lookup picks a bucket by speed, scans its rows by angle and hands one or two rows to a private
 * overload that scales the average by side angle and adds random spin.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class GetSpin : MonoBehaviour {

	public class GETSPIN_SHOT_DATA {
		public float	fAngle;
		public float 	fSpin;
		public float	fMinSpin;
		public float	fMaxSpin;
	}

	public class SEQUENCE_DATA {
		public int nShotDataCnt;
		public List <GETSPIN_SHOT_DATA> vecShotData;
	}

	/// <summary>
	/// Index i holds rows whose file speed is i+1; lookups expect each bucket's rows to rise in
	/// angle, because the scan stops at the first larger angle.
	/// </summary>
	public List <SEQUENCE_DATA> m_vecBackSpin;

	//클럽 경로 각도와 샤프트 각도와의 차이가 클수록 사이드스핀의 배율 감소
	private float SHANK_ANGLE = 25f;

	// Use this for initialization
	void Awake () {
		m_vecBackSpin = new List <SEQUENCE_DATA>();

		for( int ii = 0; ii < 80; ++ii)
		{
			SEQUENCE_DATA tSeqData = new SEQUENCE_DATA();
			m_vecBackSpin.Add(tSeqData);

			m_vecBackSpin[ii].vecShotData = new List<GETSPIN_SHOT_DATA>();
		}

		LoadSpinDataFile();
	}

	public void LoadSpinDataFile()	{
		TextReader rd = null;
		TextAsset pAsset = Resources.Load( "BackSpinAnalysisData/Analysis_Backspin") as TextAsset;
		rd = new StringReader(pAsset.text);
		if( rd == null )
		{
			GameModeMana.Instance.DebugLog( "백스핀 빅데이터 로딩 실패" );
			return;
		}
		while( true )
		{
			// 한줄 읽음
			string LineString = rd.ReadLine();
			if( LineString == null ) break;

			char[] charArr = {','};
			// 콤마를 기준으로 스트링을 자름
			string[] strArr = LineString.Split(charArr);
			if( strArr.Length == 0 ) break;

			GETSPIN_SHOT_DATA tshotdata = new GETSPIN_SHOT_DATA();
			// Each line must carry speed, angle, average spin, minimum spin and maximum spin in
			// that order.
			short nVelocity = System.Convert.ToInt16( strArr[0]);
			tshotdata.fAngle 		= (float)System.Convert.ToDouble( strArr[1]);
			tshotdata.fSpin 		= (float)System.Convert.ToDouble( strArr[2]);
			tshotdata.fMinSpin 		= (float)System.Convert.ToDouble( strArr[3]);
			tshotdata.fMaxSpin 		= (float)System.Convert.ToDouble( strArr[4]);

			
			// Only speeds 1 through 79 are kept, stored at index speed-1; speed 0 and anything
			// from 80 upward are skipped.
			if( nVelocity == 0 || nVelocity >= m_vecBackSpin.Count ) continue;

			m_vecBackSpin[nVelocity-1].vecShotData.Add( tshotdata );
			m_vecBackSpin[nVelocity-1].nShotDataCnt = m_vecBackSpin[nVelocity-1].vecShotData.Count; 

		}
	}

	float GetBackspinValue( float fLaunchAngle, float fSideAngle, float fAvg, float fMin, float fMax )
	{
		float fSpin;
 
		// The random term adds 20 to 50 rpm on every call, so equal inputs do not return equal
		// spin.
		float fSpinRandom = 20f + UnityEngine.Random.Range( 0f, 30f );

		fSideAngle = Mathf.Min( Mathf.Max( Mathf.Abs( fSideAngle ), 0f), 20f );

		// Side angle is clamped by magnitude to 0..20, so the ratio runs from 1 down to about
		// 0.667; e.g. side angle -12 gives 1 - 12/30*0.5 = 0.8.
		float fSpinRatio = 1f - ( fSideAngle / 30f * 0.5f );

		fSpin = fAvg;			// 근사값: average 값 사용

		fSpin *= fSpinRatio;

		fSpin += fSpinRandom;
 
		return fSpin;
	}

	float GetBackspinValue( float fLaunchAngle, float fSideAngle, float fAvg1, float fMin1, float fMax1, float fAvg2, float fMin2, float fMax2 )
	{
		float fSpin;
		// The blend weight is the fractional part of the launch angle, e.g. 17.25 gives 0.25,
		// placing the result 25% of the way from the first row's average to the second's.
		float fAngle = fLaunchAngle - (int)fLaunchAngle;
 
		float fSpinRandom = 20f + UnityEngine.Random.Range( 0f, 30f );

		fSideAngle = Mathf.Min( Mathf.Max( Mathf.Abs( fSideAngle ), 0f), 20f );

		float fSpinRatio = 1f - ( fSideAngle / 30f * 0.5f );

		fSpin = Mathf.Lerp( fAvg1, fAvg2, fAngle );			// 근사값: average 값 사용

		fSpin *= fSpinRatio;

		fSpin += fSpinRandom;

		return fSpin;
	}

	public float GetBackspinValue( float fBallSpeed, float fLaunchangle, float fSideAngle ) 
	{
 		float fSpin = 0f;
		int nVelocityIndex, ii;
		int nLaunchAngleCount;

		bool bFind = false;

		
		// Speed is capped at 80 and truncated to an index: 45.7 gives 44, 79 or more gives 78, and
		// below 1 gives 0.
		if( fBallSpeed > 80f ) 	fBallSpeed = 80f; 

		nVelocityIndex = (int) fBallSpeed - 1;
		if( nVelocityIndex < 0 ) nVelocityIndex = 0; 
		else if( nVelocityIndex >= 79 ) nVelocityIndex = 78; //78+2 = 80
													//2는 다음에 언급되는 내용 참고

		if( fLaunchangle < 5f ) fLaunchangle = 5f;		
		else if( fLaunchangle > 80f ) fLaunchangle = 80f;
		//처음에 launch angle range를 5~80까지로 가정했다.
		//그런데, launch angle range 가 -5~80으로 변경되었고, 
		//이에 따른 backspin 값들을 SHOTDETAILS.txt에 추가해 놨었다(30000 line이후에)
		//문제는 현재 backspin 계산식이 15~80을 기준으로 만들어져 있다는 것이다.
		//-5~0 데이터들을 별도로 구해서 15~80잣에 더해준 점을 고려해야 한다.
		//5로 제한해 놓았기 때문에 0~5의 값은 얻어지지 않음. (값은 -5~0에 있음). 

 
		nLaunchAngleCount = m_vecBackSpin[nVelocityIndex].vecShotData.Count;

		// An empty bucket returns 0 with no random term.
		if( nLaunchAngleCount == 0 )
			return fSpin;

		if( nLaunchAngleCount == 1 ) {
			fSpin = GetBackspinValue( fLaunchangle, fSideAngle, m_vecBackSpin[nVelocityIndex].vecShotData[0].fSpin,
														m_vecBackSpin[nVelocityIndex].vecShotData[0].fMinSpin,
														m_vecBackSpin[nVelocityIndex].vecShotData[0].fMaxSpin );
		}
		else{
			bFind = false;
			// The scan stops at the first row whose angle equals or exceeds the launch angle; an
			// equal angle uses that row alone, an angle below the first row uses the first row
			// alone, and otherwise the previous and current rows are blended.
			for( ii = 0 ; ii < nLaunchAngleCount; ii++ ) {
				// On an exact angle match, the matching row's average is used.
				if( fLaunchangle == m_vecBackSpin[nVelocityIndex].vecShotData[ii].fAngle ) {
					if( ii == 0 ) {
						fSpin = GetBackspinValue( fLaunchangle, fSideAngle, m_vecBackSpin[nVelocityIndex].vecShotData[0].fSpin,
																	m_vecBackSpin[nVelocityIndex].vecShotData[0].fMinSpin,
																	m_vecBackSpin[nVelocityIndex].vecShotData[0].fMaxSpin );
					}
					else {
						fSpin = GetBackspinValue( fLaunchangle, fSideAngle, m_vecBackSpin[nVelocityIndex].vecShotData[ii].fSpin,
																	m_vecBackSpin[nVelocityIndex].vecShotData[ii].fMinSpin,
																	m_vecBackSpin[nVelocityIndex].vecShotData[ii].fMaxSpin );
					}
					bFind = true;
					break;
				}
				if( fLaunchangle < m_vecBackSpin[nVelocityIndex].vecShotData[ii].fAngle ) {
					if( ii == 0 ) {
						fSpin = GetBackspinValue( fLaunchangle, fSideAngle, m_vecBackSpin[nVelocityIndex].vecShotData[0].fSpin,
																	m_vecBackSpin[nVelocityIndex].vecShotData[0].fMinSpin,
																	m_vecBackSpin[nVelocityIndex].vecShotData[0].fMaxSpin );
						bFind = true;
						break;
					}
					else {
						fSpin = GetBackspinValue( fLaunchangle, fSideAngle, m_vecBackSpin[nVelocityIndex].vecShotData[ii-1].fSpin,
 													m_vecBackSpin[nVelocityIndex].vecShotData[ii-1].fMinSpin,
													m_vecBackSpin[nVelocityIndex].vecShotData[ii-1].fMaxSpin,

													m_vecBackSpin[nVelocityIndex].vecShotData[ii].fSpin,
													m_vecBackSpin[nVelocityIndex].vecShotData[ii].fMinSpin,
													m_vecBackSpin[nVelocityIndex].vecShotData[ii].fMaxSpin );
						bFind = true;
						break;
					}
				}
			}
			// A launch angle above every row's angle falls back to blending the last two rows; the
			// count is at least 2 on this path.
			if( !bFind ) {
				fSpin = GetBackspinValue( fLaunchangle,  fSideAngle, m_vecBackSpin[nVelocityIndex].vecShotData[nLaunchAngleCount-2].fSpin,
															m_vecBackSpin[nVelocityIndex].vecShotData[nLaunchAngleCount-2].fMinSpin,
															m_vecBackSpin[nVelocityIndex].vecShotData[nLaunchAngleCount-2].fMaxSpin,

															m_vecBackSpin[nVelocityIndex].vecShotData[nLaunchAngleCount-1].fSpin,
															m_vecBackSpin[nVelocityIndex].vecShotData[nLaunchAngleCount-1].fMinSpin,
															m_vecBackSpin[nVelocityIndex].vecShotData[nLaunchAngleCount-1].fMaxSpin );
			}
		}
		return fSpin;
	}

	public float ComputeSideSpin_Osing( GolfClub._CLUB_KIND nClubId, float fBallSpeed, float fLaunchAngle, float fSideAngle, float ClubPathAngle )
	{
		float fSideSpin = 0f;
		float fm1;
		float fEffSideAngle = 0f;
		float fEffLaunchAngle = 1f; 
		float fSpeedEff = 1f;	
		float fClubEff = 1f;
		float fShankEff = 1f;

		if( fBallSpeed > 80f ) 	fBallSpeed = 80f; 

		// Side spin grows with the gap between club path and side angle at 140 rpm per degree;
		// once the gap reaches SHANK_ANGLE the spin is scaled toward 0.3, e.g. a gap of 35 gives
		// 10/25 = 0.4 and a factor of 1 - 0.7*0.4 = 0.72.
		fm1 = ClubPathAngle - fSideAngle;

		if( Mathf.Abs(fm1) >= SHANK_ANGLE )
		{
			float fEff = Mathf.Min(Mathf.Abs(fm1)-SHANK_ANGLE, 20f)/25f;
			fShankEff = Mathf.Lerp( 1, 0.3f, fEff );
		}		

		fEffSideAngle = fm1 * 140f;		// 1 Angle == 140 rpm
		// The speed factor is 1 at 65 and at most 80/65 ≈ 1.23 after the cap; the launch factor is
		// 1 at 14 degrees and falls linearly to 0.3 at 40 degrees away, e.g. 24 degrees gives 1 -
		// 10/40*0.7 = 0.825.
		fSpeedEff = fBallSpeed / 65;
		fEffLaunchAngle = 1f - Mathf.Min( Mathf.Abs(fLaunchAngle-14),40f )/40f * 0.7f;
		// The club factor steps down from 1.15 for WOOD1 to 0.806 for LW; kinds not listed use 1.
		switch( nClubId ) {
			case GolfClub._CLUB_KIND.WOOD1:
				fClubEff = 1.15f;
				break;
			case GolfClub._CLUB_KIND.WOOD2:
				fClubEff = 1.119f;
				break;
			case GolfClub._CLUB_KIND.WOOD3:
				fClubEff = 1.089f;
				break;
			case GolfClub._CLUB_KIND.WOOD4:
				fClubEff = 1.059f;
				break;
			case GolfClub._CLUB_KIND.WOOD5:
				fClubEff = 1.031f;
				break;
			case GolfClub._CLUB_KIND.WOOD6:
				fClubEff = 1.003f;
				break;
			case GolfClub._CLUB_KIND.WOOD7:
				fClubEff = 0.976f;
				break;
			case GolfClub._CLUB_KIND.WOOD8:
				fClubEff = 0.949f;
				break;
			case GolfClub._CLUB_KIND.WOOD9:
				fClubEff = 0.924f;
				break;

			case GolfClub._CLUB_KIND.IRON1:
				fClubEff = 1.119f;
				break;
			case GolfClub._CLUB_KIND.IRON2:
				fClubEff = 1.089f;
				break;
			case GolfClub._CLUB_KIND.IRON3:
				fClubEff = 1.059f;
				break;
			case GolfClub._CLUB_KIND.IRON4:
				fClubEff = 1.031f;
				break;
			case GolfClub._CLUB_KIND.IRON5:
				fClubEff = 1.003f;
				break;
			case GolfClub._CLUB_KIND.IRON6:
				fClubEff = 0.976f;
				break;
			case GolfClub._CLUB_KIND.IRON7:
				fClubEff = 0.949f;
				break;
			case GolfClub._CLUB_KIND.IRON8:
				fClubEff = 0.924f;
				break;
			case GolfClub._CLUB_KIND.IRON9:
				fClubEff = 0.899f;
				break;
			case GolfClub._CLUB_KIND.PW:
				fClubEff = 0.875f;
				break;
			case GolfClub._CLUB_KIND.GW:
				fClubEff = 0.851f;
				break;
			case GolfClub._CLUB_KIND.SW:
				fClubEff = 0.828f;
				break;
			case GolfClub._CLUB_KIND.LW:
				fClubEff = 0.806f;
				break;
			default:
				fClubEff = 1;
				break;
 		}

		// For non-negative speed, every factor here is positive, so the sign of the result follows
		// club path minus side angle.
		fSideSpin = fEffSideAngle * ( fSpeedEff * fEffLaunchAngle * fClubEff * fShankEff);

		return fSideSpin;	

	}

}
