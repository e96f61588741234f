/*
 * Drives the legion screens through the shared GameRun fixture, starting each test from a new role
 * made by ToMainCity. Found pushes a level 10 base property, then creates the legion and confirms
 * its cost; the later tests build on it. One test replaces reply 343 and restores it in a finally
 * block. The reply folder outlives each test, so without the restore later tests would get the
 * changed reply. YES is the confirm button of the yes/no dialog, which several steps use.
 */
using System.IO;
using Xunit;

namespace Game.Tests
{
    /// <summary>The legion: founding and joining, its management, its mobilisation.</summary>
    [Collection("Game")]
    public class LegionTests
    {
        private const string LEGION_BUTTON = "ROOT/Anchor_BottomRight/GUIMainMenu(Clone)/BottomMenu/GameObject/Legion";
        private const string CREATE = "ROOT/Anchor_Center/GUICreateLegion(Clone)/";
        private const string JOIN = "ROOT/Anchor_Center/GUILegionJoinList(Clone)/Parent/ListContain(Clone)/Join";
        private const string LEGION = "ROOT/Anchor_Center/GUILegion(Clone)/";
        private const string INFO = LEGION + "Parent/LegionInfo(Clone)/";
        private const string MEMBERS = LEGION + "Parent/GUILegionMember(Clone)/Parent/";
        private const string MOBILIZE = "ROOT/Anchor_Center/LegionMobilize(Clone)/";
        private const string YES = "ROOT/Anchor_Center/GUIMessageYesNo(Clone)/All_Button/Yes";
        private readonly GameRun m_cRun;

        public LegionTests(GameRun run)
        {
            m_cRun = run;
        }

        private void Create()
        {
            m_cRun.Type(CREATE + "Dats/Import_ArmyName_La", "虎贲营");
            // The button's name contains spaces and is used exactly as it is.
            m_cRun.Click(CREATE + "All_Button/Create the Legion _Button");
        }

        /// <summary>A level 10 lord with 20000 coins founds the legion 虎贲营.</summary>
        private void Found()
        {
            // Command 103 raises the role to level 10 with 20000 coins, enough for the 10000 the
            // founding asks.
            m_cRun.Reply("push/level", "[{\"cmd\": \"103\", \"params\": {\"woodNum\": 3000, \"ironNum\": 2000, \"foodNum\": 4000, " +
                "\"moneyNum\": 20000, \"gold\": 100, \"buildingValue\": 10, \"fieldNum\": 0, \"level\": 10, \"buffList\": [], \"buffTime\": []}}]");
            // The test waits for the level on screen, so the create request is made at level 10.
            m_cRun.Until(() => m_cRun.Shows("RoleInfo(Clone)/Dats/Level  \"10\""), "level 10");
            m_cRun.Click(LEGION_BUTTON);
            m_cRun.Until(() => m_cRun.Shows(CREATE), "the create screen");
            Create();
            m_cRun.AssertShows("\"创建军团需要消耗 10000 铜币，是否创建?\"");
            m_cRun.Click(YES);
            m_cRun.Until(() => m_cRun.Shows(INFO + "Dats/LegionName  \"虎贲营\""), "the new legion");
        }

        [Fact]
        public void ALegionIsAskedToJoinOrFoundedFromLevelTen()
        {
            m_cRun.ToMainCity();
            m_cRun.Click(LEGION_BUTTON);
            m_cRun.Until(() => m_cRun.Shows(CREATE), "the create screen");
            Create();
            m_cRun.AssertShows("\"等级不足，无法创建军团!\"");
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYes(Clone)/All_Button/Yes_Center");

            m_cRun.Click(CREATE + "All_Button/AddArmy_Button");
            // The Join label's bracketed key changes when an application is sent and changes back
            // when it is withdrawn.
            m_cRun.Until(() => m_cRun.Shows(JOIN + "/Txt  [ShenQingJiaRu]"), "the legions to join");
            m_cRun.AssertShows("ListContain(Clone)#2/Name  \"胡服骑射\"");
            m_cRun.Click(JOIN);
            m_cRun.Until(() => m_cRun.Shows(JOIN + "/Txt  [QuXiaoShenQing]"), "the application sent");
            // The first list entry applies with command 341 for legion 80002.
            Assert.True(m_cRun.Received("ext 341 {\"legionID\":80002}"));
            m_cRun.Click(JOIN);
            m_cRun.Until(() => m_cRun.Shows(JOIN + "/Txt  [ShenQingJiaRu]"), "the application withdrawn");
            m_cRun.Click("ROOT/Anchor_Center/GUILegionJoinList(Clone)/Close");

            Found();
            // The founder is the only member, out of 20.
            m_cRun.AssertShows(INFO + "Dats/LegionMemberNum  \"1/20\"");
            // The quit button's back sprite is the grey one.
            m_cRun.AssertShows(INFO + "Buttons/QuitLegion/Back  [Green_ct_Button_grey]");
        }

