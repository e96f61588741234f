/// <summary>
/// Base for skills, with numeric states that run from start through spell, shoot and hit phases,
/// each with its own start and end steps, and then to end and over. m_iState starts at 0, which
/// matches none of these constants. Update returns true and Destory does nothing; both are virtual.
/// </summary>
public class SkillBase
{
    public const int SKILL_STATE_START = 1;
    public const int SKILL_STATE_SPELL_START = 2;
    public const int SKILL_STATE_SPELL = 3;
    public const int SKILL_STATE_SPELL_END = 4;
    public const int SKILL_STATE_SHOOT_START = 5;
    public const int SKILL_STATE_SHOOT = 6;
    public const int SKILL_STATE_SHOOT_END = 7;
    public const int SKILL_STATE_HIT_START = 8;
    public const int SKILL_STATE_HIT = 9;
    public const int SKILL_STATE_HIT_END = 10;
    public const int SKILL_STATE_END = 11;
    public const int SKILL_STATE_OVER = 12;
    
    protected int m_iState;
    protected int m_iID;

    public SkillBase(int id)
    {
        m_iID = id;
    }
    
    public virtual bool Update()
    {
        return true;
    }

    public virtual void Destory()
    {
    }

    public int GetState()
    {
        return m_iState;
    }
}
