/*
 * Runs the abyss monster battle screen. When CreateGUI reports success, Show loads the abyss
 * background texture and wires the quit button before handing over to the base Show. A quit click
 * flags the battle as ended, then shows and refreshes the result panel, which the constructor also
 * passes to the base class.
 */
using UnityEngine;
using Game.Base;

public class GUIAbyssMonsterBattle : GUIBattleExBase
{
    const string GUI_SPRITE_BACKGROUND = "BackGround";

    public GUIAbyssMonsterBattle(GUIManager guiMgr)
        : base(guiMgr, guiMgr.GetGUIAbyssMonsterBattleResult())
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    public override void Show()
    {
        if (CreateGUI() == true)
        {
            UITexture textureBack = m_cGUIObject.transform.Find(GUI_SPRITE_BACKGROUND).GetComponent<UITexture>();
            textureBack.mainTexture = Resources.Load("GUIBattle/Battle/Back/AbyssBattleBack", typeof(Texture)) as Texture;

            GUIComponentEvent guiComEvent;
            guiComEvent = m_cBtnQuit.AddComponent<GUIComponentEvent>();
            guiComEvent.AddIntputDelegate(OnQuit);
        }
        base.Show();
    }

    void OnQuit(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_bIsEnd = true;
            m_cGUIMgr.GetGUIAbyssMonsterBattleResult().Show();
            m_cGUIMgr.GetGUIAbyssMonsterBattleResult().Refresh();
        }
    }
}
