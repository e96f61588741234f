/*
 * Lists the monster map types as a two-column grid of buttons, marks the ones the role's level has
 * not reached, and shows a trial point count that grows with time up to a cap. Show creates the
 * panel, the help icon effect and one button per map type only on its first call. Later calls just
 * relabel the existing buttons by level. Clicking an unlocked map stores its type ID on the
 * monster army list screen, shows the loading screen and sends a monster army request. Update
 * keeps the help effect animating and recomputes the point label each frame from m_iLeftPoint and
 * m_nStartTime.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Base;
using Game.Utili;
using static Role;

public class GUIMonsterList : GUIBase
{
    private const string RES_MAIN = "GUIMonster/GUIMonsterList";

    private const string RES_MONSTER_PART = "GUIMonster/GUIMonsterPart";

    private const string GUI_ANCHOR = "ROOT/Anchor_Center";

    private const string GUI_MONSTER_PART_PARENT = "MonsterParent";

    private const string GUI_MONSTER_PART_BTN = "ImgBtn";

    private const string GUI_MONSTER_PART_EXIT_BTN = "ExitBtn";

    private const string GUI_MONSTER_HELP_BTN = "Help";
    
    private const string GUI_MONSTER_PART_DES = "Des";

    private const string GUI_MONSTER_PART_LIMIT = "Limit";

    private const string GUI_MONSTER_LEFTTIME = "LeftTime";
    
    private const string GUI_HELP_EFFECT = "GUIHelp/wenhao";
    
    private GameObject m_cResHelp = null;
	private TDEffect m_cHelpEffect = null;
    private GameObject m_cResMonsterPart = null;

    private GameObject m_cAnchor = null;
    
    private GameObject m_cExitBtn = null;
    
    private GameObject m_cMonsterParent = null;
    
    /// <summary>
    /// Column and row spacing, in local units, between map buttons in the grid.
    /// </summary>
    private const int PART_WIDE = 290;
    
    private const int PART_HIGHT = 90;
    
    /// <summary>
    /// Holds the map buttons in type order, and Show reaches each one by the same position as in
    /// the type list.
    /// </summary>
    public List<GameObject> m_lstMonsterPart = new List<GameObject>();

    /// <summary>
    /// Game run time, in seconds, at which m_iLeftPoint was counted. Update measures recovery from
    /// this time.
    /// </summary>
    public float m_nStartTime = 0;

    private UILabel m_lableLeftTime = null;

    private int m_iLeftPoint;
    public int ILeftPoint 
    {
        get { return m_iLeftPoint; }
        set { m_iLeftPoint = value; }
    }

    public GUIMonsterList(GUIManager guiManager)
        : base(guiManager)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    public override void Initialize()
    {

    }

    public override void Show()
    {
		
		if (m_cGUIObject == null)
		{
			m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
	        m_cResMonsterPart = Resources.Load(RES_MONSTER_PART) as GameObject;
	        m_cAnchor = GameObject.Find(GUI_ANCHOR);
	        m_cGUIObject.transform.parent = m_cAnchor.transform;
	        m_cGUIObject.transform.localScale = Vector3.one;
			
			GameObject cHelpBtn = m_cGUIObject.transform.Find(GUI_MONSTER_HELP_BTN).gameObject;
			
			m_cResHelp = Resources.Load(GUI_HELP_EFFECT) as GameObject;
            m_cHelpEffect = new TDEffect(cHelpBtn.transform,m_cResHelp.GetComponent<UIAtlas>());
            m_cHelpEffect.SetLocalPos(new Vector3(0,20,-20));
			m_cHelpEffect.PlayAnimation("idle",TDAnimationMode.Loop,0.5f);
			
	        m_cExitBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_MONSTER_PART_EXIT_BTN);
	        m_cMonsterParent = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_MONSTER_PART_PARENT);
	        List<MonsterMapTypeTable> vec = MonsterTableManager.GetInstance().GetAllMonsterMapType();
	        int wide = 0;
	        int hight = 0;
	        m_lstMonsterPart.Clear();
	        for (int i = 0; i < vec.Count; ++i)
	        {
	            MonsterMapTypeTable type = vec[i];
	            GameObject part = GameObject.Instantiate(m_cResMonsterPart) as GameObject;
	            GameObject partBtn = GUI_FINDATION.GET_GAME_OBJECT(part, GUI_MONSTER_PART_BTN);
	            m_lstMonsterPart.Add(part);
	            part.transform.parent = m_cMonsterParent.transform;
	            part.transform.localScale = Vector3.one;
	            // The grid fills two columns left to right, then steps down a row, so entries 0 to
	            // 3 land at (0,0), (290,0), (0,-90) and (290,-90).
	            part.transform.localPosition = new Vector3(wide * PART_WIDE, hight * PART_HIGHT * -1);
	            // The row advances only after the right column is placed, while wide is still 1.
	            if (wide + 1 >= 2)
	            {
	                hight++;
	            }
	
	            wide = (wide + 1) % 2;
	            GUIComponentEvent evt = partBtn.AddComponent<GUIComponentEvent>();
	            // The type ID is passed as the handler argument, so one handler serves every map
	            // button.
	            evt.AddIntputDelegate(this.OnMonsterMapBtn, new object[] { type.ID });
	        }
	
	        GUIComponentEvent exitEvt = m_cExitBtn.AddComponent<GUIComponentEvent>();
	        exitEvt.AddIntputDelegate(this.OnExitBtn, new object[0]);

	        exitEvt = cHelpBtn.AddComponent<GUIComponentEvent>();
	        exitEvt.AddIntputDelegate( this.OnHelpButton, new object[0] );
		}
		
        List<MonsterMapTypeTable> vecType = MonsterTableManager.GetInstance().GetAllMonsterMapType();
        // Parts are matched to types by index i, so the table must return the same types in the
        // same order as when the buttons were built.
        for (int i = 0; i < vecType.Count; ++i)
        {
            GameObject part = m_lstMonsterPart[i];
            MonsterMapTypeTable type = vecType[i];
            // A map is locked while the role level is below the type's Value. Locked entries show
            // only the limit text, with Value filled in, and unlocked entries show only the title.
            if (ROLE.GetBaseProperty().Level < type.Value)
            {
                GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(part, GUI_MONSTER_PART_DES).text = string.Empty;
                GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(part, GUI_MONSTER_PART_LIMIT).text = GAMESTRING.STRING(2500,type.Value);
            }
            else
            {
                GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(part, GUI_MONSTER_PART_DES).text = type.Tittle;
                GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(part, GUI_MONSTER_PART_LIMIT).text = string.Empty;
            }
        }

        SetLocalPos(0, 0);
        
        base.Show();
    }

    private void OnMonsterMapBtn(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int mapTypeID = (int)arg[0];
            MonsterMapTypeTable type = MonsterTableManager.GetInstance().GetMonsterType(mapTypeID);
            // The level is checked again on click, because the labels refresh only when Show runs.
            if (ROLE.GetBaseProperty().Level < type.Value)
            {
                m_cGUIMgr.GetMessage().ShowMessageYes(GAMESTRING.STRING(3005));
                return;
            }
            // The chosen type is stored on the army list screen before the request is sent.
            GameManager.GetInstance().GetGUIMgr().GetGUIMonsterArmyList().m_iMapTypeID = mapTypeID;
            m_cGUIMgr.GetGUILoading().Show();
            SendAgent.GetInstance().ReqMonsterArmy();
        }
    }

    private void OnExitBtn(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }

    private void OnHelpButton(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            GUIHelp help = GameManager.GetInstance().GetGUIMgr().GetGUIHelp();
            help.StrResPath = "GUIHelp/Help_Daguai";
            help.Show();
        }
    }

    public override void Hiden()
    {
        // Hiding moves the panel far off screen on every axis, and Show brings it back to the
        // origin.
        SetLocalPos(Vector3.one * 16777215f);
        base.Hiden();
    }

    public override bool Update()
    {
        // Returns false until Show has built the panel.
        if (m_cGUIObject == null)
        {
            return false;
        }
		
		if (m_cHelpEffect != null && m_cHelpEffect.IsPlay())
        {
            m_cHelpEffect.Update();
        }

        long point = m_iLeftPoint;
        // Recovery is added only while the stored count is under the max, and the sum is capped
        // at the max. For example, with 2 left, a rate of 1.5 and 4 minutes elapsed, it shows
        // 2 + 6 = 8.
        if (point < ConfigTableManager.GetInstance().IMonsterMaxPointNum)
        {
            // Elapsed seconds are turned into minutes, and the cast to long drops partial points.
            // For example, a rate of 1.5 over 3.5 minutes adds 5.25, which is shown as 5.
            float minutes = (GameGUIUtility.GameRunTime() - m_nStartTime) / 60;
            point = System.Math.Min(point + (long)(ConfigTableManager.GetInstance().FMonsterRecoverNum * minutes),
                ConfigTableManager.GetInstance().IMonsterMaxPointNum);
        }
        GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, GUI_MONSTER_LEFTTIME).text =
            " 试炼点：" + point + "/" + ConfigTableManager.GetInstance().IMonsterMaxPointNum;
        return true;
    }
	
	public override void Destory()
    {
		if (m_cHelpEffect != null)
		{
			m_cHelpEffect.Destory();
			// Set to null so Update skips the destroyed effect.
			m_cHelpEffect = null;
		}
		
		
		base.Destory();
	}
}
