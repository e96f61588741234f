/*
 * Keeps the player's fields, each holding buildings, in a list found by field ID or by city ID. On
 * each heartbeat it times every building that is not in the normal state on the game run clock in
 * milliseconds, tells the server when one has run past its needed time, and sets it back to normal
 * so that request goes out once. CheckLevelUpBuildingRes compares the next-level cost from
 * BuildTableManager with the main role's current resources. init must run first, since it creates
 * the list.
 */
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

public class FieldProperty : Property
{
    private List<Field> m_lstRoleFields;
    private float m_fLastTime;

    public FieldProperty(Role role)
        : base(role)
    {

    }

    public void init()
    {
        this.m_lstRoleFields = new List<Field>();
    }

    /// <summary>
    /// 取得field列表
    /// </summary>
    /// <returns>strusts.Field_Data</returns>
    public List<Field> GetFields()
    {
        return this.m_lstRoleFields;
    }

    /// <summary>
    /// 清空所有field
    /// </summary>
    public void ClearFields()
    {
        this.m_lstRoleFields.Clear();
    }

    /// <summary>
    /// 增加field
    /// </summary>
    /// <param name="field"></param>
    public void AddField(Field field)
    {
        // Duplicates by ID are ignored: the first field added with an ID is kept and later ones
        // with that ID are dropped.
        Field cField = GetField(field.ID);
        if (cField == null)
        {
            this.m_lstRoleFields.Add(field);
        }
    }

    /// <summary>
    /// 移除field
    /// </summary>
    /// <param name="fieldID"></param>
    public void RemoveField(long fieldID)
    {
        foreach (Field iter in this.m_lstRoleFields)
        {
            if (iter.ID == fieldID)
            {
                m_lstRoleFields.Remove(iter);
                return;
            }
        }
    }

    /// <summary>
    /// 获取field
    /// </summary>
    /// <param name="fiefID"></param>
    /// <returns></returns>
    public Field GetField(long fiefID)
    {
        foreach (Field iter in this.m_lstRoleFields)
        {
            if (iter.ID == fiefID)
            {
                return iter;
            }
        }
        return null;
    }

    /// <summary>
    /// 从城市ID获取field
    /// </summary>
    /// <param name="cityID"></param>
    /// <returns></returns>
    public Field GetField_City(int cityID)
    {
        foreach (Field field in this.m_lstRoleFields)
        {
            // Returns the first field whose CityID matches, or null when none does.
            if (field.CityID == cityID)
            {
                return field;
            }
        }
        return null;
    }

    /// <summary>
    /// 检查升级建筑需求
    /// </summary>
    /// <param name="fieldID">城池ID</param>
    /// <param name="buildID">建筑ID</param>
    /// <returns></returns>
    public int CheckLevelUpBuildingRes(long fieldID, long buildID)
    {
        // The field and building are looked up by ID, and resources are then read from Role.ROLE,
        // the main role.
        Field field = GetField(fieldID);
        Building building = field.GetBuilding(buildID);
        BuildTable sBuildInfo = Singleton<BuildTableManager>.GetInstance().GetBuild(building.ItemID);
        // The cost checked is that of the row NextID points to, the level being upgraded to.
        BuildTable sNextBuildInfo = Singleton<BuildTableManager>.GetInstance().GetBuild((int)sBuildInfo.NextID);
        BaseProperty sBaseProp = Role.ROLE.GetBaseProperty();
        int sWoodNum = sNextBuildInfo.DecWoodNum;
        int sIronNum = sNextBuildInfo.DecIronNum;
        int sFoodNum = sNextBuildInfo.DecFoodNum;
        int sMoneyNum = sNextBuildInfo.DecMoneyNum;

        // Checks run in the order wood, iron, food, money and return the first short resource; for
        // example 500 wood against a cost of 800 returns RESOURCES_WOOD even if iron is short too.
        // A return of 0 means every cost is met.
        if (sBaseProp.WoodNum < sWoodNum)
        {
            return (int)GAME_DEFINE.RESOURCES_WOOD;
        }

        if (sBaseProp.IronNum < sIronNum)
        {
            return (int)GAME_DEFINE.RESOURCES_IRON;
        }

        if (sBaseProp.FoodNum < sFoodNum)
        {
            return (int)GAME_DEFINE.RESOURCES_FOOD;
        }

        if (sBaseProp.MoneyNum < sMoneyNum)
        {
            return (int)GAME_DEFINE.RESOURCES_MONEY;
        }
        return 0;
    }

    /// <summary>
    /// 心跳
    /// </summary>
    public void Update()
    {
        UpdateBuildingTime();
    }

    /// <summary>
    /// 更新建筑时间
    /// </summary>
    private void UpdateBuildingTime()
    {
        //取出当前时间
        long curTime = (long)(GameGUIUtility.GameRunTime() * 1000);

        //循环所有领地
        foreach (Field iter in GetFields())
        {
            //循环当前领地下的所有建筑
            List<Building> buildlist = iter.GetAllBuilding();
            foreach (Building curBuilding in buildlist)
            {
                // Only buildings in a non-normal state are timed; elapsed ms is now minus
                // LStartTime and must exceed LeftNeedTime, for example start 10000, now 15500 and
                // need 5000 give 5500, which finishes.
                if (curBuilding.State != (int)Building.BUILDING_STATE_NOMAL)
                {
                    //得到建筑已经过去的时间
                    curBuilding.LCurPassTime = curTime - curBuilding.LStartTime;

                    //判断是否建筑结束
                    if (curBuilding.LCurPassTime > curBuilding.LeftNeedTime)
                    {
                        //建筑结束发送请求
                        Singleton<SendAgent>.GetInstance().ReqBuildingFinished(iter.ID, curBuilding.ID);
                        // Setting the state back to normal stops this building from being timed
                        // again, so the finish request is sent once.
                        curBuilding.State = (int)Building.BUILDING_STATE_NOMAL;
                    }
                }
            }
        }
    }

    public new string ToString()
    {
        string str = string.Empty;
        foreach (Field iter in m_lstRoleFields)
        {
            if (iter != null)
            {
                str += iter.ToString();
            }
        }
        return str;
    }
}
