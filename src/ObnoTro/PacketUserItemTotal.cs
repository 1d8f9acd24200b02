using System.Collections.Generic;

namespace ObnoTro
{
    /// <summary>
    /// Everything the member holds: the ball count and the indices of the course memberships.
    /// The list is created here because the handler adds to it right after construction.
    /// </summary>
    public class PacketUserItemTotal
    {
        public int nBallCount;
        public List<int> listCcMembershipIdx = new List<int>();
    }
}