        [Fact]
        public void TheLeaderSetsTheNoticeOfficesMembersAndHandsTheLegionOn()
        {
            m_cRun.ToMainCity();
            Found();
            m_cRun.Type(INFO + "Dats/Notice", "明日攻洛阳");
            // Type ends the text with a newline, which submits the notice as command 358.
            m_cRun.Until(() => m_cRun.Received("ext 358 {\"notice\":\"明日攻洛阳\"}"), "the notice sent");
            m_cRun.Click(INFO + "Buttons/LegionList");
            m_cRun.Until(() => m_cRun.Shows("GUILegionRankingList(Clone)/Parent/ListContain(Clone)#2/Name"), "the ranking");
            m_cRun.Click("ROOT/Anchor_Center/GUILegionRankingList(Clone)/Close");
            m_cRun.Click(LEGION + "Tags/Reward");
            m_cRun.AssertShows("RewardContain(Clone)/Name  \"屯田\"");

            // An applicant is taken in before the members were ever listed.
            m_cRun.Click(LEGION + "Tags/Manager");
            // The manager tab lists the applicant 乐乘 before any member list has been opened.
            m_cRun.Until(() => m_cRun.Shows("ManagerMember(Clone)/Name  \"乐乘\""), "the applicant");
            m_cRun.Click(LEGION + "Parent/GUILegionManager(Clone)/Parent/ManagerMember(Clone)/Ok");
            m_cRun.Until(() => !m_cRun.Shows("ManagerMember(Clone)/Name"), "the application approved");
            // Frames keep running for half a second, so a late failure while handling a reply can
            // reach the log before it is checked.
            System.DateTime later = System.DateTime.Now.AddSeconds(0.5);
            m_cRun.Until(() => System.DateTime.Now > later, "a moment");
            Assert.DoesNotContain("Error: cmd", m_cRun.Logged);
            m_cRun.Click(LEGION + "Tags/Member");
            // The member list now shows 廉颇 as its third entry.
            m_cRun.Until(() => m_cRun.Shows(MEMBERS + "Member(Clone)#3/Name  \"廉颇\""), "the members");

            m_cRun.Click(MEMBERS + "Member(Clone)#2/Manager");
            m_cRun.Click(MEMBERS + "GUILegionManagerMenu(Clone)/UpOffice");
            // Promoting the second member makes 李牧 an 官员.
            m_cRun.Until(() => m_cRun.Shows(MEMBERS + "Member(Clone)#2/Position  \"官员\""), "李牧 an officer");

            // Once 廉颇 leads, the lord may leave.
            m_cRun.Click(MEMBERS + "Member(Clone)#3/Manager");
            m_cRun.Click(MEMBERS + "GUILegionManagerMenu(Clone)/GiveLeader");
            m_cRun.Until(() => m_cRun.Shows(MEMBERS + "Member(Clone)#3/Position  \"军团长\""), "廉颇 the leader");
            // Opened again, the legion's info tells the lord his new office.
            string info = File.ReadAllText(Path.Combine(m_cRun.ReplyDir, "343.json"));
            // The replacement legion info names 廉颇 as leader and sets positionOffice to 1 for the
            // lord.
            m_cRun.Reply("343", "[{\"cmd\": \"335\", \"params\": {\"legionID\": 80001, \"level\": 1, \"memberNum\": 4, \"name\": \"虎贲营\", " +
                "\"leaderName\": \"廉颇\", \"notice\": \"\", \"countryID\": 1, \"positionOffice\": 1, \"serviceValue\": 0, \"mobilizeList\": []}}]");
            try
            {
                m_cRun.Click(LEGION + "Buttons/Close");
                m_cRun.Click(LEGION_BUTTON);
                m_cRun.Until(() => m_cRun.Shows(INFO + "Dats/LegionLeaderName  \"廉颇\""), "the info of the legion");
                m_cRun.Click(INFO + "Buttons/QuitLegion");
                m_cRun.Click(YES);
                // Leaving closes the legion screen, which is what the wait checks.
                m_cRun.Until(() => !m_cRun.Shows(LEGION), "the legion left");
            }
            finally
            {
                m_cRun.Reply("343", info);
            }
        }

