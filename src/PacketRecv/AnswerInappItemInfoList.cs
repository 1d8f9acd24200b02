/*
 * Decodes the catalogue of in-app items in three count-prefixed sections, read in wire order:
 * memberships, ball items, then membership packages. Each entry is built into an IAPItemInfoBase
 * subclass. A second pass, ParsingAdditionalIAPInfo, then reads four text and price fields per
 * entry in the same section order and sets them on the objects already built. Finally, the three
 * lists are placed in a list of lists ordered by the IDX constants and handed to the client
 * helper, whose coroutine goes to EnqueueResponseCoroutine.
 */
using UnityEngine;
using System.Collections;
using ObnoTro;
using System.Text;
using System.Collections.Generic;

namespace PacketRecv
{
	class AnswerInappItemInfoList : RecvPacket 
	{
		public AnswerInappItemInfoList( )
		{
			SetPacketIndex( PublicClass.enumServerPacket.GST_ANSWER_INAPP_ITEM_INFO_LIST );
		}

		/// <summary>
		/// These are the slots of the array that orders the lists for the helper: ball items first,
		/// memberships second and packages third, which differs from the order they arrive in.
		/// </summary>
		const int LIST_COUNT = 3;
		const int IDX_BALL_LIST = 0;
		const int IDX_MEMBERSHIP_LIST = 1;
		const int IDX_MEM_PACKAGE_LIST = 2;

		public override int PacketProcess( Lidgren.Network.NetIncomingMessage recv )
		{
			StringBuilder sbLog =new StringBuilder( );
            //적동적으로 아이템을 만들면 처리해준다..
			List<List<IAPItemInfoBase>> packetListList = new List<List<IAPItemInfoBase>>();
	        List<IAPItemInfoBase>[] packetList=new List<IAPItemInfoBase>[LIST_COUNT];

			int nCourseNum = 0;

			int ballCount = 0;							
			int membershipCount = 0;					

			// Reused for each membership entry, so it holds only the latest entry's count.
			int addInfoCount = 0;//추가 입력 개수

			sbLog.Append("\n============================================================================");
            //====멤버쉽
			nCourseNum = recv.ReadInt32(); 			
			sbLog.Append("\nAnswerInappItemInfoList CC_MEMBERSHIP_INFO COUNT : ").Append(nCourseNum);

            List<IAPItemInfoBase> membershipList = new List<IAPItemInfoBase>();
			for(int i =0; i<nCourseNum; i++)
			{
				int nCourseIndex = recv.ReadInt32(); 		
				string strInAppBillingProductID = recv.ReadString(); 			
				int nItemType = recv.ReadInt32();
				string	addItems	=recv.ReadString();   
				short nItemCount = recv.ReadInt16(); 			
				short nAvailableToPurchase	=recv.ReadInt16( );	// 구입가능 여부
				// Each membership entry ends with an Int32 count followed by that many Int16
				// values. These become the entry's additional info, together with addItems and
				// nItemCount.
				addInfoCount = recv.ReadInt32();
				List<short> addIntItemlist = new List<short>();
				for (int j = 0; j < addInfoCount; j++)
				{
					short addItem =recv.ReadInt16();
					addIntItemlist.Add(addItem);
				}


				IAPItemCCMembershipInfo ccMembershipInfo = new IAPItemCCMembershipInfo(nCourseIndex, strInAppBillingProductID, nItemType, nAvailableToPurchase);
				ccMembershipInfo.SetAdditionInfo(addIntItemlist, addItems, nItemCount);
                membershipList.Add(ccMembershipInfo);
			}

			sbLog.Append("\n============================================================================");
			//====볼 상품들
			ballCount =recv.ReadInt32( );
			sbLog.Append("\n\t ITEM_BASE_INFO COUNT : " + ballCount);
			List<IAPItemInfoBase> basiceList = new List<IAPItemInfoBase>();
			for(int i =0; i<ballCount; i++)
			{
				int optionIdx = recv.ReadInt32( );
				string strInAppBillingProductId =recv.ReadString( );
				int inAppBillingProductType	=recv.ReadInt32( );
				int itemType = recv.ReadInt32();
				short itemCount	=recv.ReadInt16( );
				short availableToPurchase =recv.ReadInt16( );
				// The wire item type is cast to IAPItemType, and the Int16 count is assigned after
				// construction rather than passed to the constructor.
				IAPItemCountInfo countInfo =new IAPItemCountInfo((IAPItemType)itemType, optionIdx, strInAppBillingProductId, inAppBillingProductType, availableToPurchase);
				countInfo.nItemCount =itemCount;
				basiceList.Add(countInfo);

			}

			sbLog.Append("\n============================================================================");
			//====멤버쉽 패키지들들
			membershipCount =recv.ReadInt32( );
			sbLog.Append("\n\t CC_MEMBERSHIP_PACKAGE COUNT : " + membershipCount );
			List<IAPItemInfoBase> packageList = new List<IAPItemInfoBase>();
			int membershipIndexCount = 0;

			for(int i =0; i<membershipCount; i++)
			{
				int ccPackageIndex =recv.ReadInt32();
				string strInAppBillingProductId =recv.ReadString( );
				int inAppBillingProductType	=recv.ReadInt32( );
				short itemCount =recv.ReadInt16( );
				short availableToPurchase =recv.ReadInt16( );//구입가능 여부
				// Each package lists its membership indexes as an Int32 count followed by that
				// many Int32 values.
				membershipIndexCount		=recv.ReadInt32( );
                List<int> ccMemberList = new List<int>();
				for(int j=0; j<membershipIndexCount; j++)
				{
					int membershipIndex =recv.ReadInt32( );
                    ccMemberList.Add(membershipIndex);
				}


				IAPItemCCMembershipPackageInfo ccPackageInfo = new IAPItemCCMembershipPackageInfo(ccPackageIndex, strInAppBillingProductId, inAppBillingProductType, availableToPurchase);
				ccPackageInfo.SetAdditionInfo(ccMemberList, itemCount);
                packageList.Add(ccPackageInfo);
			}


			sbLog.Append( "\n====Membership Additional Info" );
			// The counts passed here must be the section counts read above, and the three calls
			// must stay in membership, ball, package order to match the wire. For example, with 2
			// memberships, 3 balls and 1 package, the pass reads 2, then 3, then 1 blocks of four
			// fields.
			this.ParsingAdditionalIAPInfo(recv, membershipList, nCourseNum, sbLog );

			sbLog.Append( "\n====Ball Additional Info" );
			this.ParsingAdditionalIAPInfo(recv, basiceList, ballCount, sbLog );

			sbLog.Append( "\n====Membership Package Additional Info" );
			this.ParsingAdditionalIAPInfo(recv, packageList, membershipCount, sbLog );

          
		    packetList[IDX_BALL_LIST] = basiceList;
			packetList[IDX_MEMBERSHIP_LIST] = membershipList;
			packetList[IDX_MEM_PACKAGE_LIST] = packageList;

			// Every slot is assigned just above, so each list is added as built; the null branch
			// would substitute an empty list and log the index.
			for(int i=0; i<packetList.Length; i ++)
			{
				List<IAPItemInfoBase> list = packetList[i];
				if(list == null)
				{
					sbLog.Append("arrange fail index:"+i);
				    list = new List<IAPItemInfoBase>();
				}
				packetListList.Add(list);
			}

            ClientPacketHelper    ClientPacketHelper =ClientPacketHelper.Instance;
            System.Collections.IEnumerator coroutine =ClientPacketHelper.AnswerInappItemInfoList(1,packetListList );
            ClientPacketHelper.EnqueueResponseCoroutine( coroutine );


			return 1;
		}

