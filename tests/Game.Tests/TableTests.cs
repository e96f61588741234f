/*
 * Loads the shipped text tables through CFile and each listed table manager, then checks that IDs
 * one table refers to exist in the table they point at. The two name arrays drive the first test.
 * Each table name must give a non-empty list of entries. Each manager is looked up by name in the
 * assembly of AreaTableManager and built through its Singleton. The other tests check GAMESTRING's
 * filling of string table entries and that VipTable.ReadText throws when the last record is cut
 * short. The class needs no GameRun and is outside the Game collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Game.Base;
using Game.Utili;
using Xunit;

namespace Game.Tests
{
    /// <summary>The shipped tables (002_Game/Resources/Table) as CFile and the table managers read them.</summary>
    public class TableTests
    {
        /// <summary>
        /// Names passed to Assembly.GetType with throwOnError true, so each must be the full name
        /// of a type in no namespace; a missing type throws and fails the test.
        /// </summary>
        static readonly string[] Managers =
        {
            "AreaTableManager", "AreaToAreaTableManager", "BuildTableManager", "BuffTableManager", "ChatFilterTableManager",
            "CityTableManager", "ConfigTableManager", "CountryTableManager", "DropTableManager", "ErrorMessageTableManager",
            "GameLevelMapTableManager", "GameLevelTableManager", "GearscoreTableManager", "GuideTableManager",
            "HelpGlobalTableManager", "HeroTableManager", "HeroTrainResourcesTableManager", "HonourTableManager",
            "ItemTableManager", "LegionTableManager", "LegionSkillTabelManager", "MonsterTableManager", "PeakTableManager",
            "PVPOpenTimeTableManager", "RankingTableManager", "RoleRandNameManager", "RoleTableManager", "SkillTableManager",
            "SoldierTableManager", "StringTableManager", "TaskTableManager", "TigerTableManager", "VipTableManager",
            "AbyssMonsterManager",
        };

        /// <summary>
        /// Names passed to CFile.LoadUnityText, one per table file; several belong to one manager,
        /// as city, city route and city type all go through CityTableManager.
        /// </summary>
        static readonly string[] Tables =
        {
            "AreaTable", "AreaToAreaTable", "BuildTable", "BuildPositionTable", "BUFFTable", "ChatFilterTable", "CityTable",
            "CityRouteTable", "CityTypeTable", "Config", "CountryTable", "DropTable", "ErrorMessageTable", "GameLevelMapTable",
            "GameLevelTable", "GearscoreTable", "GuideTable", "HelpGlobalTable", "HeroTable", "HeroThreatenTable",
            "HeroTrainResource", "HonourTable", "ItemTable", "ItemExtendTable", "ShopTable", "ItemComposeTable",
            "ItemLevelUpTable", "LegionTable", "LegionSkillTable", "MonsterGroupForClientTable", "MonsterRefreshTable",
            "MonsterPosition", "MonsterMapType", "MonsterMap", "PeakTable", "PVPOpenTimeTable", "RankingNameTable",
            "RankingRewardTable", "RoleRandSurname", "RoleRandName", "RoleLevelTable", "RoleLevelExTable", "SkillTable",
            "SoldierTable", "SoldierPositionTable", "BattlePositionTable", "SoldierTypeRatio", "StringTable", "QuestTable",
            "MissionLevelReward", "TigerTable", "TigerTypeTable", "VipTable", "AbyssMonsterScene", "AbyssMonsterType",
            "AbyssHelpTable",
        };


        [Fact]
        public void EveryManagerLoadsItsTablesAndFindsWhatTheOthersReferTo()
        {
            // Each table must load as a non-empty list of strings before any manager reads it.
            foreach (string table in Tables)
                Assert.NotEmpty(CFile.LoadUnityText(table));
            foreach (string name in Managers)
            {
                Type type = typeof(AreaTableManager).Assembly.GetType(name, true);
                // Singleton<> is closed over each type by reflection and its static GetInstance is
                // invoked with no target; a null instance fails the test.
                Assert.NotNull(typeof(Singleton<>).MakeGenericType(type).GetMethod("GetInstance").Invoke(null, null));
            }
            CountryTableManager countries = Singleton<CountryTableManager>.GetInstance();
            AreaTableManager areas = Singleton<AreaTableManager>.GetInstance();
            CityTableManager cities = Singleton<CityTableManager>.GetInstance();
            for (int c = 1; c <= 8; c++)
            {
                // the create-role screen offers kingdoms 1-8; the role starts in an area of its country
                Assert.Equal(c, cities.GetCity(countries.GetCountry(c).Capital).CountryID);
                Assert.Contains(areas.MapAreas.Values, a => a.Country == c);
            }
            // Areas 0 to 8 must exist, and every road out of them must end in a known area.
            for (int a = 0; a < 9; a++)
            {
                Assert.NotNull(areas.GetArea(a));
                foreach (AreaToAreaTable road in Singleton<AreaToAreaTableManager>.GetInstance().GetAta(a))
                    Assert.NotNull(areas.GetArea(road.ToAreaID));
            }
            // City IDs run from 0 up to the first dimension of LstCityRoutes, so that size counts
            // the cities; each city's type and each area it lies in must resolve.
            for (int id = 0; id < cities.LstCityRoutes.GetLength(0); id++)
            {
                CityTable city = cities.GetCity(id);
                Assert.NotNull(cities.GetCityType(city.Type));
                foreach (CityInArea place in city.MapCityInArea.Values)
                    Assert.NotNull(areas.GetArea(place.areaID));
            }

            BuildTableManager builds = Singleton<BuildTableManager>.GetInstance();
            // Each of these six buildings either ends its chain with NextID 0 or points at a next
            // level that exists.
            foreach (int id in new[] { 30000, 30100, 30200, 30300, 30400, 30500 })
                Assert.True(builds.GetBuild(id).NextID == 0 || builds.GetBuild(builds.GetBuild(id).NextID) != null);
            Assert.NotNull(builds.GetBuildPosition(25));

            foreach (int soldier in new[] { 8, 4, 2, 1 })
            {
                Assert.NotNull(Singleton<SoldierTableManager>.GetInstance().GetSoldier(soldier));
                Assert.NotNull(Singleton<SoldierTableManager>.GetInstance().GetSoldierPosition(soldier));
            }
            List<string> config = CFile.LoadUnityText("Config");
            // Config is read as key and value pairs at even and odd indexes; each key starting
            // with firstSearchHeroID must parse to an existing hero.
            for (int i = 0; i < config.Count; i += 2)
            {
                if (config[i].StartsWith("firstSearchHeroID"))
                    Assert.NotNull(Singleton<HeroTableManager>.GetInstance().GetHero(int.Parse(config[i + 1])));
            }
            foreach (int id in new[] { 1000, 1008, 1010, 1013, 1018, 1201, 1202, 1203, 1205, 1206, 1208 })
            {
                HeroTable hero = Singleton<HeroTableManager>.GetInstance().GetHero(id);
                // Each listed hero needs its first skill, its fight group, and a threaten row
                // under that same group ID.
                Assert.NotNull(Singleton<SkillTableManager>.GetInstance().GetSkill(hero.Skill[0]));
                Assert.NotNull(Singleton<MonsterTableManager>.GetInstance().GetMonsterGroup(hero.FightGroupID));
                Assert.NotNull(Singleton<HeroTableManager>.GetInstance().GetHeroThreaten(hero.FightGroupID));
            }
            foreach (int id in new[] { 50040, 50051, 50052, 50057, 50104, 50105, 50106, 50107, 50156, 50248, 52001, 55002, 70001, 80001, 53002 })
                Assert.NotNull(Singleton<ItemTableManager>.GetInstance().GetItem(id));
            // Every shop row must point at an existing item through its own ID.
            foreach (ShopTable shop in Singleton<ItemTableManager>.GetInstance().GetAllShop())
                Assert.NotNull(Singleton<ItemTableManager>.GetInstance().GetItem(shop.ID));

            // Role levels 1 to 60 each need both a level row and an extended level row.
            for (int level = 1; level <= 60; level++)
            {
                Assert.NotNull(Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(level));
                Assert.NotNull(Singleton<RoleTableManager>.GetInstance().GetRoleLevelTable(level));
            }
            VipTable vip = new VipTable();
            int first = 0;
            // ReadText reads one record starting at first and moves the index on by ref; the first
            // record must be VIP level 0.
            vip.ReadText(CFile.LoadUnityText("VipTable"), ref first);
            Assert.Equal(0, vip.ILevel);
            Assert.NotNull(Singleton<TaskTableManager>.GetInstance().GetTask(1601));
            Assert.NotNull(Singleton<BuffTableManager>.GetInstance().GetBuff(102));
            // Code 3 is the one the login test shows after an error push; the rest are looked up
            // by other parts of the game.
            foreach (int code in new[] { 3, 4, 10, ERROR_DEFINE.UNKNOW_ERROR_MESSAGE, 1107, 2602, 4116, 4117 })
                Assert.NotNull(Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(code));
            // At least one random role name must come back for argument 1.
            Assert.NotEmpty(Singleton<RoleRandNameManager>.GetInstance().GetRandRoleName(1));
        }

        [Fact]
        public void GameStringFormatsAStringTableEntryWithItsArguments()
        {
            // The arguments fill the entry's text in order: 30, then 2, then the item name.
            Assert.Equal("确定花费30金币购买2个强化石吗？", GAMESTRING.STRING(3020, 30, 2, "强化石"));
            Assert.Equal("10级开放", GAMESTRING.STRING(2500, 10));
        }

        [Fact]
        public void ATableWhoseLastRowIsShortFails()
        {
            // VipTable.ReadText: seven entries a row, "a short final record throws an out-of-range error"
            List<string> lines = CFile.LoadUnityText("VipTable");
            // The table's line count is a whole number of records, so dropping the last line
            // leaves the final record one entry short.
            lines.RemoveAt(lines.Count - 1);
            List<VipTable> rows = new List<VipTable>();
            Assert.Throws<ArgumentOutOfRangeException>(() =>
            {
                // The loop has no step of its own; ReadText moves i forward, and rows keeps every
                // record read before the short one throws.
                for (int i = 0; i < lines.Count; )
                {
                    VipTable table = new VipTable();
                    table.ReadText(lines, ref i);
                    rows.Add(table);
                }
            });
            // With integer division, for example 21 lines become 20 after the removal, giving 2
            // full rows; the 6 lines left start the read that throws.
            Assert.Equal(lines.Count / 7, rows.Count);
        }
    }
}
