/*
 * Keeps the player's armies in a list and, on each heartbeat, counts down every army's state timer
 * against the game run clock. When a timer runs out, the timer is zeroed and the server is asked
 * for fresh data: the single army, or all armies behind a loading screen when the army was falling
 * back, plus the target city's info for a moving army while the world scene is shown. init must
 * run before any other method, since it creates the list.
 */
using System.Collections.Generic;
using Game.Base;
using Game.Utili;
public class BattleProperty : Property
{
    private List<PlayerArmy> m_lstRoleArmys;
    private float m_fLastTime;//上次间隔

    public BattleProperty(Role role)
        : base(role)
    {

    }

    public void init()
    {
        this.m_lstRoleArmys = new List<PlayerArmy>();
        this.m_fLastTime = GameGUIUtility.GameRunTime();
    }

    /// <summary>
    /// 增加或者改变军队
    /// </summary>
    /// <param name="army"></param>
    public void AddOrChangeArmy(PlayerArmy army)
    {
        // Replacing an army removes the old entry and appends the new one, so a changed army moves
        // to the end of the list.
        PlayerArmy cArmy = GetArmy(army.ID);
        //如果不存在，新增加一支军队
        if (cArmy == null)
        {
            this.m_lstRoleArmys.Add(army);
        }
        else
        {
            RemoveArmy(army.ID);
            this.m_lstRoleArmys.Add(army);
        }
    }

    /// <summary>
    /// 移除军队
    /// </summary>
    /// <param name="armyID"></param>
    public void RemoveArmy(long armyID)
    {
        foreach (PlayerArmy iter in m_lstRoleArmys)
        {
            if (iter.ID == armyID)
            {
                // Only the first match is removed, and returning at once keeps the foreach from
                // continuing over the list it just changed.
                m_lstRoleArmys.Remove(iter);
                return;
            }
        }
    }

    public void ClearAllArmy()
    {
        this.m_lstRoleArmys.Clear();
    }

    public List<PlayerArmy> GetArmys()
    {
        // Returns the live list, not a copy; the city overload below builds a new list each call.
        return m_lstRoleArmys;
    }

    public List<PlayerArmy> GetArmys(int cityID)
    {
        List<PlayerArmy> target = new List<PlayerArmy>();
        foreach (PlayerArmy iter in m_lstRoleArmys)
        {
            if (iter.CampCityID == cityID)
            {
                target.Add(iter);
            }
        }
        return target;
    }

    /// <summary>
    /// 取得军队
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public PlayerArmy GetArmy(long id)
    {
        foreach (PlayerArmy iter in m_lstRoleArmys)
        {
            if (iter.ID == id)
            {
                return iter;
            }
        }
        return null;
    }

    /// <summary>
    /// 心跳函数
    /// </summary>
    public void Update()
    {
        foreach (PlayerArmy iter in m_lstRoleArmys)
        {
            // A StateTime of 0 marks an army with no running timer; zeroing it on expiry is also
            // what keeps an army from firing its requests twice.
            if (iter.StateTime == 0)
            {
                continue;
            }

            // Elapsed milliseconds since the state began; for example StateTime 5000 with 3.2
            // seconds elapsed leaves 5000 - 3200 = 1800.
            long curTime = (long)((GameGUIUtility.GameRunTime() - iter.FStartStateTime) * 1000);
            iter.LCurLeftStateTime = iter.StateTime - curTime;
            if (iter.LCurLeftStateTime <= 0)
            {
                iter.StateTime = 0;
                iter.LCurLeftStateTime = 0;

                #region 根据军队原状态判断应该发的GetArmy协议
                // The state the army had when its timer ran out decides the request: a
                // falling-back army triggers a full army reload behind the loading screen, any
                // other state asks for just this army.
                if (iter.ArmyState != (int)GAME_DEFINE.ARMY_STATE_FALLBACK)
                {
                    //行军
                    Singleton<SendAgent>.GetInstance().GetArmy(iter.ID);
                }
                else
                {
                    Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
                    //返回
                    Singleton<SendAgent>.GetInstance().PlayerArmyGetPlayerAllArmys();
                }
                #endregion

                //如果是.所有世界的请示军队行军,所有军队源头都在世界中
                if (iter.ArmyState == (int)GAME_DEFINE.ARMY_STATE_MOVE &&
                    Singleton<GameManager>.GetInstance().GetSceneMgr().CurSceneID == GUI_DEFINE.GAME_SCENE_WORLD)
                {
                    Singleton<SendAgent>.GetInstance().ReqCityInfo(iter.TargetCityID);
                }

            }
        }
    }

    public new string ToString()
    {
        string str = string.Empty;
        foreach (PlayerArmy iter in m_lstRoleArmys)
        {
            str += iter.ToString();
        }
        return str;
    }

}
