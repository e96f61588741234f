/*
 * Battle screen on the first panel layer, linked to its result panel through the base constructor.
 * When CreateGUI returns true, Show loads the shared battle background and hooks the quit button.
 * Clicking quit marks the battle ended and opens the result panel. Show also runs the guide check,
 * which starts the guide when the guide table targets this screen's ID.
 */
using Game.Base;
using UnityEngine;

public class GUIMMTBattle : GUIBattleExBase
{
    private const string GUI_SPRITE_BACKGROUND = "BackGround";

    public GUIMMTBattle(GUIManager guiMgr)
        : base(guiMgr, guiMgr.GetGUIMMTBattleResult())
    {
        m_eLayer = GUILAYER.GUI_PANEL1;
        m_iID = GUI_DEFINE.GUI_MMT_BATTLE;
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

        // Runs before base.Show, so a matching guide starts while this screen is being opened.
        CheckGuide();

        base.Show();
    }

    private void OnQuit(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)	// 点击进行应答
        {
            m_bIsEnd = true;
            // The result panel's Show calls CreateGUI, so Refresh then works on a panel that has
            // been built.
            m_cGUIMgr.GetGUIMMTBattleResult().Show();
            m_cGUIMgr.GetGUIMMTBattleResult().Refresh();
        }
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
