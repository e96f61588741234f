/*
 * Lets the player choose a new soldier count for the current army with a slider, capped by the
 * hero's leadership and by the idle soldiers available. Callers must call Show (which builds the
 * prefab once), then SetSoldierNum, then Refresh. OnValueChange stops the selection from exceeding
 * the current plus idle soldiers. OK sends the chosen count through SendAgent and, like Close,
 * hides this window and reopens GUIArmyDetail, whose Show refreshes it.
 */
using UnityEngine;
using Game.Base;
using Game.Utili;

public class GUIArmyDetailChangeArmyNum : GUIBase
{
    //GUI路径定义
    private const string GUI_ANCHOR = "ROOT/Anchor_Center";
    private const string RES_MAIN= "GUIRoleArmys/GUIChangeArmyNum";
    private const string GUI_LABEL_SOLDIER_TYPE = "Dats/SoldierType";
    private const string GUI_LABEL_CUR_SOLDIER_NUM = "Dats/CurSoldierNum";
    private const string GUI_LABEL_LEFT_SOLDIER_NUM = "Dats/LeftSoldierNum";
    private const string GUI_SLIDER_SOLDIER_NUM = "Dats/SoldierNumSlider";
    private const string GUI_BTN_OK = "Buttons/Ok";
    private const string GUI_BTN_CLOSE = "Buttons/Close";
    
    //GUI组件
    private UILabel m_cLabelSoldierType;
    private UILabel m_cLabelCurSoldierNum;
    private UILabel m_cLabelLeftSoldierNum;
    private UISlider m_cSliderSoldierNum;
    
    //相关数据
    private int     m_iCurSelectSoldierNum; //当前选中士兵数
    /// <summary>
    /// Maximum count, used as the slider's full-scale value.
    /// </summary>
    private int m_iLeaderSoldierNum; //领导力带兵数
    private int m_iLeftSoldierNum; //剩余空闲士兵数
    private int     m_iSoldierType;         //相关兵种
    
	//构造
	public GUIArmyDetailChangeArmyNum(GUIManager guiMgr):base(guiMgr) 
    {
        m_eLayer = GUILAYER.GUI_PANEL;
   	}
    
    //初始化
    public override void Initialize ()
    {
    }
    
    public override void Show()
    {
        CreateGUI();
        SetLocalPos(0,0);
        base.Show();
    }
    
    public override void Hiden()
    {
        // Parks the window 10000 units away on every axis; Show moves it back to the origin.
        SetLocalPos(Vector3.one*10000);
        base.Hiden();
    }
    
    public override void Destory()
    {
        base.Destory();
    }
    
    private void CreateGUI()
    {
        if(m_cGUIObject!=null)
            return;
            
        GameObject anchor = GameObject.Find(GUI_ANCHOR);
        m_cGUIObject = (GameObject)GameObject.Instantiate(Resources.Load(RES_MAIN));
        SetParent(anchor.transform);
        
        m_cLabelSoldierType = m_cGUIObject.transform.Find(GUI_LABEL_SOLDIER_TYPE).GetComponent<UILabel>();
        m_cLabelCurSoldierNum = m_cGUIObject.transform.Find(GUI_LABEL_CUR_SOLDIER_NUM).GetComponent<UILabel>(); 
        m_cLabelLeftSoldierNum = m_cGUIObject.transform.Find(GUI_LABEL_LEFT_SOLDIER_NUM).GetComponent<UILabel>();
        m_cSliderSoldierNum = m_cGUIObject.transform.Find(GUI_SLIDER_SOLDIER_NUM).GetComponent<UISlider>();
        
        GameObject btnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        GameObject btnOk = m_cGUIObject.transform.Find(GUI_BTN_OK).gameObject;
        
        GUIComponentEvent comp = btnClose.AddComponent<GUIComponentEvent>();
        comp.AddIntputDelegate(OnClose);
        comp = btnOk.AddComponent<GUIComponentEvent>();
        comp.AddIntputDelegate(OnOk);
    }
    
