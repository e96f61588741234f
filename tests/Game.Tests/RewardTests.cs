/*
 * Runs the reward screens in the shared game run: recharge, VIP rebate, daily sign-in, activity
 * steps, gift codes and the SMS share. Each test starts from the main city. Tests check gold and
 * item counts through Role.ROLE and confirm the requests sent. Server state is changed mid-test
 * with Reply pushes, such as Bag, to shrink or restore the bag, or to deliver a payment result.
 * Loading gives the current loading panel to the payment test.
 */
using Game.Base;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Recharge, VIP, sign-in, activities, gift codes and the SMS share.</summary>
    [Collection("Game")]
    public class RewardTests
    {
        private const string ROLE = "ROOT/Anchor_TopLeft/RoleInfo(Clone)/";
        private const string FUNCTION = "ROOT/Anchor_BottomRight/GUIMainMenu(Clone)/BottomMenu/GameObject/Function";
        private const string PAYMENT = "ROOT/Anchor_Center/Payment(Clone)/";
        private const string SIGN = "ROOT/Anchor_Center/Sign(Clone)/";
        private const string QUEST = "ROOT/Anchor_Center/GUIActiveQuest(Clone)/";
        private const string MESSAGE = "GUIMessageYes(Clone)/Dats/Message  \"";
        private readonly GameRun m_cRun;

        public RewardTests(GameRun run)
        {
            m_cRun = run;
        }

        /// <summary>
        /// The loading panel is looked up again on each call rather than stored in a field.
        /// </summary>
        private static GUILoading Loading()
        {
            return Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        }

        [Fact]
        public void ARechargeIsPricedAsTypedAndItsPaymentFailsWithoutGold()
        {
            m_cRun.ToMainCity();
            m_cRun.Click(ROLE + "BuyGold");
            m_cRun.Until(() => m_cRun.Shows(PAYMENT + "Dats/Gold  \"可获得100金币\""), "the payment screen");
            // Only digits go in.
            m_cRun.Type(PAYMENT + "Dats/Input", "25x");
            // The screen shows 100 gold at first and 250 after "25x" becomes 25, so each unit
            // typed is worth ten gold.
            m_cRun.AssertShows(PAYMENT + "Dats/Gold  \"可获得250金币\"");
            m_cRun.Click(PAYMENT + "Buttons/Yes");
            m_cRun.Until(() => m_cRun.Received("ext 3005 {\"payNum\":25,\"type\":3}"), "the pay id asked for");
            // The billing stand-in answers unpaid: the loading screen goes and no gold comes.
            m_cRun.Until(() => m_cRun.Logged.Contains("Payment(25,host,20001-0001)") && !Loading().IsShow(), "the payment failed");
            // The failed payment leaves the gold at its starting 100.
            Assert.Equal(100, Role.ROLE.GetBaseProperty().Gold);

            // Show is handed to EngineLoop.RunFrame rather than called from the test thread. The
            // 3006 push with result false must then hide the loading panel again.
            EngineLoop.RunFrame(Loading().Show);
            m_cRun.Reply("push/result", "[{\"cmd\": \"3006\", \"params\": {\"result\": false}}]");
            m_cRun.Until(() => !Loading().IsShow(), "the result clearing the loading screen");
        }

        [Fact]
        public void TheVipRebateIsTakenOnce()
        {
            m_cRun.ToMainCity();
            m_cRun.Click(ROLE + "VIP");
            string role = "ROOT/Anchor_Center/VIP_Main(Clone)/TagParent/TagVIPRole(Clone)/";
            m_cRun.Until(() => m_cRun.Shows(role + "Dats/ReturnGold  \"可领取返还金币：10\""), "the VIP screen");
            m_cRun.AssertShows(role + "Dats/VipShow  [vip1]");
            m_cRun.Click(role + "Buttons/GetReturnGold");
            m_cRun.Until(() => m_cRun.Shows(role + "Dats/ReturnGold  \"可领取返还金币：0\""), "the rebate taken");
            // The gold rises from 100 to 110, which is the rebate of 10 shown before the click.
            // After that the GetReturnGold button no longer shows.
            m_cRun.Until(() => Role.ROLE.GetBaseProperty().Gold == 110, "the rebate's gold");
            Assert.False(m_cRun.Shows(role + "Buttons/GetReturnGold  *"));
        }

        /// <summary>
        /// Builds a 162 bag push that holds a single item, 70001 at bagIndex 0, with maxPack set to
        /// slots. Bag(1) therefore leaves no free slot, and Bag(40) leaves 39.
        /// </summary>
        private static string Bag(int slots)
        {
            return "[{\"cmd\": \"162\", \"params\": {\"priPack\": 1, \"maxPack\": " + slots + ", \"itemList\": [" +
                "{\"itemID\": 70001, \"count\": 1, \"bagIndex\": 0, \"level\": 0, \"itemSqlID\": 60002}]}}]";
        }

        [Fact]
        public void ADaySignUnlocksTheGiftsItsDaysReachButNotIntoAFullBag()
        {
            m_cRun.ToMainCity();
            m_cRun.Click(FUNCTION);
            m_cRun.Click("ROOT/Anchor_Center/GUIFunction(Clone)/Buttons/DaySign");
            m_cRun.Until(() => m_cRun.Shows(SIGN + "Dats/MonthSignNum  \"6\""), "the sign-in screen");
            // Six days reach the five-day gift and no other.
            m_cRun.AssertShows(SIGN + "Buttons/GetCountGift1  *");
            Assert.False(m_cRun.Shows(SIGN + "Buttons/GetCountGift2  *"));

            // With the one-slot bag, claiming the gift is refused with a message. Bag(40) is
            // pushed back before the test goes on, so the later claim has room.
            m_cRun.Reply("push/bag", Bag(1));
            m_cRun.Until(() => Role.ROLE.GetItemProperty().MaxCapacity == 1, "the bag full");
            m_cRun.Click(SIGN + "Buttons/GetCountGift1");
            m_cRun.AssertShows(MESSAGE + "背包已满 无法领取\"");
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYes(Clone)/All_Button/Yes_Center");
            m_cRun.Reply("push/bag", Bag(40));
            m_cRun.Until(() => Role.ROLE.GetItemProperty().MaxCapacity == 40, "room in the bag");

            // Signing raises the month count from 6 to 7. The Sign button then disappears, so the
            // same day cannot be signed twice.
            m_cRun.Click(SIGN + "Buttons/Sign");
            m_cRun.Until(() => m_cRun.Shows(SIGN + "Dats/MonthSignNum  \"7\""), "the day signed");
            Assert.False(m_cRun.Shows(SIGN + "Buttons/Sign  *"));
            m_cRun.Click(SIGN + "Buttons/GetCountGift1");
            m_cRun.Until(() => !m_cRun.Shows(SIGN + "Buttons/GetCountGift1  *"), "the gift taken");
            // Once taken, the five-day gift's button disappears and request 682 carries signID 1.
            Assert.True(m_cRun.Received("ext 682 {\"signID\":1}"));
        }

        [Fact]
        public void AnActivitysFinishedStepGivesItsReward()
        {
            m_cRun.ToMainCity();
            m_cRun.Click(ROLE + "ActiveQuest");
            string reward = QUEST + "QuestContent/Collider/RewardParent/RewardParent/RewardItem(Clone)/";
            m_cRun.Until(() => m_cRun.Shows(reward + "ItemObj/Name  \"强化石\""), "the activities");
            // The second step isn't done yet.
            Assert.False(m_cRun.Shows(QUEST + "QuestContent/Collider/RewardParent/RewardParent/RewardItem(Clone)#2/RewardBtn  *"));
            m_cRun.Click(reward + "RewardBtn");
            m_cRun.Until(() => m_cRun.Shows(reward + "RewardBtn/Back  [Green_ct_Button_grey]"), "the reward taken");
            Assert.True(m_cRun.Received("ext 641 {\"id\":1,\"index\":0}"));
            // The reward is taken as item 55002 reaching a count of 7 in the bag.
            m_cRun.Until(() => Role.ROLE.GetItemProperty().GetItemNum(55002) == 7, "the reward's stones");

            // Opening the second activity tab shows its once-a-day tip.
            m_cRun.Click(QUEST + "MissionBtns/parent/Quest(Clone)#2");
            m_cRun.AssertShows(QUEST + "QuestContent/Collider/TipDes/Txt  \"每天只能领取一次\"");
        }

        [Fact]
        public void AGiftCodeOfDigitsBringsItsItem()
        {
            m_cRun.ToMainCity();
            string gift = "ROOT/Anchor_Center/GUIGetGift(Clone)/";
            m_cRun.Click(FUNCTION);
            m_cRun.Click("ROOT/Anchor_Center/GUIFunction(Clone)/Buttons/Gift");
            // A code of letters is refused on screen with a message before anything arrives in the
            // bag.
            m_cRun.Type(gift + "Dats/Input", "abc");
            m_cRun.Click(gift + "Buttons/Ok");
            m_cRun.AssertShows(MESSAGE + "请输入正确的礼包码\"");
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYes(Clone)/All_Button/Yes_Center");

            // The gift screen is opened again from the function menu before the code of digits is
            // typed.
            m_cRun.Click(FUNCTION);
            m_cRun.Click("ROOT/Anchor_Center/GUIFunction(Clone)/Buttons/Gift");
            m_cRun.Type(gift + "Dats/Input", "20261213");
            m_cRun.Click(gift + "Buttons/Ok");
            m_cRun.Until(() => Role.ROLE.GetItemProperty().GetItemNum(80001) == 1, "the gift's item");
        }

        [Fact]
        public void TheShareGoesByTextToTheCheckedContactsNotYetInvited()
        {
            m_cRun.ToMainCity();
            // The share button shows on platform 4 only; on this platform its request is sent as
            // the button does.
            EngineLoop.RunFrame(Singleton<SendAgent>.GetInstance().ReqSMSShareGetInfo);
            string share = "ROOT/Anchor_Center/SMSShare(Clone)/";
            m_cRun.Until(() => m_cRun.Shows(share + "Parent/SMSPeople(Clone)#2/Text  \"王五 13800000003\""), "the contacts");
            // 张三 was invited before.
            Assert.False(m_cRun.Shows("张三"));
            m_cRun.Click(share + "Parent/SMSPeople(Clone)/Check");
            m_cRun.Click(share + "Buttons/Share");
            // Only the number shown in the second contact row goes out in request 731. The other
            // listed number must appear in no request.
            m_cRun.Until(() => m_cRun.Received("ext 731 {\"phone\":\"13800000003\"}"), "the text sent");
            Assert.False(m_cRun.Received("13800000002"));
        }
    }
}
