/*
 * Decodes the server's answer to a reconnect login. It reads one Int32 result code and logs it
 * with its label (0 failure, 1 success). It then passes the code to the client helper, hands the
 * returned coroutine to EnqueueResponseCoroutine and returns 1.
 */
using UnityEngine;
using System.Collections;

using ObnoTro;

namespace PacketRecv
{
	class AnsweReconnectLogin : RecvPacket 
	{
		public AnsweReconnectLogin( )
		{
			SetPacketIndex( PublicClass.enumServerPacket.GST_ANSWER_RECONNECT_LOGIN );
		}

		public override int PacketProcess( Lidgren.Network.NetIncomingMessage recv )
		{
			System.Text.StringBuilder sbLog =new System.Text.StringBuilder( );
			int nResultCode =recv.ReadInt32( );
			// Codes other than 0 and 1 match no case, so the log line stays empty, but the code is
			// still forwarded unchanged.
			switch(nResultCode)
			{
			case 0:
				{
   
					sbLog.Append( "AnsweReconnectLogin ACK : " + nResultCode + " : ACK_FAILURE" );
				}break;
			case 1:
				{
					sbLog.Append( "AnsweReconnectLogin ACK : " + nResultCode + " : ACK_SUCCESS" );
					
				}break;
			}

			RecvPacket.DisplayPacketLog( sbLog.ToString( ) );

            ClientPacketHelper    ClientPacketHelper =ClientPacketHelper.Instance;
            System.Collections.IEnumerator coroutine =ClientPacketHelper.AnsweReconnectLogin(false, nResultCode);
            ClientPacketHelper.EnqueueResponseCoroutine( coroutine );

            return 1;
		}
	}
}
