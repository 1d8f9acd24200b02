namespace ObnoTro
{
    /// <summary>
    /// One course of the course list; CCData.CC_INFO copies every field but the index.
    /// </summary>
    public class PacketCourseInfo
    {
        public ushort nCourseIdx;
        public int nCCDataVersion;
        public string strCCName_KOR;
        public string strCCName_ENG;
        public string strCCName_JAP;
        public string strCCName_CHN;
        public byte nCCLevel;
        public byte nGreenLevel;
        public float fTotalDist;
        public string strNationalName;
        public string strAreaName_KOR;
        public string strAreaName_ENG;
        public string strAreaName_JAP;
        public string strAreaName_CHN;
    }
}
