/*
 * Decodes the server's member-leave answer: an Int32 result code and, on success, a UInt64 user
 * GUID. Both are logged and forwarded to the client helper, whose coroutine goes to
 * EnqueueResponseCoroutine.
 */
using UnityEngine;
using System.Collections;

using ObnoTro;

namespace PacketRecv
{
	class AnswerMemberLeaveInfo : RecvPacket 
	{
		public AnswerMemberLeaveInfo( )
		{
			SetPacketIndex( PublicClass.enumServerPacket.GST_ANSWER_MEMBER_LEAVE_INFO );
		}

		public override int PacketProcess( Lidgren.Network.NetIncomingMessage recv )
		{
			System.Text.StringBuilder sbLog =new System.Text.StringBuilder( );
			//탈퇴 회원 정보 삭제 응답
			int nResultCode =recv.ReadInt32( );
			// Stays 0 for result 0 or any unlisted code, since the GUID follows only on success.
			ulong nUserGuid	  =0;
			switch(nResultCode)
			{
			case 0:
				{
					sbLog.Append( "AnswerMemberLeaveInfo ACK : " + nResultCode + " : ACK_FAILURE" );
				}break;
			case 1:
				{
					sbLog.Append( "AnswerMemberLeaveInfo ACK : " + nResultCode + " : ACK_SUCCESS" );
					nUserGuid = recv.ReadUInt64( );
				}break;
			}

			RecvPacket.DisplayPacketLog( sbLog.ToString( ) );

            ClientPacketHelper    ClientPacketHelper =ClientPacketHelper.Instance;
            System.Collections.IEnumerator coroutine =ClientPacketHelper.AnswerMemberLeaveInfo(false, nResultCode, nUserGuid);
            ClientPacketHelper.EnqueueResponseCoroutine( coroutine );

            return 1;
		}
	}
}
