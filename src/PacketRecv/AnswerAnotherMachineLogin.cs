/*
 * Handles the server's notice of a login from another machine: it reads the user name string, logs
 * it and forwards it to the client helper, then hands the returned coroutine to
 * EnqueueResponseCoroutine.
 */
using UnityEngine;
using System.Collections;
using ObnoTro;

namespace PacketRecv
{
	class AnswerAnotherMachineLogin : RecvPacket 
	{
		public AnswerAnotherMachineLogin( )
		{
			SetPacketIndex( PublicClass.enumServerPacket.GST_ANSWER_ANOTHER_MACHINE_LOGIN );
		}

		public override int PacketProcess( Lidgren.Network.NetIncomingMessage recv )
		{
			System.Text.StringBuilder sbLog =new System.Text.StringBuilder( );
			// This packet carries no result code; the name string is the only field read.
			string strUserName =recv.ReadString( );
			sbLog.Append( "AnswerAnotherMachineLogin : " + strUserName );

			RecvPacket.DisplayPacketLog( sbLog.ToString( ) );

            ClientPacketHelper    ClientPacketHelper =ClientPacketHelper.Instance;
            System.Collections.IEnumerator coroutine =ClientPacketHelper.AnswerAnotherMachineLogin(strUserName);
            ClientPacketHelper.EnqueueResponseCoroutine( coroutine );

            return 1;
		}
	}
}
