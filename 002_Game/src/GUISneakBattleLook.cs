/*
 * Viewing screen for a sneak battle, on the background layer and paired with the look result panel
 * through the base constructor. When CreateGUI returns true, Show renames the root object, loads
 * the shared battle background and hooks the quit button. Quitting sets the end flag, then shows
 * and refreshes the look result panel. Update only forwards to the base.
 */
using Game.Base;
using UnityEngine;

public class GUISneakBattleLook : GUIBattleExBase
{
    private const string GUI_SPRITE_BACKGROUND = "BackGround";

    public GUISneakBattleLook(GUIManager guiMgr)
        : base(guiMgr, guiMgr.GetGUISneakBattleLookResult())
    {
        m_eLayer = GUILAYER.GUI_BACKGROUND;
    }

    public override void Show()
    {
        if (CreateGUI())
        {
            // The root object is renamed only on a successful build, before the background child
            // is looked up.
            m_cGUIObject.name = "GUISneakBattleLook";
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
            m_cGUIMgr.GetGUISneakBattleLookResult().Show();
            m_cGUIMgr.GetGUISneakBattleLookResult().Refresh();
        }
    }

    public override bool Update()
    {
        return base.Update();
    }
}
