/*
 * Decodes the items a user holds. After the Int32 result code, both 0 and 1 carry a UInt64 user
 * GUID, and 1 adds a ball count and a count-prefixed list of membership indexes, collected into a
 * PacketUserItemTotal. The result, the GUID and that object (null unless the result is 1) go to
 * the client helper, whose coroutine goes to EnqueueResponseCoroutine.
 */
using UnityEngine;
using System.Collections;
using ObnoTro;
using System.Collections.Generic;

namespace PacketRecv
{
	class AnswerUserHaveItemList : RecvPacket 
	{
		public AnswerUserHaveItemList( )
		{
			SetPacketIndex( PublicClass.enumServerPacket.GST_ANSWER_USER_HAVE_ITEM_LIST );
		}

		//==보유하고 있는 아이템 목록 응답
		public override int PacketProcess( Lidgren.Network.NetIncomingMessage recv )
		{
			System.Text.StringBuilder sbLog =new System.Text.StringBuilder( );

			int nResultCode =recv.ReadInt32( );
			ulong nUserGuid =0;
			PacketUserItemTotal userItemTotal =null;
			switch(nResultCode)
			{
			case 0:
				{
					//실패
					sbLog.Append( "AnswerUserHaveItemList ACK : " + nResultCode + " : ACK_FAILURE" );
					nUserGuid	=recv.ReadUInt64( );
				}break;
			case 1:
				{
					//성공
					sbLog.Append( "AnswerUserHaveItemList ACK : " + nResultCode + " : ACK_SUCCESS" );
					nUserGuid	=recv.ReadUInt64( );
					userItemTotal =new PacketUserItemTotal();

					int nBallHaveCount	=recv.ReadInt32( );
					// Both counts are read before any index, so the wire order is ball count,
					// membership count, then that many Int32 indexes.
					int nMembershipCount =recv.ReadInt32( );
					int nCCMembershipIndex =0;

					userItemTotal.nBallCount	=nBallHaveCount;
					sbLog.Append( "\n\t BallCount : " + nBallHaveCount );
					sbLog.Append( "\n\t MembershipCount : " + nMembershipCount );
					if(nMembershipCount > 0)
					{
						sbLog.Append( "\n\t CCMembershipIndex : [" );
						for(int i=0; i<nMembershipCount; i++)
						{
							nCCMembershipIndex =recv.ReadInt32( );
							sbLog.Append( nCCMembershipIndex ).Append( "," );
							// Indexes are appended to the list that PacketUserItemTotal holds, so
							// that list must exist once the object is constructed.
							userItemTotal.listCcMembershipIdx.Add(nCCMembershipIndex);
						}//for(int i=0; i<nMembershipCount; i++)
						sbLog.Append( "]" );
					}//if(nMembershipCount > 0)
				}break;
			}

			RecvPacket.DisplayPacketLog( sbLog.ToString( ) );

            ClientPacketHelper    ClientPacketHelper =ClientPacketHelper.Instance;
            System.Collections.IEnumerator coroutine =ClientPacketHelper.AnswerUserHaveItemList(false, nResultCode, nUserGuid, userItemTotal);
            ClientPacketHelper.EnqueueResponseCoroutine( coroutine );

            return 1; }
	}
}
