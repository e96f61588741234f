/*
 * Drives the game from the fief into abyss stages through the shared GameRun and checks what the
 * views show and which requests were received. EnterStage is the common opening of both tests. It
 * opens the stage list, deploys army Player0, waits for a map showing two monsters, and asserts
 * the 752 request carrying army 90001 and config 1. Fight clicks a map tile and waits for the
 * battle result's Ok button. Each expected text is a view path, two spaces, then a quoted text or
 * a bracketed name.
 */
using Xunit;

namespace Game.Tests
{
    /// <summary>The abyss: stages, the deploy, the map's monsters and boss, auto battle.</summary>
    [Collection("Game")]
    public class AbyssTests
    {
        private const string LIST = "ROOT/Anchor_Center/AbyssSceneList(Clone)/";
        private const string MAP = "ROOT/Anchor_Center/AbyssMonsterMap(Clone)/";
        /// <summary>
        /// Tests add "#N" to this path to name one tile of the map.
        /// </summary>
        private const string TILE = MAP + "Parent/AbyssUnit(Clone)";
        private const string RESULT = "ROOT/Anchor_Center/BattleResult5v5(Clone)/";
        private const string OK = "ROOT/Anchor_Center/GUIMessageYes(Clone)/All_Button/Yes_Center";
        /// <summary>
        /// xUnit gives this constructor the GameRun fixture of the "Game" collection, so every test
        /// class in that collection shares one run and none of them runs in parallel.
        /// </summary>
        private readonly GameRun m_cRun;

        public AbyssTests(GameRun run)
        {
            m_cRun = run;
        }

        /// <summary>From the fief into a stage of the abyss with the lord's army.</summary>
        private void EnterStage(string stage)
        {
            m_cRun.ToFief();
            m_cRun.Click("ROOT/Anchor_Center/Field(Clone)/Abyss");
            m_cRun.Until(() => m_cRun.Shows(LIST + "Num  \"今日剩余3次\""), "the stages");
            m_cRun.Click(LIST + "SceneList/" + stage);
            // Waiting for Player1's state text means the deploy screen has filled its army list
            // before Player0 is clicked.
            m_cRun.Until(() => m_cRun.Shows("Dats/PlayerArmys/Player1/State  \"忙\""), "the armies");
            // The deploy's path is taken from OnScreen rather than a constant, and its buttons are
            // found below it.
            string deploy = m_cRun.OnScreen("ROOT/Anchor_Center/ArmyDeploy(Clone)") + "/";
            m_cRun.Click(deploy + "Dats/PlayerArmys/Player0");
            m_cRun.Click(deploy + "All_Button/Fight");
            m_cRun.Until(() => m_cRun.Shows(MAP + "Dats/MonsterNum  \"2\""), "the map");
            Assert.True(m_cRun.Received("ext 752 {\"armyIDs\":[90001,0,0,0,0],\"configID\":1}"));
        }

        private void Fight(string tile)
        {
            m_cRun.Click(tile);
            // The 60 is a wait limit passed to Until; waits without a third argument use its
            // default.
            m_cRun.Until(() => m_cRun.Shows(RESULT + "Ok"), "the battle's result", 60);
        }

