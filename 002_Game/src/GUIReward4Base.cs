/*
 * Shows reward items four at a time in a paged panel. CreateGUI builds the panel once and caches
 * four name, count and icon widgets per slot. It finds each widget by adding the slot number 0 to
 * 3 to its path, and it wires Close and OK to OnClose and Next and Prev to the page handlers.
 * Callers set LstItemIDs and LstItemNum as arrays read in parallel by index before Show, which
 * draws page 0. OnNext and OnPrev move the page and redraw all four slots. Hiden clears both
 * arrays, so they must be set again before the next Show.
 */
using UnityEngine;
using Game.Base;
using Game.Utili;
using CodeTitans.JSon;

public class GUIReward4Base : GUIBase {
    const string RES_MAIN = "GUIAbyssMonster/AbyssMonsterBattleReward_Boss";
    const string GUI_BTN_CLOSE = "Buttons/Close";
    const string GUI_BTN_OK = "Buttons/OK";
    const string GUI_BTN_PREV = "Buttons/Prev";
    const string GUI_BTN_NEXT = "Buttons/Next";

    const string GUI_LABEL_ITEM_NAME = "Dats/ItemName";
    const string GUI_LABEL_ITEM_NUM = "Dats/ItemNum";
    const string GUI_SPRITE_ITEM_ICON = "Dats/ItemIcon";

    GameObject m_cBtnNext;
    GameObject m_cBtnPrev;

    /// <summary>
    /// One entry per slot: CreateGUI fills these, and every later draw writes into them by slot
    /// number.
    /// </summary>
    UILabel[] m_lstNames = new UILabel[4];
    UILabel[] m_lstNums = new UILabel[4];
    UISprite[] m_lstIcons = new UISprite[4];

    protected int[] m_lstItemNum;
    protected int[] m_lstItemIDs;
    /// <summary>
    /// Zero-based page now drawn, ranging from 0 to m_iMaxPage.
    /// </summary>
    int m_iCurPageIndex;
    int m_iMaxPage;
    public GUIReward4Base(GUIManager guiMgr)
      : base(guiMgr) {
    }

    public int[] LstItemNum {
        get { return m_lstItemNum; }
        set { m_lstItemNum = value; }
    }

    public int[] LstItemIDs {
        get { return m_lstItemIDs; }
        set { m_lstItemIDs = value; }
    }

    public override void Initialize() {
        
    }

    /// <summary>
    /// Returns false without doing anything when the panel already exists, so repeat calls cannot
    /// stack a second copy or add the button handlers twice.
    /// </summary>
    protected bool CreateGUI() {
        if (m_cGUIObject != null) {
            return false;
        }

        GameObject parent = GameObject.Find("Anchor_Center");

        m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
        SetParent(parent.transform);

        // The slot number is added straight to the path, so slot 2 looks up "Dats/ItemName2" and
        // so on; all slots start hidden and blank until Show fills them.
        for (int i = 0; i < 4; i++) {
            m_lstNames[i] = m_cGUIObject.transform.Find(GUI_LABEL_ITEM_NAME + i).GetComponent<UILabel>();
            m_lstNums[i] = m_cGUIObject.transform.Find(GUI_LABEL_ITEM_NUM + i).GetComponent<UILabel>();
            m_lstIcons[i] = m_cGUIObject.transform.Find(GUI_SPRITE_ITEM_ICON + i).GetComponent<UISprite>();
            m_lstIcons[i].enabled = false;
            m_lstNums[i].text = string.Empty;
            m_lstNames[i].text = string.Empty;
        }

        GameObject btnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        GameObject btnOk = m_cGUIObject.transform.Find(GUI_BTN_OK).gameObject;
        m_cBtnNext = m_cGUIObject.transform.Find(GUI_BTN_NEXT).gameObject;
        m_cBtnPrev = m_cGUIObject.transform.Find(GUI_BTN_PREV).gameObject;

        GUIComponentEvent eventComponent = btnClose.AddComponent<GUIComponentEvent>();
        eventComponent.AddIntputDelegate(OnClose);

        eventComponent = btnOk.AddComponent<GUIComponentEvent>();
        eventComponent.AddIntputDelegate(OnClose);

        eventComponent = m_cBtnNext.AddComponent<GUIComponentEvent>();
        eventComponent.AddIntputDelegate(OnNext);

        eventComponent = m_cBtnPrev.AddComponent<GUIComponentEvent>();
        eventComponent.AddIntputDelegate(OnPrev);

        return true;
    }

