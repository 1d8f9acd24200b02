/*
 * Handles a logout started by the server: it reads the Int32 logout type and the UInt64 user GUID,
 * logs both and forwards them to the client helper, guid first, whose coroutine goes to
 * EnqueueResponseCoroutine.
 */
using UnityEngine;
using System.Collections;

using ObnoTro;

namespace PacketRecv
{
    class AnswerServerUserLogout : RecvPacket
    {
        public AnswerServerUserLogout( )
        {
            SetPacketIndex( PublicClass.enumServerPacket.GST_ANSWER_SERVER_USER_LOGOUT );
        }

        public override int PacketProcess( Lidgren.Network.NetIncomingMessage recv )
        {
            // No result code precedes these fields, and they must be read in this order: type,
            // then GUID.
            int nLogoutType =recv.ReadInt32( );
            ulong nUserGuid =recv.ReadUInt64( );

            System.Text.StringBuilder sbLog =new System.Text.StringBuilder( );
            sbLog.Append( "AnswerServerUserLogout nLogoutType : " + nLogoutType ).Append( "\n" );
            sbLog.Append( "AnswerServerUserLogout nUserGuid : " + nUserGuid );
            RecvPacket.DisplayPacketLog( sbLog.ToString( ) );

            ClientPacketHelper    ClientPacketHelper =ClientPacketHelper.Instance;
            System.Collections.IEnumerator coroutine =ClientPacketHelper.AnswerServerUserLogout(nUserGuid, nLogoutType);
            ClientPacketHelper.EnqueueResponseCoroutine( coroutine );
            
            return 1;
        }
    }
}
