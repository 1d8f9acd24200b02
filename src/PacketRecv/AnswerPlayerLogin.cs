/*
 * Decodes the login answer and forwards it to ClientPacketHelper.AnswerPlayerLogin through a
 * queued coroutine. The ack code picks the payload: success carries user data plus a join-event
 * flag with item type and count, ACK_PLAYER_LOGIN_ALREADY carries only a GUID, and the block
 * answer carries a block type and end date-time. The remaining codes carry nothing. Each case
 * fills some of _UserGuid, receivedUserData and eventItems, and the rest stay 0 or null and are
 * forwarded as such.
 */
using DBPacket;
using Lidgren.Network;
using System.Collections.Generic;
using System.Text;
using ObnoTro;
using com.kleberswf.lib.core;

namespace PacketRecv
{
	internal class AnswerPlayerLogin : RecvPacket
	{
		public AnswerPlayerLogin()
		{
			SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_PLAYER_LOGIN);
		}

		public override int PacketProcess(NetIncomingMessage recv)
		{
			StringBuilder strBuffer = new StringBuilder();

			int ack = recv.ReadInt32();
			// _UserGuid is set only by the ALREADY case. On success, the GUID travels inside
			// receivedUserData.dwUID instead.
			ulong _UserGuid = 0;

			PacketUserData receivedUserData = null;
			List<PacketEventItem> eventItems = null;

			switch (ack)
			{
				case (int)ECK.ACK_PLAYER_LOGIN_SUCCESS:
					receivedUserData = new PacketUserData();
					receivedUserData.szID = null;
					receivedUserData.szNick = null;

					// The success layout, in order, is GUID, ID, nickname, event flag, event item
					// type, event item count, login type, account code, web login token. The event
					// fields sit between nickname and login type, so they must be read here even
					// when the flag is false.
					receivedUserData.dwUID = recv.ReadUInt64();
					receivedUserData.szID = recv.ReadString();
					receivedUserData.szNick = recv.ReadString();

					bool isUsedEvent = recv.ReadBoolean();
					int eventItemType = recv.ReadInt32();
					int eventItemCount = recv.ReadInt32();

					receivedUserData.nLoginType = recv.ReadInt32();
					receivedUserData.szAccountCode = recv.ReadString();
					receivedUserData.szWebLoginToken = recv.ReadString();

					// An event list is created only when the flag is set. For example, flag true
					// with type 7 and count 100 gives one PacketEventItem tagged ItemTypes._MONEY
					// carrying 7 and 100, while flag false forwards null.
					if (isUsedEvent)
					{
						eventItems = new List<PacketEventItem>();
						PacketEventItem eventItem = new PacketEventItem((int)ItemTypes._MONEY, true, eventItemType, eventItemCount);
						eventItems.Add(eventItem);
					}

					strBuffer.Append("AnswerPlayerLogin ACK : ").Append(ack).Append(" : ACK_PLAYER_LOGIN_SUCCESS ").Append("\n");
					strBuffer.Append("\t USER_GUID : ").Append(receivedUserData.dwUID).Append("\n");
					strBuffer.Append("\t USER_ID : ").Append(receivedUserData.szID).Append("\n");
					strBuffer.Append("\t USER_NICK : ").Append(receivedUserData.szNick).Append("\n");
					strBuffer.Append("\t JOIN EVENT CHECK : ").Append(isUsedEvent).Append("\n");
					strBuffer.Append("\t JOIN EVENT ITEM TYPE : ").Append(eventItemType).Append("\n");
					strBuffer.Append("\t JOIN EVENT ITEM COUNT : ").Append(eventItemCount).Append("\n");
					strBuffer.Append("\t JOIN EVENT ACCOUNT CODE : ").Append(receivedUserData.szAccountCode).Append("\n");
					// The token itself never reaches the log: a non-empty token prints as ****,
					// and a null or empty one prints as nothing.
					strBuffer.Append("\t JOIN EVENT WEB LOGIN TOKEN : ").Append(string.IsNullOrEmpty(receivedUserData.szWebLoginToken) ? "" : "****");
					break;
				case (int)ECK.ACK_PLAYER_LOGIN_FAILURE:
					strBuffer.Append("AnswerPlayerLogin ACK : ").Append(ack).Append(" : ACK_PLAYER_LOGIN_FAILURE");
					break;
				case (int)ECK.ACK_PLAYER_LOGIN_INVALID_ID:
					strBuffer.Append("AnswerPlayerLogin ACK : ").Append(ack).Append(" : ACK_PLAYER_LOGIN_INVALID_ID");
					break;
				case (int)ECK.ACK_PLAYER_LOGIN_INVALID_PASS:
					strBuffer.Append("AnswerPlayerLogin ACK : ").Append(ack).Append(" : ACK_PLAYER_LOGIN_INVALID_PASS");
					break;
				case (int)ECK.ACK_PLAYER_LOGIN_ALREADY:
					// Apart from success, this is the only answer that carries a GUID.
					_UserGuid = recv.ReadUInt64();
					strBuffer.Append("AnswerPlayerLogin ACK : ").Append(ack).Append(" : ACK_PLAYER_LOGIN_ALREADY");
					strBuffer.Append("\t USER_GUID : ").Append(_UserGuid);
					break;
				case (int)ECK.ACK_PLAYER_LOGIN_EMAIL_CONFIRM_FAILURE:
					strBuffer.Append("AnswerPlayerLogin ACK : ").Append(ack).Append(" : ACK_PLAYER_LOGIN_EMAIL_CONFIRM_FAILURE");
					break;
				case (int)ECK.ACK_PLAYER_JOIN_ID_OVERLAP:
					strBuffer.Append("AnswerPlayerLogin ACK : ").Append(ack).Append(" : ACK_PLAYER_JOIN_ID_OVERLAP");
					break;
				case (int)ECK.ACK_PLAYER_LOGIN_BLOCK_USER:
					{
						strBuffer.Append("AnswerPlayerLogin ACK : " + ack + " : ACK_PLAYER_LOGIN_BLOCK_USER");

						// The block layout is the type followed by six integers: year, month, day,
						// hour, minute, second.
						int blockType = recv.ReadInt32();
						int blockEndYear = recv.ReadInt32();
						int blockEndMonth = recv.ReadInt32();
						int blockEndDay = recv.ReadInt32();
						int blockEndHour = recv.ReadInt32();
						int blockEndMin = recv.ReadInt32();
						int blockEndSec = recv.ReadInt32();

						receivedUserData = new PacketUserData();
						receivedUserData.isBlocked = true;
						receivedUserData.nBlockType = blockType;
						// System.DateTime throws ArgumentOutOfRangeException if these parts do not
						// form a valid date, for example month 0.
						receivedUserData.blockEndDateTime = new System.DateTime(blockEndYear, blockEndMonth, blockEndDay, blockEndHour, blockEndMin, blockEndSec);

						break;
					}
			}

			DisplayPacketLog(strBuffer.ToString());

			ClientPacketHelper clientPacketHelper = SingletonMonoBehaviour<ClientPacketHelper>.Instance;
			// The coroutine receives the raw ack so it can tell the many login codes apart.
			var coroutine = clientPacketHelper.AnswerPlayerLogin(false, ack, _UserGuid, receivedUserData, eventItems);
			clientPacketHelper.EnqueueResponseCoroutine(coroutine);

			return 0;
		}
	}
}
