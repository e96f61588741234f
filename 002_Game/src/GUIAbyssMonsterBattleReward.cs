/*
 * Runs the reward panel that ends an abyss monster battle. Show displays rewards only when item
 * IDs and counts are both set. Otherwise it takes the same exit path as the close button. After a
 * boss fight, that path shows loading, advances the abyss map index and requests the monster scene
 * list. After any other fight, it returns to the last scene, hides the abyss list and shows the
 * abyss map.
 */
using UnityEngine;
using Game.Base;
using Game.Utili;

public class GUIAbyssMonsterBattleReward : GUIReward4Base
{
    bool m_bIsBoos = false;

    public GUIAbyssMonsterBattleReward(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL2;

    }
    public bool BIsBoos
    {
        get { return m_bIsBoos; }
        set { m_bIsBoos = value; }
    }


    public override void Initialize()
    {

    }

    public override void Show()
    {
        // An ID array of length 0 counts as no reward, just like a null list, so the GUI is never
        // built for an empty payout.
        if (m_lstItemNum == null || m_lstItemIDs == null || m_lstItemIDs.Length == 0)
        {
            if (m_bIsBoos == true)
            {
                m_cGUIMgr.GetGUILoading().Show();
                m_cGUIMgr.GetGUIAbyssList().AddMapIndex();
                Singleton<SendAgent>.GetInstance().ReqAbyssMonsterSceneList();
                Hiden();
            }
            else
            {
                Singleton<GameManager>.GetInstance().GetSceneMgr().ReturnLastScene();
                m_cGUIMgr.GetGUIAbyssList().Hiden();
                m_cGUIMgr.GetGUIAbyssMap().Show();
            }
        }
        else
        {
            CreateGUI();
            SetLocalPos(0, 0);
            base.Show();
        }
    }

    public override void Hiden()
    {
        // Clearing both lists means the next Show takes the exit path unless new rewards are
        // assigned first.
        m_lstItemNum = null;
        m_lstItemIDs = null;
        // The panel is parked 100000 units off in every axis, which keeps it out of view before
        // the base hide runs.
        SetLocalPos(Vector3.one * 100000);
        base.Hiden();
    }

    public override void Destory()
    {
        base.Destory();
    }

    protected override void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            if (m_bIsBoos == true)
            {
                m_cGUIMgr.GetGUILoading().Show();
                m_cGUIMgr.GetGUIAbyssList().AddMapIndex();
                Singleton<SendAgent>.GetInstance().ReqAbyssMonsterSceneList();
                Hiden();
            }
            else
            {
                Singleton<GameManager>.GetInstance().GetSceneMgr().ReturnLastScene();
                m_cGUIMgr.GetGUIAbyssList().Hiden();
                m_cGUIMgr.GetGUIAbyssMap().Show();
            }

        }
    }
}
