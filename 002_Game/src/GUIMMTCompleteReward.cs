/*
 * Shows a reward window with up to ten item slots. Callers pass item IDs and counts to SetItem,
 * which copies them and marks the data ready for IsDone. Show builds the window once, then fills
 * one slot per ID from ItemTableManager and blanks the rest. The OK and close buttons both hide
 * this window and the battle GUI obtained from the manager. Initialize must run before SetItem,
 * since it creates the lists.
 */
using UnityEngine;
using Game.Utili;
using System.Collections.Generic;

public class GUIMMTCompleteReward : GUIBase
{
    const string GUI_ROOT = "ROOT/Anchor_Center";
    const string RES_MAIN = "GUIMonster/GUIMonsterCompleteReward";
    const string CLOSE_BTN = "All_Button/Close";
    const string OK_BTN = "All_Button/OK";
    
    const string ITEM_ICON = "Dats/ItemIcon";
    const string ITEM_NAME = "Dats/ItemName";
    const string ITEM_NUM = "Dats/ItemNum";
    const string SHOW_TEXT = "Dats/JiangLi";
    const string TITLE_TEXT = "Display/TitleText";

    GameObject m_cBtnClose;
    GameObject m_cBtnOK;

    UISprite[] m_vecItemIcon;
    UILabel[] m_vecItemName;
    UILabel[] m_vecItemNum;
    List<int> m_lstItemTableID;
    List<int> m_lstItemNum;

    /// <summary>
    /// True between SetItem and the next Show, so IsDone tells whether fresh reward data is
    /// waiting.
    /// </summary>
    private bool m_bDone;

    public GUIMMTCompleteReward(GUIManager guiManager) : base(guiManager)
    {
        m_eLayer = GUILAYER.GUI_PANEL2;
    }

    public override void Initialize()
    {
	    m_lstItemTableID = new List<int>();
        m_lstItemNum = new List<int>();
    }

    public override void Destory()
    {
        base.Destory();
    }

    /// <summary>
    /// Replaces earlier data. There are ten slots and each ID i reads count i, so itemID may hold
    /// at most ten entries and itemNum must hold at least as many as itemID.
    /// </summary>
    public void SetItem(int[] itemID, int[] itemNum)
    {
        if(m_lstItemTableID.Count > 0) {
		    m_lstItemTableID.Clear();
	    }
	    if(m_lstItemNum.Count > 0) {
		    m_lstItemNum.Clear();
	    }

	    for(int i = 0; i < itemID.Length; i++) {
		    m_lstItemTableID.Add(itemID[i]);
	    }
	    for(int i = 0; i < itemNum.Length; i++) {
		    m_lstItemNum.Add(itemNum[i]);
	    }

        m_bDone = true;
    }

    public bool IsDone()
    {
        return m_bDone;
    }

    public override void Show()
    {
        if(m_cGUIObject == null) {
		    m_cGUIObject = Object.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
		    GameObject parent = GameObject.Find(GUI_ROOT);
		    m_cGUIObject.transform.parent = parent.transform;
		    m_cGUIObject.transform.localScale = Vector3.one;
		    m_cGUIObject.transform.localPosition = Vector3.zero;

		    // Slots are found by appending the index to each base path; for example, i = 3 gives
		    // Dats/ItemIcon3, Dats/ItemName3 and Dats/ItemNum3.
		    m_vecItemIcon = new UISprite[10];
            m_vecItemName = new UILabel[10];
            m_vecItemNum = new UILabel[10];
		    for(int i = 0; i < 10; i++) {
			    m_vecItemIcon[i] = GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_cGUIObject, ITEM_ICON + i);
				m_vecItemName[i] = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, ITEM_NAME + i);
				m_vecItemNum[i] = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, ITEM_NUM + i);
		    }
            m_cBtnOK = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, OK_BTN);
            m_cBtnClose = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, CLOSE_BTN);

            UILabel id_1 = m_cGUIObject.transform.Find(SHOW_TEXT).GetComponent<UILabel>();
            UILabel id_2 = m_cGUIObject.transform.Find(TITLE_TEXT).GetComponent<UILabel>();
            // Both labels receive the same fixed text.
            id_1.text = "奖 励";
            id_2.text = "奖 励";

            GUIComponentEvent l_comEvent = m_cBtnOK.AddComponent<GUIComponentEvent>();
            l_comEvent.AddIntputDelegate(OnOk);

            l_comEvent = m_cBtnClose.AddComponent<GUIComponentEvent>();
            l_comEvent.AddIntputDelegate(OnOk);
        }

        m_bDone = false;
        for(int i = 0; i < m_lstItemTableID.Count; i++) {
            ItemTable id = Game.Base.Singleton<ItemTableManager>.GetInstance().GetItem(m_lstItemTableID[i]);

		    m_vecItemIcon[i].enabled = true;
		    m_vecItemIcon[i].spriteName = id.Img;
		    m_vecItemName[i].text = id.Name;
		    m_vecItemNum[i].text = m_lstItemNum[i].ToString();
	    }
	    // Slots past the last ID are hidden and emptied, so with 3 IDs slots 3 to 9 are cleared
	    // and rewards from an earlier Show never linger.
	    for(int i = m_lstItemTableID.Count; i < 10; i++) {
		    m_vecItemIcon[i].enabled = false;
		    m_vecItemName[i].text = string.Empty;
		    m_vecItemNum[i].text = string.Empty;
	    }

	    SetLocalPos(0, 0);
        base.Show();
    }

    public override void Hiden()
    {
        // Parked far off screen rather than deactivated.
        SetLocalPos(Vector3.one * 16777215);
        base.Hiden();
    }

    void OnOk(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                // The battle GUI is hidden first, then this window.
                m_cGUIMgr.GetGUIMMTBattle().Hiden();

                Hiden();
                break;
        }
    }
}
