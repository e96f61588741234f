/*
 * Builds random role names from surname and given-name lists, which LoadText fills from two texts
 * when the singleton is constructed. GetRandRoleName joins one random surname with one random
 * given name, picked from the list chosen by sex.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Base;
using Game.Utili;

public class RoleRandNameManager:Singleton<RoleRandNameManager>
{
    #region 基本属性
    List<string> m_lstRoleSurname = new List<string>();
    List<string> m_lstRoleManName = new List<string>();
    List<string> m_lstRoleWomanName = new List<string>();
    #endregion

    public RoleRandNameManager()
    {
        LoadText();
    }

    #region 外部接口
    public string GetRandRoleName(int nSex)
    {
        // With int arguments the upper bound is excluded, so any index from 0 to Count - 1 can
        // come up. An empty list gives index 0, and the lookup throws.
        int index = UnityEngine.Random.Range(0, m_lstRoleSurname.Count);
        string name = m_lstRoleSurname[index];

        // Only 0 selects the man list; any other value, including negatives, selects the woman
        // list.
        if (nSex == 0)
        {
            int index1 = UnityEngine.Random.Range(0, m_lstRoleManName.Count);
            name += m_lstRoleManName[index1];
        }
        else
        {
            int index1 = UnityEngine.Random.Range(0, m_lstRoleWomanName.Count);
            name += m_lstRoleWomanName[index1];
        }

        Debug.Log("随机获得新角色名: " + name);

        return name;
    }
    #endregion

    #region 内部方法
    void AddRoleSurname(string str)
    {
        m_lstRoleSurname.Add(str);
    }

    void AddRoleManName(string str)
    {
        m_lstRoleManName.Add(str);
    }

    void AddRoleWomanName(string str)
    {
        m_lstRoleWomanName.Add(str);
    }

    /// <summary>
    /// 加载姓名表
    /// </summary>
    public void LoadText()
    {
        m_lstRoleSurname.Clear();
        m_lstRoleManName.Clear();
        m_lstRoleWomanName.Clear();

        List<string> strLine = CFile.LoadUnityText("RoleRandSurname");
        int index = 0;
        while(index < strLine.Count)
        {
            AddRoleSurname(strLine[index++]);
        }

        strLine = CFile.LoadUnityText("RoleRandName");

        index = 0;

        // Given names alternate man, woman, man and so on. A line is taken only when the line
        // after it is non-empty, and the loop stops once index + 1 reaches Count - 1. For example,
        // with lines A, B, C, D, A goes to men, B goes to women, and index 2 ends the loop.
        while (index < strLine.Count - 1)
        {
            if (index + 1 >= strLine.Count - 1)
            {
                break;
            }

            if (strLine[index + 1] != string.Empty)
            {
                AddRoleManName(strLine[index++]);
            }

            if (strLine[index + 1] != string.Empty)
            {
                AddRoleWomanName(strLine[index++]);
            }
        }
    }
    #endregion
}
