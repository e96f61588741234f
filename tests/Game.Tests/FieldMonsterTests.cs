/*
 * Drives the field-monster map through the shared GameRun: entering with the lord's army, walking
 * the 7x7 tiles, winning a fight, buying points, refilling, resetting and the completion reward.
 * EnterTheForest and BeatTheFirstMonster are the shared steps. Tile paths use #n for the nth tile,
 * so #9 is position 8 and #49 the last. The first test also reads the map the client saved in
 * PlayerPrefs, under a key built from the role ID and the server.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The field-monster map: armies, the 7x7 map walked and saved, fights, points and resets.</summary>
    [Collection("Game")]
    public class FieldMonsterTests
    {
        private const string MAP = "ROOT/Anchor_Center/GUIMonster(Clone)/";
        private const string TILE = MAP + "Mid/MapParent/GUIMonsterMapUnit(Clone)";
        private const string RESULT = "ROOT/Anchor_Center/BattleResult5v5(Clone)/";
        private readonly GameRun m_cRun;

        public FieldMonsterTests(GameRun run)
        {
            m_cRun = run;
        }

        /// <summary>Into the forest map with the lord's army; the lord stands on the first tile.</summary>
        private void EnterTheForest()
        {
            m_cRun.ToMainCity();
            m_cRun.Click("ROOT/Anchor_BottomRight/GUIMainMenu(Clone)/BottomMenu/GameObject/Function");
            m_cRun.Click("ROOT/Anchor_Center/GUIFunction(Clone)/Buttons/Monster");
            string list = "ROOT/Anchor_Center/GUIMonsterList(Clone)/";
            // The list shows 8 of 10 trial points, which the buy test raises to 13.
            m_cRun.Until(() => m_cRun.Shows(list + "LeftTime  \" 试炼点：8/10\""), "the monster list");
            m_cRun.AssertShows("GUIMonsterPart(Clone)#2/Limit  \"10级开放\"");
            m_cRun.Click(list + "MonsterParent/GUIMonsterPart(Clone)/ImgBtn");
            string armies = "ROOT/Anchor_Center/BattleReadyEx(Clone)/";
            m_cRun.Until(() => m_cRun.Shows(armies + "Dats/PlayerArmys/ArmyParent/PlayerArmyEx(Clone)/Name"), "the armies");
            m_cRun.Click(armies + "Dats/PlayerArmys/ArmyParent/PlayerArmyEx(Clone)");
            // The lord's army deploys 300 footmen, the count both the fight request and the 262
            // left after it start from.
            m_cRun.AssertShows(armies + "Dats/PlayerDeploy/Army0/ArmyNum  \"步兵 300\"");
            m_cRun.Click(armies + "All_Button/Fight");
            m_cRun.Until(() => m_cRun.Shows(MAP + "Left/MonsterNowNum  \"03\""), "the forest map");
            Assert.True(m_cRun.Received("ext 266 {\"typeID\":1}"));
            m_cRun.AssertShows(TILE + "/Icon  [p001]");
        }

        /// <summary>A step east, then the monster north of it is fought and beaten.</summary>
        private void BeatTheFirstMonster()
        {
            // Tile #8 is position 7, (1,0); the monster on #9 is position 8, (1,1), where the lord
            // stands afterwards.
            m_cRun.Click(TILE + "#8");
            m_cRun.Until(() => m_cRun.Shows(TILE + "#8/Icon  [p001]"), "the lord a step on");
            m_cRun.AssertShows(TILE + "#9/Icon  [m1008]");
            m_cRun.Click(TILE + "#9");
            m_cRun.Until(() => m_cRun.Shows(RESULT + "Dats/Result  [ShengLi]"), "the battle's result", 60);
        }

        [Fact]
        public void TheLordWalksTheOpenedTilesBeatsAMonsterAndTheMapIsSaved()
        {
            EnterTheForest();
            // A tile never opened can't be walked to.
            m_cRun.Click(TILE + "#49");
            // Fifty frames pass so that a walk, had one started, would show; the lord must still
            // be on the first tile.
            m_cRun.Frames(50);
            m_cRun.AssertShows(TILE + "/Icon  [p001]");

            BeatTheFirstMonster();
            Assert.True(m_cRun.Received("ext 270 {\"ID\":95001,\"position\":8,\"armyIDs\":[90001,0,0,0,0],\"armyNums\":[300,0,0,0,0]}"));
            m_cRun.AssertShows(RESULT + "Dats/PlayerArmy0/Lost  \"38\"");
            m_cRun.AssertShows(RESULT + "Dats/EnemyArmy0/Lost  \"100\"");
            m_cRun.Click(RESULT + "Ok");
            m_cRun.AssertShows(MAP + "Left/MonsterNowNum  \"02\"");
            // 300 footmen less the 38 lost leave 262, and one monster fewer takes the count from
            // 03 to 02.
            m_cRun.AssertShows(MAP + "Right/ArmyParent/Army1/Army_num  \"262\"");
            m_cRun.AssertShows(TILE + "#9/Icon  [p001]");

            // The lord stands on (1,1); the tiles opened are bits x*7+y of the saved number.
            string key = Role.ROLE.GetBaseProperty().ID + GameGlobal.LAST_GAME_SERVER_NAME + GameGlobal.LAST_GAME_SEVER_ADDRESS + "MONSTER_MAP_";
            Assert.Equal(1, PlayerPrefs.GetInt(key + "POS_X0"));
            Assert.Equal(1, PlayerPrefs.GetInt(key + "POS_Y0"));
            // The bits are 0, 1, 7, 8, 9, 14 and 15, the tiles (0,0), (0,1), (1,0), (1,1), (1,2),
            // (2,0) and (2,1). These are the three tiles stood on and every tile next to one of
            // them in the four directions. Their sum is 50051, compared as a string.
            long opened = (1L << 0) | (1L << 1) | (1L << 7) | (1L << 8) | (1L << 9) | (1L << 14) | (1L << 15);
            Assert.Equal(opened.ToString(), PlayerPrefs.GetString(key + "DATA0"));
        }

        [Fact]
        public void PointsAreBoughtTroopsRefilledAndTheMapResetAtADearerRate()
        {
            EnterTheForest();
            m_cRun.Click(MAP + "Left/Jia");
            m_cRun.Until(() => m_cRun.Shows("\"购买5试练点需要消耗10元宝, 是否购买?(今天剩余购买次数2)\""), "the price of points");
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYesNo(Clone)/All_Button/Yes");
            // Five points bought on 8 make 13, over the cap of 10.
            m_cRun.Until(() => m_cRun.Shows(MAP + "Left/Point  \"13/10\""), "the points bought");
            m_cRun.Click(MAP + "Right/BuBingBtn");
            m_cRun.Until(() => m_cRun.Received("ext 271 {\"armyIDs\":[90001,0,0,0,0]}"), "the troops refilled");

            m_cRun.Click(TILE + "#8");
            m_cRun.Until(() => m_cRun.Shows(TILE + "#8/Icon  [p001]"), "the lord a step on");
            m_cRun.Click(MAP + "Left/ResetBtn");
            string reset = "ROOT/Anchor_Center/MonsterMapReset(Clone)/";
            // Option One is ticked until Two is chosen; Two costs 20 and restores 60 %.
            m_cRun.AssertShows(reset + "Buttons/One  (x)");
            m_cRun.Click(reset + "Buttons/Two");
            m_cRun.AssertShows(reset + "Buttons/One  ( )");
            m_cRun.AssertShows(reset + "Dats/Cost  \"20\"");
            m_cRun.AssertShows(reset + "Dats/Recovery  \"60 %\"");
            m_cRun.Click(reset + "Buttons/Ok");
            // The map then runs at rate 2, the resetTimes sent, and the lord is back on the first
            // tile.
            m_cRun.Until(() => m_cRun.Shows(MAP + "Left/Rate  \"X 2\""), "the map reset");
            Assert.True(m_cRun.Received("ext 267 {\"ID\":95001,\"resetTimes\":2}"));
            m_cRun.AssertShows(MAP + "Left/Recovery  \"60%\"");
            m_cRun.AssertShows(TILE + "/Icon  [p001]");
        }

        [Fact]
        public void TheLastMonsterBeatenBringsTheMapsReward()
        {
            string fights = File.ReadAllText(Path.Combine(m_cRun.ReplyDir, "270.json"));
            // The recorded fight reply gets one completion item, 50057 × 2, so the reward panel
            // follows the result's Ok; the original reply is restored in finally.
            m_cRun.Reply("270", fights.Replace("\"compItemList\": [],", "\"compItemList\": [{\"itemID\": 50057, \"num\": 2}],"));
            try
            {
                EnterTheForest();
                BeatTheFirstMonster();
                m_cRun.Click(RESULT + "Ok");
                string reward = "ROOT/Anchor_Center/GUIMonsterCompleteReward(Clone)/";
                m_cRun.AssertShows(reward + "Dats/ItemName0  \"寻访令\"");
                m_cRun.AssertShows(reward + "Dats/ItemNum0  \"2\"");
                m_cRun.Click(reward + "All_Button/OK");
                Assert.False(m_cRun.Shows(reward));
            }
            finally
            {
                m_cRun.Reply("270", fights);
            }
        }
    }
}
