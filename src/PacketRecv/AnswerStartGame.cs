/*
 * Decodes the answer to a start game request: an Int32 result code and, only on success, a UInt64
 * user GUID. Both are logged and forwarded to the client helper, whose coroutine goes to
 * EnqueueResponseCoroutine.
 */
using UnityEngine;
using System.Collections;
using ObnoTro;

namespace PacketRecv
{

	class AnswerStartGame : RecvPacket
	{
		public AnswerStartGame( )
		{
			SetPacketIndex( PublicClass.enumServerPacket.GST_ANSWER_START_GAME );
		}

		public override int PacketProcess( Lidgren.Network.NetIncomingMessage recv )
		{
			System.Text.StringBuilder sbLog =new System.Text.StringBuilder( );

			int nResultCode =recv.ReadInt32( );
			// Stays 0 for failure and unlisted codes, because nothing follows the result in those
			// cases.
			ulong nUserGuid =0;
			switch(nResultCode)
			{
			case 0:
				{
					sbLog.Append( "AnswerStartGame ACK : " + nResultCode + " : ACK_FAILURE" );
				}break;
			case 1:
				{
					sbLog.Append( "AnswerStartGame ACK : " + nResultCode + " : ACK_SUCCESS" );
					nUserGuid =recv.ReadUInt64( );

				}break;
			}

			RecvPacket.DisplayPacketLog( sbLog.ToString( ) );

           ClientPacketHelper    ClientPacketHelper =ClientPacketHelper.Instance;
           System.Collections.IEnumerator coroutine =ClientPacketHelper.AnswerStartGame(false, nResultCode, nUserGuid);
           ClientPacketHelper.EnqueueResponseCoroutine( coroutine );

           return 1;
		}
	}
}
