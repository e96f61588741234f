/*
 * Lets the player pick a target star level for automatic item strengthening and passes it, with an
 * auto-buy flag, to GUIItemLevelUp. Levels 1 to 20 are drawn on ten star sprites, two levels per
 * star: an odd level shows its star half-filled, an even level shows it full, and higher stars are
 * empty. The caller sets m_iNowStarLevel before Show, and Show records the floor just below it.
 * The arrow buttons move the level between that floor and 20, repainting only the star that
 * changed, and OK hands the level on and hides the panel.
 */
using UnityEngine;

using Game.Base;
using Game.Utili;


public class GUIItemAutoLevelUp : GUIBase
{
    //  主界面
    private const string GUI_ANCHOR = "ROOT/Anchor_Center";
    private const string RES_MAIN = "GUIItemLevelUp/GUIAutoLevelUp";

    private const string CLOSE_BTN = "All_Button/Close";
    private const string OK_BTN = "All_Button/Yes";

    private const string LEFT_BTN = "Left_Button";
    private const string RIGHT_BTN = "Right_Button";
    private const string SELECT_BTN = "Dats/AutoBtn";
    private const string SELECT_TEXT = "Dats/Message";
    private const string SELECT_ICON = "Dats/AutoBool";

    private const string STAR_PATH = "Dats/Star/star";

    private GameObject m_cCloseBtn = null;
    private GameObject m_cOkBtn = null;

    private GameObject m_cLeftBtn = null;
    private GameObject m_cRightBtn = null;
    private GameObject m_cSelectBtn = null;
    private GameObject m_cMessage = null;
    private GameObject m_cSelectIcon = null;

    /// <summary>
    /// Ten star sprites, Dats/Star/star0 to star9; star k stands for levels 2k+1 (half) and 2k+2
    /// (full), so index is (level-1)/2.
    /// </summary>
    private UISprite[] m_vecStar = null;

    /// <summary>
    /// One below the level m_iNowStarLevel had when Show ran; the left button never takes the level
    /// down to it, and OK refuses a level at or below it.
    /// </summary>
    private int m_iStartStarLevel = 0;
    /// <summary>
    /// Selected target level, written by the caller before Show and then moved by the arrow
    /// buttons, capped at 20 by the right button and floored by the left one.
    /// </summary>
    public int m_iNowStarLevel = 0;

    /// <summary>
    /// Whether the level-up may buy missing items; cleared on every Show and flipped by
    /// OnSelectBtn.
    /// </summary>
    public bool m_bAutoBuyItem = false;
    
    public GUIItemAutoLevelUp( GUIManager guiManager )
    : base( guiManager )
    {
        m_eLayer = GUILAYER.GUI_PANEL1 ;
        m_vecStar = new UISprite[10];
    }

    public override void Initialize()
    {       
    }

    
    public override void Show()
    {
        if( m_cGUIObject == null )
        {
            // The panel is built only on the first Show and reused afterwards, so the event
            // components below are added just once.
            m_cGUIObject = GameObject.Instantiate( Resources.Load( RES_MAIN ) ) as GameObject;

            GameObject cGUIRoot = GameObject.Find( GUI_ANCHOR );
            m_cGUIObject.transform.parent = cGUIRoot.transform;
            m_cGUIObject.transform.localScale = Vector3.one;

            m_cCloseBtn = GUI_FINDATION.GET_GAME_OBJECT( m_cGUIObject , CLOSE_BTN );
            m_cOkBtn = GUI_FINDATION.GET_GAME_OBJECT( m_cGUIObject , OK_BTN );

            m_cLeftBtn = GUI_FINDATION.GET_GAME_OBJECT( m_cGUIObject , LEFT_BTN );
            m_cRightBtn = GUI_FINDATION.GET_GAME_OBJECT( m_cGUIObject, RIGHT_BTN );
            m_cSelectBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, SELECT_BTN);
            m_cSelectBtn.SetActiveRecursively( false );
            m_cMessage = GUI_FINDATION.GET_GAME_OBJECT( m_cGUIObject, SELECT_TEXT );
            m_cMessage.SetActiveRecursively( false );
            m_cSelectIcon = GUI_FINDATION.GET_GAME_OBJECT( m_cGUIObject, SELECT_ICON );

            for ( int i = 0; i < 10; i++ )
            {
                m_vecStar[i] = GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>( m_cGUIObject, STAR_PATH + i.ToString() );
            }


            GUIComponentEvent cGUIEvent = null ;

            cGUIEvent = m_cCloseBtn.AddComponent<GUIComponentEvent>();
            cGUIEvent.AddIntputDelegate( OnClose ) ;

            cGUIEvent = m_cOkBtn.AddComponent<GUIComponentEvent>();
            cGUIEvent.AddIntputDelegate( OnOk );

            cGUIEvent = m_cLeftBtn.AddComponent<GUIComponentEvent>();
            cGUIEvent.AddIntputDelegate( OnLeftBtn );

            cGUIEvent = m_cRightBtn.AddComponent<GUIComponentEvent>();
            cGUIEvent.AddIntputDelegate( OnRightBtn );

            cGUIEvent = m_cSelectBtn.AddComponent<GUIComponentEvent>();
            cGUIEvent.AddIntputDelegate( OnSelectBtn );

        }

