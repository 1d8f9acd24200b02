/*
 * Decodes the result of buying a membership package. Every listed result code is followed by a
 * UInt64 user GUID. Codes 1 and 18 also carry an item type, an optional free ball count and a
 * count-prefixed list of membership indexes, which are packed into an IAPUserItemIndexListAndCount
 * of type MembershipPackage. The result, the GUID and that object (null when not built) go to the
 * client helper, whose coroutine is passed to EnqueueResponseCoroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using ObnoTro;

namespace PacketRecv
{
	class AnswerBuyPackageInfo : RecvPacket 
	{
		public AnswerBuyPackageInfo( )
		{
			SetPacketIndex( PublicClass.enumServerPacket.GST_ANSWER_BUY_PACKAGE_INFO );
		}

		public override int PacketProcess( Lidgren.Network.NetIncomingMessage recv )
		{
			int resultCode	=recv.ReadInt32( );
			ulong userGuid = 0;
			// Remains null for every result except 1 and 18.
			IAPUserItemIndexListAndCount iapItemInfo = null;

			System.Text.StringBuilder sbLog =new System.Text.StringBuilder( );
			switch(resultCode)
			{
			case 0:
				{
     
					sbLog.Append( "AnswerBuyPackageInfo ACK : " + resultCode + " : ACK_FAILURE" );
					userGuid	=recv.ReadUInt64( );
				}break;
			case 1:
			case 18:
				{
					sbLog.Append( "AnswerBuyPackageInfo ACK : "
                               + resultCode
							   + " : "
							   + (resultCode == 1 ? "ACK_SUCCESS" : "ACK_ANDROID_RECEIPT_ALREADY") );
					
					userGuid	=recv.ReadUInt64( );
					int itemType = recv.ReadInt32();

                    int nFreeBallItemCount = 0;
                    // Only code 1 sends the Int16 count, so for 18 the next field read is the
                    // index count, and the free ball count passes as 0.
                    if (resultCode == 1)
                    {
                        nFreeBallItemCount = recv.ReadInt16();
                        sbLog.Append("\n\t nFreeBallItemCount:" + nFreeBallItemCount);
                    }
                    
                    // The Int32 count prefixes that many Int32 indexes; a count of 0 or less
                    // yields an empty list.
                    int membershipIndexCount = recv.ReadInt32();
                    List<int> listIndex = new List<int>();
                    for(int i=0; i<membershipIndexCount; i++)
                    {
                        int membershipIndex = recv.ReadInt32();
                        listIndex.Add(membershipIndex);
                    }
                    iapItemInfo = new IAPUserItemIndexListAndCount(IAPItemType.MembershipPackage, itemType, listIndex, nFreeBallItemCount);
    
				}break;
			// Codes 14 to 17 read only the GUID and differ only in their log label; an unlisted
			// code leaves the GUID 0.
			case 14:
			{
				userGuid	=recv.ReadUInt64( );
				sbLog.Append( "AnswerBuyPackageInfo ACK : " + resultCode + " : ACK_ANDROID_RECEIPT_FAILURE" );
			}break;
			case 15:
			{
				userGuid	=recv.ReadUInt64( );
				sbLog.Append( "AnswerBuyPackageInfo ACK : " + resultCode + " : ACK_ANDROID_RECEIPT_PAYLOAD_FAILURE" );
			}break;
			case 16:
			{
				userGuid	=recv.ReadUInt64( );
				sbLog.Append( "AnswerBuyPackageInfo ACK : " + resultCode + " : ACK_ANDROID_RECEIPT_REFUND" );
			}break;
			case 17:
			{
				userGuid	=recv.ReadUInt64( );
				sbLog.Append( "AnswerBuyPackageInfo ACK : " + resultCode + " : ACK_ANDROID_RECEIPT_CANCEL" );
			}break;
			}

			RecvPacket.DisplayPacketLog( sbLog.ToString( ) );

            ClientPacketHelper    ClientPacketHelper =ClientPacketHelper.Instance;
            System.Collections.IEnumerator coroutine =ClientPacketHelper.AnswerBuyPackageInfo(false, resultCode, userGuid, iapItemInfo);
            ClientPacketHelper.EnqueueResponseCoroutine( coroutine );

            return 1;
		}
	}
}
