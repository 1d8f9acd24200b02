/*
 * Reads a user GUID and a signed 64-bit point value, with no ack code in front, and only logs
 * them. The method returns 0.
 */
using DBPacket;
using Lidgren.Network;
using System.Text;

namespace PacketRecv
{
	internal class AnswerPlayerPointInfo : RecvPacket
	{
		public AnswerPlayerPointInfo()
		{
			SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_PLAYER_POINT_INFO);
		}

		public override int PacketProcess(NetIncomingMessage recv)
		{
			StringBuilder strBuffer = new StringBuilder();
			
			ulong sendGUID = recv.ReadUInt64();
			long point = recv.ReadInt64();

			strBuffer.Append("AnswerPlayerPointInfo nUserGuid : ").Append(sendGUID).Append(" nPoint : ").Append(point);

			DisplayPacketLog(strBuffer.ToString());

			return 0;
		}
	}
}
