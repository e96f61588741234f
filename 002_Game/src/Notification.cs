/*
 * Keeps a per-type count of pending notifications in a dictionary. Counts that were set explicitly
 * override the computed fallbacks in GetNotification. SetNotification inserts or overwrites a
 * count, RemoveNotification returns a type to its fallback, and ClearNotification does this for
 * every type at once.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Base;
/// <summary>
/// 提示类
/// </summary>
public class Notification : Singleton<Notification>
{

    private Dictionary<NotiFictionType, int> m_mapNotifications = new Dictionary<NotiFictionType, int>();

    public Notification()
    {

    }

    public void SetNotification(NotiFictionType type, int count)
    {
        if (m_mapNotifications.ContainsKey(type))
        {
            m_mapNotifications[type] = count;
        }else{
            m_mapNotifications.Add(type, count);
        }
    }

    public int GetNotification(NotiFictionType type)
    {
        // A stored count wins even for MENU, FUNCTION or FIELD, so their aggregate or computed
        // values apply only while nothing is stored for them.
        if (m_mapNotifications.ContainsKey(type))
        {
            return m_mapNotifications[type];
        }
        else{
            if (type == NotiFictionType.NOTIFICATION_TYPE_MENU)
            {
                // MENU adds up six types, and the FIELD entry among them may itself fall back to
                // the free-land count below.
                return GetSomeNotificatinNum(NotiFictionType.NOTIFICATION_TYPE_EMAIL, NotiFictionType.NOTIFICATION_TYPE_MISSION,
                    NotiFictionType.NOTIFICATION_TYPE_FIELD, NotiFictionType.NOTIFICATION_TYPE_SNEAK, NotiFictionType.NOTIFICATION_TYPE_SEARCH_HERO, NotiFictionType.NOTIFICATION_TYPE_SYSTEM_NOTICE);
            }
            else if (type == NotiFictionType.NOTIFICATION_TYPE_FUNCTION)
            {
                return GetSomeNotificatinNum(NotiFictionType.NOTIFICATION_TYPE_EMAIL, NotiFictionType.NOTIFICATION_TYPE_MISSION, NotiFictionType.NOTIFICATION_TYPE_SYSTEM_NOTICE);
            }
            else if (type == NotiFictionType.NOTIFICATION_TYPE_FIELD) // 增加内政页面上的土地购买小提示
            {
                // Gives the number of free land slots. For example, MaxFieldNum 10 and FieldNum 7
                // returns 3.
                return Role.ROLE.GetBaseProperty().MaxFieldNum - Role.ROLE.GetBaseProperty().FieldNum;
            }
            else{
                return 0;
            }
        }
    }

    public  void RemoveNotification(NotiFictionType type)
    {
        if (m_mapNotifications.ContainsKey(type))
        {
            m_mapNotifications.Remove(type);
        }
    }

    /// <summary>
    /// Adds GetNotification for each listed type, so each one uses its stored count or its own
    /// fallback. Passing no types gives 0.
    /// </summary>
    public int GetSomeNotificatinNum( params NotiFictionType[] types)
    {
        int tmp = 0;
        for (int i = 0; i < types.Length; i++)
        {
            tmp += GetNotification(types[i]);
        }
        return tmp;
    }

    public void ClearNotification()
    {
        m_mapNotifications.Clear();
    }
}
