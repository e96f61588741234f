/*
 * Builds and drives the task panel: a list of task buttons on the left and the selected task's
 * text, condition and rewards on the right. Show creates the UI once through CreateGUI, resets the
 * selection, then calls Refresh. Refresh rebuilds the buttons from the role's completed and
 * in-progress tasks and picks which one is selected. SetRightTaskContain fills the detail labels
 * and enables the finish button only for a completed task. Selection is held in m_iSelectTaskID
 * and m_mapTaskBtns, which the click handlers, Refresh and SetRightTaskContain all read and
 * update.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Game.Utili;
using Game.Base;

/// <summary>
/// 任务GUI
/// </summary>
public class GUITask : GUIBase
{
    #region define model GameObject name
    /// <summary>
    /// Looked up with GameObject.Find when the panel is first created; the panel instance is
    /// parented under it.
    /// </summary>
    private const string GUI_ANCHOR = "ROOT/Anchor_Center";
    //resource
    private const string RES_MAIN = "GUITask/Mission";
    /// <summary>
    /// Prefab instantiated once per task button by AddTaskBtn; CreateGUI loads it together with the
    /// reward-item prefab.
    /// </summary>
    private const string RES_BTN_TASK = "GUITask/MissionBtn";
    private const string RES_REWARD_ITEM = "GUITask/RewardItem";
    //GameObject name
    private const string GUI_BTN_MAIN = "All_Button/Tag/Main";
    private const string GUI_BTN_DAY = "All_Button/Tag/Day";
    private const string GUI_BTN_ACTIVITY = "All_Button/Tag/Activity";
    private const string GUI_BTN_CLOSE = "All_Button/Close";
    private const string GUI_BTN_FINISH = "All_Button/Finish";
    //dat
    private const string GUI_OBJ_BTN_PARENT= "MissionBtns/Parent";
    private const string GUI_OBJ_REWARD_PARENT = "RewardParent";
    private const string GUI_LABEL_TASK_TXT = "Dats/Txt";
    private const string GUI_LABEL_TASK_CONDITION = "Dats/ConditionTxt";
    private const string GUI_LABEL_TASK_REWARD_TXT = "Dats/RewardTxt";
    //tag btn
    private const string GUI_LABEL_TAG_BTN_TXT = "Text";
    private const string GUI_SPRITE_TAG_BTN_BACK = "Back";
    private const string GUI_BACK_NORMAL_SPRITE = "Tab_page_n";
    private const string GUI_BACK_PRESS_SPRITE = "Tab_page_chick";
    private readonly Color32 GUI_TEXT_NORMAL_COLOR = new Color32(123, 114, 94, 255);
    private readonly Color32 GUI_TEXT_PRESS_COLOR = new Color32(193, 178, 145, 255);
    //task btn
    private const string GUI_LABEL_BTN_NAME = "name";
    private const string GUI_SPRITE_BTN_BACK = "back";
    //reward ite
    private const string GUI_SPRITE_REWARD_ICON = "Icon";
    private const string GUI_LABEL_REWARD_NUM = "Num";
    #endregion

    /// <summary>
    /// Stays null until CreateGUI runs; AddTaskBtn logs an error and adds nothing while it is null.
    /// </summary>
    private GameObject m_cResTaskBtn;
    private GameObject m_cResTaskRewardItem;

    private GameObject m_cObjMissionBtnParent;
    private GameObject m_cObjRewardParent;
    private UILabel m_cLabelMissionTxt;
    private UILabel m_cLabelMissionCondition;
    private UILabel m_cLabelMissionRewardTxt;
    private GameObject m_cBtnFinish;

    #region task gameobject
    /// <summary>
    /// -1 means no task is selected. Show and every tag handler reset it to -1, so the next Refresh
    /// selects the first button.
    /// </summary>
    private int m_iSelectTaskID = -1;
    /// <summary>
    /// Keyed by task TableID. Refresh rebuilds it from scratch, and selection and highlighting look
    /// buttons up through it.
    /// </summary>
    private Dictionary<int, GameObject> m_mapTaskBtns =new Dictionary<int, GameObject>();
    /// <summary>
    /// Position for the next task button; it moves by m_cVectorBtnDis after each add. So the first
    /// button sits at y 0, the second at -35 and the third at -70. ClearAllTaskBtns resets it to
    /// zero.
    /// </summary>
    private Vector3 m_cVectorNextBtnPos = Vector3.zero;
    private Vector3 m_cVectorBtnDis = new Vector3(0, -35, 0);

    private Vector3 m_cVectorNextRewardItemPos = Vector3.zero;
    private Vector3 m_cVectorRewardDis = new Vector3(70, 0, 0);

    #endregion

    #region tag gameobject
    private int m_iCurrentSelectTaskType;
    private Vector3 m_cVectorTagNextPos = Vector3.zero;
    /// <summary>
    /// Step between visible tag buttons in RefreshTagPos, so the tags sit at x 0, 105, 210 in
    /// dictionary order.
    /// </summary>
    private Vector3 m_cVectorTagDis = new Vector3(105, 0, 0);
    /// <summary>
    /// Indexed by the Task.TASK_TYPE_* value, not by position; CreateGUI fills it once, so
    /// calling CreateGUI again would throw on the duplicate keys.
    /// </summary>
    Dictionary<int, GameObject> m_lstTaskTagBtns = new Dictionary<int, GameObject>();
    #endregion

    /// <summary>
    /// Sets the GUI ID that CheckGuide compares against the guide table to decide whether a guide
    /// belongs to this panel.
    /// </summary>
    public GUITask(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
        m_iID = GUI_DEFINE.GUI_MISSION;
       
    }   

    public override void Initialize()
    {
        m_eLayer = GUILAYER.GUI_PANEL;
        
    }


    #region GUI create
    /// <summary>
    /// Runs its body only once per panel object. Later calls return at the null check, so the tag
    /// dictionary is filled a single time.
    /// </summary>
    private void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }
        GameObject objPanel = GameObject.Find(GUI_ANCHOR);
        GameObject resTaskObj = Resources.Load(RES_MAIN) as GameObject;
        m_cResTaskBtn = Resources.Load(RES_BTN_TASK) as GameObject;
        m_cResTaskRewardItem = Resources.Load(RES_REWARD_ITEM) as GameObject;
        //object
        m_cGUIObject = GameObject.Instantiate(resTaskObj) as GameObject;
        // Must follow Instantiate, because SetParent acts on the m_cGUIObject just created.
        SetParent(objPanel.transform);
        m_cObjMissionBtnParent = m_cGUIObject.transform.Find(GUI_OBJ_BTN_PARENT).gameObject;
        m_cObjRewardParent = m_cGUIObject.transform.Find(GUI_OBJ_REWARD_PARENT).gameObject;
        m_cLabelMissionTxt = m_cGUIObject.transform.Find(GUI_LABEL_TASK_TXT).GetComponent<UILabel>();
        m_cLabelMissionCondition = m_cGUIObject.transform.Find(GUI_LABEL_TASK_CONDITION).GetComponent<UILabel>();
        m_cLabelMissionRewardTxt = m_cGUIObject.transform.Find(GUI_LABEL_TASK_REWARD_TXT).GetComponent<UILabel>();
        m_cBtnFinish = m_cGUIObject.transform.Find(GUI_BTN_FINISH).gameObject;
        GameObject closeBtn = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        //tags
        GameObject mainBtn = m_cGUIObject.transform.Find(GUI_BTN_MAIN).gameObject;
        GameObject dayBtn = m_cGUIObject.transform.Find(GUI_BTN_DAY).gameObject;
        GameObject activityBtn = m_cGUIObject.transform.Find(GUI_BTN_ACTIVITY).gameObject;
        // All three tags start unselected. Later the main tag alone is switched on and becomes the
        // current type.
        GameGUIUtility.SetTagState(mainBtn, false);
        GameGUIUtility.SetTagState(dayBtn, false);
        GameGUIUtility.SetTagState(activityBtn, false);
        m_lstTaskTagBtns.Add((int)Task.TASK_TYPE_MAIN, mainBtn);
        m_lstTaskTagBtns.Add((int)Task.TASK_TYPE_DAY, dayBtn);
        m_lstTaskTagBtns.Add((int)Task.TASK_TYPE_ACTIVITY, activityBtn);
        
        //event
        GUIComponentEvent ev = m_cBtnFinish.AddComponent<GUIComponentEvent>();
        ev.AddIntputDelegate(OnFinish);
        ev = closeBtn.AddComponent<GUIComponentEvent>();
        ev.AddIntputDelegate(OnClose);

        ev = mainBtn.AddComponent<GUIComponentEvent>();
        ev.AddIntputDelegate(OnTagMain);
        ev = dayBtn.AddComponent<GUIComponentEvent>();
        ev.AddIntputDelegate(OnTagDay);
        ev = activityBtn.AddComponent<GUIComponentEvent>();
        ev.AddIntputDelegate(OnTagActivity);

        GameGUIUtility.SetTagState(m_lstTaskTagBtns[(int)Task.TASK_TYPE_MAIN], true);
        // The SetRightTaskContain(-1) that follows runs while m_mapTaskBtns is still empty, so the
        // detail labels show the placeholder text until the first Refresh.
        m_iCurrentSelectTaskType = (int)Task.TASK_TYPE_MAIN;
        //init

        SetRightTaskContain(-1);

    }

    /// <summary>
    /// Lays out only the active tags, left to right from the origin. For example, if just the main
    /// and activity tags are active, they land at x 0 and x 105 with no gap for the hidden one.
    /// </summary>
    private void RefreshTagPos()
    {
        m_cVectorTagNextPos = Vector3.zero;
        foreach (GameObject obj in m_lstTaskTagBtns.Values)
        {
            if (obj.active)
            {
                obj.transform.localPosition = m_cVectorTagNextPos;
                m_cVectorTagNextPos += m_cVectorTagDis;
            }
        }
    }
    #endregion

    #region GUI method

    /// <summary>
    /// Destroys every tracked task button and resets the layout position, so the next AddTaskBtn
    /// starts again at the top.
    /// </summary>
    private void ClearAllTaskBtns()
    {
        foreach (GameObject go in m_mapTaskBtns.Values)
        {
            GameObject.Destroy(go);
        }

        m_mapTaskBtns.Clear();
        m_cVectorNextBtnPos = Vector3.zero;
    }

    /// <summary>
    /// Instantiates one task button under the button parent at the next slot, sets its label, and
    /// wires its click to OnTaskBtn.
    /// </summary>
    private void AddTaskBtn(int taskID, string name)
    {
        if (m_cResTaskBtn == null)
        {
            Debug.LogError("m_cResTaskBtn is null!!");
            return;
        }
        GameObject taskBtn = GameObject.Instantiate(m_cResTaskBtn) as GameObject;
        taskBtn.transform.parent = m_cObjMissionBtnParent.transform;
        taskBtn.transform.localScale = Vector3.one;
        taskBtn.transform.localPosition = m_cVectorNextBtnPos;
        m_cVectorNextBtnPos += m_cVectorBtnDis;
        UILabel label = taskBtn.transform.Find(GUI_LABEL_BTN_NAME).GetComponent<UILabel>();

        label.text = name;

        GUIComponentEvent ev = taskBtn.AddComponent<GUIComponentEvent>();
        // The taskID is stored with the delegate and comes back as arg[0] in OnTaskBtn.
        ev.AddIntputDelegate(OnTaskBtn, taskID);

        // A duplicate ID logs an error and the new button is not added to the map; the first
        // button with that ID stays the tracked one.
        if (!m_mapTaskBtns.ContainsKey(taskID))
        {
            m_mapTaskBtns.Add(taskID, taskBtn);
        }
        else
        {
            Debug.LogError("m_mapTaskBtns 's gameobject duplicate!! " + taskID);
        }
    }

    /// <summary>
    /// Writes the text into the first UILabel found under the given object.
    /// </summary>
    private void SetTaskBtnName(GameObject obj, string text)
    {
        UILabel label = obj.transform.GetComponentInChildren<UILabel>();
        label.text = text;
    }

    /// <summary>
    /// Turns off the "back" child of every tracked button, then recursively activates the chosen
    /// button, which switches its "back" child on again. An ID not in the map leaves every button
    /// without its back sprite.
    /// </summary>
    private void SetTaskBtnSelect(int taskID)
    {
        foreach (GameObject go in m_mapTaskBtns.Values)
        {
            GameObject sprite = go.transform.Find(GUI_SPRITE_BTN_BACK).gameObject;
            sprite.SetActiveRecursively(false);
        }

        if (m_mapTaskBtns.ContainsKey(taskID))
        {
            m_mapTaskBtns[taskID].SetActiveRecursively(true);
        }
    }

    /// <summary>
    /// Rebuilds the task list from the role's task property and restores or resets the selection.
    /// The detail pane, guide check and base refresh follow it.
    /// </summary>
    public void Refresh()
    {
        TaskProperty taskProp = Role.ROLE.GetTaskProperty();
        List<Task> tasks = taskProp.GetAllCompleteAbilityTask();
        List<Task> advanceTasks = taskProp.GetAllAdvanceTask();

        // Both lists are ordered by ascending TableID through Comparison before any button is
        // created.
        tasks.Sort(Comparison);
        advanceTasks.Sort(Comparison);

        // On every refresh the main tag is shown and the day and activity tags are hidden,
        // whichever tag was clicked.
        m_lstTaskTagBtns[(int)Task.TASK_TYPE_MAIN].SetActiveRecursively(true);
        m_lstTaskTagBtns[(int)Task.TASK_TYPE_DAY].SetActiveRecursively(false);
        m_lstTaskTagBtns[(int)Task.TASK_TYPE_ACTIVITY].SetActiveRecursively(false);

        // Completed tasks are added first and in-progress tasks after, so completed ones take the
        // upper slots.
        ClearAllTaskBtns();

        foreach (Task task in tasks)
        {
            AddTaskBtn(task.TableID, task.Name);
        }

        foreach (Task task in advanceTasks)
        {
            AddTaskBtn(task.TableID, task.Name);
        }
        // A missing selection or a stale one (its task is gone after the rebuild) falls back to
        // the first key the dictionary enumerates. If there are no buttons, -1 or the stale ID is
        // passed on, and SetRightTaskContain decides what to display.
        if (m_iSelectTaskID == -1 || !m_mapTaskBtns.ContainsKey(m_iSelectTaskID))
        {
            if (m_mapTaskBtns.Values.Count >= 1)
            {
                int taskID = m_mapTaskBtns.Keys.ToArray()[0];
                SetTaskBtnSelect(taskID);
                m_iSelectTaskID = taskID;
            }
            SetRightTaskContain(m_iSelectTaskID);
        }
        else
        {
            SetTaskBtnSelect(m_iSelectTaskID);
            SetRightTaskContain(m_iSelectTaskID);
        }
        // Runs after the list and details are filled, so a started guide sees the final panel
        // state.
        CheckGuide();

        base.Refresh();
    }

    /// <summary>
    /// Looks the ID up among completed tasks first, then among in-progress tasks. If it finds one,
    /// it fills the description, condition and reward labels.
    /// </summary>
    private void SetRightTaskContain(int taskID)
    {
        TaskProperty taskProp = Role.ROLE.GetTaskProperty();
        Task task = null;
        bool isComplete = false;


        // The completed list is checked first, so a task present in both lists is shown as
        // complete with the finish button enabled.
        if (task == null)
        {
            task = taskProp.GetCompleteAbilityTask(taskID);
            if (task != null)
            {
                isComplete = true;
            }
        }

        if (task == null)
        {
            task = taskProp.GetAdvanceTask(taskID);
            if (task != null)
            {
                isComplete = false;
            }
        }

        // The finish button is enabled only when the task came from the completed list. It is
        // disabled for in-progress and unknown IDs.
        GameGUIUtility.SetRedImageButtonEnable(m_cBtnFinish, isComplete);

        if (task != null)
        {

            //Task Text
            if (string.IsNullOrEmpty(task.Describe))
            {
                m_cLabelMissionTxt.text = "无";
            }
            else
            {
                // The replacement is written back into task.Describe itself, so later displays of
                // the same Task object find no %Name left to replace.
                if (task.Describe.Contains("%Name"))
                {
                    task.Describe = task.Describe.Replace("%Name", Role.ROLE.GetBaseProperty().RoleName);
                }
                m_cLabelMissionTxt.text = task.Describe;
            }

            int conditionCount = task.LstSubMode.Length;
            string condition = string.Empty;
            condition = task.ConditionDescribe;
            // The colored completed or not-completed suffix is appended to the condition text in
            // every case.
            condition += isComplete ? "    ([8ebd74]已完成[-])" : "    ([da7a7a]未完成[-])";
            if (condition.Equals(string.Empty))
            {
                m_cLabelMissionCondition.text = "无";
            }
            else
            {
                m_cLabelMissionCondition.text = condition;
            }

           
            int food = 0;
            int iron = 0;
            int money = 0;
            int wood = 0;
            int rewardItemCount = 0;
            int[] rewardItems = null;
            int[] rewardNum = null;


            // A DynamicRewardID of 0 takes the rewards from the task itself. Any other value reads
            // them from the mission level reward table for that ID at the role's current level.
            if (task.DynamicRewardID == 0)
            {
                food = task.Food;
                iron = task.Iron;
                money = task.Money;
                wood = task.Wood;
                rewardItemCount = task.LstRewardItem.Length;
                rewardItems = task.LstRewardItem;
                rewardNum = task.LstRewardItemNum;
                
            }
            else
            {
                MissionLevelRewardTable rewardTable = Singleton<TaskTableManager>
                    .GetInstance().GetMissionLevelRewardTable(task.DynamicRewardID, Role.ROLE.GetBaseProperty().Level);
                if (rewardTable != null)
                {
                    food = rewardTable.Food;
                    iron = rewardTable.Iron;
                    money = rewardTable.Money;
                    wood = rewardTable.Wood;
                    rewardItemCount = rewardTable.LstRewardItem.Length;
                    rewardItems = rewardTable.LstRewardItem;
                    rewardNum = rewardTable.LstRewardItemNum;
                }
                else
                {
                    // With no table found, the resource amounts stay 0 and rewardItemCount stays
                    // 0, so the loop below skips the null arrays.
                    GameLog.LogError("not found MissionLevelRewardTable ! " + task.DynamicRewardID);
                }
            }

            //Reward Text
            string reward = string.Empty;
            // Resource lines come first, then a newline, then the item rewards. rewardItems and
            // rewardNum are read in parallel at the same index.
            SetRewardResource(ref reward, task.Experience, wood, iron, food, money);
            reward += "\n";
            for (int i = 0; i < rewardItemCount; i++)
            {
                int id = rewardItems[i];
                int num = rewardNum[i];
                // IDs of 100 or less are skipped here. Items whose table lookup fails are skipped
                // too, so neither appears in the reward text.
                if (id > 100)
                {

                    ItemTable item = Singleton<ItemTableManager>.GetInstance().GetItem(id);
                    if (item != null)
                    {
                        string name = item.Name;
                        reward += name + " × " + num + "   ";
                    }
                }
            }
            m_cLabelMissionRewardTxt.text = reward;
        }
        else if (m_mapTaskBtns.Values.Count >= 1)
        {
            // When the ID matches no task but buttons exist, the first dictionary key is
            // highlighted and displayed through a recursive call, and then stored as the
            // selection.
            int firstTaskID = m_mapTaskBtns.Keys.ToArray()[0];
            SetTaskBtnSelect(firstTaskID);
            SetRightTaskContain(firstTaskID);
            m_iSelectTaskID = firstTaskID;
        }
        else
        {
            // No task and no buttons, so every detail label shows the placeholder.
            m_cLabelMissionRewardTxt.text = "无";
            m_cLabelMissionCondition.text = "无";
            m_cLabelMissionTxt.text = "无";
        }
    }

    /// <summary>
    /// Appends one entry for each non-zero amount, and the experience entry ends its own line. For
    /// example, exp 50, wood 0, money 200 gives the reputation entry "× 50" plus a newline, then
    /// the money entry "× 200"; wood, iron and food add nothing.
    /// </summary>
    private void SetRewardResource(ref string txt, int exp, int wood, int iron, int food, int money)
    {
        string space = "  ";
        if (exp != 0)
        {
            txt += "声望 × " + exp + space + "\n";
        }
        if (wood != 0)
        {
            txt += "木材 × " + wood + space;
        }
        if (iron != 0)
        {
            txt += "铁矿 × " + iron + space;
        }
        if (food != 0)
        {
            txt += "粮食 × " + food + space;
        }
        if (money != 0)
        {
            txt += "金钱 × " + money + space;
        }
    }


    /// <summary>
    /// Maps a resource type constant to its display name. Any other ID yields an empty string, so
    /// the produce condition text then carries just the number.
    /// </summary>
    private string GetResourceTxt(int id)
    {
        switch (id)
        {
            case (int)GAME_DEFINE.RESOURCES_WOOD: return "木材";
            case (int)GAME_DEFINE.RESOURCES_IRON: return "铁矿";
            case (int)GAME_DEFINE.RESOURCES_FOOD: return "粮食";
            case (int)GAME_DEFINE.RESOURCES_MONEY: return "铜钱";
        }
        return string.Empty;
    }

    /// <summary>
    /// Appends one condition line to txt for the given check mode, and marks it completed unless
    /// complete is 0. Unlisted mode IDs append nothing.
    /// </summary>
    private void GetConditionTxt(ref string txt,
        int index,
        int modeID, int typeID, int complete, int num)
    {
        string space = complete == 0 ? "    ([da7a7a]未完成[-])" : "    ([8ebd74]已完成[-])";
        string dot = "  " + space + "   ";

        // Only the entry with index 1 ends with a newline, so it starts a new line for whatever is
        // appended after it.
        if (index == 1)
        {
            dot += "\n";
        }
        switch (modeID)
        {
            case (int)CheckModeID.MODE_CHECK_IN_PRODUCE:
                txt += "每小时" + GetResourceTxt(typeID) + num + dot;
                break;
            case (int)CheckModeID.MODE_CHECK_IN_LEVELUP:
                txt += "提升到等级" + typeID + dot;
                break;
            case (int)CheckModeID.MODE_CHECK_IN_BUILD:
                // Level 1 of the build table entry is written as constructing the building; any
                // other level is written as upgrading it.
                string name = Singleton<BuildTableManager>.GetInstance().GetBuild(typeID).Name;
                int level = Singleton<BuildTableManager>.GetInstance().GetBuild(typeID).Level;
                if (level == 1)
                {
                    txt += "建造建筑" + name + dot;
                }
                else
                {
                    txt += "升级建筑" + name + dot;
                }
                break;
            case (int)CheckModeID.MODE_CHECK_IN_BATTLE:
                txt += "进行国战" + dot;
                break;
            case (int)CheckModeID.MODE_CHECK_IN_JOINARMY:
                txt += "加入军团" + dot;
                break;
            case (int)CheckModeID.MODE_CHECK_IN_CREATEARMY:
                txt += "创建军队" + dot;
                break;
            case (int)CheckModeID.MODE_CHECK_IN_JOINVITE:
                txt += "参加投票" + dot;
                break;
            case (int)CheckModeID.MODE_CHECK_IN_MONSTER:
                txt += "杀死秘境怪物" + dot;
                break;
            case (int)CheckModeID.MODE_CHECK_IN_RAID:
                txt += "封地偷袭" + dot;
                break;
            case (int)CheckModeID.MODE_CHECK_IN_UPGRADE_BUILD:
                txt += "建造建筑" + dot;
                break;
            case (int)CheckModeID.MODE_CHECK_IN_UPGRADE_BUILD_GROUP:
                txt += "建造封地" + dot;
                break;
            case (int)CheckModeID.MODE_CHECK_IN_RECUIT:
                txt += "招募英雄" + dot;
                break;
        }
    }

    /// <summary>
    /// Orders tasks by ascending TableID, for example IDs 30, 12, 25 sort to 12, 25, 30; equal IDs
    /// compare as 0.
    /// </summary>
    private int Comparison(Task x, Task y)
    {
        if (x.TableID > y.TableID)
        {
            return 1;
        }
        else if (x.TableID < y.TableID)
        {
            return -1;
        }
        return 0;
    }
    #endregion

    #region gameobject show hide destory refresh set

    /// <summary>
    /// CreateGUI runs first because Refresh needs the labels, maps and tag buttons it sets up.
    /// Resetting the type and selection first makes each opening start on the main tag with the
    /// first task selected.
    /// </summary>
    public override void Show()
    {
        CreateGUI();
        m_iCurrentSelectTaskType = (int)Task.TASK_TYPE_MAIN;
        m_iSelectTaskID = -1;
        base.Show();
        SetLocalPos(0,0);
        Refresh();
    }

    /// <summary>
    /// Starts the guide only when the base check passes and the current guide entry targets this
    /// panel's GUI ID.
    /// </summary>
    public override bool CheckGuide()
    {
        bool vRet = base.CheckGuide();
        if (vRet)
        {
            if (Singleton<GUIGuideManager>.GetInstance().CGuideTable.GuideGUIID == m_iID)
            {
                Singleton<GUIGuideManager>.GetInstance().StartGuide();
            }
        }
        return vRet;
    }
    /// <summary>
    /// Hides the panel by moving it 10000 units along each axis before the base hide runs.
    /// </summary>
    public override void Hiden()
    {

        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }
    /// <summary>
    /// Empties both button dictionaries, then hands the rest of the teardown to the base class.
    /// </summary>
    public override void Destory()
    { 
        m_mapTaskBtns.Clear();
        m_lstTaskTagBtns.Clear();
        base.Destory();
    }
    #endregion

    #region event handler

    private void OnAnimationFinish()
    {
    }

    /// <summary>
    /// arg[0] is the task ID bound in AddTaskBtn. The click fills the details, stores the
    /// selection, then updates the highlight.
    /// </summary>
    private void OnTaskBtn(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {

            int showTaskMode = (int)arg[0];
            SetRightTaskContain(showTaskMode);
            m_iSelectTaskID = showTaskMode;
            SetTaskBtnSelect(showTaskMode);
        }
    }

    /// <summary>
    /// Sends the finish request for the selected task, shows the loading GUI, then hides this
    /// panel.
    /// </summary>
    private void OnFinish(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Singleton<SendAgent>.GetInstance().ReqMissionFnished(m_iSelectTaskID);
			m_cGUIMgr.GetGUILoading().Show();
            this.Hiden();
        }
    }

    /// <summary>
    /// The day and activity handlers follow the same steps: select the tag, record the type, clear
    /// the selection, and call Refresh, which picks the first task again.
    /// </summary>
    private void OnTagMain(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            GameGUIUtility.SetTagState(m_lstTaskTagBtns[(int)Task.TASK_TYPE_MAIN],true);
            m_iCurrentSelectTaskType = (int)Task.TASK_TYPE_MAIN;
            m_iSelectTaskID = -1;
            this.Refresh();
        }
    }

    private void OnTagDay(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            GameGUIUtility.SetTagState(m_lstTaskTagBtns[(int)Task.TASK_TYPE_DAY],true);
            m_iCurrentSelectTaskType = (int)Task.TASK_TYPE_DAY;
            m_iSelectTaskID = -1;
            this.Refresh();
        }
    }

    private void OnTagActivity(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            GameGUIUtility.SetTagState(m_lstTaskTagBtns[(int)Task.TASK_TYPE_ACTIVITY],true);
            m_iCurrentSelectTaskType = (int)Task.TASK_TYPE_ACTIVITY;
            m_iSelectTaskID = -1;
            this.Refresh();
        }
    }

    /// <summary>
    /// Only a click hides the panel; other input types are ignored.
    /// </summary>
    private void OnClose(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            this.Hiden();
        }
    }

    #endregion
}
