/*
 * Shows the rewards of a finished sneak attack. Callers set the honour, hero ids with their
 * experience, one optional item and four resource amounts through the properties, then call Show.
 * Show builds the panel once, then Refresh destroys the previous rows and creates new ones from
 * those values. The close button returns to the previous scene or area and reopens the sneak
 * attack panel on the role tab. It then asks the server again for the same country and afterwards
 * shows a hero level-up message if one is pending.
 */
using System;
using CodeTitans.JSon;
using Game.Base;
using Game.Utili;
using UnityEngine;

public class GUISneakAttackFieldReward : GUIBase
{
	                      
	private const string RES_MAIN									= "GUISneakAttackField/Reward/Reward";								// 主界面
    /// <summary>
    /// Row prefabs, loaded in CreateGUI and then instantiated once per hero, for the item and for
    /// the resources in Refresh.
    /// </summary>
    private const string RES_HERO_EXP                               = "GUISneakAttackField/Reward/RewardHeroExp";                          //偷袭武将物流经验显示
    private const string RES_ITEM                                   = "GUISneakAttackField/Reward/RewardItem";
    private const string RES_RESOURCES                              = "GUISneakAttackField/Reward/RewardResources";

	private const string GUI_BTN_CLOSE								= "Close";															// 关闭按钮
    private const string GUI_OBJ_HERO_PARENT                         = "HeroParent";
    private const string GUI_OBJ_ITEM_PARENT                          = "ItemParent";
    private const string GUI_OBJ_RESOURCES_PARENT                     = "ResourcesParent";
    private const string GUI_LABEL_HONOUR                           = "Honour";                    
    private const string GUI_LABEL_WOOD                             = "Wood";                    
    private const string GUI_LABEL_IRON                             = "Iron";                    
    private const string GUI_LABEL_FOOD                             = "Food";                    
    private const string GUI_LABEL_MONEY                            = "Money";

    private const string GUI_LABEL_HERO_NAME                        = "Name";                    
    private const string GUI_LABEL_HERO_EXP                         = "Exp";                    

	private const string GUI_LABEL_ITEM_NAME                        = "Name";                    
	private const string GUI_SPRITE_ITEM_ICON                       = "Icon";                    
	private const string GUI_LABEL_ITEM_NUM                         = "Num";                    

    private UILabel m_cLabelHonour;

	private GameObject m_cResHero;
	private GameObject m_cResItem;
	private GameObject m_cResResources;

	private GameObject m_cHeroParent;
	private GameObject m_cItemParent;
	private GameObject m_cResourcesParent;

    /// <summary>
    /// 得到的声望
    /// </summary>
    private int m_iHonour=0;

    /// <summary>
    /// 可获得武将的个数
    /// </summary>
    private long[] m_lstHeroID;
    private int[] m_lstHeroExp;
    /// <summary>
    /// Horizontal step between hero rows: row i sits at 80 * i on x, so the third hero is at (160,
    /// 0, 0).
    /// </summary>
    private Vector3 m_cVectorHeroDis = new Vector3( 80, 0, 0);
    /// <summary>
    /// 获得的资源
    /// </summary>
    private long m_lSneakWood;
    private long m_lSneakIron;
    private long m_lSneakFood;
    private long m_lSneakMoney;

    /// <summary>
    /// An id of 0 means no item reward, and Refresh then creates no item row.
    /// </summary>
    private int m_iSneakItemTableID;
    private int m_iSneakItemNum;
                     
	public GUISneakAttackFieldReward(GUIManager guiMgr)
		: base (guiMgr)
	{
		m_eLayer = GUILAYER.GUI_PANEL;
	}

    #region property
    public int IHonour
    {
        get { return m_iHonour; }
        set { m_iHonour = value; }
    }

    public long[] LstHeroID
    {
        get { return m_lstHeroID; }
        set { m_lstHeroID = value; }
    }

