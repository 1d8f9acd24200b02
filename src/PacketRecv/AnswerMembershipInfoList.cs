/*
 * Decodes a list of memberships and their courses and writes it to the packet log. On success, it
 * reads a count of memberships, each with an index and a count-prefixed list of course indexes.
 * Nothing is passed to the client helper; the method logs and returns 1.
 */
using UnityEngine;
using ObnoTro;
using System.Collections.Generic;

namespace PacketRecv
{
	class AnswerMembershipInfoList : RecvPacket 
	{
		public AnswerMembershipInfoList( )
		{
			SetPacketIndex( PublicClass.enumServerPacket.GST_ANSWER_MEMBERSHIP_INFO_LIST );
		}


		public override int PacketProcess( Lidgren.Network.NetIncomingMessage recv )
		{
			System.Text.StringBuilder sbLog =new System.Text.StringBuilder( );

			int nResultCode =recv.ReadInt32( );
			switch(nResultCode)
			{
			case 0:
				{
					sbLog.Append( "AnswerMembershipInfoList ACK : " + nResultCode + " : ACK_FAILURE" );
				}break;
			case 1:
				{
					sbLog.Append( "AnswerMembershipInfoList ACK : " + nResultCode + " : ACK_SUCCESS" );
					List<PacketMembershipInfo> listInfo =new List<PacketMembershipInfo>( );
					int nMembershipNum	=recv.ReadInt32( );
					int nMembershipIndex	=0;
					int nCourseNum	=0;
					int nCourseIndex =0;
					// A count of 0 or less skips the loop, so a successful answer may list no
					// memberships.
					if(nMembershipNum>0)
					{
						for(int i=0; i<nMembershipNum; i++)
						{
							nMembershipIndex =recv.ReadInt32( );
							nCourseNum =recv.ReadInt32( );
     
							PacketMembershipInfo packetMembrshipInfo =new PacketMembershipInfo( );
							packetMembrshipInfo.nMembershipIndex =nMembershipIndex;
							sbLog.Append( "\n\t MEMBERSHIP : " + nMembershipIndex );
							sbLog.Append( "\n\t COURSE COUNT : " + nCourseNum );
							sbLog.Append( "\n\t COURSE : [" );
							// Each course index must be read, even though only its value goes to
							// the log, so that the next membership's fields are read from the
							// right position.
							for(int j=0; j<nCourseNum; j++)
							{
								nCourseIndex =recv.ReadInt32( );
								sbLog.Append( nCourseIndex ).Append( "," );

							}//for(int j=0; j<nCourseNum; j++)
							sbLog.Append( "]" );

							listInfo.Add( packetMembrshipInfo );
						}//for(int i=0; i<nMembershipNum; i++)
					}//if(nMembershipNum>0)
                   
				}break;

			}

			RecvPacket.DisplayPacketLog( sbLog.ToString( ) );
			return 1;
		}
	}

}
