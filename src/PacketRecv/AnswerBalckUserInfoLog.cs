/*
 * Decodes the answer for the black user log info: an Int32 result code, plus a UInt64 user GUID on
 * success. Both are logged and forwarded to the client helper, whose coroutine goes to
 * EnqueueResponseCoroutine.
 */
using UnityEngine;
using System.Collections;

using ObnoTro;

namespace PacketRecv
{
	class AnswerBalckUserInfoLog : RecvPacket 
	{
		public AnswerBalckUserInfoLog( )
		{
			SetPacketIndex( PublicClass.enumServerPacket.GST_ANSWER_BLACK_USER_LOG_INFO );
		}

		public override int PacketProcess( Lidgren.Network.NetIncomingMessage recv )
		{
			System.Text.StringBuilder sbLog =new System.Text.StringBuilder( );
			int nResultCode =recv.ReadInt32( );
			// Stays 0 for failure or any unlisted code, because the GUID is read only when the
			// result is 1.
			ulong nUserGuid =0;
			switch(nResultCode)
			{
			case 0:
				{
					sbLog.Append( "AnswerBalckUserInfoLog ACK : " + nResultCode + " : ACK_FAILURE" );
				}break;
			case 1:
				{
					sbLog.Append( "AnswerBalckUserInfoLog ACK : " + nResultCode + " : ACK_SUCCESS" );
					nUserGuid =recv.ReadUInt64( );
				}break;
			}

			RecvPacket.DisplayPacketLog( sbLog.ToString( ) );

            ClientPacketHelper    ClientPacketHelper =ClientPacketHelper.Instance;
            System.Collections.IEnumerator coroutine =ClientPacketHelper.AnswerBalckUserInfoLog(false, nResultCode, nUserGuid);
            ClientPacketHelper.EnqueueResponseCoroutine( coroutine );

            return 1;
		}
	}
}
