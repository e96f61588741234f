/*
 * Shows the rewards of a sneak attack: experience per hero, an optional item and four resource
 * amounts. Callers fill the public properties and then call Show, which builds the window once
 * through CreateGUI and then runs Refresh. Refresh destroys every row under the hero, item and
 * resource parents and clones new rows from the prefabs loaded in CreateGUI. As a result, each
 * Show reflects the property values at that moment. The close button hides this window and the
 * battle GUI obtained from the manager.
 */
using UnityEngine;
using Game.Utili;

public class GUIMMTReward : GUIBase
{

    private const string RES_MAIN               = "GUISneakAttackField/Reward/Reward";             
    private const string RES_HERO_EXP           = "GUISneakAttackField/Reward/RewardHeroExp";      
    private const string RES_ITEM               = "GUISneakAttackField/Reward/RewardItem";         
    private const string RES_RESOURCES          = "GUISneakAttackField/Reward/RewardResources";    

    private const string GUI_BTN_CLOSE          = "Close";                                      
    private const string GUI_OBJ_HERO_PARENT    = "HeroParent";                                  
    private const string GUI_OBJ_ITEM_PARENT    = "ItemParent";                                  
    private const string GUI_OBJ_RESOURCES_PARENT="ResourcesParent";                            
    private const string GUI_LABEL_WOOD         = "Wood";                                        
    private const string GUI_LABEL_IRON         = "Iron";                                        
    private const string GUI_LABEL_FOOD         = "Food";                                        
    private const string GUI_LABEL_MONEY        = "Money";                                       
    private const string GUI_LABEL_HERO_NAME    = "Name";                                        
    private const string GUI_LABEL_HERO_EXP     = "Exp";                                         
    private const string GUI_LABEL_ITEM_NAME    = "Name";                                        
    private const string GUI_SPRITE_ITEM_ICON   = "Icon";                                        
    private const string GUI_LABEL_ITEM_NUM     = "Num";                                         

    /// <summary>
    /// Row prefabs, loaded once in CreateGUI and cloned by Refresh for each entry.
    /// </summary>
    GameObject m_cResHero;
    GameObject m_cResItem;
    GameObject m_cResResources;

    /// <summary>
    /// Containers found in the main window; Refresh empties and refills them.
    /// </summary>
    GameObject m_cHeroParent;
    GameObject m_cItemParent;
    GameObject m_cResourcesParent;

    /// <summary>
    /// Horizontal step between hero rows: row i sits at 80 * i on x, so the third hero (i = 2) is
    /// at x 160.
    /// </summary>
    Vector3 m_cVectorHeroDis = new Vector3(80,0,0);

