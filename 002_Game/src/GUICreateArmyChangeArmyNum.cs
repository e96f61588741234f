/*
 * Dialog where the player picks how many soldiers of one type a hero's new army gets, using a
 * slider capped by the hero's leader value and by the available soldiers. The creating GUI must
 * call Show, then SetSoldierNum, then Refresh. OK sends SendAgent.CreateArmy with the chosen
 * count, and both buttons return to another GUI.
 */
using UnityEngine;

public class GUICreateArmyChangeArmyNum : GUIBase
{
	//武将创建时，改变士兵数量GUI

	private const string GUI_ANCHOR				 = "ROOT/Anchor_Center";
	private const string RES_MAIN 				 = "GUIRoleArmys/GUIChangeArmyNum";

	private const string GUI_LABEL_SOLDIER_TYPE				 = "Dats/SoldierType";
	private const string GUI_LABEL_CUR_SOLDIER_NUM		 	 = "Dats/CurSoldierNum";
	private const string GUI_LABEL_LEFT_SOLDIER_NUM		 	 = "Dats/LeftSoldierNum";
	private const string GUI_SLIDER_SOLDIER_NUM			 	 = "Dats/SoldierNumSlider";


	private const string GUI_BTN_OK						  = "Buttons/Ok";
	private const string GUI_BTN_CLOSE					  = "Buttons/Close";

	//士兵类型
	private UILabel m_cLabelSoldierType;
	//士兵数量标签
	private UILabel m_cLabelCurSoldierNum;
	
	//可以分配的士兵
	private UILabel m_cLabelLeftSoldierNum;
	//滚动条
	private UISlider m_cSliderSoldierNum;

	//当前武将ID
	private long m_lHeroID;

	//当前军队的ID
	private long m_lFieldID;

	//当前种类的当前选择数量
	private int m_iCurSelectSoldierNum;
	//总数量
	private int m_iLeaderSoldierNum;
	//剩余数量
	private int m_iLeftSoldierNum;

	//军种
	private int m_iSoldierType;


	public GUICreateArmyChangeArmyNum( GUIManager guiMgr ) : base( guiMgr )
	{
		m_iID = GUI_DEFINE.GUI_CHANGE_ARMYNUM;
		m_eLayer = GUILAYER.GUI_PANEL;

	}

	public override void Initialize()
	{
	}
	
	public override void Show ()
	{		
		CreateGUI();
		SetLocalPos (0, 0);
		base.Show ();
	}
	
	public override void Hiden ()
	{
		// Resets the counts and the slider, so the next SetSoldierNum starts from a selection of
		// 0.
		m_iLeftSoldierNum = 0;
		m_iLeaderSoldierNum = 0;

		m_cSliderSoldierNum.sliderValue = 0;
		m_iCurSelectSoldierNum = 0;

		SetLocalPos (Vector3.one * 10000);
		base.Hiden ();
	}
	
	public override void Destory()
	{
		base.Destory ();
	}
	
	
	private void CreateGUI(){
		
		if (m_cGUIObject != null)
		{	
			return;
		}
		
		//加载GUI
		GameObject tempObj = GameObject.Find (GUI_ANCHOR);
		m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
		SetParent (tempObj.transform); 
		
		
		//获得文本信息
		m_cLabelSoldierType = m_cGUIObject.transform.Find(GUI_LABEL_SOLDIER_TYPE).GetComponent<UILabel>();
		m_cLabelCurSoldierNum = m_cGUIObject.transform.Find(GUI_LABEL_CUR_SOLDIER_NUM).GetComponent<UILabel>();
		m_cLabelLeftSoldierNum = m_cGUIObject.transform.Find(GUI_LABEL_LEFT_SOLDIER_NUM).GetComponent<UILabel>();

		m_cSliderSoldierNum = m_cGUIObject.transform.Find(GUI_SLIDER_SOLDIER_NUM).GetComponent<UISlider>();

		//获得关闭按钮
		GameObject closeBtn = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
		//获得确定按钮
		GameObject okBtn = m_cGUIObject.transform.Find(GUI_BTN_OK).gameObject;
		
		GUIComponentEvent listenner = null;
		
		//添加按钮响应
		listenner = closeBtn.AddComponent<GUIComponentEvent>();
		listenner.AddIntputDelegate(OnClose);
		
		//添加按钮响应
		listenner = okBtn.AddComponent<GUIComponentEvent>();
		listenner.AddIntputDelegate(OnOk);
		
	}

