using System.Collections.Generic;

using UnityEngine;

using Game.Utili;

/// <summary>
/// 角色管理类
/// </summary>
public class RoleManager
{
    /// <summary>
    /// 角色列表
    /// </summary>
    private Dictionary<long, Role> m_mapRoles;
    /// <summary>
    /// 主角色
    /// </summary>
    private Role m_cMainRole;

	/// <summary>
	/// Roles are kept by the ID from GetBaseProperty(), so one instance per ID.
	/// </summary>
	public RoleManager()
    {
		m_mapRoles = new Dictionary<long, Role>();
    }

    /// <summary>
    /// 初始化角色管理
    /// </summary>
    public void Initialize()
    {
        //清空
        m_mapRoles.Clear();
    }

    /// <summary>
    /// 角色刷新
    /// </summary>
    public void Update()
    {
        // Only the main role is updated each frame; other registered roles are not.
        if (m_cMainRole != null)
        {
            m_cMainRole.Update();
        }
    }

    /// <summary>
    /// 销毁角色管理
    /// </summary>
    public void Destory()
    {

    }

    /// <summary>
    /// 取得指定的角色
    /// </summary>
    /// <returns>The role.</returns>
	public Role GetRole(long id)
    {
        // An unknown ID gives null rather than throwing, so callers must check the result.
        if (m_mapRoles.ContainsKey(id))
        {
            return m_mapRoles[id];
        }
        return null;
    }

    public Role GetMainRole()
    {
        return m_cMainRole;
    }

    /// <summary>
    /// 设置主角色
    /// </summary>
    /// <param name="role">role</param>
    public void SetMainRole(Role role)
    {
        m_cMainRole = role;
        // The main role is also registered in the map, so GetRole finds it by its ID.
        AddRole(role);
    }

    /// <summary>
    /// 添加角色
    /// </summary>
    /// <param name="role"></param>
    public Role AddRole(Role role)
    {
        // If the ID is already present, the first role stays and the new one is not stored, but it
        // is still returned.
        if (!m_mapRoles.ContainsKey(role.GetBaseProperty().ID))
        {
            m_mapRoles.Add(role.GetBaseProperty().ID, role);
        }
		return role;
    }

    /// <summary>
    /// 移除角色
    /// </summary>
    /// <param name="id">role id</param>
    /// <returns></returns>
    public bool RemoveRole(long id)
    {
        // Returns false for an unknown ID. The main role reference is not cleared here even if its
        // ID is removed.
        if (m_mapRoles.ContainsKey(id))
        {
            return m_mapRoles.Remove(id);
        }
        return false;
    }
}
