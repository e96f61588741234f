using System;
using Xunit;

namespace Game.Tests
{
    /// <summary>BattleLogic replays a battle from a seed and the two armies of a battle reply.</summary>
    public class BattleLogicTests
    {

        // As BattlePacketFactory fills them: attackers camp 0 facing +1, defenders camp 1 facing -1.
        static BattleArmyEx Army(long id, int camp, int slot, int num, float damage, int intelligence, int strength, int skill)
        {
            BattleArmyEx army = new BattleArmyEx();
            army.m_lID = id;
            army.m_iCampType = camp;
            army.m_iSeqDir = camp == 0 ? 1 : -1;
            army.m_iTypeID = 8;
            army.m_cPos = new UnityEngine.Vector2(2, slot);
            army.m_fSrcSpeed = army.m_fSpeed = 1;
            army.m_fSrcDamage = army.m_fDamage = damage;
            army.m_fRange = 10;
            army.m_iINT = intelligence;
            army.m_iSTR = strength;
            army.m_lstSkill = new int[] { skill, 0 };
            army.m_fSrcNum = army.m_fNum = num;
            army.m_fUnitHp = 10;
            army.m_fHp = num * army.m_fUnitHp;
            return army;
        }

        [Fact]
        public void SideWithNoSoldiersLeftLoses()
        {
            BattleRoundRecord record = new BattleRoundRecord();
            BattleLogic logic = new BattleLogic(record);
            logic.LSeed = 20131108L;
            // Line 2: the attacker (higher INT, strikes first) in slot 3, the defender in slot 8 with
            // skill 102, a defence-time (2) skill on the hurt it takes (affect 5) that fires at STR 1000.
            logic.AddBattleArmys(Army(1, 0, 3, 100, 5000, 50, 0, 0));
            logic.AddBattleArmys(Army(2, 1, 8, 10, 1, 0, 1000, 102));
            logic.RunStartWar();

            int rounds = 0;
            while (!logic.IsBattleEnd() && rounds < 30)
            {
                logic.RunARound();
                rounds++;
            }

            Assert.Equal(1, rounds);
            Assert.Null(logic.GetBattleArmyEx(2));
            Assert.Equal(1000f, logic.GetBattleArmyEx(1).m_fHp);

            BattleRecordDat attack = record.TakeRecord(2);
            Assert.Equal(BattleRoundRecord.RECORD_ACTION_ATTACK, attack.m_iState);
            Assert.Equal(1, attack.m_lID);
            Assert.Equal(0, attack.m_iCampType);
            Assert.Equal(102, attack.m_iDefenceSkillID);
            BattleRecordDat die = record.TakeRecord(2);
            Assert.Equal(BattleRoundRecord.RECORD_ACTION_DIE, die.m_iState);
            Assert.Equal(2, die.m_lID);
            Assert.Equal(1, die.m_iCampType);
            Assert.True(record.isEmpty());
        }

        [Fact]
        public void ADeadFrontsReplacementStrikesFromItsOwnSlot()
        {
            BattleRoundRecord record = new BattleRoundRecord();
            BattleLogic logic = new BattleLogic(record);
            logic.LSeed = 20131108L;
            // The attacker kills the defender in slot 5; the one behind it, in slot 6, is 3 away and
            // reaches 2, so it steps forward before it strikes.
            BattleArmyEx[] armies = { Army(1, 0, 3, 100, 5000, 50, 0, 0), Army(2, 1, 5, 10, 1, 0, 0, 0), Army(3, 1, 6, 10, 1, 0, 0, 0) };
            foreach (BattleArmyEx army in armies)
            {
                army.m_fRange = 2;
                logic.AddBattleArmys(army);
            }
            logic.RunStartWar();
            logic.RunARound();

            Assert.Equal(BattleRoundRecord.RECORD_ACTION_ATTACK, record.TakeRecord(2).m_iState);
            Assert.Equal(BattleRoundRecord.RECORD_ACTION_DIE, record.TakeRecord(2).m_iState);
            BattleRecordDat next = record.TakeRecord(2);
            Assert.Equal(BattleRoundRecord.RECORD_ACTION_MOVE, next.m_iState);
            Assert.Equal(3, next.m_lID);
        }

        [Fact]
        public void SurvivorsJoinAnotherLineFrontFirstAndAStalledLineEndsAfterThirtyRounds()
        {
            BattleRoundRecord record = new BattleRoundRecord();
            BattleLogic logic = new BattleLogic(record);
            logic.LSeed = 20131108L;
            // Line 0 holds two attackers, line 2 one defender; none moves or reaches the other.
            BattleArmyEx front = Army(1, 0, 3, 10, 1, 0, 0, 0);
            BattleArmyEx rear = Army(2, 0, 1, 10, 1, 0, 0, 0);
            front.m_cPos = new UnityEngine.Vector2(0, 3);
            rear.m_cPos = new UnityEngine.Vector2(0, 1);
            foreach (BattleArmyEx army in new[] { front, rear, Army(3, 1, 8, 10, 1, 0, 0, 0) })
            {
                army.m_fSpeed = 0;
                army.m_fRange = 0;
                logic.AddBattleArmys(army);
            }
            logic.RunStartWar();

            logic.RunARound();
            Assert.Equal(new UnityEngine.Vector2(2, 3), front.m_cPos);
            Assert.Equal(new UnityEngine.Vector2(2, 2), rear.m_cPos);

            int rounds = 1;
            while (!logic.IsBattleEnd() && rounds < 100)
            {
                logic.RunARound();
                rounds++;
            }
            // Both fronts are taken off in the thirtieth round; the rear attacker holds the field.
            Assert.Equal(30, rounds);
            Assert.Null(logic.GetBattleArmyEx(1));
            Assert.Null(logic.GetBattleArmyEx(3));
            Assert.NotNull(logic.GetBattleArmyEx(2));
        }
    }
}
