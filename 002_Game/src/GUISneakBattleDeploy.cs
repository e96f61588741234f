/*
 * Deployment panel for a sneak attack on LRoleID, where the number of usable slots follows the
 * player's level. Each Show rebuilds every slot from one of two prefabs loaded in CreateGUI. Slots
 * past the allowance get the lock prefab with their unlock level; the rest get the unlock prefab
 * wired to OnPlayerDeploy. OnPlayerArmyContainer handles the army list: a click fills the first
 * free unlocked slot, a drag scrolls the list or lifts a copy, and the release drops it on a slot.
 */
using UnityEngine;
using Game.Base;


/// <summary>
/// 偷袭出兵界面
/// </summary>
public class  GUISneakBattleDeploy:GUIArmyDeployBase
{	
    /// <summary>
    /// 偷袭出兵锁定界面资源名
    /// </summary>
	private const string GUI_SNEAK_DEPLOY_LOCK = "GUIArmyDeploy/ArmyDeployLock";
	
	/// <summary>
    /// 偷袭出兵解锁界面资源名
    /// </summary>
	private const string GUI_SNEAK_DEPLOY_UNLOCK = "GUIArmyDeploy/ArmyDeployUnLock";
	
	/// <summary>
    /// 偷袭出兵解锁界面提示信息
    /// </summary>
	private const string GUI_LABEL_UNLOCK_MSG = "Msg";
	
	/// <summary>
    /// 偷袭敌人的玩家ID
    /// </summary>
	long m_lRoleID;
	
	/// <summary>
    /// 偷袭出兵锁定界面
    /// </summary>
	GameObject m_cResSneakDeployLock;
	
	/// <summary>
    /// 偷袭出兵解锁界面
    /// </summary>
	GameObject m_cResSneakDeployUnLock;
	
	public GUISneakBattleDeploy(GUIManager guiMgr):base(guiMgr)
	{
		m_eLayer = GUILAYER.GUI_PANEL;
	}
	
    /// <summary>
    /// 偷袭敌人的玩家ID
    /// </summary>
	public long LRoleID
	{
		get{return m_lRoleID;}
		set{m_lRoleID=value;}
	}
	
	/** 
	 * 
	 * 初始化
	 * 
	 **/
	public override void Initialize()
	{
	}
	

	/** 
	 * 
	 * [创建GUI]
	 * 
	 **/	
	protected override bool CreateGUI()
	{
		if( base.CreateGUI() )
		{
			AddEffectFight();
			
			// Both prefabs are loaded here and reused by every later Show; Destory drops the
			// references.
			m_cResSneakDeployLock = Resources.Load(GUI_SNEAK_DEPLOY_LOCK) as GameObject;
			m_cResSneakDeployUnLock = Resources.Load(GUI_SNEAK_DEPLOY_UNLOCK) as GameObject;
			
			//关闭按钮
			GUIComponentEvent guiComEvent;
			guiComEvent = m_cBtnQuit.AddComponent<GUIComponentEvent>();
			guiComEvent.AddIntputDelegate( this.OnQuit );
			
			//战斗按钮
			guiComEvent = m_cBtnFight.AddComponent<GUIComponentEvent>();
			guiComEvent.AddIntputDelegate( this.OnOK );
		}
	
		return true;
	}	
	
	/** 
	 * 
	 * 刷新
	 * 
	 **/
	public override void Refresh()
	{
		base.Refresh();
	}
	
