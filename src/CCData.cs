/*
 * Keeps a singleton, in-memory catalog of shop items, memberships, packages and course records,
 * each held in its own list. Init must run first: it creates any list that is still null, and the
 * Add, Clear, Modify and Get methods use the lists without null checks. Add methods append in call
 * order. Modify methods update every entry whose billing product ID matches. Getters look entries
 * up either by list position or by their stored index field. Memberships link to course indices
 * and packages link to membership indices, which lets callers go from a course to its membership.
 * AnswerCourseInfoList rebuilds the course list from packet data.
 */
using UnityEngine;
using System.Collections.Generic;
using com.kleberswf.lib.core;
using ObnoTro;

public class CCData : SingletonMonoBehaviour<CCData>
{
    /// <summary>
    /// A plain record built by AddItemBaseInfo. nItemIndex is stored as given, but GetItemBaseInfo
    /// looks entries up by list position, not by this field.
    /// </summary>
    public class ITEM_BASE_INFO
    {
        public int nItemIndex;
        public string strItemName;
        public string strItemDesc;
        public string strInAppBillingProductID;
        public string strPrice;
        public short nItemCount;
        public bool availableToPurchase;
    }
    /// <summary>
    /// Filled in call order by AddItemBaseInfo, so an entry's position depends on the order in
    /// which entries were added.
    /// </summary>
    public List<ITEM_BASE_INFO> m_ItemBaseInfoList;

    /// <summary>
    /// Record built by AddCCMembershipBaseInfo. The course-index searches below scan listCCIndex to
    /// map a course back to its membership.
    /// </summary>
    public class CC_MEMBERSHIP_BASE_INFO
    {
        public int nCCMembershipIndex;
        public string strCCMebershipName;
        public string strCCMebershipDesc;
        public string strInAppBillingProductID;
        /// <summary>
        /// Holds the caller's list reference as passed in, so later changes the caller makes to
        /// that list show up here.
        /// </summary>
        public List<short> listCCIndex;
        public string strFlag;
        public string strPrice;
        public short nFreeBallItemCount;
        public bool availableToPurchase;
    }
    public List<CC_MEMBERSHIP_BASE_INFO> m_CCMembershipBaseInfoList;

    public class PACKAGE_BASE_INFO
    {
        public int nPackageIndex;
        public string strPackageName;
        public string strPackageDesc;
        public string strInAppBillingProductID;
        public List<int> listCCMembershipIndex;
        public string strPrice;
        public short nFreeBallItemCount;
        public bool availableToPurchase;
    }
    public List<PACKAGE_BASE_INFO> m_PackageBaseInfoList;

    /// <summary>
    /// One record per course, appended by AddCCInfo. All per-field getters read it by list
    /// position.
    /// </summary>
    public class CC_INFO
    {
        public int nCCDataVersion;
        public string strCCName_KOR;
        public string strCCName_ENG;
        public string strCCName_JAP;
        public string strCCName_CHN;
        public float fTotalDist;
        public byte nCCLevel;
        public byte nGreenLevel;
        public string strNationalName;
        public string strAreaName_KOR;
        public string strAreaName_ENG;
        public string strAreaName_JAP;
        public string strAreaName_CHN;
    }
    public List<CC_INFO> m_CCList;

    /// <summary>
    /// Creates only the lists that are missing and leaves existing ones with their contents, so
    /// calling Init again does not clear data. Public lists that are already assigned when Init
    /// runs are kept as they are.
    /// </summary>
    public void Init()
    {
        if (null == m_ItemBaseInfoList)
        {
            m_ItemBaseInfoList = new List<ITEM_BASE_INFO>();
        }

        if (null == m_CCMembershipBaseInfoList)
        {
            m_CCMembershipBaseInfoList = new List<CC_MEMBERSHIP_BASE_INFO>();
        }

        if (null == m_PackageBaseInfoList)
        {
            m_PackageBaseInfoList = new List<PACKAGE_BASE_INFO>();
        }

        if (null == m_CCList)
        {
            m_CCList = new List<CC_INFO>();
        }
    }

