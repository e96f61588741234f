/*
 * Drives the bag, the forge panels (compose, enhance, star transfer) and the shop through the
 * shared GameRun fixture of the "Game" collection. Tests open panels by clicking paths, find tip
 * buttons by scanning the screen dump with TipButton, and wait with Until for labels or received
 * requests. OpenForge and BuyStones put together the repeated steps: entering a forge tab, and
 * filling in and confirming the buy dialog. Server state is changed mid-test with Reply, and the
 * bag count is read back through Role.ROLE.
 */
using Xunit;

namespace Game.Tests
{
    /// <summary>Items: the bag, compose, enhance, star transfer and the shop.</summary>
    [Collection("Game")]
    public class BagTests
    {
        private const string FORGE = "ROOT/Anchor_BottomRight/GUIMainMenu(Clone)/BottomMenu/GameObject/LianHua";
        private const string BAG = "ROOT/Anchor_Center/GUIBag(Clone)/";
        private const string LEVEL_UP = "ROOT/Anchor_Center/GUIItemLevelUp(Clone)/";
        private const string EXTEND = "ROOT/Anchor_Center/GUIItemExtend(Clone)/";
        private const string SHOP = "ROOT/Anchor_Center/Shop(Clone)/";
        private const string BUY = "ROOT/Anchor_Center/Shop_GetNum(Clone)/";
        private const string YES = "ROOT/Anchor_Center/GUIMessageYesNo(Clone)/All_Button/Yes";
        /// <summary>
        /// MESSAGE ends with an opening quote, so each caller appends the expected text and a
        /// closing quote.
        /// </summary>
        private const string MESSAGE = "GUIMessageYes(Clone)/Dats/Message  \"";
        private readonly GameRun m_cRun;

        public BagTests(GameRun run)
        {
            m_cRun = run;
        }

        /// <summary>The button of the tip on show; each kind of tip has its own panel.</summary>
        private static string TipButton(string name)
        {
            // Each line of the screen dump is searched for the tip button's path followed by two
            // spaces and an asterisk, and the path before those spaces is returned. With no match,
            // the returned text is not a path and names the button that was missing.
            foreach (string line in Host.Screen().Split('\n'))
            {
                if (line.Contains("/Parent/" + name + "(Clone)  *"))
                    return line.Substring(0, line.IndexOf("  *"));
            }
            return "no tip button " + name;
        }

        /// <summary>
        /// The forge entry opens first, then the tab button given. The tests pass HeCheng before
        /// the compose panel, QiangHua before the level-up panel and JiCheng before the extend
        /// panel.
        /// </summary>
        private void OpenForge(string button)
        {
            m_cRun.Click(FORGE);
            m_cRun.Click("ROOT/Anchor_Center/GUIItemLevelEnter(Clone)/Buttons/" + button);
        }

        /// <summary>Types a count of stones into the buy dialog and confirms it.</summary>
        private void BuyStones(string count)
        {
            // The unit cost of 10 is checked before anything is typed. The count is a string, so
            // text that is not a number, such as "3a", can be tried.
            m_cRun.AssertShows(BUY + "Dats/CostNum  \"10\"");
            m_cRun.Type(BUY + "Dats/AmountInput", count);
            m_cRun.Click(BUY + "All_Button/Buy");
        }

