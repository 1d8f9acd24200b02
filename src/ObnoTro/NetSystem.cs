using Lidgren.Network;

namespace ObnoTro
{
    /// <summary>
    /// What PacketSend.SendPacketProcess writes its requests with: a message from MobileClient's
    /// NetClient, sent over its connection to the server.
    /// </summary>
    internal class NetSystem
    {
        private static NetSystem instance = null;

        public static NetSystem Get
        {
            get
            {
                if (instance == null)
                {
                    instance = new NetSystem();
                }
                return instance;
            }
        }

        public void CreateSendMessage(ref NetOutgoingMessage msg)
        {
            msg = MobileClient.Instance.CreateMessage();
        }

        public void SendMassage(NetOutgoingMessage msg)
        {
            MobileClient.Instance.Send(msg);
        }
    }
}
