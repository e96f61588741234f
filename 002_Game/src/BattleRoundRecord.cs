/*
 * Stores battle events per line in first-in, first-out queues. BattleLogic appends move, attack,
 * die and fly entries in the order it simulates them, and a reader drains each line with
 * PeekRecord and TakeRecord, which return null once that line is empty. BattleRecordDat is the
 * shared entry type: its m_iState holds one of the RECORD_ACTION constants, and its other fields
 * are filled according to that kind.
 */
using System.Collections.Generic;

public class BattleRecordDat
{
	public long m_lID;	//己方id
	public int	m_iRound;	//回合
	public long m_lTargetID;	//敌目标id
	public int m_iState;	//状态
	public int m_iPosX;	//横坐标
	public int m_iPosY;	//纵坐标
	public int	m_iHurtValue;	//伤害量
	public int m_iAttackSkillID; // 攻击技能
	public int m_iDefenceSkillID; // 防御技能
	public int m_iCampType; //进攻方还是防守方id

	/// <summary>
	/// Source line of a fly record; the destination line is the queue the record sits in.
	/// </summary>
	public int m_iFlyOldBattleLine;
	public BattleRecordDat()
	{
	}
	
	/// <summary>
	/// Leaves out round, target, camp and source line.
	/// </summary>
	public override string ToString ()
	{
		return "ID:" + m_lID + " 状态类型 " + m_iState + "  坐标 [" + m_iPosX + "," + m_iPosY + "]" + "  造成伤害 "+ m_iHurtValue + "  技能 " + m_iAttackSkillID + 
				" 防御技能 " + m_iDefenceSkillID ;
	}
}

/// <summary>
/// 战场回合纪录
/// </summary>
public class BattleRoundRecord
{
    /// <summary>
    /// Values stored in BattleRecordDat.m_iState to tell entry kinds apart.
    /// </summary>
    public const int RECORD_ACTION_MOVE = 1;
    public const int RECORD_ACTION_ATTACK = 4;
    public const int RECORD_ACTION_FLY = 6;
    public const int RECORD_ACTION_DIE = 5;
	// battle line
	Queue<BattleRecordDat>[] m_lstRoundRecord = new Queue<BattleRecordDat>[5];
	
	
	public BattleRoundRecord()
	{
		for(int idx = 0 ; idx < m_lstRoundRecord.Length ; ++idx)
		{
			m_lstRoundRecord[idx] = new Queue<BattleRecordDat>();
		}
	}
	
	/// <summary>
	/// battleLine must be 0 to 4, one queue per grid line.
	/// </summary>
	void AddRecord(int battleLine, BattleRecordDat dat)
	{
		m_lstRoundRecord[battleLine].Enqueue(dat);
	}
	
	/// <summary>
	/// Removes and returns the oldest entry for the line, or null when there is none, so callers
	/// can poll without checking Count first.
	/// </summary>
	public BattleRecordDat TakeRecord(int battleLine)
	{
		if(m_lstRoundRecord[battleLine].Count == 0)
		{
			return null;
		}
		return  m_lstRoundRecord[battleLine].Dequeue();
	}
	
	public BattleRecordDat PeekRecord(int battleLine)
	{
		if(m_lstRoundRecord[battleLine].Count == 0)
		{
			return null;
		}
		return m_lstRoundRecord[battleLine].Peek();
	}
	
	/// <summary>
	/// True only when all five queues are empty.
	/// </summary>
	public bool isEmpty()
	{
		foreach(Queue<BattleRecordDat> queue in m_lstRoundRecord)
		{
			if(queue.Count > 0)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Empties each queue but keeps the queues, so recording can continue afterwards.
	/// </summary>
	public void ClearRecord()
	{
		foreach(Queue<BattleRecordDat> queue in m_lstRoundRecord)
		{
			queue.Clear();
		}
	}
	
	/// <summary>
	/// 移动记录
	/// </summary>
	/// <param name="battleLine">线路</param>
	/// <param name="round">回合</param>
	/// <param name="armyID">主动士兵</param>
	/// <param name="targetID">被攻击目标</param>
	/// <param name="x">位置x</param>
	/// <param name="y">位置y</param>
	public void AddMoveRecord(int battleLine, int round, long armyID, int camptype,long targetID, int x, int y)
	{
		// targetID is the opposing front the mover approaches, and x, y are the mover's line and
		// column after the move.
		BattleRecordDat dat = new BattleRecordDat();
		dat.m_iState = RECORD_ACTION_MOVE;
		dat.m_iRound = round;
		dat.m_lTargetID = targetID;
		dat.m_lID = armyID;
		dat.m_iCampType = camptype;
		dat.m_iPosX = x;
		dat.m_iPosY = y;
		AddRecord(battleLine, dat);
	}
	
	/// <summary>
	/// 攻击记录
	/// </summary>
	/// <param name="battleLine">线路</param>
	/// <param name="round">回合</param>
	/// <param name="armyID">主动</param>
	/// <param name="targetID">被动</param>
	public void AddAttackRecord(int battleLine, int round, long armyID,int camptype, long targetID,int attSkillID,int defSkillID ,int hurtValue)
	{
		BattleRecordDat dat = new BattleRecordDat();
		dat.m_iState = RECORD_ACTION_ATTACK;
		dat.m_lID = armyID;
		dat.m_iRound = round;
		dat.m_iCampType = camptype;
		dat.m_iAttackSkillID = attSkillID;
		dat.m_iDefenceSkillID = defSkillID;
		dat.m_lTargetID = targetID;
		dat.m_iHurtValue = hurtValue;
		AddRecord(battleLine, dat);
	}

	/// <summary>
	/// battleLine is the line the army arrives on and x, y its new line and column; oldLine is
	/// where it came from.
	/// </summary>
	public void AddFlyRecord(int battleLine, int round , long armyID , int camptype ,  int oldLine ,int x , int y)
	{
		BattleRecordDat dat = new BattleRecordDat();
		dat.m_iState = RECORD_ACTION_FLY;
		dat.m_lID = armyID;
		dat.m_iRound = round;
		dat.m_iCampType=camptype;
		dat.m_iPosX = x ;
		dat.m_iPosY = y;
		dat.m_iFlyOldBattleLine = oldLine;
		AddRecord(battleLine, dat);
	}

	/// <summary>
	/// 士兵死亡记录  在每个行战斗的回合记录中 只要被动的是死光了，record在这回合前面部分已经push掉
	/// </summary>
	/// <param name="battleLine">Battle line.</param>
	/// <param name="round">Round.</param>
	/// <param name="armyID">Army I.</param>
	public void AddDieRecord(int battleLine, int round, long armyID,int camptype)
	{
		BattleRecordDat dat = new BattleRecordDat();
		dat.m_iState = RECORD_ACTION_DIE;
		dat.m_lID = armyID;
		dat.m_iRound = round;
		dat.m_iCampType   = camptype;
		AddRecord(battleLine, dat);
	}

	/// <summary>
	/// 对退到队列的战斗信息输出
	/// </summary>
	/// <returns>输出</returns>
	public List<BattleRecordDat> DebugRecord()
	{
		List<BattleRecordDat> data = new List<BattleRecordDat>();
		for(int i = 0 ;i  < 5 ; ++i)
		{
			foreach(BattleRecordDat dat in m_lstRoundRecord[i])
			{
				GameLog.Log("" + i + "数据 : " + dat.ToString());
				data.Add(dat);
			}
		}
		return data; 
	}

}
