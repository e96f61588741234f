/*
 * Singleton that decides which guide to start. CheckShowGuide_GID picks the first eligible row for
 * a GUI and stores it with a layer flag, StartGuide hands that row to the GUIGuide overlay, and
 * SaveEndGuide, called by the overlay when a guide ends, records progress and clears the state.
 * Progress is one index on the role, and any guide ID at or below it counts as shown.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Base;

 class GUIGuideManager : Singleton<GUIGuideManager>
{


    /// <summary>
    /// True while a guide runs; it blocks new checks and StartGuide.
    /// </summary>
    bool m_bIsGuide = false;
    GuideTable m_cGuideTable;
    int m_nLayer;

    public GuideTable CGuideTable
    {
        get { return m_cGuideTable; }
    }

    public bool IsGuide 
    {
        get { return m_bIsGuide; }
        set { m_bIsGuide = value; }
    }


 
    /// <summary>
    /// Returns false for id -1, while a guide runs, in the excluded scenes, without a role, or when
    /// the GUI is missing or hidden. Otherwise it stores the first row that is not yet shown,
    /// matches the country (-1 means any) and any required task, and whose prerequisite guide is
    /// shown.
    /// </summary>
    public bool CheckShowGuide_GID(int guiID)
    {
        if (guiID == -1 || IsGuide)
        {
            return false;
        }
        
        List<GuideTable> tables = Singleton<GuideTableManager>.GetInstance().GetGuideTable_GUIID(guiID);

        int curScene = Singleton<GameManager>.GetInstance().GetSceneMgr().CurSceneID;
        // No guides in the title, login and create-role scenes.
        if (curScene == GUI_DEFINE.GAME_SCENE_TITLE || curScene == GUI_DEFINE.GAME_SCENE_LOGIN || curScene == GUI_DEFINE.GAME_SCENE_CREATE_ROLE)
            return false;


        if (Role.ROLE == null)
        {
            return false;
        }

        GUIBase gui = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUI(guiID);
        if (gui == null || !gui.IsShow())
        {
            return false;
        }


        int iCountry = Role.ROLE.GetBaseProperty().CountryID;

        foreach (GuideTable t in tables)
        {
           

            bool bIsEnd = CheckGuideShowed(t.ID);
            if (bIsEnd)
                continue;



            if (t.IConditionCountryID != iCountry && t.IConditionCountryID != -1)
                continue;

            //无可信息 没有任务
            if (t.IConditionMissionID != 0 && (Role.ROLE.GetTaskProperty().GetAdvanceTask(t.IConditionMissionID) == null && Role.ROLE.GetTaskProperty().GetCompleteAbilityTask(t.IConditionMissionID) == null))
                continue;

            // Set before the prerequisite check, so a row rejected below still leaves its value
            // until a later row overwrites it.
            if (t.GuideShader == 0)
                m_nLayer = 1;
            else
                m_nLayer = 0;

            if (t.ConditionGuideID == -1 || CheckGuideShowed(t.ConditionGuideID))
            {
                m_cGuideTable = t;
                return true;
            }

        }
        
        return false;
    
    }



    public void StartGuide()
    {
        if (m_cGuideTable != null && !m_bIsGuide)
        {
            m_bIsGuide = true;

            GameLog.Log("StartGuide: " + m_cGuideTable.ID);
           

            // Show, then SetLayer, then SetGuideTable, which builds the overlay for the row.
            GUIGuide guiGuide = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIGuide();
            guiGuide.Show();
            guiGuide.SetLayer(m_cGuideTable, m_nLayer);
            guiGuide.SetGuideTable(m_cGuideTable);
        }
    }


    public void SaveEndGuide(int id, int isShow)
    {
        GameLog.Log("SaveEndGuide : " + id);
        // Reads m_cGuideTable, so a row must still be stored. Only IDs 1 to 999 are recorded. For
        // example, with index 5, ID 7 and BGuideSave set, a save request is sent and the index
        // becomes 7.
        if (id > 0 && id < 1000 && m_cGuideTable.BGuideSave && Role.ROLE.GetBaseProperty().IGuideIndex < id)
        {
            Singleton<SendAgent>.GetInstance().ReqGuideSave(id);
        }


        m_bIsGuide = false;

        if (id > 0 && id < 1000)
        {
            Role.ROLE.GetBaseProperty().IGuideIndex = id;
        }

        m_cGuideTable = null;
    }


    /// <summary>
    /// With an index of 7, IDs up to 7 count as shown and 8 does not.
    /// </summary>
    public bool CheckGuideShowed(int id)
    {
        if (Role.ROLE.GetBaseProperty().IGuideIndex < id)
        {
            return false;
        }


        return true;
    }


}
