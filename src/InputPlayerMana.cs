/*
 * Holds the list of players set up before a round, each a record of nickname, tee box, hand, grade
 * and two display switches, kept in one scene-wide singleton. Index 0 is the record
 * SetMasterPlayerInfo writes, creating it if the list is empty, and AddPartnerPlayer appends
 * further records that carry a nickname and default settings. Callers reach records by byte index:
 * the modify, get and delete methods return -1 for an index past the list and 0 after acting.
 * Deleting shifts later records down, so any index a caller kept goes stale.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Shared through the singleton base, so the setup screen and any later reader see one list of
/// records.
/// </summary>
public class InputPlayerMana : com.kleberswf.lib.core.SingletonMonoBehaviour<InputPlayerMana>
{

    ///////////////////////////////////////////////////////////////////////////////////////////////////////////////

    public class INPUT_PLAYER_INFO
    {
        // 플레이어 정보

        //아이디
        public string m_strPlayerNickName;
        //티 박스
        public GolfParameter._TEE_BOX_TYPE m_eTeeIndex;
        //손
        public GolfParameter.HAND_INDEX m_eHandIndex;
        // 실력
        public GolfParameter.PLAYER_GRADE m_eGrade;
        // 그린 높이 색상 표시
        public bool m_bShowGreenColorHeight;
        // 컨시드 라인
        public bool m_bShowConcedeLine;


        /// <summary>
        /// Both constructors set the same defaults: white tee, right hand, amateur grade, and both
        /// display switches on. This one leaves the nickname empty.
        /// </summary>
        public INPUT_PLAYER_INFO()
        {
            m_strPlayerNickName = string.Empty;
            m_eTeeIndex = GolfParameter._TEE_BOX_TYPE.TBT_WHITE;
            m_eHandIndex = GolfParameter.HAND_INDEX.HAND_RIGHT;
            m_eGrade = GolfParameter.PLAYER_GRADE.PD_AMATEUR;
            m_bShowGreenColorHeight = true;
            m_bShowConcedeLine = true;
        }

        public INPUT_PLAYER_INFO(string strPlayerNickName)
        {
            m_strPlayerNickName = strPlayerNickName;
            m_eTeeIndex = GolfParameter._TEE_BOX_TYPE.TBT_WHITE;
            m_eHandIndex = GolfParameter.HAND_INDEX.HAND_RIGHT;
            m_eGrade = GolfParameter.PLAYER_GRADE.PD_AMATEUR;
            m_bShowGreenColorHeight = true;
            m_bShowConcedeLine = true;
        }



        // 닉네임 설정
        public void SetPlayerName(string strPlayerNickName)
        {
            m_strPlayerNickName = strPlayerNickName;
        }
        // 닉네임 반환
        public void GetPlayerName(ref string strPlayerNickName)
        {
            // The getters write through ref parameters instead of returning a value, so the
            // caller's variable must already be assigned. GetPlayerInfo chains six of them to fill
            // all outputs in one call.
            strPlayerNickName = m_strPlayerNickName;
        }
        // Tee 설정
        public void SetTeeIndex(GolfParameter._TEE_BOX_TYPE tee)
        {
            m_eTeeIndex = tee;
        }
        // Tee 반환
        public void GetTeeIndex(ref GolfParameter._TEE_BOX_TYPE tee)
        {
            tee = m_eTeeIndex;
        }
        // Hand 설정
        public void SetHandIndex(GolfParameter.HAND_INDEX hand)
        {
            m_eHandIndex = hand;
        }
        // Hand 반환
        public void GetHandIndex(ref GolfParameter.HAND_INDEX hand)
        {
            hand = m_eHandIndex;
        }
        // Grade 설정
        public void SetGrade(GolfParameter.PLAYER_GRADE grade)
        {
            m_eGrade = grade;
        }
        // Grade 반환
        public void GetGrade(ref GolfParameter.PLAYER_GRADE grade)
        {
            grade = m_eGrade;
        }
        // 그린 테두리 색상 버튼
        public void SetShowGreenColorHeight(bool show)
        {
            m_bShowGreenColorHeight = show;
        }
        // 그린 테두리 색상 버튼
        public void GetShowGreenColorHeight(ref bool show)
        {
            show = m_bShowGreenColorHeight;
        }
        // 컨시드 라인 버튼
        public void SetShowConcedeLine(bool show)
        {
            m_bShowConcedeLine = show;
        }
        // 컨시드 라인 버튼
        public void GetShowConcedeLine(ref bool show)
        {
            show = m_bShowConcedeLine;
        }
    };

    ///////////////////////////////////////////////////////////////////////////////////////////////////////////////

    public List<INPUT_PLAYER_INFO> m_vInputPlayerInfo;


    /// <summary>
    /// The list is built in the constructor, so it exists before any method here is called.
    /// </summary>
    public InputPlayerMana()
    {
        m_vInputPlayerInfo = new List<INPUT_PLAYER_INFO>();
    }

    /// <summary>
    /// Called only by SetMasterPlayerInfo, to make sure an index 0 exists to write into.
    /// </summary>
    private void AddPlayerInfo()
    {
        // 플레이어 추가, List.Add() 함수는 Class 타입도 안전하게 동작
        m_vInputPlayerInfo.Add(new INPUT_PLAYER_INFO());
    }

    // 마스터 플레이어 정보 설정
    public void SetMasterPlayerInfo(string strPlayerNickName, GolfParameter._TEE_BOX_TYPE eTeeIndex, GolfParameter.HAND_INDEX eHandIndex, GolfParameter.PLAYER_GRADE eGrade, bool bShowGreenColorHeight, bool bShowConcedeLine)
    {
        // 플레이어 추가
        if (m_vInputPlayerInfo.Count <= 0)
        {
            // 마스터 플레이어 정보 개수가 0이 하는 것은 잘못된 것임
            AddPlayerInfo();
        }


        // The guard above leaves at least one record, so index 0 is valid here. An existing first
        // record is overwritten, not pushed down. For example, if two partners were added while
        // the list was empty, the first partner's record becomes the master.
        m_vInputPlayerInfo[0].SetPlayerName(strPlayerNickName);
        m_vInputPlayerInfo[0].SetTeeIndex(eTeeIndex);
        m_vInputPlayerInfo[0].SetHandIndex(eHandIndex);
        m_vInputPlayerInfo[0].SetGrade(eGrade);
        m_vInputPlayerInfo[0].SetShowGreenColorHeight(bShowGreenColorHeight);
        m_vInputPlayerInfo[0].SetShowConcedeLine(bShowConcedeLine);
    }

    /// <summary>
    /// Linear scan with ordinal string equality. It returns 0 on the first match and -1 when
    /// nothing matches, never the matching index. An empty search string matches any record whose
    /// nickname is still empty, such as the one AddPlayerInfo creates.
    /// </summary>
    public sbyte FindPlayerNickName(string strPlayerNickName)
    {
        sbyte cReturn = -1;
        byte i;
        string strNickName = string.Empty;
        for (i = 0; i < m_vInputPlayerInfo.Count; i++)
        {
            m_vInputPlayerInfo[i].GetPlayerName(ref strNickName);
            if (strNickName == strPlayerNickName)
            {
                cReturn = 0;
                break;
            }
        }

        return cReturn;
    }

    // 플레이 닉네임만 추가
    public void AddPartnerPlayer(string strPlayerNickName)
    {
        // 파트너는 닉네임만
        m_vInputPlayerInfo.Add(new INPUT_PLAYER_INFO(strPlayerNickName));
    }

    // 플레이어 변경
    public sbyte ModifyPlayerNickName(byte nIdx, string strPlayerNickName)
    {
        // This guard is shared by the index-based methods below: an index at or past Count returns
        // -1 and changes nothing.
        if (nIdx < 0 || nIdx >= m_vInputPlayerInfo.Count) return -1;

        m_vInputPlayerInfo[nIdx].SetPlayerName(strPlayerNickName);
        return 0;
    }

    // 플레이어 변경
    public sbyte ModifyPlayerInfo(byte nIdx, string strPlayerNickName, GolfParameter._TEE_BOX_TYPE eTeeIndex, GolfParameter.HAND_INDEX eHandIndex, GolfParameter.PLAYER_GRADE eGrade, bool bShowGreenColorHeight, bool bShowConcedeLine)
    {
        if (nIdx < 0 || nIdx >= m_vInputPlayerInfo.Count) return -1;

        m_vInputPlayerInfo[nIdx].SetPlayerName(strPlayerNickName);
        m_vInputPlayerInfo[nIdx].SetTeeIndex(eTeeIndex);
        m_vInputPlayerInfo[nIdx].SetHandIndex(eHandIndex);
        m_vInputPlayerInfo[nIdx].SetGrade(eGrade);
        m_vInputPlayerInfo[nIdx].SetShowGreenColorHeight(bShowGreenColorHeight);
        m_vInputPlayerInfo[nIdx].SetShowConcedeLine(bShowConcedeLine);
        return 0;
    }

    // 플레이어 반환
    public sbyte GetPlayerInfo(byte nIdx, ref string strPlayerNickName, ref GolfParameter._TEE_BOX_TYPE eTeeIndex, ref GolfParameter.HAND_INDEX eHandIndex, ref GolfParameter.PLAYER_GRADE eGrade, ref bool bShowGreenColorHeight, ref bool bShowConcedeLine)
    {
        if (nIdx < 0 || nIdx >= m_vInputPlayerInfo.Count) return -1;

        m_vInputPlayerInfo[nIdx].GetPlayerName(ref strPlayerNickName);
        m_vInputPlayerInfo[nIdx].GetTeeIndex(ref eTeeIndex);
        m_vInputPlayerInfo[nIdx].GetHandIndex(ref eHandIndex);
        m_vInputPlayerInfo[nIdx].GetGrade(ref eGrade);
        m_vInputPlayerInfo[nIdx].GetShowGreenColorHeight(ref bShowGreenColorHeight);
        m_vInputPlayerInfo[nIdx].GetShowConcedeLine(ref bShowConcedeLine);
        return 0;
    }

    // 플레이어 수 반환
    public byte GetPlayerCount()
    {
        // Count is narrowed to byte to match the byte indices the other methods take.
        return (byte)m_vInputPlayerInfo.Count;
    }

    // 플레이어 삭제
    public sbyte DeletePlayer(byte nIdx)
    {
        if (nIdx < 0 || nIdx >= m_vInputPlayerInfo.Count) return -1;

        // RemoveAt shifts later records down by one. With four players, deleting index 1 moves
        // players 2 and 3 to indices 1 and 2.
        m_vInputPlayerInfo.RemoveAt(nIdx);
        return 0;
    }

    // 모든 플레이어 삭제
    public void DeleteAllPlayer()
    {
        // This also removes the record at index 0. The next SetMasterPlayerInfo call recreates it
        // with AddPlayerInfo.
        m_vInputPlayerInfo.Clear();
    }

    ///////////////////////////////////////////////////////////////////////////////////////////////////////////////
}
