/*
 * Reward popup for a finished monster battle. It lists heroes with their experience gain and the
 * items won, plays a timed sparkle effect, and closes itself four seconds after Show or when OK is
 * clicked. SetArg hands in four lists that must be set before Show, because Show builds one row
 * per entry. Names pair with experience values by index, and item ids pair with item counts the
 * same way. Closing also hides the monster battle panel, and Hiden then opens the complete-reward
 * view and the hero level-up message when each reports ready. Clear destroys the rows built by
 * Show and the effect.
 */
using System.Collections.Generic;
using Game.Base;
using Game.Utili;
using UnityEngine;

public class GUIMonsterReward : GUIBase 
{
    private const string RES_MAIN = "GUIMonster/jiangli";
    private const string RES_HERO = "GUIMonster/jiangli_hero";
    private const string RES_ITEM = "GUIMonster/jiangli_item";
    private const string RES_EFFECT = "GUIMonster/jiangliEffect";

    private const string GUI_ANCHOR = "ROOT/Anchor_Center";
    private const string OK_BTN = "Image Button";               //确定按键

    private const string HERO_PARENT_PATH = "HeroParent";       //英雄父节点
    private const string ITEM_PARENT_PATH = "ItemParent";       //物品父节点
    
    private const string HERO_NAME_PATH = "HeroName";           //英雄名称
    private const string HERO_NUM_PATH = "HeroNameExp";         //英雄经验数量

    private const string ITEM_NAME_PATH = "name";               //物品名称
    private const string ITEM_NUM_PATH = "num";                 //物品数量
    private const string ITEM_ICON_PATH = "icon";               //物品UISprite

    private GameObject m_cBtnOK = null;
    private GameObject m_cResHero = null;
    private GameObject m_cResItem = null;
    private UIAtlas m_cResEffectAtlas = null;
    private GameObject m_cHeroParent = null;
    private GameObject m_cItemParent = null;

    /// <summary>
    /// Game run time at the last Show. Update measures the four second auto close from this value.
    /// </summary>
    private float m_fStartTime = 0.0f;


    /// <summary>
    /// Step between rows: row i sits at i times this vector, so the third row is at x = 160.
    /// </summary>
    private Vector3 HERO_POS_DIR = new Vector3(80f, 0, 0);
    private Vector3 ITEM_POS_DIR = new Vector3(80f, 0, 0);

    /// <summary>
    /// Rows built by Show are kept here so that Clear can destroy them.
    /// </summary>
    private List<GameObject> m_lstObjHero = new List<GameObject>();
    private List<GameObject> m_lstObjItem = new List<GameObject>();

    private List<string> m_lstHeroName = new List<string>();        //英雄名字列表
    private List<int> m_lstHeroExp = new List<int>();               //英雄经验列表
    private List<int> m_lstItem = new List<int>();                  //物品列表
    private List<int> m_lstItemNum = new List<int>();               //物品数量列表

    /// <summary>
    /// Nine entries each. These arrays are passed together to the effect creator as its spawn times
    /// and X and Y positions.
    /// </summary>
    private float[] m_lstCreateTime = new float[]
    {
        0.0f, 0.1f, 0.3f, 0.5f, 0.7f, 0.9f, 1.1f, 1.3f ,1.4f
    };
    private float[] m_lstCreatePosX = new float[]
    {
        460f, 58f, 186f, 237f, 398f, 69f, 596f, 552f, 308f
    };

    private float[] m_lstCreatePosY = new float[]
    {
        270f, 120f, 261f, 76f, 230f, 368f, 107f, 363f, 299f
    };
    private TDEffectCreater m_cEffectCreater = null;

    public GUIMonsterReward(GUIManager guiManager) : base(guiManager)
    {
        m_eLayer    =   GUILAYER.GUI_PANEL2;
    }

    public override void Initialize()
    {
    }

    public override void Destory()
    {
        base.Destory();
    }

    public override bool Update()
    {
        // There is nothing to tick while the panel has never been built or is hidden.
        if (null == m_cGUIObject || false == IsShow())
        {
            return false;
        }

        float fTime = GameGUIUtility.GameRunTime() - m_fStartTime;
        // After four seconds the battle panel and this popup close, the same as when OK is
        // pressed.
        if (4 < fTime  && true == IsShow())
        {
            m_cGUIMgr.GetGUIFieldMonsterBattle().Hiden();

            Hiden();
            return false;
        }

        if (null != m_cEffectCreater)
        {
            // The effect creator is ticked here, so its effects only advance while the popup is
            // shown.
            m_cEffectCreater.Update();
        }

        return base.Update();
    }

    public override void Hiden()
    {
        // Hiding chains to the next popups: the complete-reward view opens if IsDone is true, and
        // the hero level-up message opens if Check passes. Both may open.
        if (m_cGUIMgr.GetGUIMonsterCompleteReward().IsDone())
        {
            m_cGUIMgr.GetGUIMonsterCompleteReward().Show();
        }

        if (m_cGUIMgr.GetGUIHeroLevelUpMessage().Check())
        {
            m_cGUIMgr.GetGUIHeroLevelUpMessage().Show();
        }

        // Moves the popup far from the visible area. The rows stay until Clear runs.
        SetLocalPos(Vector3.one * 16777215.0f);
        base.Hiden();
    }

