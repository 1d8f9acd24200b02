/*
 * Purchases run in two steps: OnClickPurchaseBuy hands the product id and PurchaseResult to
 * PurchaseManager, and the manager later calls PurchaseResult with the outcome. On success
 * PurchaseResult gives the item through AddBuyItem and refreshes both shop lists. For every
 * outcome it then picks a caption and message from StringTable and opens one message box.
 */
using UnityEngine;
using System.Collections.Generic;

using com.kleberswf.lib.core;

using ObnoTro;

/// <summary>
/// The shops' buy button: starts the purchase of a product through PurchaseManager and, when it
/// ends, gives what was bought to ItemManager (as a coupon does) and shows the result.
/// </summary>
public class InAppBilling : MonoBehaviour
{
	/// <summary>
	/// Both pointers must be assigned, since a successful purchase calls each of them without a
	/// check.
	/// </summary>
	public BuyItem_Membership	m_comBuyItemMembershipPointer;
	public BuyItem_Package		m_comBuyItemPackagePointer;

	public void OnClickPurchaseBuy(string inAppBillingProductId)
	{
		// Returns before the purchase ends; PurchaseResult receives the outcome, the product id
		// and the bought item.
		SingletonMonoBehaviour<PurchaseManager>.Instance.PurchaseProduct( inAppBillingProductId, PurchaseResult );
	}

	private void PurchaseResult(PurchaseManagerPurchaseResult result, string productId, IAPUserItemBase buyItem)
	{
		// Success and FailCurrentPurchasing keep caption 169; every other outcome replaces it.
		string strCaption	= SingletonMonoBehaviour<StringTable>.Instance.GetString( 169 );
		string strMessage;

		if( result == PurchaseManagerPurchaseResult.Success )
		{
			AddBuyItem( buyItem );

			// The memberships held may have changed: the membership and package lists are rebuilt.
			m_comBuyItemMembershipPointer.RefreshCCMembershipElement();
			m_comBuyItemPackagePointer.RefreshCCMembershipElement();

			strMessage	= SingletonMonoBehaviour<StringTable>.Instance.GetString( 181 );
		}
		else if( result == PurchaseManagerPurchaseResult.FailCurrentPurchasing )
		{
			// Two table strings, shown on two lines.
			strMessage	= string.Format( "{0}\r\n{1}",
				SingletonMonoBehaviour<StringTable>.Instance.GetString( 170 ),
				SingletonMonoBehaviour<StringTable>.Instance.GetString( 171 ) );
		}
		else if( result == PurchaseManagerPurchaseResult.FailNotInit )
		{
			strCaption	= SingletonMonoBehaviour<StringTable>.Instance.GetString( 172 );
			strMessage	= string.Format( "{0}\r\n{1}",
				SingletonMonoBehaviour<StringTable>.Instance.GetString( 173 ),
				SingletonMonoBehaviour<StringTable>.Instance.GetString( 174 ) );
		}
		else if( result == PurchaseManagerPurchaseResult.FailUserCancelled )
		{
			strCaption	= SingletonMonoBehaviour<StringTable>.Instance.GetString( 177 );
			strMessage	= SingletonMonoBehaviour<StringTable>.Instance.GetString( 178 );
		}
		else
		{
			strCaption	= SingletonMonoBehaviour<StringTable>.Instance.GetString( 172 );
			// An outcome with no branch of its own shows its numeric enum value after string 180,
			// so different failures can be told apart.
			strMessage	= string.Format( "{0}\r\n\r\n{1} {2}",
				SingletonMonoBehaviour<StringTable>.Instance.GetString( 179 ),
				SingletonMonoBehaviour<StringTable>.Instance.GetString( 180 ),
				(int)result );
		}

		// A new message box is made from GameModeMana's prefab for each outcome.
		GameObject uiRoot = Instantiate( SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject() ) as GameObject;
		MessageBox comMessageBox = uiRoot.GetComponent<MessageBox>();
		// Without a MessageBox component on the instance, no message is shown.
		if( comMessageBox )
		{
			comMessageBox.transform.SetParent( GameObject.Find( "Canvas" ).transform );
			// Set after SetParent, this centres the box on the canvas at normal scale.
			comMessageBox.transform.localPosition	= Vector3.zero;
			comMessageBox.transform.localScale		= Vector3.one;
			// One OK button labelled with string 168; the other labels are empty and the callbacks
			// null.
			comMessageBox.ShowMessageBox( MessageBox.ICON_TYPE.IT_INFORMATION,
				MessageBox.BUTTON_TYPE.BT_OK,
				strCaption,
				strMessage,
				SingletonMonoBehaviour<StringTable>.Instance.GetString( 168 ),
				string.Empty,
				string.Empty,
				null,
				null,
				null,
				TextAnchor.MiddleCenter );
		}
	}

	// Gives the bought item to ItemManager the way a registered coupon's item is given.
	private void AddBuyItem(IAPUserItemBase buyItem)
	{
		// Each type is cast to the item class that carries its data; a type with no branch adds
		// nothing.
		if( IAPItemType.Ball == buyItem.GetItemType() )
		{
			IAPUserItemCount CountItemInfo = (IAPUserItemCount)buyItem;
			SingletonMonoBehaviour<ItemManager>.Instance.AddBallItem( (ushort)CountItemInfo.GetItemCount() );
		}
		else if( IAPItemType.Membership == buyItem.GetItemType() )
		{
			// A membership also carries balls; ArrangeHaveCCList runs after the membership is
			// added.
			IAPUserItemCount CountInfo = (IAPUserItemCount)buyItem;
			SingletonMonoBehaviour<ItemManager>.Instance.AddBallItem( (ushort)CountInfo.GetItemCount() );
			SingletonMonoBehaviour<ItemManager>.Instance.AddCCMembership( buyItem.GetItemId() );
			SingletonMonoBehaviour<ItemManager>.Instance.ArrangeHaveCCList();
		}
		else if( IAPItemType.MembershipPackage == buyItem.GetItemType() )
		{
			// Every index in the package's list becomes a membership, and the list is arranged
			// once after all of them.
			IAPUserItemIndexListAndCount PackageItemInfo = (IAPUserItemIndexListAndCount)buyItem;
			SingletonMonoBehaviour<ItemManager>.Instance.AddBallItem( (ushort)PackageItemInfo.GetItemCount() );
			List<int> ItemIndexList = PackageItemInfo.GetIndexList();
			for( int i=0; i<ItemIndexList.Count; i++ )
			{
				SingletonMonoBehaviour<ItemManager>.Instance.AddCCMembership( ItemIndexList[i] );
			}
			SingletonMonoBehaviour<ItemManager>.Instance.ArrangeHaveCCList();
		}
	}
}
