/// <summary>
/// 属性基类
/// </summary>
public abstract class Property
{
    /// <summary>
    /// Owning role, supplied by each derived property's constructor through base(role).
    /// </summary>
    protected Role m_cRole;

    public Property(Role role)
    {
        m_cRole = role;
    }
}
