/*
 * Abstract army model that holds the combat figures shared by PlayerArmy and MonsterArmy; each
 * subclass fills these protected fields from a server ISFSObject in its own RefreshArmy.
 */
using System;
using Sfs2X.Entities.Data;

public  abstract class ArmyBase
{
	protected	long		id;
	protected	int			defence;
	protected	int			attack;
	protected	int			speed;
	protected	int			soldierType;
	protected   ArmyFightState	fightState;
	protected	int			fightPoint;
	protected	long		heroID;
	protected   int			maxSoldier;
	protected	int			soldierNum;
	protected string		spriteName;

    #region  Get   Set
    public long ID
	{
		get {return id;}
		set {id = value;}
	}

	public int Defence
	{
		get{return defence;}
	}

	public int Attack
	{
		get{return attack;}
	}

	public int Speed
	{
		get{return speed;}
	}

	public ArmyFightState FightState
	{
        get { return fightState; }
        set { fightState = value; }
	}

	public int SoldierType
	{
		get{return soldierType;}
		set{soldierType = value;}
	}

	public int FightPoint
	{
        get
        {
            // Recomputed on every read from heroID, soldierNum and soldierType and rounded up, so
            // 120.2 becomes 121; the field only caches the last value read.
            fightPoint = (int)Math.Ceiling(GameLogicManager.CalCulaArmyFightPoint(heroID, soldierNum, soldierType));
            return fightPoint;
        }
	}
	
	public long ArmyHeroID
	{
		get{return heroID;}
		set{heroID = value;}
	}
	
	public int MaxSoldier
	{
		get{return maxSoldier;}
		set{maxSoldier = value;}
	}
	
	public int SoldierNum
	{
		get{return soldierNum;}
		set{soldierNum = value;}
	}

    public string SpriteName
    {
        // Returns the same literal for every army, whatever its soldier type.
        get { return "attack"; }
    }
    #endregion

    /// <summary>
    /// Called with each server update; which keys are read, and what a missing key turns into,
    /// differ per subclass.
    /// </summary>
    public abstract void RefreshArmy(ISFSObject armyObj);

    virtual public string DebugArmy()
    {
        return "Army :  id " + id + " soldierNum " + soldierNum + " soldierType " + soldierType;
    }

}
