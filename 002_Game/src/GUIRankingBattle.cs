/*
 * Ranking battle screen on the main panel layer, paired with its result panel through the base
 * constructor. Show loads the shared battle background and hooks the quit button only when
 * CreateGUI returns true, and it calls base.Show either way. A quit click flags the battle as
 * ended, then opens and refreshes the result panel.
 */
using Game.Base;
using UnityEngine;

public class GUIRankingBattle : GUIBattleExBase
{
    private const string GUI_SPRITE_BACKGROUND = "BackGround";

    public GUIRankingBattle(GUIManager guiMgr)
        : base(guiMgr, guiMgr.GetGUIRankingBattleResult())
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    public override void Show()
    {
        if (CreateGUI())
        {
            UITexture cBackGround = m_cGUIObject.transform.Find(GUI_SPRITE_BACKGROUND).GetComponent<UITexture>();
            cBackGround.mainTexture =
                (UnityEngine.Resources.Load("GUIBattle/Battle/Back/OtherBattleBack",
                    typeof(Texture)) as Texture);
            
            GUIComponentEvent pTole = m_cBtnQuit.AddComponent<GUIComponentEvent>();
            pTole.AddIntputDelegate(OnQuit);
        
        }
        
        base.Show();
    }

    private void OnQuit(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)	// 点击进行应答
        {
            m_bIsEnd = true;
            m_cGUIMgr.GetGUIRankingBattleResult().Show();
            m_cGUIMgr.GetGUIRankingBattleResult().Refresh();
        }
    }
}
