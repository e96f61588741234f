/*
 * Plays the tiger wheel from the fief: entry is refused below level 6, then a push raises the role
 * to level 6 with 3000 foot soldiers. Soldiers are taken onto the wheel, at least 1000, one prize
 * is staked, and a spin is played to its result. Each step is checked on screen and through the
 * ext 801 and 803 requests the client sends.
 */
using Xunit;

namespace Game.Tests
{
    /// <summary>The tiger wheel in the fief: soldiers staked on prizes and the spin the server decides.</summary>
    [Collection("Game")]
    public class TigerTests
    {
        private const string TIGER = "ROOT/Anchor_Center/GUITigerSys(Clone)/";
        private const string SOLDIERS = "ROOT/Anchor_Center/TigerSoldier(Clone)/";
        private const string OK = "ROOT/Anchor_Center/GUIMessageYes(Clone)/All_Button/Yes_Center";
        private readonly GameRun m_cRun;

        public TigerTests(GameRun run)
        {
            m_cRun = run;
        }

        [Fact]
        public void FromLevelSixSoldiersAreStakedAndTheSpinPaysOut()
        {
            m_cRun.ToFief();
            m_cRun.Click("ROOT/Anchor_Center/Field(Clone)/Tiger");
            m_cRun.AssertShows("\"声望6级才可进入\"");
            m_cRun.Click(OK);

            // Command 103 raises the role to level 6 and command 105 sets 3000 foot soldiers; the
            // wait on Role.ROLE needs both.
            m_cRun.Reply("push/soldiers", "[{\"cmd\": \"103\", \"params\": {\"woodNum\": 3000, \"ironNum\": 2000, \"foodNum\": 4000, \"moneyNum\": 5000, " +
                "\"gold\": 100, \"buildingValue\": 10, \"fieldNum\": 0, \"level\": 6, \"buffList\": [], \"buffTime\": []}}, " +
                "{\"cmd\": \"105\", \"params\": {\"footSoldierNum\": 3000, \"bowSoldierNum\": 0, \"knightSoldierNum\": 0, \"equipSoldierNum\": 0}}]");
            m_cRun.Until(() => Role.ROLE.GetBaseProperty().Level == 6 && Role.ROLE.GetBaseProperty().InfantryNum == 3000, "level 6 and 3000 foot");
            m_cRun.Click(OK);
            m_cRun.Click("ROOT/Anchor_Center/Field(Clone)/Tiger");
            // The load label pairs the 3000 soldiers held with a limit of 5000.
            m_cRun.Until(() => m_cRun.Shows(SOLDIERS + "Dats/SoldierLoadLabel  \"3000/5000\""), "the soldiers to take");
            m_cRun.AssertShows(TIGER + "All_Button/8/Name  \"战鼓\"");
            m_cRun.Click(SOLDIERS + "Button/Yes_Button");
            // Confirming with the slider untouched is refused by the at-least-1000 rule.
            m_cRun.AssertShows("\"配置的士兵数量必须大于等于1000\"");
            m_cRun.Click(OK);
            // Dragging the slider right takes all 3000; ext 801 then carries armyNum 3000 with
            // armyType 8, the only kind held.
            m_cRun.Drag(SOLDIERS + "Dats/SoldierNumSlider", 100, 0);
            m_cRun.AssertShows(SOLDIERS + "Dats/SoldierNumLabel  \"3000/3000\"");
            m_cRun.Click(SOLDIERS + "Button/Yes_Button");
            m_cRun.Until(() => m_cRun.Shows(TIGER + "Dats/LeftNum  \"3000\""), "the soldiers taken");
            Assert.True(m_cRun.Received("ext 801 {\"armyNum\":3000,\"armyType\":8}"));

            m_cRun.Click(TIGER + "All_Button/Start");
            // Start without a stake is refused.
            m_cRun.AssertShows("\"请确定押过宝物后，再开始游戏\"");
            m_cRun.Click(OK);
            m_cRun.Click(TIGER + "All_Button/3");
            // Clicking prize 3 stakes 1000 on it; in ext 803, numList has that 1000 in the third
            // place, matching posList 1 to 8.
            m_cRun.AssertShows(TIGER + "All_Button/3/Gold  \"[9ae539]1000[-]\"");
            int tokens = Role.ROLE.GetItemProperty().GetItemNum(70001);
            m_cRun.Click(TIGER + "All_Button/Start");
            // The spin takes many frames, so this wait gets a larger limit of 60 as its last
            // argument.
            m_cRun.Until(() => m_cRun.Shows("\"恭喜你赢了!! 获得士兵 X 2000\\n获得道具加速令 X1\""), "the spin's end", 60);
            Assert.True(m_cRun.Received("ext 803 {\"posList\":[1,2,3,4,5,6,7,8],\"numList\":[0,0,1000,0,0,0,0,0]}"));
            m_cRun.Click(OK);
            // 3000 on the wheel, less the 1000 staked, plus the 2000 won leaves 4000; one more
            // 70001 token must be in the bag.
            m_cRun.AssertShows(TIGER + "Dats/LeftNum  \"4000\"");
            Assert.Equal(tokens + 1, Role.ROLE.GetItemProperty().GetItemNum(70001));
        }
    }
}
