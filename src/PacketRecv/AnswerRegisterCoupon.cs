/*
 * Decodes the answer to registering a coupon. Result 1 and codes 31, 32 and 33 carry a user GUID,
 * a coupon type, an item index, a count and, for type 3, a list of membership indexes; codes 0 and
 * 30 carry nothing more. A second switch on the coupon type turns these fields into an
 * IAPUserItemBase, and it downgrades the result to 0 when one of those four codes comes with an
 * unknown type. The result, GUID and item go to the client helper, whose coroutine is passed to
 * EnqueueResponseCoroutine.
 */
using UnityEngine;
using System.Collections;
using ObnoTro;
using System.Text;
using System.Collections.Generic;

namespace PacketRecv
{
    /// <summary>
    /// 쿠폰으로 볼, 멤버쉽 or 멤버쉽 패키지 획득
    ///   타입에따라 다른 처리하는데이터를 준다
    /// </summary> 
	class AnswerRegisterCoupon : RecvPacket 
	{
		public AnswerRegisterCoupon( )
		{
			SetPacketIndex( PublicClass.enumServerPacket.GST_ANSWER_REGISTER_COUPON );
		}

		public override int PacketProcess( Lidgren.Network.NetIncomingMessage recv )
		{
			StringBuilder sbLog = new StringBuilder();

			int resultCode = recv.ReadInt32();
			ulong userGuid = 0;
			// -1 marks that no coupon type was read; it stays -1 for results 0, 30 and any
			// unlisted code.
			int giveCouponType = -1; 
			int itemIndex = -1; 
		    int ballCount = 0;
            List<int> indexList = null;
            IAPUserItemBase iapItemInfo = null;

			switch(resultCode)
			{
				case 0: {
					sbLog.Append( "AnswerRegisterCoupon ACK : " + resultCode + " : ACK_FAILURE" );
				} break;
                case 30: {
					sbLog.Append( "AnswerRegisterCoupon ACK : " + resultCode + " : ACK_REGISTER_COUPON_INVALID" );
				} break;
				case 31:
                case 32:
                case 33:
                case 1: {

                    // Only picks the log label; the four codes share the same field layout.
                    string strTemp;
                    if (resultCode == 1)
                    {
                        strTemp = "ACK_SUCCESS";
                    }
                    else if (resultCode == 31)
                    {
                        strTemp = "ACK_REGISTER_COUPON_ALREADY_USING";
                    }
                    else if (resultCode == 33)
                    {
                        strTemp = "ACK_REGISTER_COUPON_ALREADY_HAVE_SOME_MEMBERSHIP";
                    }
                    else if (resultCode == 32)
                    {
                        strTemp = "ACK_REGISTER_COUPON_ALREADY_HAVE_MEMBERSHIP";
                    }
                    else
                    {
                        strTemp = "Unknown";
                    }


                    sbLog.Append( "AnswerRegisterCoupon ACK : " + resultCode + " : " +  strTemp);

					userGuid = recv.ReadUInt64();
					giveCouponType = recv.ReadInt32();
				    itemIndex = recv.ReadInt32();
                    ballCount = recv.ReadInt32();
                    // Type 3 alone appends an Int32 count followed by that many Int32 membership
                    // indexes.
                    if(giveCouponType == 3)
                    {
                        int listCount = recv.ReadInt32();
                        indexList = new List<int>();
                        for (int i =0; i<listCount; ++i)
                        {
                            indexList.Add(recv.ReadInt32());
                            sbLog.Append("\nAnswerRegisterCoupon listCCMembershipIndex : " + indexList[i]);
                        }
                    }
				} break;
			}
           

            // Type 1 maps to a Ball count item, 2 to a Membership count item and 3 to a
            // MembershipPackage index list item, each using ballCount as its count.
            switch(giveCouponType)
		    {
                case 1:
                    {
                        iapItemInfo =new IAPUserItemCount(IAPItemType.Ball, itemIndex, ballCount);
                    }break;
		        case 2:
		        {
		            iapItemInfo = new IAPUserItemCount(IAPItemType.Membership, itemIndex, ballCount);

		        }break;
		        case 3:
		        {
                    if (indexList == null)
                    {
                        FLog.W("index list is null");
                        resultCode = 0;
                    }
                    else
                    {
                        iapItemInfo = new IAPUserItemIndexListAndCount(IAPItemType.MembershipPackage, itemIndex,  indexList, ballCount);
                        
                    }
		        }break;
                // Reached when no type was read or the type is unknown; only codes 1, 31, 32 and
                // 33 are reset. For example, result 31 with type 5 becomes 0 and iapItemInfo stays
                // null, while result 30 passes through unchanged.
                default:
		        {
                    if( resultCode == 1 || 
                        resultCode == 31 || 
                        resultCode == 33 || 
                        resultCode == 32)
                    {
                        FLog.W("invalid data(coupon type:"+ giveCouponType + ", nItemIdx:" + itemIndex + ", nBallCount:" + ballCount);
                        resultCode = 0;
                    }
		        }break;
		    }

			RecvPacket.DisplayPacketLog( sbLog.ToString( ) );

			ClientPacketHelper ClientPacketHelper =ClientPacketHelper.Instance;
            System.Collections.IEnumerator coroutine = ClientPacketHelper.AnswerRegisterCoupon(false, resultCode, userGuid, iapItemInfo);			
	        ClientPacketHelper.EnqueueResponseCoroutine( coroutine );
			return 1;
		}
	}
}
