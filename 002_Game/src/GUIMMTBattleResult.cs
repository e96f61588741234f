/*
 * Result panel for the MMT battle screen, placed on the upper panel layer. Show builds the GUI,
 * centres it, runs the guide check and then the base show. Building also hooks the OK button.
 * Pressing OK hides this panel, then opens the completion reward panel when that panel reports
 * IsDone, or otherwise hides the battle screen.
 */
using Game.Base;
using UnityEngine;

public class GUIMMTBattleResult : GUI5v5BattleReslutBase
{
    public GUIMMTBattleResult(GUIManager mgr)
        : base(mgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL2;
        m_iID = GUI_DEFINE.GUI_MMT_BATTLE_RESOULT;
    }

    public override void Initialize()
    {
    }

    public override bool CreateGUI()
    {
        if (base.CreateGUI())
        {
            // The handler is attached only when the base build succeeds. On failure CreateGUI
            // returns false and leaves CBtnOk alone.
            GUIComponentEvent pTole = CBtnOk.AddComponent<GUIComponentEvent>();
            pTole.AddIntputDelegate(OnOkButton);
        }
        else
        {
            return false;
        }

        return true;
    }

    #region Events

    private void OnOkButton(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();

            //打开奖励界面
            if (m_cGUIMgr.GetGUIMMTCompleteReward().IsDone())
            {
                m_cGUIMgr.GetGUIMMTCompleteReward().Show();
            }
            else
            {
                // With no reward ready, the battle screen is closed directly and no reward step
                // follows.
                m_cGUIMgr.GetGUIMMTBattle().Hiden();
            }
        }
    }

    #endregion

    public override void Hiden()
    {
        base.Hiden();
    }

    public override void Show()
    {
        CreateGUI();
        //调整位置到屏幕中心
        SetLocalPos(0, 0);

        CheckGuide();

        base.Show();
    }

    public override void Refresh()
    {
        base.Refresh();
    }

    public override bool CheckGuide()
    {
        bool result = base.CheckGuide();

        if (result)
        {
            if (Singleton<GUIGuideManager>.GetInstance().CGuideTable.GuideGUIID == m_iID)
            {
                Singleton<GUIGuideManager>.GetInstance().StartGuide();
            }
        }

        return result;
    }
}