    public int[] LstHeroExp
    {
        get { return m_lstHeroExp; }
        set { m_lstHeroExp = value; }
    }

    public long LSneakWood
    {
        get { return m_lSneakWood; }
        set { m_lSneakWood = value; }
    }

    public long LSneakIron
    {
        get { return m_lSneakIron; }
        set { m_lSneakIron = value; }
    }

    public long LSneakFood
    {
        get { return m_lSneakFood; }
        set { m_lSneakFood = value; }
    }

    public long LSneakMoney
    {
        get { return m_lSneakMoney; }
        set { m_lSneakMoney = value; }
    }

    public int ISneakItemTableID
    {
        get { return m_iSneakItemTableID; }
        set { m_iSneakItemTableID = value; }
    }

    public int ISneakItemNum
    {
        get { return m_iSneakItemNum; }
        set { m_iSneakItemNum = value; }
    }


    #endregion

    public override void Initialize()
	{
	}



	/// <summary>
	/// CreateGUI must run before Refresh, because Refresh needs the parents, prefabs and honour
	/// label it finds.
	/// </summary>
	public override void Show()
	{
		CreateGUI();
        Refresh();
		SetLocalPos(0.0f, 0.0f );
		base.Show();
	}

    /// <summary>
    /// Removes the entries of the previous call, then instantiates new ones for the current rewards.
    /// </summary>
    public override void Refresh()
    {
        ClearChildren(m_cHeroParent);
        ClearChildren(m_cItemParent);
        ClearChildren(m_cResourcesParent);

        if (m_lstHeroID != null)
        {
            for (int i = 0; i < m_lstHeroID.Length; i++)
            {
                long roleID = m_lstHeroID[i];
                int exp = m_lstHeroExp[i];
				GameObject hero = UnityEngine.Object.Instantiate(m_cResHero) as GameObject;
				UILabel lblHeroName = hero.transform.Find(GUI_LABEL_HERO_NAME).GetComponent<UILabel>();
				UILabel lblExpNum = hero.transform.Find(GUI_LABEL_HERO_EXP).GetComponent<UILabel>();
				
				hero.transform.parent = m_cHeroParent.transform;
				hero.transform.localScale = Vector3.one;
				hero.transform.localPosition = m_cVectorHeroDis * i;

				// A hero that is not in the role's hero list gets no name.
				Hero heroData = Role.ROLE.GetHeroProperty().GetHero(roleID);
				lblHeroName.text = heroData == null ? string.Empty : heroData.Name;
				lblExpNum.text = exp.ToString();

            }
        }

        // The table entry is looked up by id and supplies the icon sprite name and the item name;
        // the count comes from ISneakItemNum.
        if (m_iSneakItemTableID != 0)
        {
            ItemTable itemTable = Singleton<ItemTableManager>.GetInstance().GetItem(m_iSneakItemTableID);
            GameObject item = UnityEngine.Object.Instantiate(m_cResItem) as GameObject;
            UILabel lblItemName = item.transform.Find(GUI_LABEL_ITEM_NAME).GetComponent<UILabel>();
            UILabel lblItemNum = item.transform.Find(GUI_LABEL_ITEM_NUM).GetComponent<UILabel>();
            UISprite spItemIcon = item.transform.Find(GUI_SPRITE_ITEM_ICON).GetComponent<UISprite>();
            item.transform.parent = m_cItemParent.transform;
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.zero;
            spItemIcon.spriteName = itemTable.Img;
            lblItemName.text = itemTable.Name;
            lblItemNum.text = m_iSneakItemNum.ToString();
        }

        // 资源
        GameObject resources = UnityEngine.Object.Instantiate(m_cResResources) as GameObject;
        resources.transform.parent = m_cResourcesParent.transform;
        resources.transform.localScale = Vector3.one;
        resources.transform.localPosition = Vector3.zero;

        UILabel lblWood = resources.transform.Find(GUI_LABEL_WOOD).GetComponent<UILabel>();
        UILabel lblIron = resources.transform.Find(GUI_LABEL_IRON).GetComponent<UILabel>();
        UILabel lblFood = resources.transform.Find(GUI_LABEL_FOOD).GetComponent<UILabel>();
        UILabel lblMoney = resources.transform.Find(GUI_LABEL_MONEY).GetComponent<UILabel>();

        lblWood.text = m_lSneakWood.ToString();
        lblIron.text = m_lSneakIron.ToString();
        lblFood.text = m_lSneakFood.ToString();
        lblMoney.text = m_lSneakMoney.ToString();
        // The honour label is written each time after a fixed caption, so it shows the amount from
        // the latest call.
        m_cLabelHonour.text = "声望奖励:" + m_iHonour;


        base.Refresh();
    }


