/*
 * Decodes the membership packages a user is buying. Results 0 and 1 both carry a UInt64 user GUID.
 * Result 1 then carries a count of packages, each with an index, product id, product kind, item
 * count, purchase flag and a count-prefixed list of membership indexes, built into
 * IAPItemCCMembershipPackageInfo objects. The result, the GUID and the list (null unless the
 * result is 1) go to the client helper, whose coroutine goes to EnqueueResponseCoroutine.
 */
using UnityEngine;
using System.Collections;
using ObnoTro;
using System.Collections.Generic;

namespace PacketRecv
{
	class AnswerUserBuyingPackageInfo : RecvPacket 
	{
		public AnswerUserBuyingPackageInfo( )
		{
			SetPacketIndex( PublicClass.enumServerPacket.GST_ANSWER_USER_BUYING_PACKAGE_INFO );
		}

		public override int PacketProcess( Lidgren.Network.NetIncomingMessage recv )
		{
			int resultCode	=recv.ReadInt32( );
            // Stays 0 for any code other than 0 or 1, since only those codes send a GUID.
            ulong userGuid = 0;
			// Null for every result but 1. On 1 it is created even when the package count is 0, so
			// the helper gets an empty list rather than null.
			List<IAPItemCCMembershipPackageInfo> iapItemInfo	=null;

			System.Text.StringBuilder sbLog =new System.Text.StringBuilder( );
			switch(resultCode)
			{
                case 0:
                    {
                        sbLog.Append("AnswerUserBuyingPackageInfo ACK : " + resultCode + " : ACK_FAILURE");
                        userGuid = recv.ReadUInt64();
                    } break;
                case 1:
                {
                    sbLog.Append( "AnswerUserBuyingPackageInfo ACK : " + resultCode + " : ACK_SUCCESS" );
                    userGuid = recv.ReadUInt64();
					// An Int32 count; a value of 0 or less skips the loop.
					int countPackages	=recv.ReadInt32( );

					iapItemInfo =new List<IAPItemCCMembershipPackageInfo>( );
					sbLog.Append( "\n======================================================================================================" );
					for(int i=0; i<countPackages; i++)
					{
						int index	=recv.ReadInt32( );
						string inAppProductId =recv.ReadString( );
						int productKind  =recv.ReadInt32( );
                        // The Int16 item count and the purchase flag are read before the index
                        // list but applied afterwards: the flag goes to the constructor and the
                        // count to SetAdditionInfo.
                        short nItemCount    = recv.ReadInt16();
						short available_To_Purchase	=recv.ReadInt16( );
						sbLog.Append( "\nAnswerUserBuyingPackageInfo PACKAGE_INFO CCPackageIndex : " + index );
						sbLog.Append( "\nAnswerUserBuyingPackageInfo PACKAGE_INFO InAppBillingProductID : " + inAppProductId );
						sbLog.Append( "\nAnswerUserBuyingPackageInfo PACKAGE_INFO InAppBillingProductType : " + productKind );
						sbLog.Append( "\nAnswerUserBuyingPackageInfo PACKAGE_INFO ItemCount : " + nItemCount);
						sbLog.Append( "\nAnswerUserBuyingPackageInfo PACKAGE_INFO nAvailableToPurchase : " + available_To_Purchase);
						int indexCount	=recv.ReadInt32( );
                        List<int> ccMembershipIndex = new List<int>();
						sbLog.Append( "\nAnswerUserBuyingPackageInfo PACKAGE_INFO MembershipIndex(count:" + indexCount +") : [");
						for(int j=0; j<indexCount; j++)
						{
							int membershipIndex	=recv.ReadInt32( );
                            ccMembershipIndex.Add(membershipIndex);
							// A separator goes before every index but the first, so indexes 3, 7
							// and 9 are logged as [3, 7, 9].
							if(j>0)
								sbLog.Append( ", " );
							sbLog.Append( membershipIndex );
						}
						sbLog.Append( "]" );

                        IAPItemCCMembershipPackageInfo ccMembershipPackageInfo = new IAPItemCCMembershipPackageInfo(index, inAppProductId, productKind, available_To_Purchase);
                        ccMembershipPackageInfo.SetAdditionInfo(ccMembershipIndex, nItemCount);
						iapItemInfo.Add(ccMembershipPackageInfo );
						sbLog.Append( "\n------------------------------------------------------------------------------------------------------" );
					}
					sbLog.Append( "\n======================================================================================================" );
				}break;
			}

			RecvPacket.DisplayPacketLog( sbLog.ToString( ) );

            ClientPacketHelper    ClientPacketHelper =ClientPacketHelper.Instance;
            System.Collections.IEnumerator coroutine =ClientPacketHelper.AnswerUserBuyingPackageInfo(false, resultCode, userGuid, iapItemInfo);
            ClientPacketHelper.EnqueueResponseCoroutine( coroutine );
            return 1;
		}
	}
}
