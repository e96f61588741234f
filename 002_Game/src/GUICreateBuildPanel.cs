/*
 * Shows a panel for choosing which building to construct on a field slot, with one button per
 * building id in BuildsID. Show records the field and slot, builds the panel once, then fills a
 * two-column grid of buttons with each building's name, icon, wood/iron/food/money cost and an
 * owned-versus-limit count. The owned counts come from the role's per-type array, and the limits
 * come from the role-level table. Clicking a button first checks that count limit, then hands the
 * field, slot and building id to the appoint panel and hides this one. Hiding destroys the
 * buttons, so each Show rebuilds them from current data.
 */
using UnityEngine;
using Game.Base;
using System.Collections.Generic;

public class GUICreateBuildPanel : GUIBase 
{
    /// <summary>
    /// Upper bound on button slots; only min(MAX_BUTTONS, BuildsID.Length) buttons are made, five
    /// with the current array.
    /// </summary>
    const int MAX_BUTTONS = 8;

    const string GUI_MAIN  = "ROOT/Anchor_Center";
    const string RES_BUILD_PANEL = "GUIBuild/Build";
    const string RES_BUILD_BTN   = "GUIBuild/Build_List_Button";
    const string GUI_BTN_LST_PARENT = "Parents";
    const string GUI_BTN_CLOSE = "All_Button/Close_Button";
    const string GUI_BTN_BUILD_NAME = "BuildName";
    const string GUI_BTN_BUILD_ICON = "BuildIcon";
    const string GUI_BTN_BUILD_CONSUM_WOOD  = "ConsumResourceWood";
    const string GUI_BTN_BUILD_CONSUM_IRON  = "ConsumResourceIron";
    const string GUI_BTN_BUILD_CONSUM_FOOD  = "ConsumResourceFood";
    const string GUI_BTN_BUILD_CONSUM_MONEY = "ConsumResourceMoney";
    const string GUI_BTN_BUILD_YONGYOU      = "YongYou_la"; //owned count

    const string GUI_LABEL_CONDITION_NAME= "Name";

    GameObject m_cAnchor;
    GameObject m_cClose;
    GameObject m_cBtnLstParent;
    GameObject m_resBuildBtn; //build button resource

    List<GameObject> m_lstBuild = new List<GameObject>();

    Vector3 m_vectorNextPos = Vector3.zero;
    /// <summary>
    /// Grid step between buttons: x moves 295 per column and y moves -90 per row, so rows stack
    /// downward.
    /// </summary>
    Vector3 m_vectorDis = new Vector3(295,-90,0);

    int m_iButtonColum = 2;
    int m_iButtonIndex = 0;

    /// <summary>
    /// Field the panel was opened for; Show sets it and CheckBuildCondition and OnBuildBtn read it.
    /// </summary>
    long m_iFiledID;
    int m_iBuildIndex; //index of buildpanel

    /// <summary>
    /// Order matters: position i here is also the index into the role's owned-building count array
    /// M_ArrBulidNum.
    /// </summary>
    int[] BuildsID = new int[] {30000, 30100, 30200, 30300, 30500};

	/// <summary>
	/// Registers the panel on the GUI_PANEL layer under the GUI_CREATE_BUILDING id; CheckGuide
	/// compares the guide's target against this id.
	/// </summary>
	public GUICreateBuildPanel(GUIManager guiMgr) :
	base(guiMgr)
	{
        m_eLayer = GUILAYER.GUI_PANEL;
        m_iID = GUI_DEFINE.GUI_CREATE_BUILDING;
	}
	
	public override void Initialize()
	{
	
	}

