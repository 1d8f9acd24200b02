/*
 * Holds four server answer handlers. AnswerWeChatCode reads a single string and always reports
 * ACK_SUCCESS. The three AnswerChinaBuy handlers share one shape. Each reads an ack code, turns it
 * into its enum name for logging, and reads a user guid for every listed failure or success code.
 * On success codes it also reads the purchase payload. Each handler ends by passing what it
 * decoded to the matching ClientPacketHelper method and queueing the returned enumerator as a
 * response coroutine.
 */
namespace PacketRecv
{
    using System.Text;
    
    /// <summary>
    /// Handles an answer that carries only a code string, with no ack field on the wire.
    /// </summary>
    internal class AnswerWeChatCode : RecvPacket
    {
		public AnswerWeChatCode() { SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_WE_CHAT_CODE); }

		public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
		{
			string strWeChatCode = recv.ReadString();

			DisplayPacketLog("AnswerWeChatCode strWeChatCode : " + strWeChatCode);

			ObnoTro.ClientPacketHelper helper = ObnoTro.ClientPacketHelper.Instance;
			// The ack is fixed at ACK_SUCCESS because the packet has no ack of its own to forward.
			System.Collections.IEnumerator enumerator = helper.AnswerWeChatCode(false, (int)PublicClass.eAckCode.ACK_SUCCESS, strWeChatCode);
			helper.EnqueueResponseCoroutine(enumerator);
			return 1;
		}
    }

    /// <summary>
    /// Decodes the result of a single item purchase, whose payload is one Int32 item type and one
    /// Int32 item count.
    /// </summary>
    internal class AnswerChinaBuyItemInfo : RecvPacket
    {
        public AnswerChinaBuyItemInfo() { SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_CHINA_BUY_ITEM_INFO); }

        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            StringBuilder packetLogMessage = new StringBuilder();

            int ackValue = recv.ReadInt32();
            // Casting to the enum and calling ToString gives the member name when the value is
            // defined and the plain number otherwise. So an ack of 999, if no member had that
            // value, would log as 999(999).
            string ackCode = ((PublicClass.eAckCode)ackValue).ToString();
            ulong userGuid = 0;
            ObnoTro.PacketUserItem packetUserItem = null;

            // There is no default branch: an ack outside both groups reads no more fields, logs an
            // empty message, and leaves userGuid 0 and packetUserItem null.
            switch (ackValue)
            {
                // Every code in this group carries only the user guid after the ack, so all of
                // them share one read layout.
                case (int)PublicClass.eAckCode.ACK_CHINA_NOT_DEFAULT_GUID:
                case (int)PublicClass.eAckCode.ACK_CHINA_NOT_DEFAULT_ID:
                case (int)PublicClass.eAckCode.ACK_CHINA_NOT_DEFAULT_ITEMTYPE:
                case (int)PublicClass.eAckCode.ACK_CHINA_NOT_DEFAULT_COUNT:
                case (int)PublicClass.eAckCode.ACK_CHINA_NOT_DEFAULT_MEMBERSHIPTYPE:
                case (int)PublicClass.eAckCode.ACK_CHINA_NOT_DEFAULT_OPERATION_TYPE:
                case (int)PublicClass.eAckCode.ACK_CHINA_SALE_BUY_ITEM_CODE:
                case (int)PublicClass.eAckCode.ACK_CHINA_SALE_BUY_PACKAGE_CODE:
                case (int)PublicClass.eAckCode.ACK_FAILURE:
                    {
                        userGuid = recv.ReadUInt64();
                        packetLogMessage.Append("AnswerChinaBuyItemInfo ACK : ").Append(ackCode).Append("(").Append(ackValue).Append(")");
                        break;
                    }
                // The two server-routing codes and ACK_SUCCESS all carry guid, item type and item
                // count, so the item is built for all three, not only for ACK_SUCCESS.
                case (int)PublicClass.eAckCode.ACK_CHINA_SALE_BUY_THROUGH_PAYMENT_SERVER:
                case (int)PublicClass.eAckCode.ACK_CHINA_SALE_BUY_THROUGN_CODA_SERVER:
                case (int)PublicClass.eAckCode.ACK_SUCCESS:
                    {
                        userGuid = recv.ReadUInt64();
                        int itemType = recv.ReadInt32();
                        int itemCount = recv.ReadInt32();

                        packetUserItem = new ObnoTro.PacketUserItem();
                        packetUserItem.itemType = itemType;
                        packetUserItem.itemCount = itemCount;

                        // The success log lists guid, type and count on separate tab-indented
                        // lines beneath the ack line.
                        packetLogMessage.Append("AnswerChinaBuyItemInfo ACK : ").Append(ackCode).Append("(").Append(ackValue).Append(")").Append("\n");
                        packetLogMessage.Append("\t USER ID : " + userGuid).Append("\n");
                        packetLogMessage.Append("\t ITEM TYPE : " + itemType).Append("\n");
                        packetLogMessage.Append("\t ITEM COUNT : " + itemCount);
                        
                        break;
                    }
            }

            DisplayPacketLog(packetLogMessage.ToString());
            ObnoTro.ClientPacketHelper helper = ObnoTro.ClientPacketHelper.Instance;
            System.Collections.IEnumerator enumerator = helper.AnswerChinaBuyItemInfo(false, ackValue, userGuid, packetUserItem);
            helper.EnqueueResponseCoroutine(enumerator);
			return 1;
        }
    }

    /// <summary>
    /// Decodes the result of a membership purchase into a membership type and a free ball item
    /// count.
    /// </summary>
    internal class AnswerChinaBuyMembershipInfo : RecvPacket
    {
        public AnswerChinaBuyMembershipInfo() { SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_CHINA_BUY_MEMBERSHIP_INFO); }

        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            StringBuilder packetLogMessage = new StringBuilder();
            int ackValue = recv.ReadInt32();
            string ackCode = ((PublicClass.eAckCode)ackValue).ToString();
            ulong userGuid = 0;

            // -1 marks that no membership type was read, and it is the value the helper gets for
            // every failure or unknown ack.
            int membershipType = -1;
            // Stays 0 unless the ack is exactly ACK_SUCCESS.
            int newFreeBallItemCount = 0;

            switch (ackValue)
            {
                case (int)PublicClass.eAckCode.ACK_CHINA_NOT_DEFAULT_GUID:
                case (int)PublicClass.eAckCode.ACK_CHINA_NOT_DEFAULT_ID:
                case (int)PublicClass.eAckCode.ACK_CHINA_NOT_DEFAULT_ITEMTYPE:
                case (int)PublicClass.eAckCode.ACK_CHINA_NOT_DEFAULT_COUNT:
                case (int)PublicClass.eAckCode.ACK_CHINA_NOT_DEFAULT_MEMBERSHIPTYPE:
                case (int)PublicClass.eAckCode.ACK_CHINA_NOT_DEFAULT_OPERATION_TYPE:
                case (int)PublicClass.eAckCode.ACK_CHINA_SALE_BUY_ITEM_CODE:
                case (int)PublicClass.eAckCode.ACK_CHINA_SALE_BUY_PACKAGE_CODE:
                case (int)PublicClass.eAckCode.ACK_FAILURE:
                    {
                        userGuid = recv.ReadUInt64();
                        packetLogMessage.Append("AnswerChinaBuyMembershipInfo ACK : ").Append(ackCode).Append("(").Append(ackValue).Append(")");
                        break;
                    }
                case (int)PublicClass.eAckCode.ACK_CHINA_SALE_BUY_THROUGN_CODA_SERVER:
                case (int)PublicClass.eAckCode.ACK_CHINA_SALE_BUY_THROUGH_PAYMENT_SERVER:
                case (int)PublicClass.eAckCode.ACK_SUCCESS:
                    {
                        packetLogMessage.Append("AnswerChinaBuyMembershipInfo ACK : ").Append(ackCode).Append("(").Append(ackValue).Append(")").Append("\n");
                        userGuid = recv.ReadUInt64();                        
                        membershipType = recv.ReadInt32();
                        // Only ACK_SUCCESS carries the trailing Int16 count. For the two
                        // server-routing codes, reading stops after the membership type and
                        // newFreeBallItemCount stays 0.
                        if (ackValue == (int)PublicClass.eAckCode.ACK_SUCCESS)
			            {
				            // The Int16 read is widened into the int that is passed to the helper.
				            newFreeBallItemCount = recv.ReadInt16();
				            packetLogMessage.Append("\n\t nFreeBallItemCount:"+newFreeBallItemCount);
			            }                        
                        break;
                    }
            }

            DisplayPacketLog(packetLogMessage.ToString());
            ObnoTro.ClientPacketHelper helper = ObnoTro.ClientPacketHelper.Instance;
            System.Collections.IEnumerator enumerator = helper.AnswerChinaBuyMembershipInfo(false, ackValue, userGuid, membershipType, newFreeBallItemCount);
            helper.EnqueueResponseCoroutine(enumerator);
			return 1;
        }
    }

    /// <summary>
    /// Decodes the result of a package purchase into a package index, an optional free ball count
    /// and a list of item indexes.
    /// </summary>
    internal class AnswerChinaBuyPackageInfo : RecvPacket
    {
        public AnswerChinaBuyPackageInfo() { SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_CHINA_BUY_PACKAGE_INFO); }

        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            StringBuilder packetLogMessage = new StringBuilder();            
            int ackValue = recv.ReadInt32();
            string ackCode = ((PublicClass.eAckCode)ackValue).ToString();
            ulong userGuid = 0;
            
            // Built only on the success codes; every other ack leaves it null.
            ObnoTro.IAPUserItemIndexListAndCount packetUserItemIndex = null;

            switch (ackValue)
            {
                case (int)PublicClass.eAckCode.ACK_CHINA_NOT_DEFAULT_GUID:
                case (int)PublicClass.eAckCode.ACK_CHINA_NOT_DEFAULT_ID:
                case (int)PublicClass.eAckCode.ACK_CHINA_NOT_DEFAULT_ITEMTYPE:
                case (int)PublicClass.eAckCode.ACK_CHINA_NOT_DEFAULT_COUNT:
                case (int)PublicClass.eAckCode.ACK_CHINA_NOT_DEFAULT_MEMBERSHIPTYPE:
                case (int)PublicClass.eAckCode.ACK_CHINA_NOT_DEFAULT_OPERATION_TYPE:
                case (int)PublicClass.eAckCode.ACK_CHINA_SALE_BUY_ITEM_CODE:
                case (int)PublicClass.eAckCode.ACK_CHINA_SALE_BUY_PACKAGE_CODE:
                case (int)PublicClass.eAckCode.ACK_FAILURE:
                    {
                        userGuid = recv.ReadUInt64();
                        packetLogMessage.Append("AnswerChinaBuyPackageInfo ACK: ").Append(ackCode).Append("(").Append(ackValue).Append(")");
                        break;
                    }
                case (int)PublicClass.eAckCode.ACK_CHINA_SALE_BUY_THROUGH_PAYMENT_SERVER:
                case (int)PublicClass.eAckCode.ACK_CHINA_SALE_BUY_THROUGN_CODA_SERVER:
                case (int)PublicClass.eAckCode.ACK_SUCCESS:
                    {
                        packetLogMessage.Append("AnswerChinaBuyPackageInfo ACK: ").Append(ackCode).Append("(").Append(ackValue).Append(")").Append("\n");
                        userGuid = recv.ReadUInt64();      
                        int packageIndex = recv.ReadInt32();                        
                        int newFreeBallItemCount = 0;
                        // As in the membership answer, the Int16 free ball count is present only
                        // for ACK_SUCCESS. It sits between the package index and the item count,
                        // so this check must come before the count is read.
                        if (ackValue == (int)PublicClass.eAckCode.ACK_SUCCESS)
			            {
				            newFreeBallItemCount = recv.ReadInt16();
				            packetLogMessage.Append("\n\t nFreeBallItemCount:" + newFreeBallItemCount);
			            }
                        // The Int32 count tells how many Int32 item indexes follow. For a count of
                        // 3, three more Int32 values are read; a zero or negative count yields an
                        // empty list.
                        int count = recv.ReadInt32();

                        System.Collections.Generic.List<int> itemIndexList = new System.Collections.Generic.List<int>();
                        for (int i = 0; i < count; i++)
                        {
                            itemIndexList.Add(recv.ReadInt32());
                        }

                        // The package is wrapped with the MembershipPackage type whichever of the
                        // three success codes arrived.
                        packetUserItemIndex = new ObnoTro.IAPUserItemIndexListAndCount(ObnoTro.IAPItemType.MembershipPackage, packageIndex, itemIndexList, newFreeBallItemCount);
                        break;
                    }
                // Unlike the item and membership answers, an unknown ack is logged here with its
                // name and number. Nothing more is read, userGuid stays 0, and packetUserItemIndex
                // stays null.
                default:
                    {
                        packetLogMessage.Append("AnswerChinaBuyPackageInfo ACK: ").Append(ackCode).Append("(").Append(ackValue).Append(")").Append("\n");
                        break;
                    }
            }

            DisplayPacketLog(packetLogMessage.ToString());
            ObnoTro.ClientPacketHelper helper = ObnoTro.ClientPacketHelper.Instance;
            System.Collections.IEnumerator enumerator = helper.AnswerChinaBuyPackageInfo(false, ackValue, userGuid, packetUserItemIndex);
            helper.EnqueueResponseCoroutine(enumerator);
			return 1;
        }
    }        
     
}
