/*
 * Replays a recorded city battle through BattleLogic and drives two battle screens end to end
 * through the shared GameRun. The replay test parses the 288 reply twice into packets, runs each
 * to its end and checks that both runs agree with each other and with the reply's nowSoldierNum
 * values. The UI tests click by scene path, wait on shown labels, check the ext requests sent, and
 * end back on the area map or in the fief scene.
 */
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

namespace Game.Tests
{
    /// <summary>The battle replay, the city battle and the threaten-hero battle.</summary>
    [Collection("Game")]
    public class BattleTests
    {
        private const string AREA = "ROOT/Anchor_Center/AreaMap(Clone)/Drag/CitysParent/";
        private const string BATTLE = "ROOT/Anchor_Center/BattleMap(Clone)/";
        private readonly GameRun m_cRun;

        public BattleTests(GameRun run)
        {
            m_cRun = run;
        }

        /// <summary>The armies' soldiers left after the battle of a reply is replayed to its end.</summary>
        private static string Replay(BattlePacketBase battle)
        {
            BattleLogic logic = new BattleLogic(new BattleRoundRecord());
            // With the same seed and the same armies a replay must come out the same, which the
            // first test checks by running it twice.
            logic.LSeed = battle.m_lSeed;
            battle.m_lstAttackArmys.ForEach(logic.AddBattleArmys);
            battle.m_lstDefenceArmys.ForEach(logic.AddBattleArmys);
            logic.RunStartWar();
            // Stops at the battle's end or after 100 rounds, whichever comes first, so a battle
            // that never ends still returns.
            for (int round = 0; !logic.IsBattleEnd() && round < 100; round++)
                logic.RunARound();
            string left = "";
            // Attackers then defenders, as "id:num " pairs: armies 1 and 2 left with 63 and 0 give
            // "1:63 2:0 ". This is the same order and format the test builds from the JSON.
            foreach (BattleArmyEx army in battle.m_lstAttackArmys.Concat(battle.m_lstDefenceArmys))
                left += army.m_lID + ":" + army.m_fNum + " ";
            return left;
        }

        [Fact]
        public void TheSameSeedAndArmiesReplayToTheSameResultAsTheServersReply()
        {
            JsonNode reply = JsonNode.Parse(File.ReadAllText(Path.Combine(m_cRun.ReplyDir, "288.json")))[0]["params"];
            string json = reply.ToJsonString();
            // Each replay gets a packet of its own from a separate Create call on the same JSON.
            string first = Replay((BattlePacketBase)new CityBattlePktAckFactory().Create(Sfs2X.Entities.Data.SFSObject.NewFromJsonData(json)));
            string again = Replay((BattlePacketBase)new CityBattlePktAckFactory().Create(Sfs2X.Entities.Data.SFSObject.NewFromJsonData(json)));
            Assert.Equal(first, again);
            string told = "";
            foreach (JsonNode army in reply["attackArmyList"].AsArray().Concat(reply["defenceArmyList"].AsArray()))
                told += army["armyID"] + ":" + army["nowSoldierNum"] + " ";
            // Equal only if every army's count after the replay is what the server reported, army
            // by army in list order.
            Assert.Equal(told, first);

        }

        [Fact]
        public void ACityAtWarIsWatchedToItsResultAndBackToTheArea()
        {
            m_cRun.ToMainCity();
            m_cRun.Click(AREA + "RoadDesign(Clone)");
            m_cRun.Until(() => m_cRun.Shows(AREA + "City0/Name"), "the central plains");
            m_cRun.Click(AREA + "City0");
            m_cRun.Until(() => m_cRun.Shows("CityInfo(Clone)/Dats/ZhuangTai  \"战斗中\""), "the city at war");
            m_cRun.Click("ROOT/Anchor_Center/CityInfo(Clone)/All_Button/GuanZhan_Button");
            m_cRun.Until(() => m_cRun.Shows(BATTLE + "Top/DefenceCard/CardContentRight(Clone)#3/Name  \"[d8a1d7]白起\""), "the battle");
            m_cRun.Click(BATTLE + "Top/Defence");
            m_cRun.Until(() => m_cRun.Shows("BattleArmyInfo(Clone)/Panel/Parent/ArmyIcon(Clone)#2/Num  \"骑兵:200\""), "the defenders");
            // The defenders' list asked for page 1 of city 0's armies with isAttack 0.
            Assert.True(m_cRun.Received("ext 287 {\"cityID\":0,\"isAttack\":0,\"pageIndex\":1}"));

            // The army list closes when the battle ends.
            string result = "ROOT/Anchor_Center/BattleResult(Clone)/";
            m_cRun.Until(() => m_cRun.Shows(result + "Dats/Battle_win  [ShengLi]"), "the result", 90);
            Assert.False(m_cRun.Shows("BattleArmyInfo(Clone)"));
            m_cRun.AssertShows(result + "Attack/Infantry/Cur  \"63\"");
            // The defence cavalry total of 200 is the count the defenders' list showed before the
            // battle.
            m_cRun.AssertShows(result + "Defence/Knight/Total  \"200\"");
            m_cRun.Click(result + "Ok_Button");
            m_cRun.Until(() => m_cRun.Shows(AREA + "City0/Name  \"洛阳\""), "the area again");
        }

        [Fact]
        public void AHeroThreatenedFromTheFiefIsFoughtAndTheResultGoesBackToTheFief()
        {
            m_cRun.ToFief();

            m_cRun.Click("ROOT/Anchor_BottomRight/GUIMainMenu(Clone)/BottomMenu/GameObject/HeroSearch");
            m_cRun.Until(() => m_cRun.Shows("GUISearchHero(Clone)/Parent/0/All_Button/Fight"), "the heroes found");
            m_cRun.Click("ROOT/Anchor_Center/GUISearchHero(Clone)/Parent/0/All_Button/Fight");
            m_cRun.Until(() => m_cRun.Shows("Dats/PlayerArmys/Player0"), "the armies to deploy");
            string deploy = m_cRun.OnScreen("ROOT/Anchor_Center/ArmyDeploy(Clone)") + "/";
            m_cRun.Click(deploy + "Dats/PlayerArmys/Player0");
            m_cRun.Click(deploy + "All_Button/Fight");
            m_cRun.Until(() => m_cRun.Received("ext 247 {\"tableID\":1010,\"armyID\":[90001,0,0,0,0]}"), "the fight asked for");

            string result = "ROOT/Anchor_Center/BattleResult5v5(Clone)/";
            m_cRun.Until(() => m_cRun.Shows(result + "Dats/Result  [ShengLi]"), "the result", 90);
            m_cRun.AssertShows(result + "Dats/PlayerArmy0/Lost  \"131\"");
            m_cRun.AssertShows(result + "Dats/EnemyArmy1/Lost  \"150\"");
            // Counts the ext 114 requests sent so far, so one sent earlier, such as on entering
            // the fief, can't end the wait below; only a new one after Ok can.
            int fiefRequests = System.Array.FindAll(m_cRun.Server.Received, r => r.Contains("ext 114")).Length;
            m_cRun.Click(result + "Ok");
            m_cRun.Until(() => System.Array.FindAll(m_cRun.Server.Received, r => r.Contains("ext 114")).Length > fiefRequests
                && m_cRun.Shows("Field(Clone)/BuildParent/Building2/Info/Name  \"兵营\""), "the fief again");
            Assert.Equal(GUI_DEFINE.GAME_SCENE_FIELD, Game.Base.Singleton<GameManager>.GetInstance().GetSceneMgr().CurSceneID);
        }
    }
}
