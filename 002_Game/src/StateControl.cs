using UnityEngine;
using Game.Base;

/// <summary>
/// States of an army on the battle field, valued as the state ids of the battle records
/// (BattleInfoDat.STATE_TYPE_*).
/// </summary>
public enum eSTATE_TYPE
{
    STATE_MOVE = 1,
    STATE_HURT = 2,
    STATE_IDLE = 3,
    STATE_ATTACK = 4,
    STATE_DIE = 5
}

/// <summary>
/// Runs one army's commands (move, attack, hurt) one at a time and plays the animation of each
/// state from the army's atlas. A command that ends leaves the army idle, or dead once it has no
/// soldiers left.
/// </summary>
public class StateControl
{
    public const string ANI_IDLE = "idle";
    public const string ANI_MOVE = "move";
    public const string ANI_ATTACK = "attack";
    public const string ANI_HURT = "hurt";
    public const string ANI_DIE = "die";

    ArmyObject m_cArmyObject;
    eSTATE_TYPE m_eState = eSTATE_TYPE.STATE_IDLE;
    CmdStateBase m_cCurrentCmdState;

    public StateControl(ArmyObject armyObject)
    {
        m_cArmyObject = armyObject;
    }

    public eSTATE_TYPE GetState()
    {
        return m_eState;
    }

    /// <summary>
    /// The command in progress, null once it has ended.
    /// </summary>
    public CmdStateBase GetCurrentCmdState()
    {
        return m_cCurrentCmdState;
    }

    /// <summary>
    /// Drops the command in progress.
    /// </summary>
    public void Idle()
    {
        m_cCurrentCmdState = null;
        ChangeState(eSTATE_TYPE.STATE_IDLE);
    }

    /// <summary>
    /// Walks to pos in time seconds.
    /// </summary>
    public void CmdMoveTo(Vector2 pos, float time)
    {
        SetCmdState(new CmdMoveState(m_cArmyObject, pos, time));
    }

    /// <summary>
    /// Plays the attack where the army stands; the callers land the hit on the target.
    /// </summary>
    public void CmdAttack(ArmyObject target)
    {
        SetCmdState(new CmdAnimState(m_cArmyObject, CmdStateBase.CMD_TYPE.CMD_ATTACK, eSTATE_TYPE.STATE_ATTACK));
    }

    public void CmdHurt()
    {
        SetCmdState(new CmdAnimState(m_cArmyObject, CmdStateBase.CMD_TYPE.CMD_HURT, eSTATE_TYPE.STATE_HURT));
    }

    void SetCmdState(CmdStateBase cmdState)
    {
        m_cCurrentCmdState = cmdState;
        cmdState.Enter();
    }

    /// <summary>
    /// Called after the army's animation has advanced this frame.
    /// </summary>
    public void Update()
    {
        if (m_cCurrentCmdState == null || m_cCurrentCmdState.Update())
            return;

        m_cCurrentCmdState = null;
        if (m_cArmyObject.GetNum() <= 0)
            ChangeState(eSTATE_TYPE.STATE_DIE);
        else
            ChangeState(eSTATE_TYPE.STATE_IDLE);
    }

    /// <summary>
    /// Idle and move loop, the others play once.
    /// </summary>
    public void ChangeState(eSTATE_TYPE state)
    {
        m_eState = state;
        bool bLoop = state == eSTATE_TYPE.STATE_IDLE || state == eSTATE_TYPE.STATE_MOVE;
        m_cArmyObject.PlayAnimation(GetAniName(state), bLoop ? TDAnimationMode.Loop : TDAnimationMode.Once);
    }

    public static string GetAniName(eSTATE_TYPE state)
    {
        switch (state)
        {
            case eSTATE_TYPE.STATE_MOVE:
                return ANI_MOVE;
            case eSTATE_TYPE.STATE_ATTACK:
                return ANI_ATTACK;
            case eSTATE_TYPE.STATE_HURT:
                return ANI_HURT;
            case eSTATE_TYPE.STATE_DIE:
                return ANI_DIE;
            default:
                return ANI_IDLE;
        }
    }
}
