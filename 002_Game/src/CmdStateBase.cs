using UnityEngine;

/// <summary>
/// A command that an army's StateControl runs: Enter starts it, Update runs it one frame and
/// returns false once it has ended.
/// </summary>
public class CmdStateBase
{
    public enum CMD_TYPE
    {
        CMD_NULL,
        CMD_MOVE,
        CMD_ATTACK,
        CMD_HURT
    }

    protected ArmyObject m_cArmyObject;
    protected CMD_TYPE m_eCmdType;

    public CmdStateBase(ArmyObject armyObject, CMD_TYPE cmdType)
    {
        m_cArmyObject = armyObject;
        m_eCmdType = cmdType;
    }

    public CMD_TYPE GetCmdType()
    {
        return m_eCmdType;
    }

    public virtual void Enter()
    {
    }

    public virtual bool Update()
    {
        return false;
    }
}

/// <summary>
/// Puts the army in a state whose animation plays once (attack, hurt) and lasts while it plays.
/// </summary>
public class CmdAnimState : CmdStateBase
{
    eSTATE_TYPE m_eState;

    public CmdAnimState(ArmyObject armyObject, CMD_TYPE cmdType, eSTATE_TYPE state)
        : base(armyObject, cmdType)
    {
        m_eState = state;
    }

    public override void Enter()
    {
        m_cArmyObject.GetStateControl().ChangeState(m_eState);
    }

    public override bool Update()
    {
        return m_cArmyObject.IsPlay(StateControl.GetAniName(m_eState));
    }
}

/// <summary>
/// Walks the army in a straight line from where it stands to the target in the given time.
/// </summary>
public class CmdMoveState : CmdStateBase
{
    Vector2 m_vecStart;
    Vector2 m_vecTarget;
    float m_fTime;
    float m_fPassTime;

    public CmdMoveState(ArmyObject armyObject, Vector2 target, float time)
        : base(armyObject, CMD_TYPE.CMD_MOVE)
    {
        m_vecTarget = target;
        m_fTime = time;
    }

    public override void Enter()
    {
        m_vecStart = m_cArmyObject.GetLocalPos();
        m_fPassTime = 0f;
        m_cArmyObject.GetStateControl().ChangeState(eSTATE_TYPE.STATE_MOVE);
    }

    public override bool Update()
    {
        m_fPassTime += Time.deltaTime;
        // The small margin keeps a sum of 0.02 s steps that falls a hair short from costing a
        // frame more.
        if (m_fPassTime >= m_fTime - 0.0001f)
        {
            m_cArmyObject.SetLocalPos(m_vecTarget);
            return false;
        }
        m_cArmyObject.SetLocalPos(m_vecStart + (m_vecTarget - m_vecStart) * (m_fPassTime / m_fTime));
        return true;
    }
}