	/**
	 * 显示
	 **/
	public override void Show()
	{
		CreateGUI();
		
		// 当前等级可用的偷袭出兵点数量
		int deployNum = Singleton<RoleTableManager>.GetInstance().
			GetRoleLevelExTable(Role.ROLE.GetBaseProperty().Level).IRoleSneakDeployArmyNum;
		
		// Slots are numbered from 0, so slot i is usable when i < deployNum. With deployNum 2,
		// slots 0 and 1 are open and slots from 2 up are locked.
		for (int i = 0; i < m_lstPlayerDeployParentObjs.Length; i++)
		{
			if (i >= deployNum)			// 该出兵点上锁
			{
				// 查找解锁该出兵点所需等级
				int unlockLevel = 0;
				// The unlock level is the first level, counting up from 1, whose allowance equals
				// i + 1; for slot 2 that is the first level allowing 3 slots. If no level matches,
				// the label shows 0.
				for (int level = 1; level <= GAME_DEFINE.MAX_ROLE_LEVEL; level++)
				{
					RoleLevelExTable levelTable = Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(level);
					if (levelTable.IRoleSneakDeployArmyNum == i + 1)
					{
						unlockLevel = levelTable.Level;
						break;
					}
				}
				
				// The old slot object is destroyed and a prefab instance takes its place under the
				// same parent and local position. The new object is stored back in the array so
				// later lookups and raycasts find it.
				Transform parent = m_lstPlayerDeployParentObjs[i].transform.parent;
				Vector3 localPosition = m_lstPlayerDeployParentObjs[i].transform.localPosition;
				Object.Destroy(m_lstPlayerDeployParentObjs[i]);
				m_lstPlayerDeployParentObjs[i] = Object.Instantiate(m_cResSneakDeployLock) 
						as GameObject; 		
				
				// Setting the parent keeps the world transform, so the scale and local position
				// are set only after it.
				m_lstPlayerDeployParentObjs[i].transform.parent = parent;
				m_lstPlayerDeployParentObjs[i].transform.localScale = Vector3.one;
				m_lstPlayerDeployParentObjs[i].transform.localPosition = localPosition;
				
				UILabel msgLabel = m_lstPlayerDeployParentObjs[i].transform.Find(GUI_LABEL_UNLOCK_MSG).
					GetComponent<UILabel>();
				msgLabel.text = "声望等级" + unlockLevel + "解锁";
			}
			else						// 该出兵点解锁
			{
				Transform parent = m_lstPlayerDeployParentObjs[i].transform.parent;
				Vector3 localPosition = m_lstPlayerDeployParentObjs[i].transform.localPosition;
				Object.Destroy(m_lstPlayerDeployParentObjs[i]);
				m_lstPlayerDeployParentObjs[i] = Object.Instantiate(m_cResSneakDeployUnLock) 
						as GameObject; 			
				
				m_lstPlayerDeployParentObjs[i].transform.parent = parent;
				m_lstPlayerDeployParentObjs[i].transform.localScale = Vector3.one;
				m_lstPlayerDeployParentObjs[i].transform.localPosition = localPosition;
				
				// Only unlocked slots get a listener, which passes the slot index i to
				// OnPlayerDeploy.
				GUIComponentEvent guiComEvent = m_lstPlayerDeployParentObjs[i].
					AddComponent<GUIComponentEvent>();
				guiComEvent.AddIntputDelegate(this.OnPlayerDeploy, i);
			}
		}
		
		EnemyDeployClose();	// 关闭敌方兵种显示
		SetLocalPos(0,0);
		
		base.Show();
	}
	
	/**
	 * 隐藏
	 **/	
	public override void Hiden()
	{
		m_lRoleID = -1;
		SetLocalPos(Vector3.one * 10000);
		base.Hiden();
	}
	
	/**
	 *  销毁
	 **/
	public override void Destory()
	{
		m_cResSneakDeployLock = null;
		m_cResSneakDeployUnLock = null;
		base.Destory();
	}
	
