/*
 * Shows the country's reward screen: the treasury money, the player's salary and rank from their
 * honour tier, and a row of five item slots for a random item draw. Refresh fills in the labels
 * and enables the salary and draw buttons according to Country's CanSalary and CanGod flags. The
 * two buttons only send requests through SendAgent. StartGodItem loads the five candidate items
 * from Country.GodItems and starts a highlight that Update moves from slot to slot, slowing down
 * lap by lap until it lands on Country.GodSelectItem.
 */
using UnityEngine;
using Game.Utili;
using Game.Base;

public class GUICountryReward : GUIBase
{
    private const string GUI_SPRITE_BTN_BACK = "Back";
    private const string SPRITE_BACK_CANT = "Ground";
    private const string SPRITE_BACK_NORMAL = "Green_ct_Button";
    private const int MAX_ITEM = 5;
    private const string RES_MAIN = "GUICountry/CountryReward";
    private const string GUI_LABEL_COUNTRY_MONEY = "Dats/CountryMoney";
    private const string GUI_LABEL_SALARY = "Dats/GiveMoney";
    private const string GUI_LABEL_OFFER = "Dats/Offer";
    private const string GUI_OBJ_ITEM = "Dats/Reward/Item";
    private const string GUI_BTN_SALARY = "All_Button/Money";
    private const string GUI_BTN_GOD = "All_Button/God";
    private const string GUI_SPRITE_ITEM_ICON = "Icon";
    private const string GUI_SPRITE_ITEM_SELECT = "Select";
    private const string GUI_LABEL_ITEM_NUM = "Num";

    /// <summary>
    /// Current interval between highlight steps, in seconds. It starts at m_lStartAniDisTime and
    /// grows as the spin slows.
    /// </summary>
    private float m_lCurAniDisTime;
    private float m_lStartAniDisTime = 0.1f;
    /// <summary>
    /// Half the amount the interval grows each time the highlight wraps back to slot 0.
    /// </summary>
    private float m_lAniLowTime = 0.01f;
    /// <summary>
    /// Time left until the next highlight step.
    /// </summary>
    private float m_lLeftTime;

    private GameObject[] m_lstItems = new GameObject[MAX_ITEM];
    private GameObject m_cParent;
    private GameObject m_cBtnSalary;
    private GameObject m_cBtnGod;
    private UILabel m_cLabelCountryMoney;
    private UILabel m_cLabelSalary;
    private UILabel m_cLabelOffer;
    private int m_iCurSelectItem;
    /// <summary>
    /// True while the draw animation runs. Update only moves the highlight while this is set.
    /// </summary>
    private bool isStartGodItem;

    public GUICountryReward(GUIManager guiMgr, GameObject parent)
        : base(guiMgr)
    {
        m_cParent = parent;
    }

    public override void Initialize()
    {

    }

