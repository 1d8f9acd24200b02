using UnityEngine;
using System.Collections.Generic;

using ObnoTro;
using System;
using com.kleberswf.lib.core;

/// <summary>
/// Holds a 65 by 80 table of total distances, one row per face angle and one column per ball speed.
/// </summary>
public class ShotData : MonoBehaviour {

    public class _SHOT_DATA {

        public List<float> vecDist; // 인덱스 = 타구힘(볼스피드)
    }

    // 저장되어 있는 각 클럽별 샷의 페이스 앵글별 총비거리 데이터
    // 인덱스(+1 해줘야함) = 페이스각도 (페이스각도는 인덱스-65 까지)
    public List<_SHOT_DATA> m_vShotData;


    void Awake()
    {
        m_vShotData = new List<_SHOT_DATA>();

        // Every cell is filled with zero first, so pairs missing from the file read back as
        // distance 0.
        for (int i = 0; i < 65; ++i)
        {
            _SHOT_DATA shotdata = new _SHOT_DATA();
            m_vShotData.Add(shotdata);
            m_vShotData[i].vecDist = new List<float>();


            for (int j = 0; j < 80; ++j)
            {
                float dist = 0f;
                m_vShotData[i].vecDist.Add(dist);
            }
        }

        LoadShotDataFile();

    }


    // CSV파일이용하여 샷데이터 거리값 로딩
    void LoadShotDataFile()
    {   
        // StreamReader 로 읽으면 Asset Bundle 을 이용한 빌드 상태에서는 인식 못함
        System.IO.TextReader streamreader = null;


        TextAsset txtAsset = Resources.Load("ShotData/ShotDist") as TextAsset;
        streamreader = new System.IO.StringReader(txtAsset.text);


        if (streamreader == null)
        {
            SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("샷 데이터 로딩 실패");
            return;
        }

        while (true)
        {
            string temptext = streamreader.ReadLine();
            if (temptext == null)
            {
                break;
            }

            short nFaceAngle = 0;
            short nBallSpeed = 0;

            //"," 단위로 읽기 때문에 배열 마지막 공간에는 NULL 값이 들어가 앞에 세개의 변수(항목)만 읽어옴
            char split = ',';
            // Each line needs at least three fields; a line with fewer throws at data[1] or
            // data[2].
            string[] data = temptext.Split(split);

            if (data.Length == 0)
            {
                break;
            }

            // Values are parsed as doubles and then truncated to short, so "12.7" lands in row 12.
            nFaceAngle = (short)Convert.ToDouble(data[0]);
            nBallSpeed = (short)Convert.ToDouble(data[1]);

            // 범위 체크
            if (nFaceAngle < 1 || nFaceAngle > 65 ||
                nBallSpeed < 1 || nBallSpeed > 80)
            {
                continue;
            }
            // The file uses 1-based angles and speeds; a pair of (1, 1) lands in cell [0][0].
            nFaceAngle--;
            nBallSpeed--;
            m_vShotData[nFaceAngle].vecDist[nBallSpeed] = (float)Convert.ToDouble(data[2]);
        }
    }


    /// <summary>
    ///  테스트 목적으로 실제 샷은 이 함수만으로는 부족함.
    /// </summary>
    /// <param name="fToHoleDist">현재볼부터 홀컵까지 거리</param>
    /// <param name="fLaunchAngle">런치 앵글, 즉 샷팅 페이스앵글</param>
    /// <returns>ball speed를 리턴, 0-79 사이의 값</returns>
    public float GetRecommendBallSpeed(bool bPutting, float fToHoleDist, float fLaunchAngle)
    {
        // Returns -1 when no ball speed fits, otherwise the 0-based column index in the 0-79
        // range.
        float fRet = -1f;
        if (bPutting)
        {
            fRet = GetPutterRecommandBallSpeed(fToHoleDist);
        }
        else
        {
            fRet = GetNormalClubRecommandBallSpeed(fToHoleDist, fLaunchAngle);
        }

        return fRet;
    }


    float GetPutterRecommandBallSpeed(float fToHoleDist)
    {
        float fRet = -1f;

        return fRet;
    }


    float GetNormalClubRecommandBallSpeed(float fToHoleDist, float fLaunchAngle)
    {
        float fRet = -1f;
        
        // The angle is truncated, so 12.9 reads the row for 12 and anything below 1 returns -1.
        int nLaunchAngle = (int)fLaunchAngle;
        if (nLaunchAngle < 1 || nLaunchAngle > 65)
        {
            return fRet;
        }
           
        nLaunchAngle--;

        int idx = -1;
        // Starting minGap at the distance itself means a column wins only if it is closer than
        // zero distance; for a distance of 0 or less the result is always -1.
        float minGap = fToHoleDist;
        for (int i = 0; i < 80; ++i)
        {
            float gap = Mathf.Abs(fToHoleDist - m_vShotData[nLaunchAngle].vecDist[i]);
            // Strict less-than keeps the lowest speed when two columns are equally close.
            if (gap < minGap)
            {
                minGap = gap;
                idx = i;
            }
        }

        if (idx != -1)
        {
            fRet = idx;
        }
        
        return fRet;
    }
}