    private void CreateGUI(){
        // Runs at most once; the panel object stays alive across Hiden and is reused by later Show
        // calls.
        if (m_cGUIObject != null){
            return;
        }
        
        //get main panel
        m_cAnchor = GameObject.Find(GUI_MAIN);

        //create main panel
        GameObject objResource = (GameObject)Resources.Load(RES_BUILD_PANEL);
        // Must complete before any button is added, because AddBuildButton parents buttons under
        // m_cBtnLstParent found here.
        m_cGUIObject = (GameObject)GameObject.Instantiate(objResource);

        //set parent
        SetParent(m_cAnchor.transform);

        //get com
        m_cBtnLstParent = m_cGUIObject.transform.Find(GUI_BTN_LST_PARENT).gameObject;
        m_cClose        = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;

        //set event
        GUIComponentEvent eventTrigger = m_cClose.AddComponent<GUIComponentEvent>();
        // The close button only hides the panel; it is not destroyed.
        eventTrigger.AddIntputDelegate(OnCloseBtn);
    }

    private void CreateAllBuildButton(){
        // Restarts grid placement at the top-left slot for each rebuild.
        m_iButtonIndex = 0;
        for (int i = 0; i < MAX_BUTTONS; ++i){
            if (i < BuildsID.Length){
                AddBuildButton(BuildsID[i]);
            }
        }
    }

    private void ClearAllBuildButton(){
        foreach(GameObject buildButton in m_lstBuild){
            GameObject.Destroy(buildButton);
        }
        // Leaves m_iButtonIndex as is; CreateAllBuildButton resets it on the next rebuild.
        m_lstBuild.Clear();
    }

    private Vector3 GetButtonPos(int index){
       // Column then row from a linear index; with two columns, index 3 gives column 1, row 1,
       // i.e. local position (295, -90, 0), and index 4 gives (0, -180, 0).
       int moveX = index % m_iButtonColum;
       int moveY = index / m_iButtonColum;

        return new Vector3 (m_vectorDis.x * moveX, m_vectorDis.y * moveY, 0);
    }