    public void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }

        GameObject obj = Resources.Load(RES_MAIN) as GameObject;
        m_cGUIObject = Object.Instantiate(obj) as GameObject;
        SetParent(m_cParent.transform);
        m_cLabelCountryMoney = m_cGUIObject.transform.Find(GUI_LABEL_COUNTRY_MONEY).GetComponent<UILabel>();
        m_cLabelSalary = m_cGUIObject.transform.Find(GUI_LABEL_SALARY).GetComponent<UILabel>();
        m_cLabelOffer = m_cGUIObject.transform.Find(GUI_LABEL_OFFER).GetComponent<UILabel>();
        m_cBtnGod = m_cGUIObject.transform.Find(GUI_BTN_GOD).gameObject;
        m_cBtnSalary = m_cGUIObject.transform.Find(GUI_BTN_SALARY).gameObject;
        
        for (int i = 0; i < 5; i++)
        {
            // Item slots are found by appending 1..5 to the path, so index 2 uses
            // Dats/Reward/Item3. Each slot starts unselected, with an empty icon and no count.
            GameObject objItem = m_cGUIObject.transform.Find(GUI_OBJ_ITEM + (i + 1)).gameObject;
            GameObject objSelect = objItem.transform.Find(GUI_SPRITE_ITEM_SELECT).gameObject;
            m_lstItems[i] = objItem;
            objSelect.SetActiveRecursively(false);
            SetItemIcon(i, string.Empty, 0);
        }
        //初始化控件事件
        GUIComponentEvent eventHandle = m_cBtnGod.AddComponent<GUIComponentEvent>();
        eventHandle.AddIntputDelegate(OnGod);
        eventHandle = m_cBtnSalary.AddComponent<GUIComponentEvent>();
        eventHandle.AddIntputDelegate(OnSalary);
    }

    /// <summary>
    /// An empty sprite name hides the icon and a count below 1 hides the number, so SetItemIcon(i,
    /// string.Empty, 0) clears a slot.
    /// </summary>
    private void SetItemIcon(int itemIndex, string spriteName, int num)
    {
        UISprite iconSprite = m_lstItems[itemIndex].transform.Find(GUI_SPRITE_ITEM_ICON).GetComponent<UISprite>();
        UILabel labelNum = m_lstItems[itemIndex].transform.Find(GUI_LABEL_ITEM_NUM).GetComponent<UILabel>();
        if (spriteName.Equals(string.Empty))
        {
            iconSprite.enabled = false;
        }
        else
        {
            iconSprite.enabled = true;
            iconSprite.spriteName = spriteName;
            // MakePixelPerfect resizes the sprite to match its new image.
            iconSprite.MakePixelPerfect();
        }
        if(num<1)
        {
            labelNum.enabled = false;
        }
        else
        {
            labelNum.enabled = true;
            labelNum.text = num.ToString();
        }
    }

    /// <summary>
    /// Shows the Select marker on itemIndex only, and records that index as the current item.
    /// </summary>
    private void SetItemSelect(int itemIndex)
    {
        for (int i = 0; i < 5; i++)
        {
            GameObject objSelect = m_lstItems[i].transform.Find(GUI_SPRITE_ITEM_SELECT).gameObject;
            if (i == itemIndex)
            {
                objSelect.SetActiveRecursively(true);
            }
            else
            {
                objSelect.SetActiveRecursively(false);
            }
        }
        m_iCurSelectItem = itemIndex;
    }

    private void SetItemSelectNext()
    {
        // Wraps from the last slot back to slot 0, so 4 becomes 0.
        m_iCurSelectItem++;
        if (m_iCurSelectItem >= MAX_ITEM)
        {
            m_iCurSelectItem = 0;
        }
        SetItemSelect(m_iCurSelectItem);
    }

    public override void Show()
    {
        CreateGUI();
    }

    public override bool Update()
    {
        if (isStartGodItem)
        {
            // The timer counts down by the fixed time step on each Update call.
            m_lLeftTime -= Time.fixedDeltaTime;
            if (m_lLeftTime <= 0)
            {
                SetItemSelectNext();
                m_lLeftTime = m_lCurAniDisTime;
                // Each time the highlight returns to slot 0 while the interval is below 1 s, the
                // interval grows by 0.02 s, so the spin slows lap by lap. For example, 0.1 becomes
                // 0.12 after the first wrap.
                if (m_lCurAniDisTime < 1 && m_iCurSelectItem == 0)
                {
                    m_lCurAniDisTime += m_lAniLowTime*2;
                }
                // The spin may stop only once the interval is above 0.2 s, which takes several
                // laps. It then stops on the first slot whose item id equals GodSelectItem.
                if (m_lCurAniDisTime > 0.2 && Game.Base.Singleton<Country>.GetInstance().GodItems[m_iCurSelectItem] == Game.Base.Singleton<Country>.GetInstance().GodSelectItem)
                {
                    isStartGodItem = false;
                }
            }
        }
        return base.Update();
    }

    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 10000);
    }

    public override void Destory()
    {
        base.Destory();
    }

    public override void Refresh()
    {
        if (m_cGUIObject == null)
        {
            return;
        }
        Country country = Game.Base.Singleton<Country>.GetInstance();
        
        //刷新赏赐按钮背景
        if (country.CanSalary)
        {
            GameGUIUtility.SetGreenImageButtonEnable(m_cBtnSalary, true);
        }
        else
        {
            GameGUIUtility.SetGreenImageButtonEnable(m_cBtnSalary, false);
        }
        //刷新神赐按钮背景
        if (country.CanGod)
        {
            GameGUIUtility.SetGreenImageButtonEnable(m_cBtnGod, true);
        }
        else
        {
            GameGUIUtility.SetGreenImageButtonEnable(m_cBtnGod, false);
        }
        m_cLabelCountryMoney.text = country.Money.ToString();
        int battle = Role.ROLE.GetBaseProperty().BattleValue;
        // Salary and rank both come from the honour tier that matches the player's battle value.
        m_cLabelSalary.text = Game.Base.Singleton<HonourTableManager>.GetInstance().GetCurHonourTable(battle).ISalary.ToString();
        m_cLabelOffer.text = Game.Base.Singleton<HonourTableManager>.GetInstance().GetCurHonourTable(battle).Military;
        // Moves the panel back on screen after the off-screen offset set by Hiden.
        SetLocalPos(0, 0);
        base.Refresh();
    }

    /// <summary>
    /// 开始随机物品列表
    /// </summary>
    public void StartGodItem()
    {
        SetLocalPos(0, 0);
        for (int i = 0; i < MAX_ITEM; i++)
        {
            // Each slot shows the image of its item from the item table, with no count.
            int itemID = Game.Base.Singleton<Country>.GetInstance().GodItems[i];
            string spriteName = Game.Base.Singleton<ItemTableManager>.GetInstance().GetItem(itemID).Img;
            SetItemIcon(i, spriteName, 0);
        }
        // The highlight starts on the middle slot, and both timers restart at the 0.1 s start
        // interval.
        SetItemSelect(2);
        isStartGodItem = true;
        m_lLeftTime = m_lStartAniDisTime;
        m_lCurAniDisTime = m_lStartAniDisTime;
    }

    #region EVENT
    private void OnGod(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Only sends the draw request. Nothing on screen changes here.
            Game.Base.Singleton<SendAgent>.GetInstance().CountryGod();
        }
    }

    private void OnSalary(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Only sends the salary request. The labels and buttons are updated by Refresh, not
            // here.
            Game.Base.Singleton<SendAgent>.GetInstance().CountrySalary();
        }
    }
    #endregion
}
