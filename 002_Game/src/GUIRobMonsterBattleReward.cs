/*
 * Shows the heroes' experience gains and the items won, with a timed sprite effect. SetArg stores
 * the four arrays, which Show then reads. Show builds the main prefab and the OK button handler
 * only on its first call. On every call it adds one row per hero and per item and starts a new
 * effect creator, which Update drives while the panel is shown. Clear destroys the rows it tracked
 * and the effect. OnOk returns to the previous scene and opens the select panel. Hiden may first
 * show the completion-reward and hero level-up panels.
 */
using System.Collections.Generic;
using Game.Base;
using UnityEngine;
using Game.Utili;

public class GUIRobMonsterBattleReward : GUIBase {
    private const string RES_MAIN = "GUIMonster/jiangli";
    private const string RES_HERO = "GUIMonster/jiangli_hero";
    private const string RES_ITEM = "GUIMonster/jiangli_item";
    private const string RES_EFFECT = "GUIMonster/jiangliEffect";


    private const string GUI_ANCHOR = @"ROOT/Anchor_Center";
    private const string OK_BTN = "Image Button";
    private const string HERO_PARENT_PATH = "HeroParent";
    private const string ITEM_PARENT_PATH = "ItemParent";

    private const string HERO_NAME_PATH = "HeroName";
    private const string HERO_NUM_PATH = "HeroNameExp";
    private const string ITEM_NAME_PATH = "name";
    private const string ITEM_NUM_PATH = "num";
    private	const string ITEM_ICON_PATH = "icon";


	/// <summary>
	/// Step between rows: row i sits at this vector times i, so the third row lands at x = 160.
	/// </summary>
	private Vector3 HERO_POS_DIR = new Vector3(80.0f, 0.0f, 0.0f);
    private Vector3 ITEM_POS_DIR = new Vector3(80.0f, 0.0f, 0.0f);

    private GameObject m_cBtnOK;
    private GameObject m_cResHero;
    
	private GameObject m_cResItem;

    private GameObject m_cHeroParent;
    private GameObject m_cItemParent;

    private string[] m_lstHeroName;
    /// <summary>
    /// Rows made by Show, kept so that Clear can destroy them.
    /// </summary>
    private List<GameObject> m_lstObjHero = new List<GameObject>();

    private int[] m_lstHeroExp;
    private int[] m_lstItem;
    private int[] m_lstItemNum;

    private List<GameObject> m_lstObjItem = new List<GameObject>();


    private float m_fStartTime;

    private UIAtlas m_cResEffectAtlas;
    private TDEffectCreater m_cEffectCreater;
    /// <summary>
    /// Timing and position tables for the effect, with nine entries each, handed to the effect
    /// creator together in Show.
    /// </summary>
    private float[] m_lstCreateTime = new float[] { 0.0f, 0.1f, 0.3f, 0.5f, 0.7f, 0.9f, 1.1f, 1.3f ,1.4f };
    private float[] m_lstCreatePosX = new float[] { 460f, 58f, 186f, 237f, 398f, 69f, 596f, 552f, 308f};
    private float[] m_lstCreatePosY = new float[] { 270f, 120f, 261f, 76f, 230f, 368f, 107f, 363f, 299f};

    public GUIRobMonsterBattleReward(GUIManager guiManager) : base(guiManager) {
        // Places this panel on the GUI_PANEL2 layer.
        m_eLayer = GUILAYER.GUI_PANEL2;
    }

    public override void Initialize() {

    }

    public override void Destory() {
        base.Destory();
    }

    /// <summary>
    /// Returns false while the panel is not built or not shown, and the effect is not advanced
    /// then.
    /// </summary>
    public override bool Update() {
        if (m_cGUIObject == null || !this.IsShow()) {
            return false;
        }
        if (m_cEffectCreater != null) {
            m_cEffectCreater.Update();
        }
        return base.Update();
    }

    /// <summary>
    /// Checks the completion-reward and hero level-up panels and shows each one that reports ready
    /// before this panel hides itself.
    /// </summary>
    public override void Hiden() {
        if (m_cGUIMgr.GetGUIMonsterCompleteReward().IsDone()) {
            m_cGUIMgr.GetGUIMonsterCompleteReward().Show();
        }
        if (m_cGUIMgr.GetGUIHeroLevelUpMessage().Check()) {
            m_cGUIMgr.GetGUIHeroLevelUpMessage().Show();
        }

        this.SetLocalPos(Vector3.one * 16777215f);
        base.Hiden();
    }