    /// <summary>
    /// Relies on the widgets cached by CreateGUI and reads m_lstItemNum at every index it reads
    /// from m_lstItemIDs.
    /// </summary>
    public override void Show() {
        m_iCurPageIndex = 0;
        // Index of the last page, counting from 0: 9 items give (9-1)/4 = 2, so pages 0 to 2; 4
        // items give 0. An empty array gives (-1)/4, which C# truncates to 0, so every slot is
        // drawn blank.
        m_iMaxPage = (m_lstItemIDs.Length - 1) / 4;


        // Draws page 0. Slots past the end of the list are blanked so that nothing from an earlier
        // display stays on screen.
        for (int i = 0; i < 4; i++) {
            if (i < m_lstItemIDs.Length) {
                int itemID = m_lstItemIDs[i];
                int num = m_lstItemNum[i];
                ItemTable itemInfo = Singleton<ItemTableManager>.GetInstance().GetItem(itemID);
                m_lstIcons[i].enabled = true;
                m_lstNums[i].text = num.ToString();
                m_lstIcons[i].spriteName = itemInfo.Img;
                m_lstNames[i].text = itemInfo.Name;
            }
            else {
                m_lstIcons[i].enabled = false;
                m_lstNums[i].text = string.Empty;
                m_lstNames[i].text = string.Empty;
            }
        }

        // Single page hides both buttons; otherwise only Prev is hidden since the list opens on
        // page 0. Next is shown whenever there is more than one page.
        if (m_iMaxPage == 0) {
            m_cBtnNext.SetActiveRecursively(false);
            m_cBtnPrev.SetActiveRecursively(false);
        }
        else {
            m_cBtnPrev.SetActiveRecursively(false);
            m_cBtnNext.SetActiveRecursively(true);
        }

        
        SetLocalPos(0.0f, 0.0f);
        base.Show();
    }

    public override void Hiden() {
        m_lstItemNum = null;
        m_lstItemIDs = null;
        // Moves the panel to a distant local position before the base hide. Show moves it back to
        // 0,0.
        SetLocalPos(Vector3.one * 100000.0f);
        base.Hiden();
    }

    public override void Destory() {
        base.Destory();
    }

    protected virtual void OnClose(GUI_INPUT_INFO info, object[] arg) {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK) {
            
        }
    }

    /// <summary>
    /// Steps back one page but stops at 0. It redraws even when the page does not change.
    /// </summary>
    protected void OnPrev(GUI_INPUT_INFO info, object[] args) {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK) {

            if (m_iCurPageIndex > 0) {
                m_iCurPageIndex--;
            }

            // Covers the four list indices of the current page, and i % 4 maps each to its slot.
            // On page 2 of 9 items, i = 8 fills slot 0 and i = 9 to 11 blank slots 1 to 3.
            for (int i = m_iCurPageIndex * 4; i < (m_iCurPageIndex + 1) * 4; i++) {
                int index = i % 4;
                if (i < m_lstItemIDs.Length) {
                    int itemID = m_lstItemIDs[i];
                    int num = m_lstItemNum[i];
                    ItemTable itemInfo = Singleton<ItemTableManager>.GetInstance().GetItem(itemID);
                    m_lstIcons[index].enabled = true;
                    m_lstNums[index].text = num.ToString();
                    m_lstIcons[index].spriteName = itemInfo.Img;
                    m_lstNames[index].text = itemInfo.Name;
                }
                else {
                    m_lstIcons[index].enabled = false;
                    m_lstNums[index].text = string.Empty;
                    m_lstNames[index].text = string.Empty;
                }
            }

            // Prev shows on any page after the first, and Next on any page before the last.
            m_cBtnPrev.SetActiveRecursively(m_iCurPageIndex != 0);
            m_cBtnPrev.SetActiveRecursively(m_iCurPageIndex != 0);
            m_cBtnNext.SetActiveRecursively(m_iCurPageIndex != m_iMaxPage);
         
        }
    }

    protected void OnNext(GUI_INPUT_INFO info, object[] args) {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK) {


            // Stops at m_iMaxPage, so a click on the last page only redraws it.
            if (m_iCurPageIndex < m_iMaxPage) {
                m_iCurPageIndex++;
            }

            for (int i = m_iCurPageIndex * 4; i < (m_iCurPageIndex + 1) * 4; i++) {
                int index = i % 4;

                if (i < m_lstItemIDs.Length) {
                    int itemID = m_lstItemIDs[i];
                    int num = m_lstItemNum[i];
                    ItemTable itemInfo = Singleton<ItemTableManager>.GetInstance().GetItem(itemID);
                    m_lstIcons[index].enabled = true;
                    m_lstNums[index].text = num.ToString();
                    m_lstIcons[index].spriteName = itemInfo.Img;
                    m_lstNames[index].text = itemInfo.Name;
                }
                else {
                    m_lstIcons[index].enabled = false;
                    m_lstNums[index].text = string.Empty;
                    m_lstNames[index].text = string.Empty;
                }
            }

            m_cBtnPrev.SetActiveRecursively(m_iCurPageIndex != 0);
            m_cBtnNext.SetActiveRecursively(m_iCurPageIndex != m_iMaxPage);
        }
    }
}