        // The floor is fixed here from the incoming level, so later left clicks cannot go below
        // where the dialog started.
        m_iStartStarLevel = m_iNowStarLevel-1;

        // Walks 20 half-levels. While iCurStar is below the level, even steps paint star
        // iCurStar/2 half and odd steps paint it full; after that iCurStar is bumped once to an
        // even value and stays there, so every remaining step empties star iIndex/2. Level 3:
        // star0 half then full, star1 half, step 3 only bumps iCurStar, steps 4 to 19 empty stars
        // 2 to 9.
        int iIndex = 0;
        int iCurStar = 0;
        while ( iIndex < 20 )
        {
            if ( iCurStar < m_iNowStarLevel )
            {
                if ( iCurStar % 2 == 1 )
                {
                    m_vecStar[iCurStar / 2].spriteName = "Star";
                    
                }
                else
                {
                    m_vecStar[iCurStar / 2].spriteName = "Star2_hei";
                    
                }

                iCurStar++;
            }
            else
            {
                if ( iCurStar % 2 == 1 )
                {
                    
                    iCurStar++;
                    
                }
                else
                {
                    m_vecStar[iIndex / 2].spriteName = "Star_hei";
                    
                }
            }
            
            iIndex++;
        }

        // Auto-buy always starts unchecked when the dialog opens.
        m_cSelectIcon.active = false;
        m_bAutoBuyItem = false;

        // Brings the panel back from the far offset Hiden put it at.
        SetLocalPos( 0 , 0 );

        base.Show();
    }
    
    public override void Hiden()
    {
        // Hides by moving the panel far off-screen rather than destroying it, so the next Show
        // reuses the built object and its handlers.
        SetLocalPos( Vector3.one * 16777215 );
        base.Hiden();
    }

    public override bool Update()
    {

        return base.Update();
    }

    //  事件响应
    private void OnClose( GUI_INPUT_INFO info , object[] arg )
    {
        if ( info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
        {
            Hiden();
        }
    }

    private void OnOk( GUI_INPUT_INFO info , object[] arg )
    {
        if ( info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
        {

            // The target must be above one below the opening level; otherwise a message box is
            // shown and nothing is sent.
            if ( m_iStartStarLevel >= m_iNowStarLevel )
            {
                m_cGUIMgr.GetMessage().ShowMessageYes( "您无法强化到该等级" );
                return;
            }

            GUIItemLevelUp cGUIItemLevelUp = m_cGUIMgr.GetGUIItemLevelUp();

            // The dialog hides after handing over, so the level-up itself is driven by
            // GUIItemLevelUp.
            cGUIItemLevelUp.AutoLevelUpItem( m_iNowStarLevel, m_bAutoBuyItem );

            Hiden();
        }
    }

    private void OnLeftBtn( GUI_INPUT_INFO info , object[] arg )
    {
        if ( info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
        {
            // The level is clamped first to the opening level and then to 1. Going from 4 to 3
            // gives index 1, odd, so star1 turns half; from 3 to 2 gives index 0, even, so star0
            // turns full and star1 is emptied.
            m_iNowStarLevel--;
            if ( m_iNowStarLevel < m_iStartStarLevel+1 )
            {
                m_iNowStarLevel = m_iStartStarLevel+1;
            }

            if ( m_iNowStarLevel < 1 )
            {
                m_iNowStarLevel = 1;
            }
            

            int index = (m_iNowStarLevel - 1) / 2;

            if ( m_iNowStarLevel % 2 == 0 )
            {
                m_vecStar[index].spriteName = "Star";
                if ( index + 1 < 10 )
                {
                    m_vecStar[index + 1].spriteName = "Star_hei";
                }
                
            }
            else
            {
                m_vecStar[index].spriteName = "Star2_hei";
            }
            
        }
    }

    private void OnRightBtn( GUI_INPUT_INFO info , object[] arg )
    {
        if ( info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
        {
            // Capped at 20, the full state of star 9. Only the star holding the new level is
            // repainted, since lower stars are already full: 2 to 3 gives index 1, odd, so star1
            // turns half.
            m_iNowStarLevel++;
            if ( m_iNowStarLevel > 20 )
            {
                m_iNowStarLevel = 20;
            }

            int index = ( m_iNowStarLevel - 1 ) / 2;

            if ( m_iNowStarLevel % 2 == 0 )
            {
                m_vecStar[index].spriteName = "Star";
            }
            else
            {
                m_vecStar[index].spriteName = "Star2_hei";
            }
        }

        
    }

    private void OnSelectBtn( GUI_INPUT_INFO info, object[] arg )
    {
        if ( info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
        {
            // Each click flips the flag and the check icon together, keeping them in step.
            if ( m_bAutoBuyItem )
            {
                m_bAutoBuyItem = false;

                m_cSelectIcon.active = false;
            }
            else
            {
                m_cSelectIcon.active = true;
                m_bAutoBuyItem = true;
            }
        }
    }
    
}
