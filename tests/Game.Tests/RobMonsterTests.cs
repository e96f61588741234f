/*
 * Tests the divine-beast event from the fief, using the shared game run. PushState drives the
 * event's open state with 704 pushes and waits until the fief map takes each state. The 702 reply
 * is edited so the beasts refresh quickly, which lets the test time the 707 requests. The test
 * then fights one beast, checks the rewards and the army left, and leaves the grounds.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>Robbing the divine beast while the event is open.</summary>
    [Collection("Game")]
    public class RobMonsterTests
    {
        private const string FIEF = "ROOT/Anchor_Center/Field(Clone)/";
        private const string SCENES = "ROOT/Anchor_Center/RobMonsterScene(Clone)/SceneParent/";
        private const string SELECT = "ROOT/Anchor_Center/RobMonsterBattleSelect(Clone)/";
        private const string RESULT = "ROOT/Anchor_Center/BattleResult5v5(Clone)/";
        private readonly GameRun m_cRun;

        public RobMonsterTests(GameRun run)
        {
            m_cRun = run;
        }

        /// <summary>
        /// Pushes cmd 704 with an hour left and the given activeState. It returns only after the
        /// push has been received and GUIFiefMap.IRobMonsterState equals state, so the next click
        /// sees the new state.
        /// </summary>
        private void PushState(int state)
        {
            m_cRun.Reply("push/rob" + state, "[{\"cmd\": \"704\", \"params\": {\"activeLeftTime\": 3600000, \"activeState\": " + state + "}}]");
            GUIFiefMap fief = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIFiefMap();
            m_cRun.Until(() => m_cRun.Received("PUSH rob" + state) && fief.IRobMonsterState == state, "the event's state");
        }

        [Fact]
        public void WhileTheEventIsOpenTheLordHuntsInHisLevelsGroundsAndLeaves()
        {
            m_cRun.ToFief();

            // While the event is closed the grounds don't open.
            PushState(0);
            m_cRun.Click(FIEF + "RobMonster");
            // Twenty frames give the click time to act, so that the check that no grounds are
            // shown means something.
            m_cRun.Frames(20);
            Assert.False(m_cRun.Shows(SCENES));
            PushState(1);
            string grounds = Path.Combine(m_cRun.ReplyDir, "702.json");
            // The recorded 702 reply has both refresh times changed from 600000 to 1000 before the
            // grounds are entered.
            m_cRun.Reply("702", File.ReadAllText(grounds).Replace("600000, \"maxRefreshTime\": 600000", "1000, \"maxRefreshTime\": 1000"));
            m_cRun.Click(FIEF + "RobMonster");
            m_cRun.Until(() => m_cRun.Shows(SCENES + "SceneBtn(Clone)/Name  \"山林猎场\""), "the hunting grounds");
            // Level 20 to 40 is beyond a new lord.
            m_cRun.AssertShows(SCENES + "SceneBtn(Clone)#2/Back  [Choose_BackGround_huitai_sm]");
            m_cRun.Click(SCENES + "SceneBtn(Clone)#2");
            // Clicking the greyed ground sends no 701 request for scene 2.
            Assert.False(m_cRun.Received("ext 701 {\"sceneID\":2}"));

            m_cRun.Click(SCENES + "SceneBtn(Clone)");
            m_cRun.Until(() => m_cRun.Shows("Dats/PlayerArmys/Player0"), "the armies");
            string deploy = m_cRun.OnScreen("ROOT/Anchor_Center/ArmyDeploy(Clone)") + "/";
            m_cRun.Click(deploy + "Dats/PlayerArmys/Player0");
            m_cRun.Click(deploy + "All_Button/Fight");
            m_cRun.Until(() => m_cRun.Shows(SELECT + "MonsterParent/TDArmy#2"), "the beasts");
            // Entering ground 1 with army 90001 goes out as request 702 once Fight is pressed.
            Assert.True(m_cRun.Received("ext 702 {\"sceneID\":1,\"armyIDs\":[90001,0,0,0,0]}"));
            // The beasts come back each second here, and each time they are asked for once.
            m_cRun.Until(() => m_cRun.Received("ext 707 "), "the beasts asked for");
            DateTime first = DateTime.Now;
            // The clock starts at the first 707. Three 707 requests in total, reached no sooner
            // than a second later, show that the beasts were not asked for again before the
            // refresh time.
            m_cRun.Until(() => m_cRun.Server.Received.Count(r => r.Contains("ext 707 ")) >= 3, "the beasts asked for twice more");
            Assert.True(DateTime.Now - first >= TimeSpan.FromSeconds(1));
            m_cRun.AssertShows(SELECT + "ArmyParent/Army1/Army_num  \"300\"");

            m_cRun.Click(SELECT + "MonsterParent/TDArmy");
            m_cRun.Until(() => m_cRun.Shows(RESULT + "Dats/Result  [ShengLi]"), "the battle's result", 60);
            m_cRun.AssertShows(RESULT + "Dats/EnemyArmy0/Lost  \"100\"");
            m_cRun.Click(RESULT + "Ok");
            string reward = "ROOT/Anchor_Center/jiangli(Clone)/";
            m_cRun.AssertShows(reward + "HeroParent/jiangli_hero(Clone)/HeroNameExp  \"+30\"");
            m_cRun.AssertShows(reward + "ItemParent/jiangli_item(Clone)/name  \"强化石\"");
            m_cRun.Click(reward + "Image Button");
            m_cRun.Until(() => m_cRun.Shows(SELECT + "ArmyParent/Army1/Army_num  \"262\""), "the army after the fight");
            // The beaten beast's TDArmy#2 entry is gone after the reward panel closes.
            Assert.False(m_cRun.Shows(SELECT + "MonsterParent/TDArmy#2"));

            m_cRun.Click(SELECT + "Leave");
            // Leaving must be confirmed in a yes/no box, and then request 705 for scene 1 goes
            // out.
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYesNo(Clone)/All_Button/Yes");
            m_cRun.Until(() => !m_cRun.Shows(SELECT) && m_cRun.Received("ext 705 {\"sceneID\":1}"), "the grounds left");
            m_cRun.AssertShows(FIEF + "RobMonster");
        }
    }
}
