/*
 * Peak battle screen on the main panel layer, linked to its result panel through the base
 * constructor. When CreateGUI returns true, Show loads the shared battle background and hooks the
 * quit button. Clicking quit marks the battle ended, then shows and refreshes the result panel.
 */
using Game.Base;
using UnityEngine;

public class GUIPeakBattle : GUIBattleExBase
{
    private const string GUI_SPRITE_BACKGROUND = "BackGround";

    public GUIPeakBattle(GUIManager guiMgr)
        : base(guiMgr, guiMgr.GetGUIPeakBattleResult())
    {
        m_eLayer = GUILAYER.GUI_PANEL;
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
			m_cGUIMgr.GetGUIPeakBattleResult().Show();
            m_cGUIMgr.GetGUIPeakBattleResult().Refresh();
		}
	}
}