    /// <summary>
    /// Hero names go with hero experience, and item IDs with item counts, matched by index. Show
    /// loops over the names and item IDs, so the matching arrays must be at least as long.
    /// </summary>
    public void SetArg(string[] heroName, int[] heroEx, int[] itemlst, int[] itemNum) {
        m_lstHeroName = heroName;
        m_lstHeroExp= heroEx;
        m_lstItem = itemlst;
        m_lstItemNum = itemNum;
    }
    /// <summary>
    /// Destroys the rows and the effect but leaves the main panel and its button in place.
    /// </summary>
    public void Clear() {
        for (int i = 0; i < m_lstObjHero.Count; i++) {
            GameObject.Destroy(m_lstObjHero[i]);
        }
        m_lstObjHero.Clear();

        for (int i = 0; i < m_lstObjItem.Count; i++) {
            GameObject.Destroy(m_lstObjItem[i]);
        }
        m_lstObjItem.Clear();
        if (m_cEffectCreater != null) {
             m_cEffectCreater.Destroy();
        }
    }

    public override void Show() {
        // Built only once. Later calls reuse the panel, the loaded row prefabs and the OK handler,
        // so the handler is added a single time.
        if (m_cGUIObject == null) {
            m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
            GameObject parent = GameObject.Find(GUI_ANCHOR);
            m_cGUIObject.transform.parent = parent.transform;
            m_cGUIObject.transform.localScale = Vector3.one;

            m_cResHero = Resources.Load(RES_HERO) as GameObject;
            
			m_cResItem = Resources.Load(RES_ITEM) as GameObject;

            m_cBtnOK = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, OK_BTN);
            m_cHeroParent = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, HERO_PARENT_PATH);
            m_cItemParent = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, ITEM_PARENT_PATH);

            GUIComponentEvent eventComponent = m_cBtnOK.AddComponent<GUIComponentEvent>();
            eventComponent.AddIntputDelegate(OnOk);
        }

        // One row per hero, showing its name and a "+" before its experience gain, for example
        // "+120".
        for (int i = 0; i < m_lstHeroName.Length; i++) {
            GameObject obj = GameObject.Instantiate(m_cResHero) as GameObject;
            obj.transform.parent = m_cHeroParent.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = HERO_POS_DIR * i;
            m_lstObjHero.Add(obj);

            UILabel heroNameLabel = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, HERO_NAME_PATH);
            heroNameLabel.text = m_lstHeroName[i];
            UILabel heroNumLabel = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, HERO_NUM_PATH);
            heroNumLabel.text = "+" + m_lstHeroExp[i].ToString();
        }

        for (int i = 0; i < m_lstItem.Length; i++) {
            GameObject obj = GameObject.Instantiate(m_cResItem) as GameObject;
            obj.transform.parent = m_cItemParent.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = ITEM_POS_DIR * i;
            m_lstObjItem.Add(obj);
            // The item's name and sprite come from the item table entry for its ID, and the count
            // comes from the matching entry of m_lstItemNum.
            ItemTable itemInfo = Singleton<ItemTableManager>.GetInstance().GetItem(m_lstItem[i]);


            UILabel itemNum = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, ITEM_NAME_PATH);
            itemNum.text = itemInfo.Name;
            UILabel itemName = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, ITEM_NUM_PATH);
            itemName.text = m_lstItemNum[i].ToString();
            UISprite itemIcon = GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(obj, ITEM_ICON_PATH);
            itemIcon.spriteName = itemInfo.Img;
        }

        m_fStartTime = GameGUIUtility.GameRunTime();

        //特效
		m_cResEffectAtlas = Resources.Load(RES_EFFECT, typeof(UIAtlas)) as UIAtlas;
        // A new effect creator is built on each call and replaces the reference held in
        // m_cEffectCreater, which Update and Clear use.
        m_cEffectCreater = new TDEffectCreater(m_cGUIObject, m_cResEffectAtlas, "idle");

        m_cEffectCreater.LstCreateTime = m_lstCreateTime;
        m_cEffectCreater.LstCreatePosX = m_lstCreatePosX;
        m_cEffectCreater.LstCreatePosY = m_lstCreatePosY;

        m_cEffectCreater.FOffsetX = -300f;
        m_cEffectCreater.FOffsetY = -200f;

        m_cEffectCreater.SetEffectSpeed(1.5f);
        m_cEffectCreater.Start();

        // Moves the panel back to 0,0 from the distant position set in Hiden.
        this.SetLocalPos(0,0);
        base.Show();
    }

    /// <summary>
    /// On a click, the previous scene is restored and the select panel is shown before this one
    /// hides. That hide runs Hiden's follow-up checks.
    /// </summary>
    void OnOk(GUI_INPUT_INFO info, object[] arg) {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK) {
            Singleton<GameManager>.GetInstance().GetSceneMgr().ReturnLastScene();
            m_cGUIMgr.GetGUIRobMonsterBattleSelect().Show();
            this.Hiden();
        }
    }
}
