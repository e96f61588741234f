/*
 * Lets the player arrange armies into defence slots for the sneak-attack mode and save that layout
 * to the server. Show rebuilds every slot from a lock or unlock prefab, depending on how many
 * slots the role's current level opens. Each open slot is bound to the inherited OnPlayerDeploy
 * handler with its index. OnPlayerArmyContainer turns press, click and drag events on the army
 * list into placements: a click fills the first empty open slot, and a drag spawns a floating copy
 * that the next press drops onto a slot. Both paths write army ids into m_lstPlayerDeployID, which
 * OnOK sends before returning to the sneak-attack field on tab 0.
 */
using UnityEngine;

/// <summary>
/// 斥候进攻布阵
/// </summary>
public class GUISneakDefenceArmyDeploy : GUIArmyDeployBase
{
    /// <summary>
    /// Resources paths of the slot prefabs; Show clones the lock one for slots past the open count
    /// and the unlock one for the rest.
    /// </summary>
    const string GUI_SNEAK_DEPLOY_LOCK = "GUIArmyDeploy/ArmyDeployLock";
    const string GUI_SNEAK_DEPLOY_UNLOCK = "GUIArmyDeploy/ArmyDeployUnLock";

    /// <summary>
    /// Name of the child inside the lock prefab that carries the UILabel showing the level a slot
    /// opens at.
    /// </summary>
    const string GUI_LABEL_UNLOCK_MSG = "Msg";
        
    /// <summary>
    /// Loaded in CreateGUI only when base.CreateGUI() succeeds, used by Show as a template for each
    /// slot, and set to null in Destory.
    /// </summary>
    GameObject m_cResSneakDeployLock;
    GameObject m_cResSneakDeployUnLock;

    /// <summary>
    /// Sets the panel id and layer only; the GUI objects themselves are built later, in CreateGUI.
    /// </summary>
    public GUISneakDefenceArmyDeploy(GUIManager guiMgr):
        base(guiMgr)
    {
        m_iID = GUI_DEFINE.GUI_SNEAK_ATTACK_DEFANCE_DEPLOY;
        m_eLayer = GUILAYER.GUI_PANEL;
    }
    public override void Initialize()
    {

    }
    /// <summary>
    /// The fight effect, prefab loads and button handlers are added only when base.CreateGUI()
    /// returns true, yet this method returns true in both cases.
    /// </summary>
    protected override bool CreateGUI()
    {
        if (base.CreateGUI())
        {
            AddEffectFight();

            m_cResSneakDeployLock = Resources.Load(GUI_SNEAK_DEPLOY_LOCK) as GameObject;
            m_cResSneakDeployUnLock = Resources.Load(GUI_SNEAK_DEPLOY_UNLOCK) as GameObject;

            GUIComponentEvent cComponentEvent;
            // The fight button saves the layout through OnOK and the quit button leaves through
            // OnQuit; both handlers react only to CLICK events.
            cComponentEvent = m_cBtnFight.AddComponent<GUIComponentEvent>();
            cComponentEvent.AddIntputDelegate(this.OnOK);

            cComponentEvent = m_cBtnQuit.AddComponent<GUIComponentEvent>();
            cComponentEvent.AddIntputDelegate(this.OnQuit);
            
        }
        return true;
    }

    /// <summary>
    /// The refresh.
    /// </summary>
    public override void Refresh()
    {
        base.Refresh();
    }

