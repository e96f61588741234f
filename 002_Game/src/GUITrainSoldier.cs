/*
 * Drives the panel for training soldiers of one type in one field. Show builds the UI once from a
 * resource prefab and brings it back on screen. SetSoldierType must run after Show, because it
 * writes to labels that only exist once CreateGUI has run; it loads the soldier's stats and
 * per-unit costs and computes the largest affordable count. Moving the slider scales that maximum
 * into the chosen count and recomputes the four costs. OK sends the field, count and type as a
 * train request and hides the panel, while Destory releases the built object.
 */
using System;
using System.Linq;
using static Role;
using Game.Base;
using UnityEngine;
using Game.Utili;

public class GUITrainSoldier : GUIBase
{
    private const string GUI_ANCHOR = "ROOT/Anchor_Center";
    private const string RES_MAIN       = "GUIBuild/TrainSoldier";
    private const string GUI_SOLDIER_TYPE = "Dats/SoldierType";
    private const string GUI_SOLDIER_INFO = "Dats/Soldier_Info";
    private const string GUI_SOLDIER_NUM_LABEL          = "Dats/SoldierNumLabel";
    private const string GUI_SOLDIER_NUM_SLIDER         = "Dats/SoldierNumSlider";
    private const string GUI_CONSUM_FOOD   = "Dats/ConsumFood";
    private const string GUI_CONSUM_WOOD    = "Dats/ConsumWood";
    private const string GUI_CONSUM_IRON   = "Dats/ConsumIron";
    private const string GUI_CONSUM_MONEY   = "Dats/ConsumMoney";


    private const string GUI_LABEL_ATTACK = "Dats/Attack";
    private const string GUI_LABEL_DEFINE = "Dats/Define";
    private const string GUI_LABEL_SPEED = "Dats/Speed";
    private const string GUI_LABEL_RANGE = "Dats/Range";
    private const string GUI_LABEL_HP = "Dats/HP";

    private const string GUI_BTN_OK = "Yes_Button";
    private const string GUI_BTN_CANCEL = "Cancel_Button";

    private GameObject m_cAnchor;

    private UILabel m_cLabelAttack;
    private UILabel m_cLabelDefine;
    private UILabel m_cLabelSpeed;
    private UILabel m_cLabelHp;
    private UILabel m_cLabelRange;
    private UILabel m_cLabelSoldierType;
    private UILabel m_cLabelSoldierInfo;
    private UILabel m_cLabelSoldierNum;
    private UISlider m_cSliderSoldierNum;
    private UILabel m_cConsumFood;
    private UILabel m_cConsumWood;
    private UILabel m_cConsumIron;
    private UILabel m_cConsumMoney;


    private GameObject m_cBtnOK;
    private GameObject m_cBtnCancel;
    /// <summary>
    /// Field and soldier type given to SetSoldierType and sent unchanged by OnOK; the train count
    /// is the slider-chosen amount that OnOK submits.
    /// </summary>
    private long m_iFieldID = 0;
    private int m_iSoldierTypeID = 0;
    private int m_iTrainSoldierNum = 0;
    /// <summary>
    /// Upper bound from GetMaxTrainSoldierNum; SetSoldierType lowers a negative result to 0, and
    /// the slider callback and button state rely on that 0.
    /// </summary>
    private int m_iMaxTrainSoldierNum = 0;

    //消费多少
    long m_lConsumWood;
    long m_lConsumIron;
    long m_lConsumFood;
    long m_lConsumMoney;

    //单位消耗倍率
    int m_iConsumWoodBase;
    int m_iConsumFoodBase;
    int m_iConsumIronBase;
    int m_iConsumMoneyBase;


