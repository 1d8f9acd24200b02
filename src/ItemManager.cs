/*
 * The member's state lives in private fields, reset by Init and filled through the setters.
 * ArrangeHaveCCList derives the playable courses from the memberships and the bought list, so it
 * must run after either of them changes. The ball count is lowered locally at once, and the
 * server's answer then overwrites it. Trophy counts are kept as one entry per trophy type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.kleberswf.lib.core;
using ObnoTro;

/// <summary>
/// The logged-in member and what the member holds: identity, balls, course memberships and the
/// courses they open, attendance, trophies, posts, and whether buying is possible. Filled by the
/// login sequence in InitApp and kept across scenes.
/// </summary>
public class ItemManager : SingletonMonoBehaviour<ItemManager>
{
    /// <summary>
    /// One entry per trophy type, because AddHaveTrophy updates a matching entry instead of adding
    /// a second one.
    /// </summary>
    public class HaveTrophy
    {
        public GameModeMana.TROPHY_TYPE typeTrophy;
        public short haveTrophyCount;
    }

    /// <summary>
    /// GetPostList returns the list itself, so a caller's changes to it show up here.
    /// </summary>
    public class _POST_INFO
    {
        public ulong m_lGUID;
        public string m_strName;
    }

    private string m_strMemberID = string.Empty;
    private string m_strMemberNickname = string.Empty;
    /// <summary>
    /// Sent with every request, and used to accept only ball-count answers that belong to this
    /// member.
    /// </summary>
    private ulong m_nMemberGUID;
    private string m_strMemberAccountCode = string.Empty;
    private string m_strMemberToken = string.Empty;

    private int m_nBallItemCount;
    private List<int> m_listCCMembership = new List<int>();
    private List<ushort> m_listBuyCC = new List<ushort>();
    /// <summary>
    /// Derived list: ArrangeHaveCCList rebuilds it from the two lists above, so edits made directly
    /// to it are lost at the next rebuild.
    /// </summary>
    private List<short> m_listHaveCC = new List<short>();

    private bool m_bPossibleBuyItem;
    private ushort m_nInitPurchaseResultCode;

    private int m_nUserAttendanceCount;
    private List<HaveTrophy> m_listHaveTrophy = new List<HaveTrophy>();
    private List<_POST_INFO> m_listPost = new List<_POST_INFO>();

    /// <summary>
    /// Clears the lists in place rather than replacing them.
    /// </summary>
    public void Init()
    {
        m_strMemberID = string.Empty;
        m_strMemberNickname = string.Empty;
        m_nMemberGUID = 0;
        m_strMemberAccountCode = string.Empty;
        m_strMemberToken = string.Empty;
        m_nBallItemCount = 0;
        m_listCCMembership.Clear();
        m_listBuyCC.Clear();
        m_listHaveCC.Clear();
        m_bPossibleBuyItem = false;
        m_nInitPurchaseResultCode = 0;
        m_nUserAttendanceCount = 0;
        m_listHaveTrophy.Clear();
        m_listPost.Clear();
    }

    public void SetMemberID(string id)
    {
        m_strMemberID = id;
    }

    public string GetMemberID()
    {
        return m_strMemberID;
    }

    public void SetMemberNickname(string nickname)
    {
        m_strMemberNickname = nickname;
    }

    public string GetMemberNickname()
    {
        return m_strMemberNickname;
    }

    public void SetMemberGUID(ulong guid)
    {
        m_nMemberGUID = guid;
    }

    public ulong GetMemberGUID()
    {
        return m_nMemberGUID;
    }

    public void SetMemberAccountCode(string code)
    {
        m_strMemberAccountCode = code;
    }

    public string GetMemberAccountCode()
    {
        return m_strMemberAccountCode;
    }

    public void SetMemberToken(string token)
    {
        m_strMemberToken = token;
    }

    public string GetMemberToken()
    {
        return m_strMemberToken;
    }

    public void SetBallItemCount(int count)
    {
        m_nBallItemCount = count;
    }

    public int GetBallItemCount()
    {
        return m_nBallItemCount;
    }

    public void AddBallItem(int count)
    {
        m_nBallItemCount += count;
    }

    /// <summary>Uses balls and tells the server; the server's pushed ball count then corrects ours.</summary>
    public void UseBallItem(int count)
    {
        // Clamped at zero: holding 2 and using 3 leaves 0, yet the request still reports 3. The
        // request's own callback is ignored, and the pushed count arrives through
        // AnswerUsingBallItemInfoCallback.
        m_nBallItemCount = Math.Max(0, m_nBallItemCount - count);
        ClientPacketHelper.Instance.RequestItemUsingInfoToGUID(m_nMemberGUID, (int)PublicClass.eItemType.ITEM_TYPE_BALL, count, (bPacketSuccess, nUserGuid) => { });
    }

    /// <summary>The server's pushed ball count after a ball was used.</summary>
    public void AnswerUsingBallItemInfoCallback(int nAckCode, ulong nUserGuid, int nBallCount)
    {
        // A failed ack or another member's GUID leaves the locally lowered count as it is.
        if (nAckCode == (int)PublicClass.eAckCode.ACK_SUCCESS && nUserGuid == m_nMemberGUID)
        {
            m_nBallItemCount = nBallCount;
        }
    }

    public void AddCCMembership(int membershipIndex)
    {
        if (!m_listCCMembership.Contains(membershipIndex))
        {
            m_listCCMembership.Add(membershipIndex);
        }
    }

    /// <summary>
    /// The derived course list is not rebuilt here, so call ArrangeHaveCCList afterwards.
    /// </summary>
    public void ClearCCMembership()
    {
        m_listCCMembership.Clear();
    }

    public bool FindCCMembership(int membershipIndex)
    {
        return m_listCCMembership.Contains(membershipIndex);
    }

    public void SetBuyCCList(List<ushort> list)
    {
        // Stores a copy, so the caller's later changes to its list do not reach this one.
        m_listBuyCC = new List<ushort>(list);
        ArrangeHaveCCList();
    }

    public void ClearBuyCCList()
    {
        m_listBuyCC.Clear();
        ArrangeHaveCCList();
    }

    /// <summary>Rebuilds the courses the member may play: those of each membership, and those bought.</summary>
    public void ArrangeHaveCCList()
    {
        // Example: membership 1 holds courses {3,5} and the bought list is {5,7}, so the result is
        // {3,5,7}, each course listed once. A membership that CCData returns null for adds
        // nothing.
        m_listHaveCC.Clear();
        foreach (int membershipIndex in m_listCCMembership)
        {
            List<short> ccList = CCData.Instance.GetCCListInCCMembership(membershipIndex);
            if (ccList == null)
            {
                continue;
            }
            foreach (short ccIndex in ccList)
            {
                if (!m_listHaveCC.Contains(ccIndex))
                {
                    m_listHaveCC.Add(ccIndex);
                }
            }
        }
        foreach (ushort ccIndex in m_listBuyCC)
        {
            // The cast keeps indices up to 32767 unchanged.
            if (!m_listHaveCC.Contains((short)ccIndex))
            {
                m_listHaveCC.Add((short)ccIndex);
            }
        }
    }

    public bool FindHaveCC(short ccIndex)
    {
        return m_listHaveCC.Contains(ccIndex);
    }

    /// <summary>Starts the store for the logged-in member; the result comes back through done.</summary>
    public void PurchaseInit(Action<PurchaseManagerInitResult, string> done)
    {
        // Uses the GUID held at this moment, so call it only after SetMemberGUID.
        PurchaseManager.Instance.Init(m_nMemberGUID, done);
    }

    public void SetPossibleBuyItem(bool possible, ushort resultCode)
    {
        m_bPossibleBuyItem = possible;
        m_nInitPurchaseResultCode = resultCode;
    }

    public bool IsPossibleBuyItem()
    {
        return m_bPossibleBuyItem;
    }

    public ushort GetInitPurchaseResultCode()
    {
        return m_nInitPurchaseResultCode;
    }

    public void SetUserAttendanceCount(int count)
    {
        m_nUserAttendanceCount = count;
    }

    public int GetUserAttendanceCount()
    {
        return m_nUserAttendanceCount;
    }

    public void ClearHaveTrophyList()
    {
        m_listHaveTrophy.Clear();
    }

    public void AddHaveTrophy(HaveTrophy trophy)
    {
        // Matches by type. An existing entry gets the new count, which replaces the old one rather
        // than adding to it, and the object passed in is then not stored.
        HaveTrophy have = m_listHaveTrophy.Find(t => t.typeTrophy == trophy.typeTrophy);
        if (have == null)
        {
            m_listHaveTrophy.Add(trophy);
        }
        else
        {
            have.haveTrophyCount = trophy.haveTrophyCount;
        }
    }

    public int GetHaveTrophyCount(GameModeMana.TROPHY_TYPE type)
    {
        HaveTrophy have = m_listHaveTrophy.Find(t => t.typeTrophy == type);
        // A type with no entry counts as 0.
        return have == null ? 0 : have.haveTrophyCount;
    }

    /// <summary>Tells the server the member won the trophy; its answer gives the new count and the reward.</summary>
    public void SendAwardTrophy(GameModeMana.TROPHY_TYPE type)
    {
        ClientPacketHelper.Instance.RequestTrophyAwardSuccess(m_nMemberGUID, (short)type, (nAckCode, nUserGuid, result) =>
        {
            // On failure nothing changes locally.
            if (nAckCode != (int)PublicClass.eAckCode.ACK_SUCCESS || result == null)
            {
                return;
            }
            // The entry is stored under the trophy index the server returns, not the type that was
            // sent.
            AddHaveTrophy(new HaveTrophy { typeTrophy = (GameModeMana.TROPHY_TYPE)result.nTrophyIdx, haveTrophyCount = result.nTrophyTotalCount });
            // Only ball rewards are applied here. A base reward of 2 balls plus an accumulated
            // reward of 5 adds 7.
            if (result.nItemType == (short)PublicClass.eItemType.ITEM_TYPE_BALL)
            {
                AddBallItem(result.nItemCount);
            }
            if (result.bAccumulateCheck && result.nAccumulateItemType == (short)PublicClass.eItemType.ITEM_TYPE_BALL)
            {
                AddBallItem(result.nAccumulateItemCount);
            }
        });
    }

    /// <summary>GameProcess calls this as a game starts; no start-game state is kept here.</summary>
    public void InitStartGameValue(bool bSendStartGame, bool bRecvStartGame)
    {
    }

    /// <summary>Asks the server to start a game on the course (stroke play).</summary>
    public void RequestStartGamePacket(int nGameType, short nCCIndex)
    {
        // The answer is ignored.
        ClientPacketHelper.Instance.RequestStartGame(m_nMemberGUID, nGameType, nCCIndex, (nAckCode, nUserGuid) => { });
    }

    public ushort GetPostCount()
    {
        return (ushort)m_listPost.Count;
    }

    public List<_POST_INFO> GetPostList()
    {
        return m_listPost;
    }
}