    /// <summary>
    /// The show.
    /// </summary>
    public override void Show()
    {
        // Show calls CreateGUI itself, so the panel objects and slot prefabs exist before the
        // slots are rebuilt below.
        CreateGUI();

        // Number of open slots at the role's current level, read from the role-level table; slot
        // indexes 0 to iOpenNum-1 are open. Example: with 5 slots and iOpenNum 3, slots 0-2 get
        // the unlock prefab and slots 3-4 get the lock prefab.
        int iOpenNum = Game.Base.Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(Role.ROLE.GetBaseProperty().Level).IRoleSneakDeployArmyNum;

        for (int i = 0; i < m_lstPlayerDeployParentObjs.Length; i++)
        {
            if (i >= iOpenNum) //未解锁
            {
                // The unlock level is the first table level, scanning upward from 1, whose open
                // count is exactly i + 1. If no level has that exact count, the label shows 0.
                int iUnlockLv = 0;
                for (int j = 1; j <= GAME_DEFINE.MAX_ROLE_LEVEL; j++)//找到对应的阵法位解锁等级
                {
                    RoleLevelExTable cRoleLvExTable = Game.Base.Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(j);
                    if (cRoleLvExTable.IRoleSneakDeployArmyNum == i + 1)
                    {
                        iUnlockLv = cRoleLvExTable.Level;
                        break;
                    }
                }
                    
                // Each slot object is swapped for a fresh prefab clone that takes over the old
                // one's parent and local position, with unit scale. Anything parented under the
                // old slot goes with it, because Unity destroys children along with their parent.
                UnityEngine.Transform Fparent = m_lstPlayerDeployParentObjs[i].transform.parent; //格子的父对象
                Vector3 pos2 = m_lstPlayerDeployParentObjs[i].transform.localPosition;
                GameObject.Destroy(m_lstPlayerDeployParentObjs[i]);
                m_lstPlayerDeployParentObjs[i] = GameObject.Instantiate(m_cResSneakDeployLock) as GameObject;
                m_lstPlayerDeployParentObjs[i].transform.parent = Fparent; //父对象不变
                m_lstPlayerDeployParentObjs[i].transform.localScale = Vector3.one;//缩放不变
                m_lstPlayerDeployParentObjs[i].transform.localPosition = pos2;//坐标不变
                // The lock prefab must hold a child named by GUI_LABEL_UNLOCK_MSG; if it does not,
                // Find returns null and the GetComponent call throws.
                UILabel label = m_lstPlayerDeployParentObjs[i].transform.Find(GUI_LABEL_UNLOCK_MSG).GetComponent<UILabel>();
                label.text = "声望等级" + iUnlockLv + "解锁"; //显示解锁等级
            }
            else
            {
                UnityEngine.Transform Fparent = m_lstPlayerDeployParentObjs[i].transform.parent; //格子的父对象
                Vector3 pos3 = m_lstPlayerDeployParentObjs[i].transform.localPosition;
                GameObject.Destroy(m_lstPlayerDeployParentObjs[i]);
                m_lstPlayerDeployParentObjs[i] = GameObject.Instantiate(m_cResSneakDeployUnLock) as GameObject;

                m_lstPlayerDeployParentObjs[i].transform.parent = Fparent; //父对象不变
                m_lstPlayerDeployParentObjs[i].transform.localScale = Vector3.one;//缩放不变
                m_lstPlayerDeployParentObjs[i].transform.localPosition = pos3;//坐标不变

                GUIComponentEvent cComponentEvent;
                // Only open slots get an input component, and the slot index i is bound as the
                // handler argument for OnPlayerDeploy.
                cComponentEvent = m_lstPlayerDeployParentObjs[i].AddComponent<GUIComponentEvent>();
                cComponentEvent.AddIntputDelegate(this.OnPlayerDeploy, i);
            }

        }      

        // Closes the inherited enemy deploy area, then moves the panel to the origin and shows it.
        EnemyDeployClose();
                
        SetLocalPos(0, 0);

        base.Show();
    }

    /// <summary>
    /// The hiden.
    /// </summary>
    public override void Hiden()
    {
        // Hiding moves the panel 10000 units out on every axis instead of deactivating it; Show
        // brings it back with SetLocalPos(0, 0).
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }
    public override bool CheckGuide()
    {
        // The guide is started only when the base check passes and the deploy id array has at
        // least one slot.
        bool ret = base.CheckGuide();
        if (ret && m_lstPlayerDeployID.Length > 0)//进入斥候布阵强行触发一下引导
        {
            Game.Base.Singleton<GUIGuideManager>.GetInstance().StartGuide();
        }
        return ret;
    }
    /// <summary>
    /// The destory.
    /// </summary>
    public override void Destory()
    {
        m_cResSneakDeployLock = null;
        m_cResSneakDeployUnLock = null;

        base.Destory();
    }
  
