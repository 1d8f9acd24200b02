/*
 * Decodes the answer to a password-find request. One Int32 result code is read, turned into a
 * labelled log line and forwarded unchanged to the client helper, whose returned coroutine goes to
 * EnqueueResponseCoroutine; the method returns 1. Nothing beyond the code is read in any case.
 */
using UnityEngine;
using System.Collections;

using ObnoTro;

namespace PacketRecv
{
    class AnsweUserPasswordFindInfo : RecvPacket
    {
        public AnsweUserPasswordFindInfo( )
        {
            SetPacketIndex( PublicClass.enumServerPacket.GST_ANSWER_USER_PASSWORD_FIND_INFO );
        }

        public override int PacketProcess( Lidgren.Network.NetIncomingMessage recv )
        {
            System.Text.StringBuilder sbLog =new System.Text.StringBuilder( );
            int nResultCode =recv.ReadInt32( );
            // The cases only pick a log label, and the code itself is forwarded as is. Cases 28
            // and 29 cover an invalid user and a failed email send, and 9 an already logged-in
            // player. Any unlisted code leaves the log empty.
            switch(nResultCode)
            {
                case 0:
                {

                    sbLog.Append( "AnsweUserPasswordFindInfo ACK : " + nResultCode + " : ACK_FAILURE" );
                }break;
                case 1:
                {
                    sbLog.Append( "AnsweUserPasswordFindInfo ACK : " + nResultCode + " : ACK_SUCCESS" );

                }break;
                case 28:
                {
                    sbLog.Append( "AnsweUserPasswordFindInfo ACK : " + nResultCode + " : ACK_PASSWORD_FIND_INVALID_USER" );

                }break;
                case 29:
                {
                    sbLog.Append( "AnsweUserPasswordFindInfo ACK : " + nResultCode + " : ACK_PASSWORD_FIND_EMAIL_SEND_FAILURE" );

                }break;
                case 9:
                {
                    sbLog.Append( "AnsweUserPasswordFindInfo ACK : " + nResultCode + " : ACK_PLAYER_LOGIN_ALREADY" );

                }break;

            }

            RecvPacket.DisplayPacketLog( sbLog.ToString( ) );

            ClientPacketHelper    ClientPacketHelper =ClientPacketHelper.Instance;
            System.Collections.IEnumerator coroutine =ClientPacketHelper.AnsweUserPasswordFindInfo( false,  nResultCode );
            ClientPacketHelper.EnqueueResponseCoroutine( coroutine );

            return 1;
        }
    }
}