        [Fact]
        public void TheMonstersFallTheBossIsCalledAndTheLostFightGoesBackToTheStages()
        {
            EnterStage("Scene01");
            m_cRun.AssertShows(TILE + "#2/Icon  [m1008]");
            // A tile out of the lord's sight stays under the fog.
            m_cRun.AssertShows(TILE + "#6/Icon  [cover2]");
            // The pass clears the stone it was used on; a use the server refuses changes nothing.
            m_cRun.Reply("push/item", "[{\"cmd\": \"755\", \"params\": {\"error\": true, \"pos\": 2, \"itemID\": 50248}}, " +
                "{\"cmd\": \"755\", \"params\": {\"error\": false, \"pos\": 5, \"itemID\": 50248}}]");
            // Only the second push, the one without an error, may change a tile; tile #2 still
            // shows its monster when it is fought below.
            m_cRun.Until(() => m_cRun.Shows(TILE + "#6/Icon  [AbyssTile2]"), "the stone cleared");
            m_cRun.AssertShows(TILE + "#3/Icon  [Abyss_Box]");
            Fight(TILE + "#2");
            m_cRun.AssertShows(RESULT + "Dats/Result  [ShengLi]");
            m_cRun.AssertShows(RESULT + "Dats/PlayerArmy0/Lost  \"38\"");
            m_cRun.Click(RESULT + "Ok");
            string reward = "ROOT/Anchor_Center/AbyssMonsterBattleReward_Boss(Clone)/";
            m_cRun.AssertShows(reward + "Dats/ItemName0  \"强化石\"");
            m_cRun.Click(reward + "Buttons/OK");
            // Closing the reward moves the lord onto the beaten tile, and the monster count falls
            // from 2 to 1.
            m_cRun.Until(() => m_cRun.Shows(TILE + "#2/Icon  [p001]"), "the lord on the monster's tile");
            m_cRun.AssertShows(MAP + "Dats/MonsterNum  \"1\"");

            // The last monster brings the boss out.
            Fight(TILE + "#5");
            // The second fight's result and reward are clicked through without checks; its reward
            // uses the same path as the first one's.
            m_cRun.Click(RESULT + "Ok");
            m_cRun.Click(reward + "Buttons/OK");
            m_cRun.Until(() => m_cRun.Shows("\"是否打BOSS？\""), "the boss");
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYesNo(Clone)/All_Button/Yes");
            m_cRun.Until(() => m_cRun.Shows("EnemyDeployPart(Clone)/Army1/Name  \"[d8a1d7]王翦\""), "the boss's armies");
            m_cRun.Click(m_cRun.OnScreen("ROOT/Anchor_Center/ArmyDeploy(Clone)") + "/All_Button/Fight");
            // The boss fight ends on the result the test name calls a loss, and its Ok leads back
            // to the stage list instead of the map.
            m_cRun.Until(() => m_cRun.Shows(RESULT + "Dats/Result  [ShiBai]"), "the boss's battle", 60);
            m_cRun.AssertShows(RESULT + "Dats/EnemyArmy0/Lost  \"177\"");
            m_cRun.Click(RESULT + "Ok");
            m_cRun.Until(() => m_cRun.Shows(LIST + "SceneList/Scene01"), "the stages again");
        }

        [Fact]
        public void OnlyAPerfectStageFightsByItselfUpToTheCountLeftToday()
        {
            EnterStage("Scene02");
            m_cRun.Click(MAP + "Buttons/Auto");
            // Scene02 is not a perfect stage here, so Auto and Profect each only show a message,
            // and each message is closed before the next click.
            m_cRun.AssertShows("\"当前关卡必须完美通关后才可挂机.\"");
            m_cRun.Click(OK);
            m_cRun.Click(MAP + "Buttons/Profect");
            m_cRun.AssertShows("\"无通关神器道具, 无法直接完美通关\"");
            m_cRun.Click(OK);

            EnterStage("Scene01");
            m_cRun.Click(MAP + "Buttons/Auto");
            string auto = "ROOT/Anchor_Center/AbyssAutoAttack(Clone)/";
            m_cRun.Until(() => m_cRun.Shows(auto + "Buttons/OK"), "the auto battle");
            // Three fights are left today: a typed 5 becomes 3.
            m_cRun.Type(auto + "Dats/Input", "5");
            m_cRun.AssertShows(auto + "Dats/Input  \"3\"");
            m_cRun.Click(auto + "Buttons/OK");
            m_cRun.Until(() => m_cRun.Shows("QuXiaoGuaJi(Clone)/Dats/MonsterNum  \"0/2\""), "the auto battle running");
            // The 760 request carries the clamped count 3, not the typed 5.
            Assert.True(m_cRun.Received("ext 760 {\"configID\":1,\"num\":3,\"auto\":true}"));
            m_cRun.Until(() => m_cRun.Shows("\"本次挂机结束  获得经验70\\n道具奖励会自动进入背包\""), "the auto battle's end", 30);
            Assert.True(m_cRun.Received("ext 762 {\"configID\":1}"));
        }
    }
}
