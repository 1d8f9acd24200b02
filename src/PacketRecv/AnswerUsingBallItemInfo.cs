/*
 * Decodes which ball item a user is using: an Int32 result code, a UInt64 user GUID for results 0
 * and 1, and, on 1, an Int32 ball item index. All three are forwarded to the client helper, whose
 * coroutine goes to EnqueueResponseCoroutine.
 */
using UnityEngine;
using System.Collections;
using ObnoTro;
using System.Text;

namespace PacketRecv
{
	class AnswerUsingBallItemInfo : RecvPacket 
	{
		public AnswerUsingBallItemInfo( )
		{
			SetPacketIndex( PublicClass.enumServerPacket.GST_ANSWER_USING_BALL_ITEM_INFO );
		}
		//==볼의 정보를 클라에 전송한다..
		public override int PacketProcess( Lidgren.Network.NetIncomingMessage recv )
		{
			System.Text.StringBuilder sbLog =new System.Text.StringBuilder( );

			int nResultCode	=recv.ReadInt32( );
			ulong nUserGuid =0;
			// Stays 0 unless the result is 1. An unlisted code also leaves the GUID at 0, since
			// nothing more is read.
			int nUsingBallItemIndex =0;
			switch(nResultCode)
			{
			case 0:
				{
					sbLog.Append( "AnswerUsingBallItemInfo ACK : " + nResultCode + " : ACK_FAILURE" );
					nUserGuid	=recv.ReadUInt64( );
				}break;
			case 1:
				{
					sbLog.Append( "AnswerUsingBallItemInfo ACK : " + nResultCode + " : ACK_SUCCESS" );
					nUserGuid		=recv.ReadUInt64( );
					nUsingBallItemIndex =recv.ReadInt32( );
				}break;
			}

			RecvPacket.DisplayPacketLog( sbLog.ToString( ) );

            ClientPacketHelper    ClientPacketHelper =ClientPacketHelper.Instance;
            System.Collections.IEnumerator coroutine =ClientPacketHelper.AnswerUsingBallItemInfo(nResultCode, nUserGuid, nUsingBallItemIndex);
            ClientPacketHelper.EnqueueResponseCoroutine( coroutine );

            return 1; }
	}
}
