/// <summary>
/// Result codes of the member-leave answer (AnswerMemberLeaveInfo sends 0 on failure, 1 on success).
/// </summary>
public class CommonDefine
{
    public enum eCommonResult
    {
        FAIL = 0,
        SUCCEED = 1,
        ALREADY_GUEST,
    }
}
