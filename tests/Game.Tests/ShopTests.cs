using System;
using System.Linq;
using GameServer;
using ObnoTro;
using UnityEngine;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Job 36, the shop (scene BuyItem), from the start: the main menu opens it once purchase init
    /// succeeded at login; the ball, membership and package lists come from the server's in-app item
    /// list and the store's products; every purchase goes payload → store → receipt to the server
    /// through PurchaseManager, and the store stand-in answers unpaid unless the test pays it.
    /// </summary>
    public class ShopTests : IDisposable
    {
        const string Box = "MessagePopupWindowRoot(Clone)";

        GameRun _run;

        public void Dispose()
        {
            MobileClient.Instance.Shutdown(string.Empty);
            _run?.Dispose();
        }

        /// <summary>Logs in, reaches the main menu and opens the shop with its buy button.</summary>
        Member OpenShop()
        {
            _run = new GameRun();
            Member member = _run.ReachMainMenu();
            Assert.True(ItemManager.Instance.IsPossibleBuyItem());
            _run.Do("call MainMenu Click_BuyItem 0");
            Assert.True(_run.RunUntil(() => Engine.CurrentScene == "BuyItem" && !GameRun.Active("DataLoadingUI"), 5f));
            _run.Run(0.1f);
            return member;
        }

        static T Row<T>(string list, Func<T, string> productId, string id) where T : Component
        {
            return GameObject.Find(list).GetComponentsInChildren<T>().Single(b => productId(b) == id);
        }

        static CCMembershipItemButton Membership(string id) { return Row<CCMembershipItemButton>("CCMembershipList", b => b.GetItemProductID(), id); }

        /// <summary>Waits for the result box, reads it and closes it: (caption, message).</summary>
        (string, string) Result()
        {
            Assert.True(_run.RunUntil(() => GameRun.Active(Box), 5f));
            (string, string) shown = (GameRun.TextOf("m_comCaption"), GameRun.TextOf("m_comMessage"));
            _run.Do("call " + Box + " OnClick_OK_Ok");
            _run.Run(0.1f);
            return shown;
        }

        string Holdings(Member m)
        {
            lock (_run.Server.State.Sync) return m.Balls + "/" + string.Join(",", m.Memberships) + "/" + string.Join(",", m.Packages);
        }

        [Fact]
        public void ListsShowTheServersItemsAndPricesAndASelectionShowsIt()
        {
            // The store stand-in has no names or prices of its own, so the shop keeps the server's.
            OpenShop();
            GameState state = _run.Server.State;

            BallItemButton[] balls = GameObject.Find("BallItemList").GetComponentsInChildren<BallItemButton>();
            Assert.Equal(state.Balls.Select(p => p.Title + " " + p.Count + " " + p.PriceText),
                balls.Select(b => b.comName.text + " " + b.comBallCount.text.Replace(",", "") + " " + b.comPrice.text));
            CCMembershipItemButton[] memberships = GameObject.Find("CCMembershipList").GetComponentsInChildren<CCMembershipItemButton>();
            Assert.Equal(state.Memberships.Select(p => p.Title.Replace(" ", "\r\n") + " +" + p.FreeBalls + " " + p.Courses.Count + " " + p.PriceText),
                memberships.Select(b => b.comName.text + " " + b.comBallCount.text.Replace(" ", "") + " " + b.comCourseCount.text + " " + b.comPrice.text));
            // No membership is held yet: no row shows "Holding".
            Assert.All(memberships, b => Assert.False(b.comHaveCCMembershipText.gameObject.activeInHierarchy));
            PackageItemButton package = GameObject.Find("PackageList").GetComponentInChildren<PackageItemButton>();
            Assert.Equal("Course\r\npackage + 300 2 $4.99", package.comName.text + " " + package.comBallCount.text + " " + package.comCCMembershipCount.text + " " + package.comPrice.text);

            // Selecting shows the item: the ball pack's name, the membership's price and courses.
            balls[1].Click_SelectElement();
            Assert.Equal("<color=#9700DBFF>Ball 300</color> - 300 golf balls", GameRun.TextOf("textSelectItemDesc"));
            Membership("item_cc_membership_k_1").Click_SelectElement();
            _run.Run(0.1f);
            BuyItem_Membership panel = GameObject.Find("BuyItem_Membership").GetComponent<BuyItem_Membership>();
            Assert.Equal("Ocean View membership $2.99 Purchase", panel.m_Title.text + " " + panel.m_Price.text + " " + panel.BuyButtonText.text);
            Assert.Equal("Ocean View", GameObject.Find("ItemCCListRoot").GetComponentInChildren<ItemCCListElement>().CCName.text);
            Assert.Equal("Ocean View membership,Mountain Ridge membership",
                string.Join(",", GameObject.Find("ItemCCMembershipListRoot").GetComponentsInChildren<ItemCCMembershipListElement>().Select(e => e.CCMembershipName.text)));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void EveryPurchaseEndsUnpaidWithTheFailedMessageAndGrantsNothing()
        {
            Member member = OpenShop();
            string before = Holdings(member);
            int balls = ItemManager.Instance.GetBallItemCount();

            Row<BallItemButton>("BallItemList", b => b.GetItemProductID(), "item_ball_count_100").BuyBallitemItem();
            Assert.Equal(("Cancel item purchase", "Cancel item purchase"), Result());     // StringTable 177/178
            Membership("item_cc_membership_k_1").Click_SelectElement();
            _run.Do("call BuyItem_Membership BuyCCMembershipItem");
            Assert.Equal(("Cancel item purchase", "Cancel item purchase"), Result());
            _run.Do("call BuyItem_Package BuyPackageItem");
            Assert.Equal(("Cancel item purchase", "Cancel item purchase"), Result());

            // Each one asked the server for a payload and went to the store, which answered unpaid.
            Assert.Equal(new[] { "item_ball_count_100", "item_cc_membership_k_1", "item_package_01" }, Billing.Purchases.Select(p => p.ProductId));
            Assert.All(Billing.Purchases, p => Assert.False(p.Paid));
            Assert.Equal(Billing.Purchases.Select(p => p.Payload), _run.Server.State.Payloads.Select(p => p.Value));
            Assert.Equal(before, Holdings(member));
            Assert.Equal(balls, ItemManager.Instance.GetBallItemCount());
            Assert.False(ItemManager.Instance.FindCCMembership(1) || ItemManager.Instance.FindCCMembership(2));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void APaidMembershipReachesTheServerShowsAsOwnedAndIsNotSoldAgain()
        {
            Member member = OpenShop();
            int balls = ItemManager.Instance.GetBallItemCount();
            Billing.PurchasePaid += p => _run.Server.State.MarkPaid(p.OrderId);
            Billing.PayNextPurchase(ItemConst.PRODUCT_ID_CC_MEMBERSHIP_K_1);

            Membership("item_cc_membership_k_1").Click_SelectElement();
            _run.Do("call BuyItem_Membership BuyCCMembershipItem");
            Assert.Equal(("Purchase Item", "The item was successfully purchased."), Result());   // StringTable 169/181

            // The server verified the receipt and granted it with its free balls; the store
            // purchase was confirmed; the shop shows it held.
            lock (_run.Server.State.Sync) Assert.Equal(new[] { 1 }, member.Memberships);
            Assert.True(Billing.Purchases.Single().Confirmed);
            Assert.True(ItemManager.Instance.FindCCMembership(1));
            Assert.Equal(balls + 100, ItemManager.Instance.GetBallItemCount());
            Assert.True(Membership("item_cc_membership_k_1").comHaveCCMembershipRoot.activeSelf);
            Assert.False(Membership("item_cc_membership_k_2").comHaveCCMembershipRoot.activeSelf);

            // Held now: shown held, and its buy does nothing.
            Membership("item_cc_membership_k_1").Click_SelectElement();
            Assert.Equal("Holding", GameObject.Find("BuyItem_Membership").GetComponent<BuyItem_Membership>().BuyButtonText.text);
            _run.Do("call BuyItem_Membership BuyCCMembershipItem");
            _run.Run(1f);
            Assert.False(GameRun.Active(Box));
            Assert.Single(Billing.Purchases);

            // The package holds memberships 1 (owned) and 2: a yes/no warning, and only yes buys.
            _run.Do("call BuyItem_Package BuyPackageItem");
            Assert.True(_run.RunUntil(() => GameRun.Active(Box), 1f));
            Assert.Equal("Confirm purchase of package item", GameRun.TextOf("m_comCaption"));
            Assert.StartsWith("You already have a CC membership in the package", GameRun.TextOf("m_comMessage"));
            Assert.Single(Billing.Purchases);
            _run.Do("call " + Box + " OnClick_YESNO_Yes");
            _run.Run(0.1f);
            Assert.Equal(("Cancel item purchase", "Cancel item purchase"), Result());
            Assert.Equal("item_package_01", Billing.Purchases.Last().ProductId);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