    /// <summary>
    /// Empties the existing list instance rather than replacing it, so any code holding a reference
    /// to the list sees it empty.
    /// </summary>
    public void ClearItemBaseInfo()
    {
        m_ItemBaseInfoList.Clear();
    }

    public void ClearCCMembershipBaseInfo()
    {
        m_CCMembershipBaseInfoList.Clear();
    }

    public void ClearPackageBaseInfo()
    {
        m_PackageBaseInfoList.Clear();
    }

    public void ClearCCData()
    {
        m_CCList.Clear();
    }

    /// <summary>
    /// Performs no duplicate check, so adding the same product ID twice gives two entries, and
    /// ModifyItemBaseInfo then updates both.
    /// </summary>
    public void AddItemBaseInfo(
        int nItemIndex,
        string strItemName,
        string strItemDesc,
        string strInAppBillingProductID,
        string strPrice,
        short nItemCount,
        bool availableToPurchase)
    {
        ITEM_BASE_INFO item = new ITEM_BASE_INFO();

        item.nItemIndex = nItemIndex;
        item.strItemName = strItemName;
        item.strItemDesc = strItemDesc;
        item.strInAppBillingProductID = strInAppBillingProductID;
        item.strPrice = strPrice;
        item.nItemCount = nItemCount;
        item.availableToPurchase = availableToPurchase;

        m_ItemBaseInfoList.Add(item);
    }

    public void ModifyItemBaseInfo(
        string strInAppBillingProductID,
        string strItemName,
        string strItemDesc,
        string strPrice)
    {
        // Does not stop at the first match: every entry with an equal product ID is updated, and
        // if nothing matches the list stays unchanged. C# string equality here compares by value
        // and is case-sensitive.
        for (short i = 0; i < m_ItemBaseInfoList.Count; ++i)
        {
            if (m_ItemBaseInfoList[i].strInAppBillingProductID == strInAppBillingProductID)
            {
                m_ItemBaseInfoList[i].strItemName = strItemName;
                m_ItemBaseInfoList[i].strItemDesc = strItemDesc;
                m_ItemBaseInfoList[i].strPrice = strPrice;
            }
        }
    }

    /// <summary>
    /// The byte parameter limits reach to positions 0–255. Any position at or past Count returns
    /// null instead of throwing.
    /// </summary>
    public ITEM_BASE_INFO GetItemBaseInfo(byte idx)
    {
        if (idx < 0 || idx >= m_ItemBaseInfoList.Count)
        {
            return null;
        }

        return m_ItemBaseInfoList[idx];
    }

    public void AddCCMembershipBaseInfo(
        int nCCMembershipIndex,
        string strCCMebershipName,
        string strCCMebershipDesc,
        string strInAppBillingProductID,
        List<short> listCCIndex,
        string strFlag,
        string strPrice,
        short nFreeBallItemCount,
        bool availableToPurchase)
    {
        CC_MEMBERSHIP_BASE_INFO membership = new CC_MEMBERSHIP_BASE_INFO();

        // Removes at most one trailing space, e.g. "Gold " becomes "Gold" but "Gold  " becomes
        // "Gold ". The length check skips empty names; a null name would throw here.
        int length = strCCMebershipName.Length;
        if (length > 0)
        {
            if (strCCMebershipName[length - 1] == ' ')
            {
                strCCMebershipName = strCCMebershipName.Remove(length - 1);
            }
        }

        membership.nCCMembershipIndex = nCCMembershipIndex;
        membership.strCCMebershipName = strCCMebershipName;
        membership.strCCMebershipDesc = strCCMebershipDesc;
        membership.strInAppBillingProductID = strInAppBillingProductID;
        // The caller's list is stored by reference.
        membership.listCCIndex = listCCIndex;
        membership.strFlag = strFlag;
        membership.strPrice = strPrice;
        membership.nFreeBallItemCount = nFreeBallItemCount;
        membership.availableToPurchase = availableToPurchase;

        m_CCMembershipBaseInfoList.Add(membership);
    }

