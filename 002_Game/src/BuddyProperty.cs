/*
 * Keeps three lists of other players for the main player: friends, private-chat partners and a
 * blacklist, each matched by BuddyRole.Id. Adding a friend first takes that ID off the blacklist,
 * and blacklisting takes it off the friends, so through these add methods an ID is never in both
 * lists at once; the private-chat list is independent of the other two. The getters hand out the
 * live lists. init must run before the add, get and remove methods, which use the lists without
 * null checks; only the Clear methods allow unset lists.
 */
using System.Collections.Generic;
using Game.Base;

/// <summary>
/// 玩家伙伴属性
/// </summary>
public class BuddyProperty : Property
{
    /// <summary>
    /// 好友列表
    /// </summary>
    private List<BuddyRole> m_lst_roleBuddys;

    /// <summary>
    /// 私聊列表
    /// </summary>
    private List<BuddyRole> m_lst_rolePrivateChat;

    /// <summary>
    /// 黑名单列表
    /// </summary>
    private List<BuddyRole> m_lst_roleBlackList;

    public BuddyProperty(Role role)
        : base(role)
    {
    }

    /// <summary>
    /// Creates fresh empty lists; calling it again drops all three existing lists and their
    /// entries.
    /// </summary>
    public void init()
    {
        this.m_lst_roleBuddys = new List<BuddyRole>();
        this.m_lst_rolePrivateChat = new List<BuddyRole>();
        this.m_lst_roleBlackList = new List<BuddyRole>();
    }

    /// <summary>
    /// 获取玩家的好友列表
    /// </summary>
    /// <returns></returns>
    public List<BuddyRole> GetBuddys()
    {
        // The caller gets the list itself, so any change it makes bypasses the duplicate and
        // blacklist rules of the add methods.
        return this.m_lst_roleBuddys;
    }

    /// <summary>
    /// 获取私聊列表
    /// </summary>
    /// <returns></returns>
    public List<BuddyRole> GetPrivateChats()
    {
        return this.m_lst_rolePrivateChat;
    }

    /// <summary>
    /// 获取黑名单列表
    /// </summary>
    /// <returns></returns>
    public List<BuddyRole> GetBlackList()
    {
        return this.m_lst_roleBlackList;
    }

    /// <summary>
    /// 增加好友
    /// </summary>
    /// <param name="role"></param>
    public void AddBuddy(BuddyRole role)
    {
        // An ID already among the friends makes the call do nothing, even if the passed object
        // carries newer data.
        foreach (BuddyRole iter in m_lst_roleBuddys)
        {
            if (iter.Id == role.Id)
            {
                return;
            }
        }

        // The loop breaks right after RemoveBlackList so it does not continue over the list that
        // call just changed.
        foreach (BuddyRole iter in m_lst_roleBlackList)
        {
            if (iter.Id == role.Id)
            {
                RemoveBlackList(role.Id);
                break;
            }
        }

        this.m_lst_roleBuddys.Add(role);
    }

    /// <summary>
    /// 增加黑名单
    /// </summary>
    /// <param name="role"></param>
    public void AddBlackList(BuddyRole role)
    {
        foreach (BuddyRole iter in m_lst_roleBlackList)
        {
            if (iter.Id == role.Id)
            {
                return;
            }
        }

        // Mirror of AddBuddy: a friend being blacklisted is removed from the friend list first,
        // and the loop stops straight after for the same reason.
        foreach (BuddyRole iter in  m_lst_roleBuddys)
        {
            if (iter.Id == role.Id)
            {
                RemoveBuddy(role.Id);
                break;
            }
        }

        this.m_lst_roleBlackList.Add(role);
    }

    /// <summary>
    /// 增加私聊
    /// </summary>
    /// <param name="role"></param>
    public void AddPrivateChat(BuddyRole role)
    {
        // Only the ID is checked; an existing chat partner keeps its stored object.
        foreach (BuddyRole iter in this.m_lst_rolePrivateChat)
        {
            if (iter.Id == role.Id)
            {
                return;
            }
        }

        m_lst_rolePrivateChat.Add(role);
    }

    /// <summary>
    /// 删除好友
    /// </summary>
    /// <param name="roleID"></param>
    public void RemoveBuddy(long roleID)
    {
        // Only the first entry with a matching ID is removed, and returning at once avoids
        // continuing the foreach after Remove.
        foreach (BuddyRole temp in m_lst_roleBuddys)
        {
            if (temp.Id == roleID)
            {
                m_lst_roleBuddys.Remove(temp);
                return;
            }
        }
    }

    /// <summary>
    /// 移除私聊角色
    /// </summary>
    /// <param name="roleID"></param>
    public void RemovePrivateChat(long roleID)
    {
        foreach (BuddyRole iter in this.m_lst_rolePrivateChat)
        {
            if (iter.Id == roleID)
            {
                m_lst_rolePrivateChat.Remove(iter);
                return;
            }
        }
    }

    /// <summary>
    /// 获取好友
    /// </summary>
    /// <param name="roleID"></param>
    /// <returns></returns>
    public BuddyRole GetBuddy(long roleID)
    {
        foreach (BuddyRole temp in m_lst_roleBuddys)
        {
            if (temp.Id == roleID)
            {
                return temp;
            }
        }

        return null;
    }

    /// <summary>
    /// 获取私聊角色
    /// </summary>
    /// <param name="roleID"></param>
    /// <returns></returns>
    public BuddyRole GetPrivateChat(long roleID)
    {
        foreach (BuddyRole iter in this.m_lst_rolePrivateChat)
        {
            if (iter.Id == roleID)
            {
                return iter;
            }
        }
        return null;
    }

    /// <summary>
    /// 移除黑名单
    /// </summary>
    /// <param name="roleID"></param>
    public void RemoveBlackList(long roleID)
    {
        foreach (BuddyRole temp in m_lst_roleBlackList)
        {
            if (temp.Id == roleID)
            {
                m_lst_roleBlackList.Remove(temp);
                return;
            }
        }
    }

    /// <summary>
    /// 清除好友列表
    /// </summary>
    public void ClearBuddys()
    {
        // The null check lets this run before init without throwing.
        if (m_lst_roleBuddys != null)
        {
            m_lst_roleBuddys.Clear();
        }
    }

    /// <summary>
    /// 清除黑名单
    /// </summary>
    public void ClearBlackList()
    {
        if (m_lst_roleBlackList != null)
        {
            m_lst_roleBlackList.Clear();
        }
    }

    /// <summary>
    /// 清除私聊
    /// </summary>
    public void ClearPrivateList()
    {
        if (m_lst_rolePrivateChat != null)
        {
            m_lst_rolePrivateChat.Clear();
        }
    }
}