    /// <summary>
    /// Layer and ID are set here; m_iID is also matched against the active guide in CheckGuide.
    /// </summary>
    public GUITrainSoldier(GUIManager guiMgr) : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL1;
        m_iID = GUI_DEFINE.GUI_TRAIN_SOLDIER;
    }

    public override void Initialize()
    {
        
    }

    /// <summary>
    /// Show calls this on every call, so the early return keeps the prefab from being instantiated
    /// twice and the click components from being added twice; after Destory clears m_cGUIObject, it
    /// rebuilds everything.
    /// </summary>
    private void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }

        m_cAnchor = GameObject.Find(GUI_ANCHOR);
        // 创建一个GameObject
        GameObject resObject = Resources.Load(RES_MAIN) as GameObject;
        m_cGUIObject = GameObject.Instantiate(resObject) as GameObject;
        SetParent(m_cAnchor.transform);
        SetLocalPos(0, 0);
        SetLocalPos(-50);


        m_cLabelSoldierType = m_cGUIObject.transform.Find(GUI_SOLDIER_TYPE).GetComponent<UILabel>();
        m_cLabelSoldierInfo = m_cGUIObject.transform.Find(GUI_SOLDIER_INFO).GetComponent<UILabel>();
        m_cLabelSoldierNum = m_cGUIObject.transform.Find(GUI_SOLDIER_NUM_LABEL).GetComponent<UILabel>();
        m_cSliderSoldierNum = m_cGUIObject.transform.Find(GUI_SOLDIER_NUM_SLIDER).GetComponent<UISlider>();
        m_cConsumFood = m_cGUIObject.transform.Find(GUI_CONSUM_FOOD).GetComponent<UILabel>();
        m_cConsumIron  = m_cGUIObject.transform.Find(GUI_CONSUM_IRON).GetComponent<UILabel>();
        m_cConsumWood  = m_cGUIObject.transform.Find(GUI_CONSUM_WOOD).GetComponent<UILabel>();
        m_cConsumMoney = m_cGUIObject.transform.Find(GUI_CONSUM_MONEY).GetComponent<UILabel>();

        m_cBtnOK        = m_cGUIObject.transform.Find(GUI_BTN_OK).gameObject;
        m_cBtnCancel    = m_cGUIObject.transform.Find(GUI_BTN_CANCEL).gameObject;
        m_cLabelAttack  = m_cGUIObject.transform.Find(GUI_LABEL_ATTACK).GetComponent<UILabel>();
        m_cLabelDefine  = m_cGUIObject.transform.Find(GUI_LABEL_DEFINE).GetComponent<UILabel>();
        m_cLabelSpeed   = m_cGUIObject.transform.Find(GUI_LABEL_SPEED).GetComponent<UILabel>();
        m_cLabelRange   = m_cGUIObject.transform.Find(GUI_LABEL_RANGE).GetComponent<UILabel>();
        m_cLabelHp      = m_cGUIObject.transform.Find(GUI_LABEL_HP).GetComponent<UILabel>();
        // The event components are attached only on first build, so each button gets exactly one
        // click handler per instance.
        GUIComponentEvent onOK = m_cBtnOK.AddComponent<GUIComponentEvent>();
        onOK.AddIntputDelegate(OnOK, new object[0]);
        GUIComponentEvent onCancel = m_cBtnCancel.AddComponent<GUIComponentEvent>();
        onCancel.AddIntputDelegate(OnCancel, new object[0]);
        m_cSliderSoldierNum.onValueChange =  OnSliderSoldierNum;
    }

    /// <summary>
    /// The count is the maximum times the slider fraction, truncated: with a maximum of 37 and the
    /// slider at 0.5, 18.5 becomes 18. The count never drops below 1, even when the maximum is 0,
    /// so the label can read "1/0"; OK is disabled in that case.
    /// </summary>
    private void OnSliderSoldierNum(float num)
    { 
         m_iTrainSoldierNum = (int)(m_iMaxTrainSoldierNum * num);
         if (m_iMaxTrainSoldierNum < 0)
         {
             m_iMaxTrainSoldierNum = 0;
             m_iTrainSoldierNum = 1;
         }
         if (m_iTrainSoldierNum < 1)
         {
             m_iTrainSoldierNum = 1;
         }
        if (m_iMaxTrainSoldierNum > 0)
        {
            m_cLabelSoldierNum.text = m_iTrainSoldierNum + "/" + m_iMaxTrainSoldierNum;
        }
        else
        {
            m_cLabelSoldierNum.text = m_iTrainSoldierNum + "/" + 0;
        }
        // Costs are recomputed from the per-unit bases stored by SetSoldierType, so that method
        // must run before the slider is moved.
        m_lConsumFood = m_iConsumFoodBase * m_iTrainSoldierNum;
        m_lConsumIron = m_iConsumIronBase * m_iTrainSoldierNum;
        m_lConsumWood = m_iConsumWoodBase * m_iTrainSoldierNum;
        m_lConsumMoney = m_iConsumMoneyBase * m_iTrainSoldierNum;

        m_cConsumFood.text = m_lConsumFood.ToString();
        m_cConsumIron.text = m_lConsumIron.ToString();
        m_cConsumWood.text = m_lConsumWood.ToString();
        m_cConsumMoney.text = m_lConsumMoney.ToString();
        // Only a maximum of exactly 0 disables OK; SetSoldierType has already turned negative
        // maxima into 0.
        if (m_iMaxTrainSoldierNum == 0)
        {
            GameGUIUtility.SetGreenImageButtonEnable(m_cBtnOK, false);
        }
        else
        {
            GameGUIUtility.SetGreenImageButtonEnable(m_cBtnOK, true);
        }
    
    }

    /// <summary>
    /// Only clicks act. The loading indicator appears before the request is sent, and the panel
    /// hides at once without waiting for a reply.
    /// </summary>
    private void OnOK(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.GetGUILoading().Show();
            SendAgent.GetInstance().ReqTrainSoldier(m_iFieldID, m_iTrainSoldierNum,m_iSoldierTypeID);
            Hiden();
        }
    }

    /// <summary>
    /// Cancel just hides the panel; the chosen values stay in the fields until the next
    /// SetSoldierType.
    /// </summary>
    private void OnCancel(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }

    /// <summary>
    /// The selection defaults to the full maximum, so when anything can be trained the slider
    /// starts at 1.0 and the costs shown are for the largest affordable batch.
    /// </summary>
    public void SetSoldierType(long fieldID, int type)
    {
        m_iSoldierTypeID = type;
        m_iFieldID = fieldID;
        SoldierTable tbl = SoldierTableManager.GetInstance().GetSoldier(m_iSoldierTypeID);
        m_iMaxTrainSoldierNum = GetMaxTrainSoldierNum(fieldID, type);
        string name = tbl.Name;
        string info = tbl.Info;
        m_iTrainSoldierNum = m_iMaxTrainSoldierNum;
        m_cLabelSoldierType.text = name;
        m_cLabelSoldierInfo.text = info;
        m_cLabelAttack.text = tbl.Attack.ToString();
        m_cLabelDefine.text = tbl.Defence.ToString();
        m_cLabelSpeed.text = tbl.Speed.ToString();
        m_cLabelRange.text = tbl.AttackRange.ToString();
        m_cLabelHp.text = tbl.Hp.ToString();
        if (m_iMaxTrainSoldierNum > 0)
        {
            m_cLabelSoldierNum.text = m_iTrainSoldierNum + "/" + m_iMaxTrainSoldierNum;
        }
        else
        {
            m_cLabelSoldierNum.text = m_iTrainSoldierNum + "/" + 0;
        }
        // Moving sliderValue may invoke OnSliderSoldierNum, which reads the per-unit costs before
        // they are refreshed below.
        if (m_iMaxTrainSoldierNum <= 0)
        {
            m_cSliderSoldierNum.sliderValue = 0;
            m_iMaxTrainSoldierNum = 0;
        }
        else
        {
            m_cSliderSoldierNum.sliderValue = (float)m_iTrainSoldierNum / m_iMaxTrainSoldierNum;
        }
    


        // The per-unit costs are kept so the slider callback can rescale them without reading the
        // table again.
        m_iConsumFoodBase = tbl.DecFood;
        m_iConsumIronBase = tbl.DecIron;
        m_iConsumMoneyBase = tbl.DecMoney;
        m_iConsumWoodBase = tbl.DecWood;
        m_lConsumFood = m_iConsumFoodBase * m_iTrainSoldierNum;
        m_lConsumIron = m_iConsumIronBase * m_iTrainSoldierNum;
        m_lConsumWood = m_iConsumWoodBase * m_iTrainSoldierNum;
        m_lConsumMoney = m_iConsumMoneyBase * m_iTrainSoldierNum;


        m_cConsumFood.text = m_lConsumFood.ToString();
        m_cConsumIron.text = m_lConsumIron.ToString();
        m_cConsumWood.text = m_lConsumWood.ToString();
        m_cConsumMoney.text = m_lConsumMoney.ToString();


        // Each label is coloured from the per-unit cost and the role's current stock of that
        // resource. This happens only here, so the colours do not change when the slider moves.
        GameGUIUtility.SetLabelColor(m_cConsumFood, m_iConsumFoodBase, ROLE.GetBaseProperty().FoodNum);
        GameGUIUtility.SetLabelColor(m_cConsumIron, m_iConsumIronBase, ROLE.GetBaseProperty().IronNum);
        GameGUIUtility.SetLabelColor(m_cConsumMoney, m_iConsumMoneyBase, ROLE.GetBaseProperty().MoneyNum);
        GameGUIUtility.SetLabelColor(m_cConsumWood, m_iConsumWoodBase, ROLE.GetBaseProperty().WoodNum);

        // With nothing affordable, the slider is frozen as well as the OK button.
        if (m_iMaxTrainSoldierNum == 0)
        {
            m_cSliderSoldierNum.enabled = false;
        }
        else
        {
            m_cSliderSoldierNum.enabled = true;
        }


        if (m_iMaxTrainSoldierNum == 0)
        {
            GameGUIUtility.SetGreenImageButtonEnable(m_cBtnOK, false);
        }
        else
        {
            GameGUIUtility.SetGreenImageButtonEnable(m_cBtnOK, true);
        }
    
    }

    /// <summary>
    /// The result is the smallest of stock divided by unit cost over every resource whose cost is
    /// non-zero, and of the free soldier capacity. Example: wood 500 at cost 20 gives 25, iron 90
    /// at cost 10 gives 9, free food is skipped, and capacity 100 minus 95 gives 5, so the result
    /// is 5.
    /// </summary>
    private int GetMaxTrainSoldierNum(long filedID, int soldierType)
    {

        SoldierTable tbl = SoldierTableManager.GetInstance().GetSoldier(soldierType);
        Field field = ROLE.GetFieldProperty().GetField(filedID);

            BaseProperty bp = ROLE.GetBaseProperty();
        // Free capacity can be negative when the current soldier count exceeds capacity, which
        // makes the whole result negative.
        int soldierCanNum =ROLE.GetBaseProperty().ISoldierCapacity - ROLE.GetBaseProperty().ISoldierNum;
        int woodconsum = tbl.DecWood;
        int ironconsum = tbl.DecIron;
        int foodconsum = tbl.DecFood;
        int mnoeyconsum = tbl.DecMoney;
        // The search starts from int.MaxValue so a free resource never limits the count; if every
        // cost is zero, capacity alone decides.
        int canNum = int.MaxValue;
            if( woodconsum!=0)
            {
                // Wood is the first resource checked, so it may assign directly instead of taking
                // a minimum.
                int woodCanNum = (int)(bp.WoodNum / woodconsum);
                canNum = woodCanNum;
            }
         if( ironconsum!=0)
            {
                int ironCanNum = (int)(bp.IronNum / ironconsum);
                canNum = Mathf.Min(canNum, ironCanNum);
            }
            if (foodconsum != 0)
            {
                int foodCanNum = (int)(bp.FoodNum / foodconsum);
                canNum = Mathf.Min(canNum, foodCanNum);
            }
            if (mnoeyconsum != 0)
            {
                int moneyCanNum = (int)(bp.MoneyNum / mnoeyconsum);
                canNum = Mathf.Min(canNum, moneyCanNum);
            }
            canNum = Mathf.Min(canNum, soldierCanNum);
        
            return canNum;
    }

    /// <summary>
    /// Clearing the reference lets the next Show rebuild through CreateGUI instead of using a
    /// destroyed object.
    /// </summary>
    public override void Destory()
    {
        if (m_cGUIObject != null)
        {
            GameObject.Destroy(m_cGUIObject);
        }
        m_cGUIObject = null;
    }

    /// <summary>
    /// Hiden moves the panel far away, so Show resets its position after the possible first build
    /// and before the base show.
    /// </summary>
    public override void Show()
    {
        CreateGUI();
        SetLocalPos(0, 0);
        base.Show();
        this.CheckGuide();
    }

    /// <summary>
    /// The object stays alive far from the anchor rather than being destroyed, so state and
    /// bindings survive until the next Show.
    /// </summary>
    public override void Hiden()
    {
        SetLocalPos(new Vector3(65535, 65535, 65535));
        base.Hiden();
    }

    /// <summary>
    /// The guide starts only when the base check passes and the current guide entry targets this
    /// panel's ID.
    /// </summary>
    public override bool CheckGuide()
    {
        bool ret = base.CheckGuide();
        if (ret == true && GUIGuideManager.GetInstance().CGuideTable.GuideGUIID == m_iID)
        {
            GUIGuideManager.GetInstance().StartGuide();
        }
        return ret;
    }

	

}