    public void ModifyCCMembershipBaseInfo(
        string strInAppBillingProductID,
        string strCCMebershipName,
        string strCCMebershipDesc,
        string strPrice)
    {
        // Updates every membership with a matching product ID; the name is stored as given,
        // without the trailing-space trim that Add applies.
        for (short i = 0; i < m_CCMembershipBaseInfoList.Count; ++i)
        {
            if (m_CCMembershipBaseInfoList[i].strInAppBillingProductID == strInAppBillingProductID)
            {
                m_CCMembershipBaseInfoList[i].strCCMebershipName = strCCMebershipName;
                m_CCMembershipBaseInfoList[i].strCCMebershipDesc = strCCMebershipDesc;
                m_CCMembershipBaseInfoList[i].strPrice = strPrice;
            }
        }
    }

    /// <summary>
    /// Uses the same position-based lookup as GetItemBaseInfo: positions 0–255, and null past the
    /// end.
    /// </summary>
    public CC_MEMBERSHIP_BASE_INFO GetCCMembershipBaseInfo(byte idx)
    {
        if (idx < 0 || idx >= m_CCMembershipBaseInfoList.Count)
        {
            return null;
        }

        return m_CCMembershipBaseInfoList[idx];
    }

    /// <summary>
    /// Returns the listCCIndex of the first membership whose nCCMembershipIndex equals
    /// membershipIdx, or null if none matches.
    /// </summary>
    public List<short> GetCCListInCCMembership(int membershipIdx)
    {
        for (short i = 0; i < m_CCMembershipBaseInfoList.Count; ++i)
        {
            if (m_CCMembershipBaseInfoList[i].nCCMembershipIndex == membershipIdx)
            {
                return m_CCMembershipBaseInfoList[i].listCCIndex;
            }
        }

        return null;
    }

    /// <summary>
    /// Uses the same first-match search as GetCCListInCCMembership and returns null when no
    /// membership has that index.
    /// </summary>
    public string GetCCMembershipName(int membershipIdx)
    {
        for (short i = 0; i < m_CCMembershipBaseInfoList.Count; ++i)
        {
            if (m_CCMembershipBaseInfoList[i].nCCMembershipIndex == membershipIdx)
            {
                return m_CCMembershipBaseInfoList[i].strCCMebershipName;
            }
        }

        return null;
    }

    /// <summary>
    /// Appends with no duplicate check, so course positions follow the order of the calls.
    /// </summary>
    public void AddCCInfo(
        int version,
        string name_KOR,
        string name_ENG,
        string name_JAP,
        string name_CHN,
        float dist,
        byte ccLevel,
        byte greenLevel,
        string national,
        string area_KOR,
        string area_ENG,
        string area_JAP,
        string area_CHN)
    {
        CC_INFO info = new CC_INFO();

        info.nCCDataVersion = version;
        info.strCCName_KOR = name_KOR;
        info.strCCName_ENG = name_ENG;
        info.strCCName_JAP = name_JAP;
        info.strCCName_CHN = name_CHN;
        info.fTotalDist = dist;
        info.nCCLevel = ccLevel;
        info.nGreenLevel = greenLevel;
        info.strNationalName = national;
        info.strAreaName_KOR = area_KOR;
        info.strAreaName_ENG = area_ENG;
        info.strAreaName_JAP = area_JAP;
        info.strAreaName_CHN = area_CHN;

        m_CCList.Add(info);
    }

    /// <summary>
    /// Returns the list position i of the first membership whose listCCIndex contains ccIdx, not
    /// that membership's nCCMembershipIndex. For example, memberships [A{3,5}, B{7}] with ccIdx 7
    /// give 1, and ccIdx 9 gives -1. Every scanned listCCIndex must be non-null.
    /// </summary>
    public short GetCCMembershipIndexInCCIndex(short ccIdx)
    {
        for (short i = 0; i < m_CCMembershipBaseInfoList.Count; ++i)
        {
            for (short j = 0; j < m_CCMembershipBaseInfoList[i].listCCIndex.Count; ++j)
            {
                if (m_CCMembershipBaseInfoList[i].listCCIndex[j] == ccIdx)
                {
                    return i;
                }
            }
        }

        return -1;
    }

