/*
 * Sneak battle screen on the background layer, given its result panel through the base
 * constructor. When CreateGUI returns true, Show loads the shared battle background into the
 * BackGround texture and attaches the quit handler, and base.Show runs either way. A quit click
 * sets the end flag, then opens and refreshes the sneak battle result panel.
 */
using Game.Base;
using UnityEngine;

public class GUISneakBattle : GUIBattleExBase
    {
        private const string GUI_SPRITE_BACKGROUND = "BackGround";

        public GUISneakBattle(GUIManager guiMgr)
            : base(guiMgr, guiMgr.GetGUISneakBattleResult())
        {
            m_eLayer = GUILAYER.GUI_BACKGROUND;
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
                m_cGUIMgr.GetGUISneakBattleResult().Show();
                m_cGUIMgr.GetGUISneakBattleResult().Refresh();
            }
        }
    }