	public override void Hiden()
	{
		SetLocalPos(Vector3.one * 10000.0f);
		base.Hiden();
	}

	public override void Destory()
	{
		base.Destory();
	}
	
	/// <summary>
	/// Runs only once. The close node is wired to OnYesButton, so closing the panel also runs the
	/// return-to-attack flow.
	/// </summary>
	private void CreateGUI()
	{
		if(m_cGUIObject != null)
		{
			return;
		}

        m_cResHero = Resources.Load(RES_HERO_EXP) as GameObject;
        m_cResItem = Resources.Load(RES_ITEM) as GameObject;
        m_cResResources = Resources.Load(RES_RESOURCES) as GameObject;

		GameObject root = GameObject.Find("ROOT/Anchor_Center");
		m_cGUIObject = UnityEngine.Object.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
		SetParent( root.transform );


		GameObject closeBtn = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
		
        m_cHeroParent = m_cGUIObject.transform.Find(GUI_OBJ_HERO_PARENT).gameObject;
        m_cItemParent = m_cGUIObject.transform.Find(GUI_OBJ_ITEM_PARENT).gameObject;
        m_cResourcesParent = m_cGUIObject.transform.Find(GUI_OBJ_RESOURCES_PARENT).gameObject;
        m_cLabelHonour = m_cGUIObject.transform.Find(GUI_LABEL_HONOUR).gameObject.GetComponent<UILabel>();

		GUIComponentEvent compEvent = closeBtn.AddComponent<GUIComponentEvent>();
        compEvent.AddIntputDelegate(OnYesButton);
	}
	
	/// <summary>
	/// Walks the children from the last index to the first and destroys each; Unity applies Destroy
	/// at the end of the frame.
	/// </summary>
	private void ClearChildren(GameObject parent)
	{
		for (int i = parent.transform.childCount - 1; i >= 0; i--)
		{
			UnityEngine.Object.Destroy(parent.transform.GetChild(i).gameObject);
		}
	}

	private void OnClose(GUI_INPUT_INFO info, object[] arg)
	{
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			Hiden();
		}
	}

    /// <summary>
    /// Order matters: this panel hides first, then the scene goes back one step, or ChangeArea runs
    /// if ReturnLastScene reports false.
    /// </summary>
    private void OnYesButton(GUI_INPUT_INFO info, object[] arg)
    { 
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            //返回上一场景
            bool isLastScene = Singleton<GameManager>.GetInstance().GetSceneMgr().ReturnLastScene();
            if (!isLastScene)
            {
                Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeArea();
            }

			// 再抢一次
			GUISneakAttackField gui = m_cGUIMgr.GetGUISneakAttackField();
			gui.Show();
			gui.ShowTag(GUISneakAttackField.TAG_SNEAK_ATTACK_ROLE);
			SendAgent.GetInstance().ReqSneakAttackCountry(gui.CountryID);

            //武将升级
            if (m_cGUIMgr.GetGUIHeroLevelUpMessage().Check())
            {
                m_cGUIMgr.GetGUIHeroLevelUpMessage().Show();
            }
        
        }
    }
}