    private void AddBuildButton(int buildID){
        //create build button
        if (m_resBuildBtn == null){
            // The button prefab is loaded lazily and cached until Destory clears it.
            m_resBuildBtn = (GameObject)Resources.Load(RES_BUILD_BTN);
        }
        
        GameObject buildBtn = (GameObject)GameObject.Instantiate(m_resBuildBtn);
        buildBtn.transform.parent = m_cBtnLstParent.transform;
        // Takes the current grid slot, then the index is advanced, so buttons fill left to right,
        // then down.
        buildBtn.transform.localPosition = GetButtonPos(m_iButtonIndex);
        // Resets scale after reparenting so the button is not affected by the parent's scale.
        buildBtn.transform.localScale = Vector3.one;
        buildBtn.name = buildID.ToString();  //save build id as the name

        m_iButtonIndex++;

        //set event
        GUIComponentEvent eventTrigger = buildBtn.AddComponent<GUIComponentEvent>();
        // The build id is passed back as arg[0] to OnBuildBtn on every input event.
        eventTrigger.AddIntputDelegate(OnBuildBtn, buildID); 

        //save it
        m_lstBuild.Add(buildBtn);

        //-----set button content

        //get componemnt
        UILabel lbBuildName = buildBtn.transform.Find(GUI_BTN_BUILD_NAME).GetComponent<UILabel>();
        UISprite spIcon = buildBtn.transform.Find(GUI_BTN_BUILD_ICON).GetComponent<UISprite>();
        UILabel lbWood  = buildBtn.transform.Find(GUI_BTN_BUILD_CONSUM_WOOD).GetComponent<UILabel>();
        UILabel lbIron  = buildBtn.transform.Find(GUI_BTN_BUILD_CONSUM_IRON).GetComponent<UILabel>();
        UILabel lbFood  = buildBtn.transform.Find(GUI_BTN_BUILD_CONSUM_FOOD).GetComponent<UILabel>();
        UILabel lbMoney = buildBtn.transform.Find(GUI_BTN_BUILD_CONSUM_MONEY).GetComponent<UILabel>();
		UILabel lbBuildNum = buildBtn.transform.Find(GUI_BTN_BUILD_YONGYOU).GetComponent<UILabel>();

		
        // An id of 0 leaves the name empty and hides the icon; no cost or count labels are filled.
        if (buildID == 0){
            //empty build
            lbBuildName.text = "";
            spIcon.gameObject.SetActiveRecursively(false);
        }else{
            //get data from table
            string strName  = BuildTableManager.GetInstance().GetBuild(buildID).Name;
            string strImg   = BuildTableManager.GetInstance().GetBuild(buildID).Img;
            int woodNum     = BuildTableManager.GetInstance().GetBuild(buildID).DecWoodNum;
            int ironNum     = BuildTableManager.GetInstance().GetBuild(buildID).DecIronNum;
            int foodNum     = BuildTableManager.GetInstance().GetBuild(buildID).DecFoodNum;
            int moneyNum    = BuildTableManager.GetInstance().GetBuild(buildID).DecMoneyNum;

            //set data in gui

            //name
            lbBuildName.text = strName;

            //icon
            spIcon.spriteName = strImg;


            //resource
            Game.Utili.GameGUIUtility.SetLabelColor(lbWood, woodNum, Role.ROLE.GetBaseProperty().WoodNum);
            Game.Utili.GameGUIUtility.SetLabelColor(lbIron, ironNum, Role.ROLE.GetBaseProperty().IronNum);
            Game.Utili.GameGUIUtility.SetLabelColor(lbFood, foodNum, Role.ROLE.GetBaseProperty().FoodNum);
            Game.Utili.GameGUIUtility.SetLabelColor(lbMoney, moneyNum, Role.ROLE.GetBaseProperty().MoneyNum);

            lbWood.text = woodNum.ToString();
            lbIron.text = ironNum.ToString();
            lbFood.text = foodNum.ToString();
            lbMoney.text = moneyNum.ToString();

            // Cleared first so the label stays empty if the id is not in BuildsID.
            lbBuildNum.text = string.Empty;

            //build num limit			
            for (int i = 0; i < BuildsID.Length; ++i)
            {
                // Finds the id's position in BuildsID to read the owned count for that building
                // type.
                if (buildID == BuildsID[i])
                {
                    int ownNum = Role.ROLE.GetBaseProperty().M_ArrBulidNum[i];

                    RoleLevelExTable table = RoleTableManager.GetInstance().GetRoleLevelExTable(Role.ROLE.GetBaseProperty().Level);
                    // Without a level table the label shows a limit of 1 and stops there.
                    if (table == null)
                    {
                        lbBuildNum.text = "拥有" + ownNum + "/" + 1;
                        break;
                    }

                    // Each known id reads its own column of the level table; an id with no branch
                    // keeps a limit of 1.
                    int maxNum = 1;

                    if (buildID == 30000)
                    {
                        maxNum = table.TreeFarmNum;
                    }
                    else if (buildID == 30100)
                    {
                        maxNum = table.MaxMineNum;
                    }
                    else if (buildID == 30200)
                    {
                        maxNum = table.MaxFarmNum;
                    }
                    else if (buildID == 30300)
                    {
                        maxNum = table.MaxRoomNum;
                    }
                    else if (buildID == 30500)
                    {
                        maxNum = table.MaxBarracksNum;
                    }

                    // A limit of zero or less is shown as unlimited rather than as a number.
                    if (maxNum > 0)
                    {
                        lbBuildNum.text = "拥有" + ownNum + "/" + maxNum;
                    }
                    else
                    {
                        lbBuildNum.text = "拥有" + ownNum + "/无限";
                    }

                    // At or over a positive limit the count is tinted with the C88383 colour; e.g.
                    // 3 owned with a limit of 3 is tinted.
                    if (ownNum >= maxNum && maxNum > 0){
                        lbBuildNum.color = NGUITools.ParseColor("C88383", 0);
                    }

                    break;
                }
            }
        }
    }