        [Fact]
        public void TheLordEquipsAndTakesOffASwordAndAnItemIsDiscarded()
        {
            m_cRun.ToMainCity();
            m_cRun.Click("ROOT/Anchor_BottomRight/GUIMainMenu(Clone)/RightMenu/GameObject/Bag");
            m_cRun.Click(BAG + "Dats/ItemParent/Item_40001");
            // The red tip button on the bag sword puts it on the first hero, and the request
            // carries item 60006 and hero 30001.
            m_cRun.Click(TipButton("TipBtnRed"));
            m_cRun.Until(() => m_cRun.Shows(BAG + "Dats/HeroEquip0/Icon  [Item_40001]"), "the sword worn");
            Assert.True(m_cRun.Received("ext 165 {\"id\":60006,\"heroID\":30001"));
            // The slot chosen is the lord's: with another hero there is nothing to take off.
            m_cRun.Click(BAG + "Dats/HeroEquip0");
            m_cRun.Click(BAG + "Dats/HeroParent/GUIBagHeroIconContain(Clone)#2");
            // With the second hero selected, no Equip button shows. The first hero is then
            // selected again before the slot is used.
            Assert.False(m_cRun.Shows(BAG + "Buttons/Equip  *"));
            m_cRun.Click(BAG + "Dats/HeroParent/GUIBagHeroIconContain(Clone)");

            m_cRun.Click(BAG + "Dats/HeroEquip0");
            m_cRun.Click(TipButton("TipBtnRed"));
            m_cRun.Until(() => !m_cRun.Shows(BAG + "Dats/HeroEquip0/Icon  [Item_40001]"), "the sword taken off");
            Assert.True(m_cRun.Received("ext 167 {\"heroID\":30001,\"itemID\":60006}"));

            m_cRun.Click(BAG + "Dats/ItemParent/Item_50051");
            // The green tip button starts the discard, which only goes through after Yes.
            m_cRun.Click(TipButton("TipBtnGreen"));
            m_cRun.Click(YES);
            m_cRun.Until(() => !m_cRun.Shows(BAG + "Dats/ItemParent/Item_50051"), "the item discarded");
            Assert.True(m_cRun.Received("ext 163 {\"id\":60003}"));
        }

        [Fact]
        public void ASwordIsComposedFromStonesButNotFromTooFew()
        {
            m_cRun.ToMainCity();
            OpenForge("HeCheng");
            string row = "ROOT/Anchor_Center/ItemCompose(Clone)/Parent/Item_40001/";
            m_cRun.Click(row + "Compose");
            // After composing, the first ingredient's count reads 3/2.
            m_cRun.Until(() => m_cRun.Shows(row + "Item0/Num  \"3/2\""), "the stones used");
            Assert.True(m_cRun.Received("ext 168 {\"itemID\":40001}"));

            // A reply with a cmd 167 entry sets item 55002 to a count of 1. The wait makes sure
            // the bag holds that count before the compose panel is opened again.
            m_cRun.Reply("push/stones", "[{\"cmd\": \"167\", \"params\": {\"roleID\": 20001, \"itemID\": 55002, \"itemSqlID\": 60005, \"bagIndex\": 4, \"level\": 0, \"count\": 1}}]");
            m_cRun.Until(() => Role.ROLE.GetItemProperty().GetItemNum(55002) == 1, "one stone left");
            m_cRun.Click("ROOT/Anchor_Center/ItemCompose(Clone)/Buttons/Close");
            OpenForge("HeCheng");
            // With one stone, the Compose button shows its grey back sprite and is not found as a
            // clickable button.
            m_cRun.AssertShows(row + "Compose/Back  [Green_ct_Button_grey]");
            Assert.False(m_cRun.Shows(row + "Compose  *"));
        }

        [Fact]
        public void ASwordIsEnhancedByHandAndToAChosenLevelAndItsStonesBought()
        {
            m_cRun.ToMainCity();
            OpenForge("QiangHua");
            m_cRun.Click(LEVEL_UP + "Buttons/QiangHua_Button");
            // Pressing enhance with no item picked only brings up a message, which is closed
            // before the sword is chosen.
            m_cRun.AssertShows(MESSAGE + "请选择需要加强的装备\"");
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYes(Clone)/All_Button/Yes_Center");

            // The sword at level 2 goes to level 3 by itself.
            m_cRun.Click(LEVEL_UP + "Parent/Parent/ItemParent/Item_40001");
            m_cRun.AssertShows(LEVEL_UP + "Dats/NeedItemNum  \"5 / 3\"");
            m_cRun.Click(LEVEL_UP + "Buttons/ZiDong_Button");
            m_cRun.Click("ROOT/Anchor_Center/GUIAutoLevelUp(Clone)/All_Button/Yes");
            m_cRun.Until(() => m_cRun.Shows(MESSAGE + "自动强化结束\""), "the auto enhance done");
            Assert.True(m_cRun.Received("ext 169 {\"itemID\":60006}"));
            m_cRun.AssertShows(LEVEL_UP + "Dats/SuccessValue  \"55%\"");
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYes(Clone)/All_Button/Yes_Center");

            // The number of shop items is noted first, so the wait after Buy ends once more shop
            // data has arrived.
            int prices = Game.Base.Singleton<ShopManager>.GetInstance().GetAllShopItems().Count;
            m_cRun.Click(LEVEL_UP + "Buttons/Buy_Button");
            m_cRun.Until(() => Game.Base.Singleton<ShopManager>.GetInstance().GetAllShopItems().Count > prices, "the stone's price");
            BuyStones("3");
            // 3 stones at 10 gold each make the 30 gold asked for in the confirm text.
            m_cRun.AssertShows("GUIMessageYesNo(Clone)/Dats/Message  \"确定花费30金币购买3个强化石吗？\"");
            m_cRun.Click(YES);
            // The 5 stones held plus the 3 bought give the 8 shown.
            m_cRun.Until(() => m_cRun.Shows(LEVEL_UP + "Dats/NeedItemNum  \"8 / 4\""), "the stones bought");
        }