    /// <summary>
    /// The quit.
    /// </summary>
    private void OnQuit(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Hides this panel first and then reopens the sneak-attack field on tab 0; nothing is
            // sent to the server on this path.
            Hiden();
            m_cGUIMgr.GetGUISneakAttackField().Show();
            m_cGUIMgr.GetGUISneakAttackField().ShowTag(0);
        }
    }

    /// <summary>
    /// The OK.
    /// </summary>
    private void OnOK(GUI_INPUT_INFO info, object[] arg)
    {
        // The whole m_lstPlayerDeployID array is sent, with 0 entries for empty slots, before the
        // panel hides and the field panel reopens on tab 0.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            //! 发包保存布阵            
            Game.Base.Singleton<SendAgent>.GetInstance().SneakSaveArmyDeployChange(m_lstPlayerDeployID);    
                        
            Hiden(); 
            GUISneakAttackField cSneakAttackField = m_cGUIMgr.GetGUISneakAttackField();
            cSneakAttackField.Show();
            cSneakAttackField.ShowTag(0);
        }
    }



    /// <summary>
    /// Handles input on an army entry in the side list; arg[0] is the army uid and arg[1] is its
    /// lock flag. PRESS completes a pending drop, CLICK auto-places the army, and DRAG either
    /// scrolls the list or moves a floating copy, depending on the drag direction ratio.
    /// </summary>
    protected override void OnPlayerArmyContainer(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.PRESS)
        {
            long llUid = (long)arg[0];
            bool bLockState = (bool)arg[1];

            // Armies already placed in a slot ignore presses, and this early return also skips
            // RefreshFightPoint.
            bool bIsSelect = m_mapPlayerArmyContainerSelect[llUid];
            if (bIsSelect)
            {
                return;
            }
            // Release only resets the drag totals and the list-scroll flag; the drop itself is
            // handled on the press that follows a drag.
            if (info.m_bDone) //松开
            {
                m_fDragDistanceX = 0f;
                m_fDragDistanceY = 0f;
                isMoving = false;
            }
            else //压力中
            {            
                // A press-down while a floating copy exists is the drop. Drag state is cleared
                // first, then a UI raycast from the mouse decides where the copy lands.
                if (m_cDragItem != null)
                {
                    m_fDragDistanceX = 0f;
                    m_fDragDistanceY = 0f;

                    isDraging = false;
                    isMoving = false; 
                
                    RaycastHit hit = new RaycastHit();
                    bool bRayCast = UICamera.Raycast(Input.mousePosition, out hit);
                    if (bRayCast)
                    {      
                        GameObject hit_obj = hit.collider.gameObject;
                        int iIndex = -1;
                        for (int i = 0; i < m_lstPlayerDeployParentObjs.Length; i++)
                        {

                            // A hit counts only when the collider belongs to a slot object itself.
                            // Placed and floating army objects have their colliders turned off, so
                            // they do not take the ray instead.
                            if (hit_obj.Equals(m_lstPlayerDeployParentObjs[i]))
                            {
                                iIndex = i;
                                break;
                            }
                        }
                        //放到了武将上面了
                        if (iIndex != -1)
                        {
                            // Dropping onto an occupied slot swaps armies: the one already there
                            // is destroyed, its list entry is un-greyed and marked free, and the
                            // dragged army takes the slot. Example: slot 1 holds army 7 and army 9
                            // is dropped on it, so army 7 becomes selectable again and
                            // m_lstPlayerDeployID[1] becomes 9.
                            if (m_lstPlayerDeployID[iIndex] != 0) //当前格子上有部队
                            {
                                //回收
                                long lBackArmyID = m_lstPlayerDeployID[iIndex];
                                GameObject go = m_lstPlayerDeployParentObjs[iIndex].transform.Find("PlayerArmyObj").gameObject;
                                GameObject.Destroy(go);
                                //部队面板取消变灰
                                GameObject goContainer = m_mapPlayerArmyContainerObjs[lBackArmyID];
                                GameObject goSelect = goContainer.transform.Find(ARMY_CONTAIN_IS_SELECT).gameObject;
                                goSelect.SetActiveRecursively(false);
                                m_mapPlayerArmyContainerSelect[lBackArmyID] = false;

                                //拖拽的部队面板变灰
                                GameObject goDragSelect = m_mapPlayerArmyContainerObjs[m_lDragArmyID].transform.Find(ARMY_CONTAIN_IS_SELECT).gameObject;
                                goDragSelect.SetActiveRecursively(true);
                                m_mapPlayerArmyContainerSelect[llUid] = true;

                                m_cDragItem.transform.parent = hit_obj.transform;
                                // Lets NGUI widgets under the slot pick up their new parent after
                                // the reparent.
                                NGUITools.MarkParentAsChanged(hit_obj);

                                m_cDragItem.transform.localScale = Vector3.one;
                                // isLocal is set before each MoveTo, so Vector3.zero is read as
                                // the slot's local centre rather than the world origin.
                                iTween.Defaults.isLocal = true;
                                iTween.MoveTo(m_cDragItem, Vector3.zero, 0.5f); //拖拽到的对象对应当前玩家，坐标move到0,0,0是格子正中心
                                m_lstPlayerDeployID[iIndex] = m_lDragArmyID;
                            }
                            else
                            {
                        
                                //这里可以直接把对象赋给其父对象
                                m_cDragItem.transform.parent = hit_obj.transform;
                                
                                m_cDragItem.transform.localScale = Vector3.one;
                                //这里采用缓动加上位置的move会比较保险
                                iTween.Defaults.isLocal = true;
                                iTween.MoveTo(m_cDragItem, Vector3.zero, 0.5f); //拖拽到的对象对应当前玩家，坐标move到0,0,0是格子正中心


                                // In the empty-slot case nothing needs recycling: the dragged
                                // army's list entry is greyed with a short 1.5x scale pop, and its
                                // uid is recorded.
                                GameObject goContainer = m_mapPlayerArmyContainerObjs[m_lDragArmyID];
                                GameObject goSelect = goContainer.transform.Find(ARMY_CONTAIN_IS_SELECT).gameObject;
                                goSelect.SetActiveRecursively(true);
                                iTween.ScaleFrom(goSelect, goSelect.transform.localScale * 1.5f, 0.2f);
                                m_mapPlayerArmyContainerSelect[llUid] = true;

                                m_lstPlayerDeployID[iIndex] = llUid;
                            }

                        }
                        else
                        {
                            //目标不明确则销毁
                            GameObject.Destroy(m_cDragItem);
                        }
                    }
                    else
                    {
                        GameObject.Destroy(m_cDragItem);
                    }
                    // Whatever the drop outcome, including a miss, the drag id returns to -1 and
                    // the copy reference is cleared, so the next drag creates a new copy.
                    m_lDragArmyID = -1;
                    m_cDragItem = null;


                }
            }
            // Fight power is recomputed after every press on an unplaced entry, releases included.
            RefreshFightPoint();
        }
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            long llUid = (long)arg[0];
            bool bLockState = (bool)arg[1];
            // Locked armies and armies already in a slot cannot be auto-placed by a click.
            if (bLockState)
                return;

            bool bIsSelect = m_mapPlayerArmyContainerSelect[llUid];
            if (bIsSelect)
            {
                return;
            }
            for (int i = 0; i < m_lstPlayerDeployID.Length; i++)
            {
                //根据等级解锁布阵
                int iOpenNum = Game.Base.Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(Role.ROLE.GetBaseProperty().Level).IRoleSneakDeployArmyNum;
                // The open count is read again on each pass, and the walk stops at the first
                // closed slot, so a click fills the lowest-indexed empty open slot. Example: open
                // count 2 with ids [5, 0, 0] puts the army in slot 1; with [5, 7, 0] nothing
                // happens, because slot 2 is closed.
                if (i + 1 > iOpenNum)//未解锁
                {
                    break;
                }

                if (m_lstPlayerDeployID[i] == 0)
                {
                    GameObject goPlayerArmy = CreatePlayerObj(m_mapPlayerArmyInfos[llUid], m_lstPlayerDeployParentObjs[i]);
                    //计算相对位置
                    GameObject goContainer = m_mapPlayerArmyContainerObjs[llUid];
                    // The list entry's position is taken to world space and then into the slot's
                    // local space. The new army therefore starts over its list entry, tweens to
                    // the slot centre, and grows from 0.01 scale.
                    Vector3 vectorWorldPos = goContainer.transform.parent.TransformPoint(goContainer.transform.localPosition);
                    Vector3 vectorLocalPos = m_lstPlayerDeployParentObjs[i].transform.InverseTransformPoint(vectorWorldPos);
                    goPlayerArmy.transform.localPosition = vectorLocalPos;
                    goPlayerArmy.collider.enabled = false;

                    iTween.Defaults.isLocal = true;
                    iTween.MoveTo(goPlayerArmy, Vector3.zero, 0.5f);
                    iTween.ScaleFrom(goPlayerArmy, new Vector3(0.01f, 0.01f, 0.01f), 0.5f);
                    m_lstPlayerDeployID[i] = llUid;

                    //点击部队面板变灰                   
                    GameObject goSelect = goContainer.transform.Find(ARMY_CONTAIN_IS_SELECT).gameObject;
                    goSelect.SetActiveRecursively(true);
                    iTween.ScaleFrom(goSelect, goSelect.transform.localScale * 1.5f, 0.2f);
                    m_mapPlayerArmyContainerSelect[llUid] = true;


                    break;
                }
            }
            RefreshFightPoint();
        }
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DRAG)
        {
            long llUid = (long)arg[0];
            bool bLockState = (bool)arg[1];

            float deltaX = info.m_vecDelta.x;
            float deltaY = info.m_vecDelta.y;

            // Deltas accumulate until a press resets them, and ratio compares horizontal travel to
            // vertical travel. With no vertical travel and nonzero X, the float division gives
            // infinity; with both at zero it gives NaN, which fails both threshold tests.
            m_fDragDistanceX += deltaX;
            m_fDragDistanceY += deltaY;

            float ratio = Mathf.Abs(m_fDragDistanceX / m_fDragDistanceY);            

            if (!isDraging)
            {
                // Positive X travel above 50 with ratio below DRAG_EFFECT_SWITCH marks the gesture
                // as a list move, which blocks a floating copy for the rest of this gesture.
                if (m_fDragDistanceX > 50f && ratio < DRAG_EFFECT_SWITCH)
                {
                    isMoving = true; //Y方向上的判断再决定是否要拖拽整个界面
                    isDraging = false;
                }    
                
                //计算拖拽偏移
                if (m_fDragContainerMaxOffsetY > 0)
                {
                    // While no copy is being dragged, each vertical delta scrolls the list,
                    // clamped to 0..m_fDragContainerMaxOffsetY; a max of 0 or less disables
                    // scrolling. Example: offset 40, delta 30, max 60 clamps to 60, and offset 10,
                    // delta -30 clamps to 0.
                    if (m_fDragContainerOffsetY + deltaY > m_fDragContainerMaxOffsetY)
                    {
                        m_fDragContainerOffsetY = m_fDragContainerMaxOffsetY;
                    }
                    else
                    {
                        if (m_fDragContainerOffsetY + deltaY < 0)
                        {
                            m_fDragContainerOffsetY = 0;
                        }
                        else
                        {
                            m_fDragContainerOffsetY += deltaY;
                        }
                    }
                }

                // Entries are relaid from zero in the order the container map yields them, each
                // one m_cVectorNextPlayerArmyDis step after the previous, shifted on y by the
                // scroll offset.
                m_cVectorNextPlayerArmyPos = Vector3.zero;
                foreach (GameObject go in m_mapPlayerArmyContainerObjs.Values)
                {                    
                    Vector3 vectorPos = m_cVectorNextPlayerArmyPos;
                    vectorPos.y += m_fDragContainerOffsetY;
                    go.transform.localPosition = vectorPos;
                    m_cVectorNextPlayerArmyPos += m_cVectorNextPlayerArmyDis;
                }
            }

            if (!isMoving)
            {
                bool bIsSelect = m_mapPlayerArmyContainerSelect[llUid];
                if (bIsSelect)
                {
                    return;
                }

                // A copy drag starts only when positive X travel passes 50 and ratio reaches
                // DRAG_EFFECT_SWITCH, and never for a locked army. Once isDraging is set, the
                // scroll branch above stops running.
                if (m_fDragDistanceX > 50f && ratio >= DRAG_EFFECT_SWITCH)
                {
                    isMoving = false;
                    isDraging = true;
                    if (bLockState) //处于锁定态则不可拖拽
                    {
                        isDraging = false;
                    }
                }

                if (isDraging)
                {
                    //从右侧拖拽到屏幕中央需要进行转化                
                    if (m_cDragItem == null)
                    {
                        // The floating copy is created once per drag under m_cDragParent, at the
                        // entry's on-screen position, with its collider off. m_lDragArmyID
                        // remembers which army the copy stands for.
                        m_cDragItem = CreatePlayerObj(m_mapPlayerArmyInfos[llUid], m_cDragParent);
                        //计算相对位置
                        GameObject goContainer = m_mapPlayerArmyContainerObjs[llUid];
                        Vector3 vectorWorldPos = goContainer.transform.parent.TransformPoint(goContainer.transform.localPosition);
                        Vector3 vectorLocalPos = m_cDragParent.transform.InverseTransformPoint(vectorWorldPos);

                        m_cDragItem.transform.localPosition = vectorLocalPos;
                        m_cDragItem.collider.enabled = false;

                        m_lDragArmyID = llUid;
                    }

                    // Each later event moves the copy by the raw delta, with z pinned to 0.
                    Vector3 pos = m_cDragItem.transform.localPosition;
                    pos.x += info.m_vecDelta.x;
                    pos.y += info.m_vecDelta.y;
                    pos.z = 0;

                    m_cDragItem.transform.localPosition = pos;
                }
            }
        }        
    }
}