		/// <param name="infoList">리스트</param>
		/// <param name="infoCount">infoList수</param>
        private void ParsingAdditionalIAPInfo(Lidgren.Network.NetIncomingMessage recv, List<IAPItemInfoBase> infoList, int infoCount, StringBuilder sbLog)
		{
			// For each of the first infoCount entries, it reads the title, description and price
			// strings and then a float price, in that order, and applies them through SetInfo.
			// infoCount must not exceed infoList.Count, or the list indexer throws.
			for(int i=0; i<infoCount; i ++)
			{
				IAPItemInfoBase item = infoList[i];
				string	strChinaMembershipTitle		=recv.ReadString( );
				string	strChinaMembershipDescription =recv.ReadString( );
				string	strChinaMembershipPrice		=recv.ReadString( );
				float	fChinaMembershipPrice		=recv.ReadFloat( );
				
				item.SetInfo(strChinaMembershipTitle, strChinaMembershipDescription, strChinaMembershipPrice, fChinaMembershipPrice);
				
				sbLog.Append( "\n\tstrChinaMembershipTitle : " + strChinaMembershipTitle );
				sbLog.Append( "\n\tstrChinaMembershipDescription : " + strChinaMembershipDescription );
				sbLog.Append( "\n\tstrChinaMembershipPrice : " + strChinaMembershipPrice );
				sbLog.Append( "\n\tfChinaMembershipPrice : " + fChinaMembershipPrice);
				sbLog.Append( "\n---------------------------" );
			}
		}
	}
}