    /// <summary>
    /// Fills a condition widget: hidden when the building has no prerequisite (type or level 0),
    /// otherwise labelled with the prerequisite building's name and tinted when the field does not
    /// meet it.
    /// </summary>
    private void SetBuildCondition(GameObject obj, int tableID){
        int conditionType  = BuildTableManager.GetInstance().GetBuild(tableID).ConditionType;
        int conditionLevel = BuildTableManager.GetInstance().GetBuild(tableID).ConditionLevel;

        if ((conditionType == 0) || (conditionLevel == 0)){
            obj.SetActiveRecursively(false);
            return;
        }else{
            obj.SetActiveRecursively(true);
        }

        BuildTable conditionTable = null;

        //find condition name

        foreach(BuildTable table in BuildTableManager.GetInstance().MapBuilds.Values){
            if ((table.Type == conditionType) && (table.Level == conditionLevel)){
                conditionTable = table;
                break;
            }
        }

        UILabel lbName = obj.transform.Find(GUI_LABEL_CONDITION_NAME).GetComponent<UILabel>();
        if (conditionTable != null){
            lbName.text = conditionTable.Name;
        }else{
            // Shown when no table entry matches the required type and level.
            lbName.text = "条件错误";
        }

        //check is enough
        bool bEnough = CheckBuildCondition(tableID);
        if (!bEnough){
			lbName.color = NGUITools.ParseColor("C88383", 0);
        }

        return;
    }

    /// <summary>
    /// The condition is met when it is empty (type or level 0) or when any building on the current
    /// field has the required type and a level at least the required one; e.g. requiring type 5
    /// level 2 is met by a type-5 level-3 building.
    /// </summary>
    public bool CheckBuildCondition(int tableID){
        int conditionType  = BuildTableManager.GetInstance().GetBuild(tableID).ConditionType;
        int conditionLevel = BuildTableManager.GetInstance().GetBuild(tableID).ConditionLevel;
        bool bConditionOk = false;
     
        //找到Filed
        Field field = Role.ROLE.GetFieldProperty().GetField(m_iFiledID);

        //不需要条件
        if ((conditionType == 0) || (conditionLevel == 0))
        {
            bConditionOk = true;
            return bConditionOk;
        }

        foreach (Building building in field.GetAllBuilding())
        {
            if ((building.Type == conditionType) &&
                 (building.Level >= conditionLevel))
            {
                bConditionOk = true;
                break;
            }
        }

        return bConditionOk;
    }

