/*
 * Holds a plain army record type and a battle screen for field monsters, built on the shared
 * battle base. The field monster result panel is the screen's result view. Quitting marks the
 * battle ended, then shows and refreshes that panel.
 */
using UnityEngine;

/// <summary>
/// A plain data record with public fields and no behaviour.
/// </summary>
public class DeployPlayerArmyInfo
{
	public long armyID;
	public int soldierType;
	public int soldierNum;
	public long heroID;
	public int armyState;
	public int cityID;
}

public class GUIFieldMonsterBattle : GUIBattleExBase
{
	const string GUI_SPRITE_BACKGROUND = "BackGround";

	/// <summary>
	/// The result panel comes from the manager and is passed to the base.
	/// </summary>
	public GUIFieldMonsterBattle(GUIManager guiMgr) : base(guiMgr, guiMgr.GetGUIFieldMonsterBattleResult())
    {
        m_eLayer = GUILAYER.GUI_PANEL1;
    }

    public override void Initialize()
    {

    }

    public override void Show()
    {
        if (CreateGUI())
        {
			UITexture component = m_cGUIObject.transform.Find(GUI_SPRITE_BACKGROUND).GetComponent<UITexture>();
			// This screen loads a background texture other than the one the city battle screen
			// uses.
			component.mainTexture = Resources.Load("GUIBattle/Battle/Back/OtherBattleBack", typeof(Texture)) as Texture;
			GUIComponentEvent action = m_cBtnQuit.AddComponent<GUIComponentEvent>();
            action.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(OnQuit));
        }

        base.Show();
    }

    void OnQuit(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType != GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            return;
        }

        m_bIsEnd = true;

		// Show runs first; it calls CreateGUI, so the panel is built before Refresh runs.
		m_cGUIMgr.GetGUIFieldMonsterBattleResult().Show();
		m_cGUIMgr.GetGUIFieldMonsterBattleResult().Refresh();
    }
}