    public void SetArg(List<string> heroName, List<int> heroEx, List<int> itemlst, List<int> itemNum)
    {
        // Stores the caller's list references, not copies, so later changes to those lists show on
        // the next Show.
        m_lstHeroName   =   heroName;
        m_lstHeroExp    =   heroEx;
        
        m_lstItem       =   itemlst;
        m_lstItemNum    =   itemNum;
    }

    public void Clear()
    {
        // Destroys every row and empties the tracking lists, so the next Show starts with no rows.
        for (int i = 0; i < m_lstObjHero.Count; i++)
        {
            GameObject.Destroy(m_lstObjHero[i]);
        }
        m_lstObjHero.Clear();

        for (int i = 0; i < m_lstObjItem.Count; i++)
        {
            GameObject.Destroy(m_lstObjItem[i]);
        }
        m_lstObjItem.Clear();

        if (null != m_cEffectCreater)
        {
            // Destroys the effect objects. The field still holds the creator, and the next Show
            // replaces it with a new one.
            m_cEffectCreater.Destroy();
        }
    }

    public override void Show()
    {
        // On the first Show only, instantiate the panel, load the row templates and attach the OK
        // handler.
        if (null == m_cGUIObject)
        {
            m_cGUIObject = (GameObject)GameObject.Instantiate(Resources.Load(RES_MAIN));
            GameObject cAncher = GameObject.Find(GUI_ANCHOR);

            m_cGUIObject.transform.parent       =   cAncher.transform;
            m_cGUIObject.transform.localScale   =   Vector3.one;

            // The templates are loaded but not instantiated. Each row below is a new instance of
            // one of them.
            m_cResHero          =   Resources.Load(RES_HERO)    as GameObject;
            m_cResItem          =   Resources.Load(RES_ITEM)    as GameObject;

            m_cBtnOK            =   GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, OK_BTN);
            m_cHeroParent       =   GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, HERO_PARENT_PATH);
            m_cItemParent       =   GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, ITEM_PARENT_PATH);

            //确定按键
            GUIComponentEvent arg2 = m_cBtnOK.AddComponent<GUIComponentEvent>();
            arg2.AddIntputDelegate(OnOk);
        }
        //英雄列表
        for (int i = 0; i < m_lstHeroName.Count; i++)
        {
            // Rows are added on every Show, and earlier rows are only removed by Clear.
            GameObject cObjHero =   GameObject.Instantiate(m_cResHero) as GameObject;
            cObjHero.transform.parent           =   m_cHeroParent.transform;
            cObjHero.transform.localScale       =   Vector3.one;
            cObjHero.transform.localPosition    =   HERO_POS_DIR * i;

            m_lstObjHero.Add(cObjHero);

            UILabel cLabHeroName    =   GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(cObjHero, HERO_NAME_PATH);
            cLabHeroName.text = m_lstHeroName[i];

            UILabel cLabHeroNum     =   GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(cObjHero, HERO_NUM_PATH);
            // Experience is read at the same index as the name, so m_lstHeroExp needs at least as
            // many entries as m_lstHeroName. A value of 120 shows as "+120".
            cLabHeroNum.text = "+" + m_lstHeroExp[i].ToString();

        }
        
        //物品列表
        for (int i = 0; i < m_lstItem.Count; i++)
        {
            GameObject cObjItem = GameObject.Instantiate(m_cResItem) as GameObject;
            cObjItem.transform.parent           =   m_cItemParent.transform;
            cObjItem.transform.localScale       =   Vector3.one;
            cObjItem.transform.localPosition    =   ITEM_POS_DIR * i;
            m_lstObjItem.Add(cObjItem);

            // The item's name and icon sprite both come from its item table entry, looked up by
            // id.
            ItemTable ItemTableEntry            =   Singleton<ItemTableManager>.GetInstance().GetItem(m_lstItem[i]);
            UILabel cLabItemName                =   GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(cObjItem, ITEM_NAME_PATH);
            cLabItemName.text = ItemTableEntry.Name;

            UILabel cLabItemNum                 =   GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(cObjItem, ITEM_NUM_PATH);
            // Counts are read at the same index as the item ids.
            cLabItemNum.text = m_lstItemNum[i].ToString();

            UISprite cSpItemIcon                =   GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(cObjItem, ITEM_ICON_PATH);
            cSpItemIcon.spriteName = ItemTableEntry.Img;

        }

        // Restarts the four second auto close timer that Update checks.
        m_fStartTime = GameGUIUtility.GameRunTime();

        m_cResEffectAtlas = Resources.Load(RES_EFFECT, typeof(UIAtlas)) as UIAtlas;
        // Builds a new effect creator on every Show, using the "idle" animation of the effect
        // atlas and the spawn tables above.
        m_cEffectCreater = new TDEffectCreater(m_cGUIObject, m_cResEffectAtlas, "idle");
        m_cEffectCreater.LstCreateTime = m_lstCreateTime;
        m_cEffectCreater.LstCreatePosX = m_lstCreatePosX;
        m_cEffectCreater.LstCreatePosY = m_lstCreatePosY;
        m_cEffectCreater.FOffsetX = -300f;
        m_cEffectCreater.FOffsetY = -200f;
        m_cEffectCreater.SetEffectSpeed(1.5f);
        m_cEffectCreater.Start();

        SetLocalPos(0.0f, 0.0f);
        base.Show();
    }


    void OnOk(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // OK closes the battle panel as well as this popup, matching the timeout in Update.
            m_cGUIMgr.GetGUIFieldMonsterBattle().Hiden();
            Hiden();
        }
    }

}