    /// <summary>
    /// Only clicks act; other input types reach the end of the method and do nothing.
    /// </summary>
    private void OnBuildBtn(GUI_INPUT_INFO info, object [] arg){
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK){
            int buildID = (int)arg[0];

            bool bResEnough = CheckResEnough(buildID);
            
            if (bResEnough)
            {
                // Order: the appoint panel is shown, then given field, slot and building, then
                // asked to refresh its recommended hero, and only then is this panel hidden.
                Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBuildAppointPanel().Show();

                //设置建造Build
                Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBuildAppointPanel().SetBuild (m_iFiledID, m_iBuildIndex, buildID);           

                //修改推荐武将
                bool bRecHevl = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBuildAppointPanel().RefreshHighestIntelligenceHero();
                
                Hiden();
            }
            return;
        }
    }

    //check
    private bool CheckResEnough(long id)
    {
        for (int i = 0; i < BuildsID.Length; ++i)
        {
            if (id == BuildsID[i])
            {
                int ownNum = Role.ROLE.GetBaseProperty().M_ArrBulidNum[i];

                RoleLevelExTable table = RoleTableManager.GetInstance().GetRoleLevelExTable(Role.ROLE.GetBaseProperty().Level);
                if (table == null)
                {
                    break;
                }

                int maxNum = 1;

                if (id == 30000)
                {
                    maxNum = table.TreeFarmNum;
                }
                else if (id == 30100)
                {
                    maxNum = table.MaxMineNum;
                }
                else if (id == 30200)
                {
                    maxNum = table.MaxFarmNum;
                }
                else if (id == 30300)
                {
                    maxNum = table.MaxRoomNum;
                }
                else if (id == 30500)
                {
                    maxNum = table.MaxBarracksNum;
                }
                
                // Blocked case: a positive limit already reached; the method then looks for the
                // next level that raises it.
                if ((maxNum <= ownNum) && (maxNum > 0))
                {
                    // Reported level when no level up to 60 raises the limit above the owned
                    // count.
                    int iAchieveLevel = 60;

                    //寻找可再创建此类建筑的等级
                    for (int iLevel = Role.ROLE.GetBaseProperty().Level + 1; iLevel <= 60; ++iLevel)
                    {
                        RoleLevelExTable tableRL = RoleTableManager.GetInstance().GetRoleLevelExTable(iLevel);

                        if ((id == 30000) && (tableRL.TreeFarmNum > ownNum))
                        {
                            iAchieveLevel = iLevel;
                            break;
                        }
                        else if ((id == 30100) && (tableRL.MaxMineNum > ownNum))
                        {
                            iAchieveLevel = iLevel;
                            break;
                        }
                        else if ((id == 30200) && (tableRL.MaxFarmNum > ownNum))
                        {
                            iAchieveLevel = iLevel;
                            break;
                        }
                        else if ((id == 30300) && (tableRL.MaxRoomNum > ownNum))
                        {
                            iAchieveLevel = iLevel;
                            break;
                        }
                        else if ((id == 30500) && (tableRL.MaxBarracksNum > ownNum))
                        {
                            iAchieveLevel = iLevel;
                            break;
                        }                      
                    }

                    
                    // Shows a yes-only message with the level found; the click then does not open
                    // the appoint panel.
                    Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes("当前等级此建筑数量到达上限，当到达[ " + iAchieveLevel + " 级]可再创建此类建筑");
                    return false;

                }

                break;
            }
        }

        return true;
    }

    /// <summary>
    /// Like ClearAllBuildButton, but also resets the grid index.
    /// </summary>
    private void ClearAllButtons(){
        foreach(GameObject obj in m_lstBuild){
            GameObject.Destroy(obj);
        }
        m_lstBuild.Clear();
        m_iButtonIndex = 0;
    }

    private void OnCloseBtn(GUI_INPUT_INFO info, object [] arg){
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK){
            Hiden();
        }
    }

	/// <summary>
	/// Does nothing if the panel was never created. Otherwise it drops the cached button prefab and
	/// destroys the buttons before the base teardown.
	/// </summary>
	public override void Destory()
	{
        //check is created
        if (m_cGUIObject == null){
            return;
        }

        //destroy resource
        m_resBuildBtn = null;

        //dectroy GUI
        foreach(GameObject obj in m_lstBuild){
            GameObject.Destroy(obj);
        }

        m_lstBuild.Clear();

        base.Destory();
	}

	/// <summary>
	/// Stores the source field and building slot before building the UI, since button handlers and
	/// the condition check read them later.
	/// </summary>
	public void Show(long fileldID, int buildIndex)
	{
        m_iFiledID = fileldID; //设置来源地点
        m_iBuildIndex = buildIndex; //设置建筑位置

        CreateGUI();
        CreateAllBuildButton();

        // Moves the panel back on screen; Hiden parks it at (10000, 10000) instead of deactivating
        // it.
        SetLocalPos (0, 0);

        base.Show();

        // Run after base.Show so the guide check sees the panel as opened.
        CheckGuide();
	}

    public override bool CheckGuide()
    {
        bool bOpened = base.CheckGuide();

        if (bOpened)
        {
            // Starts the guide only when the current guide step targets this panel's id.
            if (GUIGuideManager.GetInstance().CGuideTable.GuideGUIID == m_iID)
            {
                GUIGuideManager.GetInstance().StartGuide();
            }
        }

        return bOpened;
    }

	public override void Show()
	{
		base.Show ();
	}

	public override void Refresh()
	{
		base.Refresh();
	}

	public override void Hiden()
	{
        // Buttons are destroyed on every hide so the next Show rebuilds them with current counts
        // and limits.
        ClearAllBuildButton();
        SetLocalPos (10000, 10000);
        base.Hiden();
	}
}
