/*
 * Revenge battle screen, placed on the background layer rather than a panel layer and tied to its
 * result panel through the base constructor. When CreateGUI returns true, Show sets the shared
 * battle background and hooks the quit button. A quit click sets m_bIsEnd, then shows and
 * refreshes the revenge result panel.
 */
using System;
using Game.Base;
using UnityEngine;
using Object = UnityEngine.Object;

public class GUIRevengeBattle : GUIBattleExBase
{
    private const string GUI_SPRITE_BACKGROUND = "BackGround";

    public GUIRevengeBattle(GUIManager guiMgr)
        : base(guiMgr, guiMgr.GetGUIRevengeBattleResult())
    {
        m_eLayer = GUILAYER.GUI_BACKGROUND;
    }

    public override void Show()
    {
        if (CreateGUI())
        {
            UITexture cBackGround = m_cGUIObject.transform.Find(GUI_SPRITE_BACKGROUND).GetComponent<UITexture>();
            cBackGround.mainTexture =
				(Resources.Load("GUIBattle/Battle/Back/OtherBattleBack",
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
			m_cGUIMgr.GetGUIRevengeBattleResult().Show();
            m_cGUIMgr.GetGUIRevengeBattleResult().Refresh();
		}
	}
}