	public override void Refresh ()
	{
		//士兵类型
		m_cLabelSoldierType.text = Game.Base.Singleton<SoldierTableManager>.GetInstance().GetSoldier(m_iSoldierType).Name;

		//当前的士兵数目
		int iLeaderNum = m_iLeaderSoldierNum;

		// The slider position is the selected count over the leader cap. For example, 60 of 100
		// gives 0.6.
		m_cSliderSoldierNum.sliderValue = ((float)m_iCurSelectSoldierNum)/((float)iLeaderNum);
		
		m_cSliderSoldierNum.onValueChange = OnValueChange;


		// Lerp maps slider 0 to 1 and slider 1 to the cap, then truncates. For example, with cap
		// 100 and slider 0.6, 1 + 99 × 0.6 = 60.4, which shows as "60/100".
		int changeNum = (int)Mathf.Lerp(1,iLeaderNum,m_cSliderSoldierNum.sliderValue);

		m_cLabelCurSoldierNum.text = changeNum+"/"+m_iLeaderSoldierNum;

		//剩余的士兵数目
		m_cLabelLeftSoldierNum.text = m_iLeftSoldierNum.ToString();


		CheckGuide();

		base.Refresh ();
	}

	public override bool CheckGuide ()
	{
		bool isTalking = base.CheckGuide();
		if(isTalking)
		{
			Game.Base.Singleton<GUIGuideManager>.GetInstance().StartGuide();
		}

		return isTalking;
	}

	//设置数量
	public void SetSoldierNum(long heroID,long fieldID,int soldierType,int leaderSoldier,int leftSoldier)
	{
		// Stores the request and starts the selection at the smaller of the cap and the pool
		// (available plus already selected). The pool left after that is stored as left. For
		// example, cap 100 with 60 available gives 60 selected and 0 left; cap 50 with 80
		// available gives 50 selected and 30 left.
		m_lHeroID = heroID;

		m_lFieldID = fieldID;


		m_iSoldierType = soldierType;

		m_iLeaderSoldierNum = leaderSoldier;
		m_iLeftSoldierNum = leftSoldier;
		int levaerIntSoldierNum = m_iLeaderSoldierNum;

		//第一次显示

		if(m_iLeaderSoldierNum > m_iLeftSoldierNum + m_iCurSelectSoldierNum)
		{
			m_iCurSelectSoldierNum = m_iLeftSoldierNum + m_iCurSelectSoldierNum;
		}
		else
		{
			m_iCurSelectSoldierNum = m_iLeaderSoldierNum;
		}

		m_iLeftSoldierNum -= m_iCurSelectSoldierNum;
	}

	//关闭
	private void OnClose(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			Hiden();
			m_cGUIMgr.GetGUIRoleArmysInfo().m_cGUICreateArmy.Show();
		}
	}

	//提交
	private void OnOk(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			int levaerIntSoldierNum = m_iLeaderSoldierNum;
			// The count is read from the slider the same way Refresh and OnValueChange read it.
			int changeNum = (int)Mathf.Lerp(1,levaerIntSoldierNum,m_cSliderSoldierNum.sliderValue);


			Game.Base.Singleton<SendAgent>.GetInstance().CreateArmy(m_lHeroID,m_lFieldID,m_iSoldierType,changeNum);

			// Hiden clears the counts after the request is sent.
			Hiden();
			m_cGUIMgr.GetGUIRoleArmysInfo().Show();
		}
	}

	private void OnValueChange(float val)
	{
		int levaerIntSoldierNum = m_iLeaderSoldierNum;
		float tempCurChangeVal = ((float)(m_iCurSelectSoldierNum-1))/((float)levaerIntSoldierNum);
		float deltaVal = val - tempCurChangeVal;
		// The pool is left plus the selected count, and m_iCurSelectSoldierNum is not changed
		// while dragging, so the pool stays fixed.
		int changeSoldierNum = (int)Mathf.Lerp(1,levaerIntSoldierNum,val);
		int soldierNumber = m_iLeftSoldierNum + m_iCurSelectSoldierNum - changeSoldierNum;



		// A count above the pool snaps the slider back. For example, with cap 100, 60 selected and
		// 0 left, dragging to 0.8 asks for 80, gives -20 and returns the slider to 0.6.
		if(soldierNumber<0)
		{
			m_cSliderSoldierNum.sliderValue = ((float)m_iCurSelectSoldierNum)/((float)m_iLeaderSoldierNum);
			return;
		}


		m_cLabelCurSoldierNum.text = changeSoldierNum+"/"+m_iLeaderSoldierNum;
		m_cLabelLeftSoldierNum.text = soldierNumber.ToString();
	}
}