	/**
	 * 响应事件
	 **/
	private void OnQuit(GUI_INPUT_INFO info,params object[] arg)
	{
		if ( info.m_eType !=GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
			return;
		Hiden();
		m_cGUIMgr.GetGUISneakAttackField().Show();
		m_cGUIMgr.GetGUISneakAttackField().ShowTag(2);
	}
	
	private void OnOK(GUI_INPUT_INFO info,params object[] arg)
	{
		if ( info.m_eType !=GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
			return;
		Debug.Log(" GUISneakBattleDeploy.cs OnOK() = " + m_lRoleID);
		bool notSelect = true;
		// Any non-zero slot ID counts as a selection. With none, error message 4102 is shown and
		// the panel stays open.
		for (int i = 0; i < m_lstPlayerDeployID.Length; i++)
		{
			if (m_lstPlayerDeployID[i] != 0)
			{
				notSelect = false;
				break;
			}
		}
		
		if (notSelect)
		{
			string msg = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(4102).MessageText;
			m_cGUIMgr.GetMessage().ShowMessageYes(msg);
		}
		else
		{
			m_cGUIMgr.GetGUILoading().Show();
			
			// The deployment is saved before the attack request is sent.
			SendAgent.GetInstance().SneakSaveArmyDeployChange(m_lstPlayerDeployID);
			SendAgent.GetInstance().ReqSneakAttackRole(m_lRoleID);
			
			Debug.Log("ReqSneakAttackRole m_lRoleID = " + m_lRoleID);
			
			Hiden();
		}
	}
	
	/// <summary>
	/// Handles press, click and drag on a list entry; arg[0] is the army key and arg[1] is true
	/// when the entry has no army. The shared fields m_cDragItem, m_lDragArmyID, isDraging,
	/// isMoving and the drag distances carry one gesture from drag to release.
	/// </summary>
	protected override void OnPlayerArmyContainer(GUI_INPUT_INFO info, params object[] arg)
	{
		if ( info.m_eType ==GUI_INPUT_INFO.GUI_INPUT_TYPE.PRESS )		// 按下或抬起
		{
			long key = (long)arg[0];
			bool noArmy = (bool)arg[1];
			
			// An army already placed in a slot is ignored. Returning here also skips the fight
			// point refresh.
			if (m_mapPlayerArmyContainerSelect[key])		// 已经在出兵点
				return;
			
			// On press-down the drag distance and the list-scroll flag are reset; the drop happens
			// on release while a drag item exists.
			if (info.m_bDone)		// press = 0
			{
				m_fDragDistanceX = 0;
				m_fDragDistanceY = 0;
				isMoving = false;
			}
			else
			if(m_cDragItem != null)			// press = 1
			{
				m_fDragDistanceX = 0;
				m_fDragDistanceY = 0;
				
				isDraging = false;
				isMoving = false;
				
				RaycastHit hit;
				hit = new RaycastHit();
				
				// The ray starts at the current mouse position. The dragged copy has its collider
				// off, so the ray can reach the slot beneath it.
				bool isRay = UICamera.Raycast(Input.mousePosition, ref hit);
				
				if (isRay)
				{
					// 如果该出兵点已经有兵，则交换
					GameObject onDonpoint = hit.collider.gameObject;
					int i = -1;
					
					// The hit object must be a slot object itself. A hit on anything else leaves i
					// at -1, and the copy is destroyed.
					for (int i_  = 0;i_ < m_lstPlayerDeployParentObjs.Length;i_++)
					{
						if (onDonpoint.Equals(m_lstPlayerDeployParentObjs[i_]))
						{
							i = i_;
							break;
						}
					}
					
					if ( i != -1)
					{
						// Dropping on an occupied slot swaps armies. The slot's existing army
						// object is destroyed and its list entry is unmarked, while the dragged
						// army, recorded in m_lDragArmyID when the drag began, takes the slot.
						if (m_lstPlayerDeployID[i] != 0)
						{
							long lOldArmyID = m_lstPlayerDeployID[i];
						
							GameObject oldArmy = m_lstPlayerDeployParentObjs[i].transform.Find("PlayerArmyObj").
							gameObject;
							
							Object.Destroy(oldArmy);
							
							GameObject oldArmyContain = m_mapPlayerArmyContainerObjs[lOldArmyID];
							
							GameObject oldArmyContainIsSelect = oldArmyContain.transform.
							Find(ARMY_CONTAIN_IS_SELECT).gameObject;
							
							oldArmyContainIsSelect.SetActiveRecursively(false); 
							
							m_mapPlayerArmyContainerSelect[lOldArmyID] = false;
							m_mapPlayerArmyContainerObjs[key].transform.Find(ARMY_CONTAIN_IS_SELECT).gameObject.
							SetActiveRecursively(true);
							m_mapPlayerArmyContainerSelect[key] = true;
							
							m_cDragItem.transform.parent = onDonpoint.transform;
							NGUITools.MarkParentAsChanged(onDonpoint);
							m_cDragItem.transform.localScale = Vector3.one;
							
							iTween.Defaults.isLocal = true;
							iTween.MoveTo(m_cDragItem, Vector3.zero, 0.5f);
							m_lstPlayerDeployID[i] = m_lDragArmyID;
						}
						else
						{
							// An empty slot takes the copy, which tweens to the slot centre while
							// its list entry is marked selected with a short scale pop.
							m_cDragItem.transform.parent = onDonpoint.transform;
							m_cDragItem.transform.localScale = Vector3.one;
							
							iTween.Defaults.isLocal = true;
							iTween.MoveTo(m_cDragItem, Vector3.zero, 0.5f);
							
							GameObject oldArmyContain = m_mapPlayerArmyContainerObjs[m_lDragArmyID];
							
							GameObject oldArmyContainIsSelect = oldArmyContain.transform.
							Find(ARMY_CONTAIN_IS_SELECT).gameObject;
							
							oldArmyContainIsSelect.SetActiveRecursively(true); 
							
							iTween.ScaleFrom(oldArmyContainIsSelect, 
								oldArmyContainIsSelect.transform.localScale * 1.5f, 0.2f);
							
							m_mapPlayerArmyContainerSelect[key] = true;
							m_lstPlayerDeployID[i] = key;	
						}
						
					}
					else
					{
						Object.Destroy(m_cDragItem);
					}
					
				}
				else
				{
					Object.Destroy(m_cDragItem);
				}
				
				m_lDragArmyID = -1;
				m_cDragItem = null;
				
			}
			
			// The fight point is recomputed after every press that reaches here, including one
			// that only reset the distances.
			RefreshFightPoint();
		}
		
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)		// 单击帅包到出兵点
		{
			long key = (long)arg[0];
			bool noArmy = (bool)arg[1];
			
			if (noArmy)
				return;
			
			if (m_mapPlayerArmyContainerSelect[key])		// 已经在出兵点
				return;
			
			// Unlocked slots are the first deployNum indexes, so the search stops at the first
			// locked slot. The army goes into the first empty unlocked slot; if all are full,
			// nothing changes.
			for (int i = 0; i < m_lstPlayerDeployID.Length; i++)
			{
				// 当前等级可用的偷袭出兵点数量
				int deployNum = Singleton<RoleTableManager>.GetInstance().
					GetRoleLevelExTable(Role.ROLE.GetBaseProperty().Level).IRoleSneakDeployArmyNum;		
				if (i + 1 > deployNum)		// 该出兵点没有解锁
				{
					break;
				}
				
				if (m_lstPlayerDeployID[i] == 0)
				{
					GameObject playerArmy = CreatePlayerObj(m_mapPlayerArmyInfos[key],
					                                        m_lstPlayerDeployParentObjs[i]);
					
					GameObject playerArmyContain = m_mapPlayerArmyContainerObjs[key];
					
					// The new object starts at the list entry's position, converted into the
					// slot's local space. It then tweens to the slot centre while growing from
					// 0.01 scale.
					Vector3 playerArmyContainWorldPosition = playerArmyContain.transform.parent.TransformPoint
						(playerArmyContain.transform.localPosition);
					
					Vector3 deployPointLocalPosition = m_lstPlayerDeployParentObjs[i].transform.InverseTransformPoint
						(playerArmyContainWorldPosition);
					
					playerArmy.transform.localPosition = deployPointLocalPosition;
					playerArmy.collider.enabled = false;
					
					iTween.Defaults.isLocal = true;
					iTween.MoveTo(playerArmy, Vector3.zero, 0.5f);
					iTween.ScaleFrom(playerArmy, new Vector3(0.01f,0.01f,0.01f), 0.5f);
					
					m_lstPlayerDeployID[i] = key;
					
					GameObject playerArmyContainIsSelect = playerArmyContain.transform.
						Find(ARMY_CONTAIN_IS_SELECT).gameObject;
					playerArmyContainIsSelect.SetActiveRecursively(true);
					iTween.ScaleFrom(playerArmyContainIsSelect, 
						playerArmyContainIsSelect.transform.localScale * 1.5f, 0.2f);
					
					m_mapPlayerArmyContainerSelect[key] = true;
					
					break;
				}
			}
			
			RefreshFightPoint();
		}
		
		if ( info.m_eType ==GUI_INPUT_INFO.GUI_INPUT_TYPE.DRAG )		// 拖拽
		{
			long key = (long)arg[0];
			bool noArmy = (bool)arg[1];
			
			float deltaMoveX = info.m_vecDelta.x;
			float deltaMoveY = info.m_vecDelta.y;
			
			m_fDragDistanceX += deltaMoveX;
			m_fDragDistanceY += deltaMoveY;
			
			// The ratio of horizontal to vertical travel picks the gesture: below
			// DRAG_EFFECT_SWITCH the list scrolls, and at or above it the army is lifted. With no
			// vertical travel the float division gives infinity, or NaN when both are zero, and
			// NaN fails both tests.
			float progress = Mathf.Abs(m_fDragDistanceX / m_fDragDistanceY);
			
			if (!isDraging)		// 如果没有移动，则可以拖拽内容区的帅包和滑动条
			{
				// Only accumulated rightward travel beyond 50 switches mode; leftward drags never
				// do.
				if (m_fDragDistanceX > 50 && progress < DRAG_EFFECT_SWITCH)
				{
					isMoving = true;		
					isDraging = false;
				}
				
				// 竖直拖拽滑动条
				if (m_fDragContainerMaxOffsetY > 0)		// 可以拖拽
				{
					// The scroll offset is clamped to 0..m_fDragContainerMaxOffsetY. With offset
					// 30, delta 20 and maximum 40, it becomes 40.
					if (m_fDragContainerOffsetY + deltaMoveY > m_fDragContainerMaxOffsetY)
					{
						m_fDragContainerOffsetY = m_fDragContainerMaxOffsetY;
					}
					else
					if (m_fDragContainerOffsetY + deltaMoveY < 0)
					{
						m_fDragContainerOffsetY = 0;
					}
					else
					{
						m_fDragContainerOffsetY += deltaMoveY;
					}
				}
				
				// Every list entry is laid out again from zero in map enumeration order, each one
				// m_cVectorNextPlayerArmyDis step further and shifted by the scroll offset. This
				// repeats on every drag event until a lift starts.
				m_cVectorNextPlayerArmyPos = Vector3.zero;
				
				foreach (GameObject playerArmyContainer in m_mapPlayerArmyContainerObjs.Values)
				{
					Vector3 posOffset = m_cVectorNextPlayerArmyPos;
					posOffset.y += m_fDragContainerOffsetY;
					
					playerArmyContainer.transform.localPosition = posOffset;
					
					m_cVectorNextPlayerArmyPos += m_cVectorNextPlayerArmyDis;
				}
				
			}
			
			if (!isMoving)			// 拖拽帅包
			{
				if (m_mapPlayerArmyContainerSelect[key])		// 已经在出兵点
					return;
				
				if (m_fDragDistanceX > 50 && progress >= DRAG_EFFECT_SWITCH)
				{
					isMoving = false;
					isDraging = true;
					
					if (noArmy)			// 没有兵
					{
						isDraging = false;
					}
				}
				
				if (isDraging)
				{
					// The copy is made once per drag, under m_cDragParent at the list entry's
					// position. Its army key is kept in m_lDragArmyID for the drop.
					if (m_cDragItem == null)			// 还没有拷贝出拖拽起来的东东
					{
						m_cDragItem = CreatePlayerObj(m_mapPlayerArmyInfos[key], m_cDragParent);
						
						GameObject playerArmyContain = m_mapPlayerArmyContainerObjs[key];
						
						Vector3 playerArmyContainWorldPosition = playerArmyContain.transform.parent.TransformPoint
							(playerArmyContain.transform.localPosition);
						
						Vector3 m_cDragParentLocalPosition = m_cDragParent.transform.InverseTransformPoint
							(playerArmyContainWorldPosition);
						
						m_cDragItem.transform.localPosition = m_cDragParentLocalPosition;
						m_cDragItem.collider.enabled = false;
						
						m_lDragArmyID = key;
					}
					
					// Each drag event moves the copy by the input delta, and z is forced to 0.
					Vector3 pos = m_cDragItem.transform.localPosition;
					pos.x += info.m_vecDelta.x ;
					pos.y += info.m_vecDelta.y ;
					pos.z = 0;
					m_cDragItem.transform.localPosition = pos;
					
				}
			}
		}
	}
}