        [Fact]
        public void StarsMoveOnlyToALowerSword()
        {
            m_cRun.ToMainCity();
            OpenForge("JiCheng");
            // The first sword listed is at level 2, the second at level 0.
            m_cRun.Click(EXTEND + "Parent/Parent/ItemParent/Item_40001#2");
            m_cRun.Click(EXTEND + "Parent/Parent/ItemParent/Item_40001");
            // With the swords picked in this order, the transfer is refused with a message, and
            // the panel is closed.
            m_cRun.Click(EXTEND + "Buttons/JiCheng_Button");
            m_cRun.AssertShows(MESSAGE + "继承装备强化等级必须小于原装备\"");
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYes(Clone)/All_Button/Yes_Center");
            m_cRun.Click(EXTEND + "Buttons/Close");

            OpenForge("JiCheng");
            m_cRun.Click(EXTEND + "Parent/Parent/ItemParent/Item_40001");
            // The same two swords are picked in the opposite order. The target value reads 7 and
            // the transfer goes through.
            m_cRun.Click(EXTEND + "Parent/Parent/ItemParent/Item_40001#2");
            m_cRun.AssertShows(EXTEND + "Dats/TargetSTRValue  \"7\"");
            m_cRun.Click(EXTEND + "Buttons/JiCheng_Button");
            m_cRun.Until(() => m_cRun.Shows(MESSAGE + "您的装备强化等级已成功转移\""), "the stars moved");
            // Only the "ext 170 " prefix is checked, so the request's parameters are not.
            Assert.True(m_cRun.Received("ext 170 "));
        }

        [Fact]
        public void TheShopSellsStonesForGoldAndOffersARechargeWhenItIsShort()
        {
            m_cRun.ToMainCity();
            m_cRun.Click("ROOT/Anchor_TopLeft/RoleInfo(Clone)/Shop");
            m_cRun.Until(() => m_cRun.Shows(SHOP + "Dats/ItemParent/Shop_Item(Clone)#2/Name  \"强化石\""), "the shop");
            // The "道具" tab holds the type 2 items, cheapest first.
            m_cRun.Click(SHOP + "All_Button/TagParent/Shop_Tag(Clone)#2");
            m_cRun.AssertShows(SHOP + "Dats/ItemParent/Shop_Item(Clone)/Name  \"寻访令\"");
            m_cRun.AssertShows(SHOP + "Dats/ItemParent/Shop_Item(Clone)#3/Gold  \"30\"");
            m_cRun.Click(SHOP + "All_Button/TagParent/Shop_Tag(Clone)");

            m_cRun.Click(SHOP + "Dats/ItemParent/Shop_Item(Clone)#2/Buy");
            // "3a" is typed, and the request sent carries a count of 3. The gold label then reads
            // 70, and the bag holds 8 of item 55002.
            BuyStones("3a");
            m_cRun.Click(YES);
            m_cRun.Until(() => m_cRun.Shows(SHOP + "Dats/Gold  \"70\""), "the stones paid for");
            Assert.True(m_cRun.Received("ext 321 {\"itemID\":55002,\"count\":3,\"res\":true}"));
            Assert.Equal(8, Role.ROLE.GetItemProperty().GetItemNum(55002));

            m_cRun.Click(SHOP + "Dats/ItemParent/Shop_Item(Clone)#2/Buy");
            // 20 stones at 10 each cost 200, more than the 70 gold left, so Yes leads to the
            // request for recharge rates instead of a purchase.
            BuyStones("20");
            m_cRun.AssertShows(BUY + "Dats/CostNum  \"200\"");
            m_cRun.Click(YES);
            m_cRun.Until(() => m_cRun.Received("ext 3004 {}"), "the recharge rates asked for");
        }
    }
}