    public GUIMMTReward(GUIManager guiMgr):base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL2;
    }
    /// <summary>
    /// Hero IDs to list; null skips the hero section. Each index needs a matching entry in
    /// LstHeroExp.
    /// </summary>
    long[] m_lstHeroID;
    public long[] LstHeroID
    {
        get { return m_lstHeroID; }
        set { m_lstHeroID = value; }
    }
    int[] m_lstHeroExp;
    public int[] LstHeroExp
    {
        get { return m_lstHeroExp; }
        set { m_lstHeroExp = value; }
    }
    /// <summary>
    /// Resource amounts, shown as plain numbers in the resource row.
    /// </summary>
    long m_lSneakWood;
    public long LSneakWood
    {
        get { return m_lSneakWood; }
        set { m_lSneakWood = value; }
    }
    long m_lSneakIron;
    public long LSneakIron
    {
        get { return m_lSneakIron; }
        set { m_lSneakIron = value; }
    }
    long m_lSneakFood;
    public long LSneakFood
    {
        get { return m_lSneakFood; }
        set { m_lSneakFood = value; }
    }
    long m_lSneakMoney;
    public long LSneakMoney
    {
        get { return m_lSneakMoney; }
        set { m_lSneakMoney = value; }
    }
    /// <summary>
    /// Zero means no item, and the item row is left out.
    /// </summary>
    int m_iSneakItemTableID;
    public int ISneakItemTableID
    {
        get { return m_iSneakItemTableID; }
        set { m_iSneakItemTableID = value; }
    }
    int m_iSneakItemNum;
    public int ISneakItemNum
    {
        get { return m_iSneakItemNum; }
        set { m_iSneakItemNum = value; }
    }
    public override void Initialize()
    {
    }

    public override void Show()
    {
        // CreateGUI must run before Refresh, because Refresh needs the prefabs and parent objects
        // it sets.
        CreateGUI();
        Refresh();
        SetLocalPos(0, 0);
        base.Show();
    }

    /// <summary>
    /// Rebuilds all rows from the current property values; nothing is reused between calls.
    /// </summary>
    public override void Refresh()
    {
        // Object.Destroy removes the old rows only at the end of the frame, so they still exist
        // alongside the new ones until then.
        ClearChildren(m_cHeroParent);
        ClearChildren(m_cItemParent);
        ClearChildren(m_cResourcesParent);
        if (m_lstHeroID != null)
        {
            for (int i = 0; i < m_lstHeroID.Length; i++)
            {
                long heroId = m_lstHeroID[i];
                int heroExp = m_lstHeroExp[i];
                GameObject clone = Object.Instantiate(m_cResHero) as GameObject;
                UILabel name = clone.transform.Find(GUI_LABEL_HERO_NAME).GetComponent<UILabel>();
                UILabel exp = clone.transform.Find(GUI_LABEL_HERO_EXP).GetComponent<UILabel>();
                clone.transform.parent = m_cHeroParent.transform;
                clone.transform.localScale = Vector3.one;
                clone.transform.localPosition = m_cVectorHeroDis*i;
                // The name is looked up by ID in the player's hero data, not taken from this
                // window's properties.
                name.text = Role.ROLE.GetHeroProperty().GetHero(heroId).Name;
                exp.text = heroExp.ToString();
            }
        }
        if (m_iSneakItemTableID != 0)
        {
            ItemTable itb = Game.Base.Singleton<ItemTableManager>.GetInstance().GetItem(m_iSneakItemTableID);
            GameObject clone = Object.Instantiate(m_cResItem) as GameObject;
            UILabel lbName = clone.transform.Find(GUI_LABEL_ITEM_NAME).GetComponent<UILabel>();
            UILabel lbNum = clone.transform.Find(GUI_LABEL_ITEM_NUM).GetComponent<UILabel>();
            UISprite spItem = clone.transform.Find(GUI_SPRITE_ITEM_ICON).GetComponent<UISprite>();
            clone.transform.parent = m_cItemParent.transform;
            clone.transform.localScale = Vector3.one;
            clone.transform.localPosition = Vector3.zero;
            spItem.spriteName = itb.Img;
            lbName.text = itb.Name;
            lbNum.text = m_iSneakItemNum.ToString();
        }
        {
            GameObject clone = Object.Instantiate(m_cResResources) as GameObject;
            clone.transform.parent = m_cResourcesParent.transform;
            clone.transform.localScale = Vector3.one;
            clone.transform.localPosition = Vector3.zero;
            UILabel lbWood = clone.transform.Find(GUI_LABEL_WOOD).GetComponent<UILabel>();
            UILabel lbIron = clone.transform.Find(GUI_LABEL_IRON).GetComponent<UILabel>();
            UILabel lbFood = clone.transform.Find(GUI_LABEL_FOOD).GetComponent<UILabel>();
            UILabel lbMoney = clone.transform.Find(GUI_LABEL_MONEY).GetComponent<UILabel>();
            lbWood.text = m_lSneakWood.ToString();
            lbIron.text = m_lSneakIron.ToString();
            lbFood.text = m_lSneakFood.ToString();
            lbMoney.text = m_lSneakMoney.ToString();
        }
        base.Refresh();
    }

    public override void Hiden()
    {
        // Parked far off screen; the rows stay until the next Refresh.
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    public override void Destory()
    {
        base.Destory();
    }

    /// <summary>
    /// Does nothing once the main object exists, so the prefabs and parents are resolved only on
    /// the first Show.
    /// </summary>
    void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }
        m_cResHero = Resources.Load(RES_HERO_EXP) as GameObject;
        m_cResItem = Resources.Load(RES_ITEM) as GameObject;
        m_cResResources = Resources.Load(RES_RESOURCES) as GameObject;
        GameObject anchor = GameObject.Find("ROOT/Anchor_Center");
        m_cGUIObject = Object.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
        this.SetParent(anchor.transform);
        GameObject btnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        m_cHeroParent = m_cGUIObject.transform.Find(GUI_OBJ_HERO_PARENT).gameObject;
        m_cItemParent = m_cGUIObject.transform.Find(GUI_OBJ_ITEM_PARENT).gameObject;
        m_cResourcesParent = m_cGUIObject.transform.Find(GUI_OBJ_RESOURCES_PARENT).gameObject;
        GUIComponentEvent comEvent;
        comEvent = btnClose.AddComponent<GUIComponentEvent>();
        // The close button is routed to OnYesButton.
        comEvent.AddIntputDelegate(OnYesButton);
    }

    private void ClearChildren(GameObject parent)
    {
        // Iterates direct children only; deeper objects are destroyed along with their parents.
        foreach (Transform child in parent.transform)
        {
            Object.Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// On a click, hides this window and then the battle GUI obtained from the manager; other input
    /// types are ignored.
    /// </summary>
    void OnClose(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                this.Hiden();
                m_cGUIMgr.GetGUIMMTBattle().Hiden();
                break;
        }
    }

    /// <summary>
    /// Same steps as OnClose: this window first, then the battle GUI.
    /// </summary>
    void OnYesButton(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                this.Hiden();
                m_cGUIMgr.GetGUIMMTBattle().Hiden();
                break;
        }
    }
}
