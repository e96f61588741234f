/*
 * Runs a city battle screen on the shared battle base, paired with the manager's battle result
 * panel. On its first build it sets the city background texture and wires the quit button. The
 * attack and defence buttons open the army info panel with a title and request that army list for
 * the city, using type 1 for attack and 0 for defence. Quitting marks the battle ended and shows
 * the result panel.
 */
using UnityEngine;
using Game.Base;

public class GUICityBattle : GUIBattleExBase
{
    const string GUI_SPRITE_BACKGROUND = "BackGround";

	/// <summary>
	/// The manager's battle result panel is handed to the base as this screen's result view.
	/// </summary>
	public GUICityBattle(GUIManager guiMgr):base(guiMgr, guiMgr.GetBattleResult())
	{
        m_eLayer = GUILAYER.GUI_PANEL;
	}


    /// <summary>
    /// cityid
    /// </summary>
	private int m_iCityID;
	public int ICityID
	{
		get { return m_iCityID; }
		set { m_iCityID = value; }
	}
    
	/// <summary>
	/// Set by OnAttack to 1 and by OnDefance to 0 just before each army request.
	/// </summary>
	public int m_iCityTypes;
    public override void Show()
    {
        // Setup runs only when CreateGUI reports true, so the texture load and the quit listener
        // are not repeated on later Shows.
        if (CreateGUI())
        {
            UITexture component = m_cGUIObject.transform.Find(GUI_SPRITE_BACKGROUND).GetComponent<UITexture>();

            component.mainTexture = Resources.Load("GUIBattle/Battle/Back/CityBattleBack", typeof(Texture)) as Texture;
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

        // This sets the base class end flag before the result panel is shown.
        m_bIsEnd = true;
		m_cGUIMgr.GetBattleResult().Show();
    }


    protected override void OnAttack(GUI_INPUT_INFO info, object[] arg)
    {

        if (info.m_eType != GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            return;
        }

		GUICityBattleArmyInfo army = m_cGUIMgr.GetCityBattleArmyInfo();
		army.Show();
		army.SetTitle( "攻击部队" );

        m_iCityTypes = 1;
        // Sends ICityID, so the city must be set before either button is clicked.
        Singleton<SendAgent>.GetInstance().GetCityBattleArmy(m_iCityID, m_iCityTypes, 1);
    }

    /// <summary>
    /// Closes the army info panel if it is open, then runs the base end logic.
    /// </summary>
    protected override void OnEndBattle()
    {
	    GUICityBattleArmyInfo army = m_cGUIMgr.GetCityBattleArmyInfo();
	    if( army.IsShow() )
	    {
	        army.Hiden();
	    }
	    
        base.OnEndBattle();
    }

    protected override void OnDefance(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType != GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            return;
        }

		GUICityBattleArmyInfo army = m_cGUIMgr.GetCityBattleArmyInfo();
		army.Show();
		army.SetTitle( "防守部队" );

        m_iCityTypes = 0;
        Singleton<SendAgent>.GetInstance().GetCityBattleArmy(m_iCityID, m_iCityTypes, 1);
    }
    
	
}
