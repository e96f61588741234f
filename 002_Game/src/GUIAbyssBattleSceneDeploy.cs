/*
 * Runs the army deployment panel shown before entering an abyss map scene, built on the shared
 * deployment base. Show builds the panel, adds a notice of map rules, and wires the quit and fight
 * buttons. Fight submits the chosen army ids for the stored scene ID and then hides the panel.
 * Hiding clears the scene ID, so ISceneID must be set again before the next Show.
 */
using System;
using System.Collections.Generic;
using Game.Base;
using UnityEngine;

public class GUIAbyssBattleSceneDeploy : GUIArmyDeployBase
{
    /// <summary>
    /// Scene sent with the deploy request; Hiden resets it to -1.
    /// </summary>
    private int m_iSceneID;

    public GUIAbyssBattleSceneDeploy(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
        m_iID = GUI_DEFINE.GUI_ABYSS_ARMY_DEPLOY;
    }

    public int ISceneID
    {
        get { return m_iSceneID; }
        set { m_iSceneID = value; }
    }

    public override void Initialize()
    {
    }

    /// <summary>
    /// Creates the GUI.
    /// </summary>
    protected override bool CreateGUI()
    {
        // Buttons are wired only when the base build succeeds, yet the method reports true either
        // way.
        if (base.CreateGUI())
        {
            AddEffectFight();
            AddNotice(
"1.进入地图后不可以补兵。只能现在补兵。\n" +
"2.地图中可能包含石头墙，陷阱等阻碍物，可以杀怪获得特殊道具进行消除。\n" +
"3.本地图主要奖励为武将经验，击杀地图中所有怪物即可通关,通关可以进入下一关获得更高额的奖励。\n" +
"4.在指定步数内击杀地图上所有怪物并且成功击败boss则是完美通关，击败boss可以获得特殊奖励，每层只能完美通关一次。\n" +
"5.行军、攻城、守城状态的军队无法进入该地图。");

            GUIComponentEvent eventQuit = m_cBtnQuit.AddComponent<GUIComponentEvent>();
            eventQuit.AddIntputDelegate(OnQuit);

            GUIComponentEvent eventFight = m_cBtnFight.AddComponent<GUIComponentEvent>();
            eventFight.AddIntputDelegate(OnOK);
        }

        return true;
    }

    public override void Show()
    {
        CreateGUI();

        SetLocalPos(0f, 0f);
        base.Show();
    }

    public override void Hiden()
    {
        m_iSceneID = -1;

        // The panel is moved far off-screen instead of being destroyed.
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    public override void Destory()
    {
        base.Destory();
    }

    protected override bool SetArmyContainState(UILabel state, 
        DeployPlayerArmyInfo armyInfo)
    {
        // Armies in state 1 or 5 give false; every other state gives true.
        if (armyInfo.armyState == 1)
        {
            return false;
        }
        else if (armyInfo.armyState == 5)
        {
            return false;
        }
        return true;
    }

    protected void OnQuit(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }

    protected void OnOK(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            bool existInfo = false;
            // One nonzero id is enough, so [0, 42, 0] passes and [0, 0, 0] does not.
            foreach (long id in m_lstPlayerDeployID)
            {
                if (id != 0)
                {
                    existInfo = true;
                    break;
                }
            }

            if (existInfo)
            {
                m_cGUIMgr.GetGUILoading().Show();

                // The chosen ids are copied into the global array before the request is sent;
                // CopyTo throws if that array is shorter.
                m_lstPlayerDeployID.CopyTo(GameGlobal.Abyss_Deploy_Armys, 0);
                Singleton<SendAgent>.GetInstance().ReqAbyssMonsterDeployArmy(m_iSceneID, m_lstPlayerDeployID);
                Hiden();
            }
            else
            {
                // Reached when every slot is 0 or the list is empty.
                String error =
                    Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(4102)
                        .MessageText;
                m_cGUIMgr.GetMessage().ShowMessageYes(error);
            }
        }
    }

    public override bool Update()
    {
        if (m_bShow)
        {
            CheckGuide();
        }
        return base.Update();
    }

    
 
    public override bool CheckGuide()
    {// 执行新手引导
        bool result = base.CheckGuide();
        // The guide starts only when the base check passes and there is at least one deploy slot.
        if (result == true && m_lstPlayerDeployID.Length > 0)
        {
            Singleton<GUIGuideManager>.GetInstance().StartGuide();
        }
        return result;
 
    }
}
