/*
 * Decodes the result of a membership purchase. After the Int32 result code, every listed code
 * carries a UInt64 user GUID. Codes 1 and 18 also carry an Int32 membership level, and only 1 adds
 * an Int16 free ball count. The parsed values, with defaults for fields the message lacks, go to
 * the client helper, whose coroutine is passed to EnqueueResponseCoroutine; the method returns 1.
 */
using UnityEngine;
using System.Collections;
using ObnoTro;

namespace PacketRecv
{
    class AnswerBuyMembershipInfo : RecvPacket
    {
        public AnswerBuyMembershipInfo( )
        {
            SetPacketIndex( PublicClass.enumServerPacket.GST_ANSWER_BUY_MEMBERSHIP_INFO );
        }
        public override int PacketProcess( Lidgren.Network.NetIncomingMessage recv )
        {
            System.Text.StringBuilder sbLog =new System.Text.StringBuilder( );

            int nResultCode	=recv.ReadInt32( );
            ulong nUserGuid =0;
            // Kept at -1 for every result other than 1 or 18, since only those codes send a level.
            int nMembershipLv =-1;

            // Stays 0 unless the result is exactly 1.
            int nFreeBallItemCount =0;
            switch(nResultCode)
            {
                case 0:
                {
                    //실패
                    sbLog.Append( "AnswerBuyMembershipInfo ACK : " + nResultCode + " : ACK_FAILURE" );
                    nUserGuid	=recv.ReadUInt64( );
                }break;
                case 1:
                // Code 18 reads like 1 but without the trailing count. For 18, the guid and level
                // are read and nFreeBallItemCount stays 0. For 1, an Int16 is read after the level
                // and widened to int.
                case 18:
                {
                    //성공
                    sbLog.Append( "AnswerBuyMembershipInfo ACK : "
                               + nResultCode
                               + " : "
                               + (nResultCode == 1 ? "ACK_SUCCESS" : "ACK_ANDROID_RECEIPT_ALREADY") );
                    nUserGuid	=recv.ReadUInt64( );
                    nMembershipLv   =recv.ReadInt32();
                    if (nResultCode == 1)
                    {
                        nFreeBallItemCount =recv.ReadInt16();
                        sbLog.Append("\n\t nFreeBallItemCount:"+nFreeBallItemCount);
                    }
                }break;
                // Codes 14 to 17, 19 and 20 differ only in their log label; each reads just the
                // guid.
                case 14:
                {
                    nUserGuid	=recv.ReadUInt64( );
                    sbLog.Append( "AnswerBuyMembershipInfo ACK : " + nResultCode + " : ACK_ANDROID_RECEIPT_FAILURE" );
                }break;
                case 15:
                {
                    nUserGuid	=recv.ReadUInt64( );
                    sbLog.Append( "AnswerBuyMembershipInfo ACK : " + nResultCode + " : ACK_ANDROID_RECEIPT_PAYLOAD_FAILURE" );
                }break;
                case 16:
                {
                    nUserGuid	=recv.ReadUInt64( );
                    sbLog.Append( "AnswerBuyMembershipInfo ACK : " + nResultCode + " : ACK_ANDROID_RECEIPT_REFUND" );
                }break;
                case 17:
                {
                    nUserGuid	=recv.ReadUInt64( );
                    sbLog.Append( "AnswerBuyMembershipInfo ACK : " + nResultCode + " : ACK_ANDROID_RECEIPT_CANCEL" );
                }break;
                case 19:
                {
                    nUserGuid   =recv.ReadUInt64();
                    sbLog.Append("AnswerBuyMembershipInfo ACK : " + nResultCode + " : ACK_ANDROID_RECEIPT_FAILURE_USER");
                }break;
                case 20:
                {
                    nUserGuid   =recv.ReadUInt64();
                    sbLog.Append("AnswerBuyMembershipInfo ACK : " + nResultCode + " : ACK_ANDROID_RECEIPT_FAILURE_INAPP_ID");
                }break;
            }

            // An unlisted code reads nothing after the result, so the helper gets guid 0, level -1
            // and count 0.
            RecvPacket.DisplayPacketLog( sbLog.ToString( ) );

            ClientPacketHelper    ClientPacketHelper =ClientPacketHelper.Instance;
            System.Collections.IEnumerator coroutine =ClientPacketHelper.AnswerBuyMembershipInfo(false, nResultCode, nUserGuid, nMembershipLv, nFreeBallItemCount);
            ClientPacketHelper.EnqueueResponseCoroutine( coroutine );

            return 1; }
    }
}