        [Fact]
        public void ACityIsMobilizedAgainstArmiesJoinAndTheCallIsWithdrawn()
        {
            m_cRun.ToMainCity();
            Found();
            m_cRun.Click(INFO + "Buttons/Mobilize");
            // The "#2" picks the second of the same-named AreaMap screens.
            string map = "ROOT/Anchor_Center/AreaMap(Clone)#2/Drag/CitysParent/";
            m_cRun.Until(() => m_cRun.Shows(map + "RoadDesign(Clone)/Txt  \"前往中原\""), "the cities to choose");
            m_cRun.Click(map + "RoadDesign(Clone)");
            m_cRun.Until(() => m_cRun.Shows(map + "City(Clone)/Name  \"洛阳\""), "the central plains");
            m_cRun.Click(map + "City(Clone)");
            m_cRun.Click(YES);
            m_cRun.AssertShows("LegionMobilizeReady(Clone)/Dats/CityName  \"洛阳\"");
            m_cRun.Click("ROOT/Anchor_Center/LegionMobilizeReady(Clone)/Buttons/Ok");
            m_cRun.Until(() => m_cRun.Shows("\" 军团动员成功 \""), "the mobilisation");
            // Command 352 names city 0 and a warTime of 120.
            Assert.True(m_cRun.Received("ext 352 {\"cityID\":0,\"warTime\":120}"));
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYes(Clone)/All_Button/Yes_Center");

            // The badge opens the mobilisation, where the army joins and leaves again.
            string badge = "ROOT/Anchor_Left/Notification(Clone)/lists/NotificationBtn(Clone)";
            m_cRun.Until(() => m_cRun.Shows(badge), "the mobilise badge");
            m_cRun.Click(badge);
            string army = MOBILIZE + "ArmyParent/MobilizeArmy(Clone)/Join";
            m_cRun.Until(() => m_cRun.Shows(army + "/Txt  [CanYu]"), "the armies");
            // Two armies are listed for the mobilisation.
            m_cRun.AssertShows(MOBILIZE + "Dats/ArmyNum  \"2\"");
            m_cRun.Click(army);
            m_cRun.Until(() => m_cRun.Shows(army + "/Txt  [QuXiao]"), "the army joined");
            m_cRun.Click(army);
            m_cRun.Until(() => m_cRun.Shows(army + "/Txt  [CanYu]"), "the army withdrawn");

            m_cRun.Click(MOBILIZE + "Buttons/Cancel");
            m_cRun.AssertShows("\"是否取消对[ 洛阳 ]的动员?\"");
            m_cRun.Click(YES);
            // The cancel closes the mobilisation screen and also removes the badge.
            m_cRun.Until(() => !m_cRun.Shows(MOBILIZE) && !m_cRun.Shows(badge), "the call withdrawn");

            m_cRun.Click(INFO + "Buttons/Dismiss");
            m_cRun.Click(YES);
            // Dismissing dissolves the founded legion and closes its screen.
            m_cRun.Until(() => !m_cRun.Shows(LEGION), "the legion dissolved");
        }
    }
}
