/*
 * Decodes the memberships a user is buying and writes them to the packet log. On success, it reads
 * a count, then an index and a course count for each membership. No course indexes are read after
 * the course count, and nothing is passed to the client helper; the method returns 1.
 */
using UnityEngine;
using ObnoTro;

using System.Collections.Generic;

namespace PacketRecv
{
	class AnswerUserBuyingMembershipInfo : RecvPacket 
	{
		public AnswerUserBuyingMembershipInfo( )
		{
			SetPacketIndex( PublicClass.enumServerPacket.GST_ANSWER_USER_BUYING_MEMBERSHIP_INFO );
		}


		public override int PacketProcess( Lidgren.Network.NetIncomingMessage recv )
		{
			System.Text.StringBuilder sbLog =new System.Text.StringBuilder( );

			int nResultCode =recv.ReadInt32( );
			switch(nResultCode)
			{
			case 0:
				{
					sbLog.Append( "AnswerUserBuyingMembershipInfo ACK : " + nResultCode + " : ACK_FAILURE" );
				}break;
			case 1:
				{
					sbLog.Append( "AnswerUserBuyingMembershipInfo ACK : " + nResultCode + " : ACK_SUCCESS" );
					List<PacketMembershipInfo> listInfo =new List<PacketMembershipInfo>( );
					int nMembershipNum	=recv.ReadInt32( );
					int nMembershipIndex	=0;
					int nCourseNum	=0;
					// A count of 0 or less skips the loop, so only the result line is logged.
					if(nMembershipNum>0)
					{
						for(int i =0; i<nMembershipNum; i++)
						{
							nMembershipIndex=recv.ReadInt32( );
							nCourseNum =recv.ReadInt32( );
     
							PacketMembershipInfo packetMembrshipInfo =new PacketMembershipInfo( );
							packetMembrshipInfo.nMembershipIndex =nMembershipIndex;
							sbLog.Append( "\n\t MEMBERSHIP : " + nMembershipIndex );
							sbLog.Append( "\n\t COURSE COUNT : " + nCourseNum );

							listInfo.Add( packetMembrshipInfo );
						}//for(int i=0; i<nMembershipNum; i++)
					}//if(nMembershipNum>0)

				}break;
		
			}

		RecvPacket.DisplayPacketLog( sbLog.ToString( ) );
            return 1; }
    }
}