    /// <summary>
    /// Uses the same scan order as GetCCMembershipIndexInCCIndex and returns the name of the first
    /// membership containing ccIdx, or null. CCSelectListView shows this name on each row.
    /// </summary>
    public string GetCCMembershipNameInCCIndex(short ccIdx)
    {
        for (short i = 0; i < m_CCMembershipBaseInfoList.Count; ++i)
        {
            for (short j = 0; j < m_CCMembershipBaseInfoList[i].listCCIndex.Count; ++j)
            {
                if (m_CCMembershipBaseInfoList[i].listCCIndex[j] == ccIdx)
                {
                    return m_CCMembershipBaseInfoList[i].strCCMebershipName;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Clears before rebuilding, so an empty infoList leaves zero courses, and course positions
    /// then match the packet order. infoList must be non-null.
    /// </summary>
    public void AnswerCourseInfoList(bool bPacketSuccess, List<PacketCourseInfo> infoList)
    {
        m_CCList.Clear();

        for (int i = 0; i < infoList.Count; i++)
        {
            AddCCInfo(
                infoList[i].nCCDataVersion,
                infoList[i].strCCName_KOR,
                infoList[i].strCCName_ENG,
                infoList[i].strCCName_JAP,
                infoList[i].strCCName_CHN,
                infoList[i].fTotalDist,
                infoList[i].nCCLevel,
                infoList[i].nGreenLevel,
                infoList[i].strNationalName,
                infoList[i].strAreaName_KOR,
                infoList[i].strAreaName_ENG,
                infoList[i].strAreaName_JAP,
                infoList[i].strAreaName_CHN);
        }
    }

    /// <summary>
    /// The count is narrowed to short to match the short index parameters of the getters below.
    /// </summary>
    public short GetCCCount()
    {
        return ((short)m_CCList.Count);
    }

    /// <summary>
    /// Out-of-range positions return 0, so callers cannot tell a stored version 0 from a missing
    /// course; for example, idx equal to GetCCCount() returns 0.
    /// </summary>
    public int GetCCDataVersion(short idx)
    {
        if (idx < 0 || idx >= m_CCList.Count)
        {
            return 0;
        }

        return m_CCList[idx].nCCDataVersion;
    }

    /// <summary>
    /// Like the other string getters below, returns null for a position outside 0..Count-1, and the
    /// numeric getters return 0 in that case.
    /// </summary>
    public string GetCCName_KOR(short idx)
    {
        if (idx < 0 || idx >= m_CCList.Count)
        {
            return null;
        }

        return m_CCList[idx].strCCName_KOR;
    }

    public string GetCCName_ENG(short idx)
    {
        if (idx < 0 || idx >= m_CCList.Count)
        {
            return null;
        }

        return m_CCList[idx].strCCName_ENG;
    }

    public string GetCCName_JAP(short idx)
    {
        if (idx < 0 || idx >= m_CCList.Count)
        {
            return null;
        }

        return m_CCList[idx].strCCName_JAP;
    }

    public string GetCCName_CHN(short idx)
    {
        if (idx < 0 || idx >= m_CCList.Count)
        {
            return null;
        }

        return m_CCList[idx].strCCName_CHN;
    }

    /// <summary>
    /// A stored distance of 0 and a missing course both return 0.
    /// </summary>
    public float GetTotalDistance(short idx)
    {
        if (idx < 0 || idx >= m_CCList.Count)
        {
            return 0;
        }

        return m_CCList[idx].fTotalDist;
    }

    public byte GetCCLevel(short idx)
    {
        if (idx < 0 || idx >= m_CCList.Count)
        {
            return 0;
        }

        return m_CCList[idx].nCCLevel;
    }

    public byte GetGreenLevel(short idx)
    {
        if (idx < 0 || idx >= m_CCList.Count)
        {
            return 0;
        }

        return m_CCList[idx].nGreenLevel;
    }

    public string GetNationalName(short idx)
    {
        if (idx < 0 || idx >= m_CCList.Count)
        {
            return null;
        }

        return m_CCList[idx].strNationalName;
    }

    public string GetAreaName_KOR(short idx)
    {
        if (idx < 0 || idx >= m_CCList.Count)
        {
            return null;
        }

        return m_CCList[idx].strAreaName_KOR;
    }

    public string GetAreaName_ENG(short idx)
    {
        if (idx < 0 || idx >= m_CCList.Count)
        {
            return null;
        }

        return m_CCList[idx].strAreaName_ENG;
    }

    public string GetAreaName_JAP(short idx)
    {
        if (idx < 0 || idx >= m_CCList.Count)
        {
            return null;
        }

        return m_CCList[idx].strAreaName_JAP;
    }

    public string GetAreaName_CHN(short idx)
    {
        if (idx < 0 || idx >= m_CCList.Count)
        {
            return null;
        }

        return m_CCList[idx].strAreaName_CHN;
    }

    /// <summary>
    /// Trims at most one trailing space, the same way as AddCCMembershipBaseInfo, and likewise
    /// throws on a null name.
    /// </summary>
    public void AddPackageBaseInfo(
        int nPackageIndex,
        string strPackageName,
        string strPackageDesc,
        string strInAppBillingProductID,
        List<int> listCCMembershipIndex,
        string strPrice,
        short nFreeBallItemCount,
        bool availableToPurchase)
    {
        PACKAGE_BASE_INFO package = new PACKAGE_BASE_INFO();

        int length = strPackageName.Length;
        if (length > 0)
        {
            if (strPackageName[length - 1] == ' ')
            {
                strPackageName = strPackageName.Remove(length - 1);
            }
        }

        package.nPackageIndex = nPackageIndex;
        package.strPackageName = strPackageName;
        package.strPackageDesc = strPackageDesc;
        package.strInAppBillingProductID = strInAppBillingProductID;
        package.listCCMembershipIndex = listCCMembershipIndex;
        package.strPrice = strPrice;
        package.nFreeBallItemCount = nFreeBallItemCount;
        package.availableToPurchase = availableToPurchase;

        // Appends with no check on product ID or package index, so duplicates are possible.
        m_PackageBaseInfoList.Add(package);
    }

    /// <summary>
    /// Every package with a matching product ID is updated, and the name is not trimmed.
    /// </summary>
    public void ModifyPackageBaseInfo(
        string strInAppBillingProductID,
        string strPackageName,
        string strPackageDesc,
        string strPrice)
    {
        for (short i = 0; i < m_PackageBaseInfoList.Count; ++i)
        {
            if (m_PackageBaseInfoList[i].strInAppBillingProductID == strInAppBillingProductID)
            {
                m_PackageBaseInfoList[i].strPackageName = strPackageName;
                m_PackageBaseInfoList[i].strPackageDesc = strPackageDesc;
                m_PackageBaseInfoList[i].strPrice = strPrice;
            }
        }
    }

    /// <summary>
    /// Position-based lookup over 0–255 that returns null past the end.
    /// </summary>
    public PACKAGE_BASE_INFO GetPackageBaseInfo(byte idx)
    {
        if (idx < 0 || idx >= m_PackageBaseInfoList.Count)
        {
            return null;
        }

        return m_PackageBaseInfoList[idx];
    }

    /// <summary>
    /// Returns the stored list reference of the first package with a matching nPackageIndex, or
    /// null if none matches.
    /// </summary>
    public List<int> GetCCMembershipListInPackage(int packageIdx)
    {
        for (short i = 0; i < m_PackageBaseInfoList.Count; ++i)
        {
            if (m_PackageBaseInfoList[i].nPackageIndex == packageIdx)
            {
                return m_PackageBaseInfoList[i].listCCMembershipIndex;
            }
        }

        return null;
    }
}