    /// <summary>
    /// The slider starts at current/leader. For example, 40 of 100 gives 0.4, which maps back to 40
    /// soldiers, so the idle label shows idle + 40 - 40, unchanged. The change handler is
    /// reassigned on each refresh.
    /// </summary>
    public override void Refresh ()
    {
        m_cLabelSoldierType.text = SoldierTableManager.GetInstance().GetSoldier(m_iSoldierType).Name;

        int leaderNum = m_iLeaderSoldierNum;

        m_cSliderSoldierNum.sliderValue = m_iCurSelectSoldierNum / (float)leaderNum;

        m_cSliderSoldierNum.onValueChange = OnValueChange;
        
        int soldierNum = (int)Mathf.Lerp(0, leaderNum , m_cSliderSoldierNum.sliderValue); 
        
        m_cLabelCurSoldierNum.text = soldierNum+"/"+m_iLeaderSoldierNum;
        m_cLabelLeftSoldierNum.text = (m_iLeftSoldierNum+m_iCurSelectSoldierNum-soldierNum)+"";
        
        base.Refresh ();
    }
    
    //设置兵种和带兵数
    public void SetSoldierNum(int soldierType,int curSoldierNum,int leaderSoldier ,int leftSoldier,bool autoSupple)
    {
        // Stores the four values. With autoSupple, the selection is first filled toward the cap
        // from the idle pool.
        m_iSoldierType = soldierType;
        m_iCurSelectSoldierNum = curSoldierNum;
        m_iLeaderSoldierNum = leaderSoldier;
        m_iLeftSoldierNum = leftSoldier;

        //补兵
        if(autoSupple)
        {
            // Example: leader 60, current 10, idle 100 gives a selection of min(60, 110) = 60, and
            // since 100 >= 60 the idle count drops to 40.
            m_iCurSelectSoldierNum = m_iLeaderSoldierNum>m_iLeftSoldierNum+m_iCurSelectSoldierNum?
            m_iLeftSoldierNum+m_iCurSelectSoldierNum:m_iLeaderSoldierNum;
            if(m_iLeftSoldierNum>=m_iCurSelectSoldierNum&&m_iLeftSoldierNum>0)
            {
                m_iLeftSoldierNum-=m_iCurSelectSoldierNum;
            }
            else
            {
                m_iCurSelectSoldierNum = m_iLeftSoldierNum;
                m_iLeftSoldierNum = 0;
            }
        }
    }
    
    private void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if(info.m_eType==GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            m_cGUIMgr.GetGUIArmyDetail().Show();
        }
    }
    
    private void OnOk(GUI_INPUT_INFO info, object[] arg)
    {
        if(info.m_eType==GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int leaderNum = m_iLeaderSoldierNum;
            // Maps the slider with 1 as the lower bound, so at least one soldier is requested. For
            // example, leader 100 and slider 0.5 give 1 + 99*0.5 = 50.5, which truncates to 50.
            int soldierNum = (int)Mathf.Lerp(1, leaderNum , m_cSliderSoldierNum.sliderValue); 
            SendAgent.GetInstance().ReqPlayerArmyChange(GameGlobal.CurrentArmyID,m_iSoldierType,soldierNum);
            m_cGUIMgr.GetGUILoading().Show();
            Hiden();
            m_cGUIMgr.GetGUIArmyDetail().Show();
        }
    }
    
    private void OnValueChange(float val)
    {
        int leaderNum = m_iLeaderSoldierNum;
        // Uses the same mapping as OnOk. If the choice exceeds current plus idle, the slider is
        // pushed back to (idle+current)/leader, the largest affordable position, and the labels
        // are left as they were.
        int soldierNum = (int)Mathf.Lerp(1, leaderNum , val); 
        int leftSoldierNum = m_iLeftSoldierNum+m_iCurSelectSoldierNum-soldierNum;
        
        if(leftSoldierNum<0)
        {
            m_cSliderSoldierNum.sliderValue = (m_iLeftSoldierNum+m_iCurSelectSoldierNum)/(float)m_iLeaderSoldierNum;
        }
        else
        {
            m_cLabelCurSoldierNum.text = soldierNum+"/"+m_iLeaderSoldierNum;
            m_cLabelLeftSoldierNum.text = leftSoldierNum+"";
        }
    }
}
