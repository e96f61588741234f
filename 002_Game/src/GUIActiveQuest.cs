/*
 * Shows a panel that lists the role's active quests and the details of one selected quest, with
 * buttons to claim rewards. Show builds the panel from prefabs on first use. On every call it
 * destroys and rebuilds the quest rows from the role's active-quest property, sorts them, and
 * displays the first one. Clicking a row calls ShowQuest with that quest's id. ShowQuest stacks
 * the optional text sections vertically, rebuilds the reward rows, and binds OnReward to the
 * buttons of completed rewards; OnReward sends the claim request with the quest id and reward
 * index. Hiding moves the panel far away instead of deactivating it, and Show moves it back to the
 * origin.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.Base;
using Game.Utili;

public class GUIActiveQuest : GUIBase
{
	public GUIActiveQuest(GUIManager gui_mgr)
		: base(gui_mgr)
	{
		m_eLayer = GUILAYER.GUI_PANEL;
	}
	
	
	public override void Initialize ()
	{

	}
	
	public override void Hiden()
	{
		base.Hiden();

		// Each axis becomes 1024*1024-1 = 1048575, which places the panel far out of view. Show
		// restores it with SetLocalPos(Vector3.zero).
		SetLocalPos(Vector3.one * (1024 * 1024 - 1));
	}
	
	public override void Show ()
    {
		base.Show();

        // The panel and its child references are built only once. Later calls reuse them and
        // rebuild only the list contents.
        if (null == m_cGUIObject)
        {
            m_cGUIObject = UnityEngine.Object.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
			m_cResQuestUnity = Resources.Load(RES_QUEST_UNITY) as GameObject;
			m_cResQuestRewardItem = Resources.Load(RES_QUEST_REWARD_ITEM) as GameObject;
            // Setting transform.parent keeps the world transform, so localScale is reset to one
            // afterwards to keep the instance at unit scale under the anchor.
            m_cGUIObject.transform.parent = GameObject.Find(GUI_ROOT).transform;
            m_cGUIObject.transform.localScale = Vector3.one;

            m_cCloseBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_CLOSE_BTN);
			m_cQuestDrag = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_QUEST_DRAG);
			m_cQuestLstDrag = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_QUEST_LST_DRAG);
			m_cQuestLstParent = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_QUEST_LST_PARENT);
			m_cQuestTittle = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_QUEST_TITTLE);
			m_cQuestTimeDes = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_QUEST_TIME_DES);
			m_cQuestRewardDes = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_QUEST_REWARD_DES);
			m_cQuestRewardItem = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_QEUST_REWARD_ITEM);
			m_cQuestRewardItemParent = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_QEUST_REWARD_ITEM_PARENT);
			m_cQuestTip = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_QUEST_TIP);

            // The close handler is added only inside this one-time build, so repeated Show calls
            // do not stack extra close handlers.
            GUIComponentEvent close_btn_event = m_cCloseBtn.AddComponent<GUIComponentEvent>();
			close_btn_event.AddIntputDelegate(OnClose);

        }
		// Rows and reward items from the previous Show are destroyed and both lists are cleared
		// before new rows are made, so each call starts from empty lists.
		foreach(GameObject unity in m_lstQuest)
		{
			UnityEngine.Object.Destroy(unity);
		}
		foreach(GameObject unity in m_lstRewardItem)
		{
			UnityEngine.Object.Destroy(unity);
		}

		m_lstQuest.Clear();
		m_lstRewardItem.Clear();

		List<ActiveQuest> quests = Role.ROLE.GetActiveQuestProperty().GetAll();
		foreach(ActiveQuest quest in quests)
		{
			// Non-recommended quests have their rank multiplied by 1000 so that, with small
			// positive ranks, they sort after recommended ones. For example, a recommended quest
			// of rank 3 stays 3, while a non-recommended quest of rank 2 becomes 2000. The change
			// is written into the ActiveQuest objects in the list returned by GetAll.
			if(!quest.m_bRecommend)
			{
				quest.m_iRank *= 1000;
			}
		}
		quests.Sort(OnCompareQuest);
		// Rows are stacked 32 units apart going down: row 0 sits at y 0 and row 3 at y -96.
		for(int i = 0; i < quests.Count; ++i)
        {
			ActiveQuest quest = quests[i];

			GameObject unity = UnityEngine.Object.Instantiate(m_cResQuestUnity) as GameObject;
			unity.transform.parent = m_cQuestLstParent.transform;
			unity.transform.localScale = Vector3.one;
			unity.transform.localPosition = new Vector3(0, -i * 32,0);

			UILabel label = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(unity, GUI_QEUST_UNITY_TEXT);
			string name = quest.m_strTittle;
			// Titles longer than four characters are cut to their first four characters followed
			// by "...". A six-character title therefore shows four characters and the ellipsis.
			if(name.Length > 4)
			{
				name = name.Substring(0,4) + "...";
			}
			label.text = name;

			UISprite sprite = GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(unity, GUI_QEUST_UNITY_TUIJIAN_UI);
			// The recommended marker sprite is visible only on recommended quest rows.
			if(quest.m_bRecommend)
			{
				sprite.enabled = true;
			}
			else
			{
				sprite.enabled = false;
			}

			GUIComponentEvent event_ = unity.AddComponent<GUIComponentEvent>();
			// The quest id is stored with the handler and comes back as arg[0] in OnQuest.
			event_.AddIntputDelegate(OnQuest, quest.m_iID);

			m_lstQuest.Add(unity);
        }

		// Dragging the list is turned on first and then turned off again when there are ten rows
		// or fewer, so only lists longer than ten rows can be dragged.
		m_cQuestLstDrag.GetComponent<UIDraggablePanel>().enabled = true;
		if(quests.Count <= 10)
		{
			m_cQuestLstDrag.GetComponent<UIDraggablePanel>().enabled = false;
		}
		// With an empty quest list ShowQuest is not called, so the detail labels are not
		// refreshed.
		if(quests.Count > 0)
		{
			ShowQuest(quests[0].m_iID);
		}

		SetLocalPos(Vector3.zero);
    }
	/// <summary>
	/// Comparison used by quests.Sort. Every branch returns the rank difference, so quests are
	/// ordered by ascending m_iRank. It is the 1000x scaling in Show that moves non-recommended
	/// quests behind recommended ones with smaller ranks.
	/// </summary>
	int OnCompareQuest(ActiveQuest quest1, ActiveQuest quest2)
	{
		if(quest1.m_bRecommend && quest1.m_bRecommend)
		{
			return quest1.m_iRank - quest2.m_iRank;
		}
		else
		{
			if(quest1.m_bRecommend)
			{
				return quest1.m_iRank - quest2.m_iRank;
			}
			else
			{
				if(quest2.m_bRecommend)
				{
					return quest1.m_iRank - quest2.m_iRank;
				}
				else
				{
					return quest1.m_iRank - quest2.m_iRank;
				}
			}
		}
	}

	public override void Destory()
	{
		base.Destory();
	}

	
	/// <summary>
	/// Row click handler. arg[0] is the quest id stored when the row was built, and input other
	/// than a click is ignored.
	/// </summary>
	void OnQuest(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			int id = (int)arg[0];

			ShowQuest(id);
		}
	}
	/// <summary>
	/// Fills the detail area for the given quest id. An id with no matching active quest returns at
	/// once and leaves the panel unchanged.
	/// </summary>
	public void ShowQuest(int id)
	{
		ActiveQuest quest = Role.ROLE.GetActiveQuestProperty().GetActiveQuest(id);
		if(quest == null)return;

		// The detail panel's scroll position and clip range are reset to fixed values, so each
		// newly shown quest starts at the same scroll place instead of where the previous one was
		// left.
		m_cQuestDrag.transform.localPosition = new Vector3(m_cQuestDrag.transform.localPosition.x, 170.308f ,m_cQuestDrag.transform.localPosition.z);
		Vector4 range =	 m_cQuestDrag.GetComponent<UIPanel>().clipRange;
		range.y = -177.9996f;
		// An active SpringPanel keeps moving the panel toward its own target, so it is disabled
		// before the reset clip range is applied.
		SpringPanel springPanel = m_cQuestDrag.GetComponent<SpringPanel>();
		if(springPanel != null)
		{
			if(springPanel.enabled)
			{
				springPanel.enabled = false;
			}
		}
		m_cQuestDrag.GetComponent<UIPanel>().clipRange = range;

		UILabel label = m_cQuestTittle.GetComponent<UILabel>();
		label.text = quest.m_strTittle;
		
		// Layout cursor: each visible section is placed at (startX, startY), and then startY moves
		// down by that section's height plus a fixed gap.
		float startY = -47f;
		float startX = 22f;
		float relativeY = -20f;
		float deltaY = -80f;
		float deltaYReward = -70;

		
		// An empty time description hides that section and leaves startY unchanged, so the next
		// section moves up into its place.
		if(quest.m_strTimeDes.Length <= 0)
		{
			m_cQuestTimeDes.SetActiveRecursively(false);
		}
		else
		{
			m_cQuestTimeDes.SetActiveRecursively(true);
			label = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, GUI_QUEST_TIME_DES_LABEL);
			label.text = quest.m_strTimeDes;
			m_cQuestTimeDes.transform.localPosition = new Vector3(startX, startY, 0);
			
			String t = label.processedText;
			// The step is label.relativeSize.y * -20 - 80. With relativeSize.y of 3 the step is
			// -60 - 80 = -140, so startY moves from -47 to -187.
			startY += label.relativeSize.y * relativeY + deltaY;
		}
		
		// The reward description follows the same rule: it is hidden when empty, and otherwise
		// placed at the cursor, which then advances.
		if(quest.m_strRewardDes.Length <= 0)
		{
			m_cQuestRewardDes.SetActiveRecursively(false);
		}
		else
		{
			m_cQuestRewardDes.SetActiveRecursively(true);
			label = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, GUI_QUEST_REWARD_DES_LABEL);
			label.text = quest.m_strRewardDes;
			m_cQuestRewardDes.transform.localPosition = new Vector3(startX, startY, 0);
			
			String t = label.processedText;
			startY += label.relativeSize.y * relativeY + deltaY;
		}
		
		// The tip section is laid out last among the text sections, using the same
		// hide-or-place-and-advance rule.
		if(quest.m_strTipDes.Length <= 0)
		{
			m_cQuestTip.SetActiveRecursively(false);
		}
		else
		{
			m_cQuestTip.SetActiveRecursively(true);
			label = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, GUI_QUEST_TIP_LABEL);
			label.text = quest.m_strTipDes;
			m_cQuestTip.transform.localPosition = new Vector3(startX, startY, 0);
			
			String t = label.processedText;
			startY += label.relativeSize.y * relativeY + deltaY;
		}

		// Reward rows of the previously shown quest are destroyed before this quest's rows are
		// built.
		foreach (GameObject unity in m_lstRewardItem)
		{
			UnityEngine.Object.Destroy(unity);
		}
		m_lstRewardItem.Clear();
		
		if(quest.m_vecRewardItem.Length <= 0)
		{
			m_cQuestRewardItem.SetActiveRecursively(false);
		}
		else
		{
			m_cQuestRewardItem.SetActiveRecursively(true);
			// m_vecQuestDes, m_vecRewardItemNum and m_vecComplete are read with the same index i
			// as m_vecRewardItem, so each must have at least as many entries.
			for(int i = 0; i < quest.m_vecRewardItem.Length; ++i)
			{
				GameObject unity = UnityEngine.Object.Instantiate(m_cResQuestRewardItem) as GameObject;
				unity.transform.parent = m_cQuestRewardItemParent.transform;
				unity.transform.localScale = Vector3.one;
				// Reward rows are 70 units apart, matching deltaYReward; row 2, for example, sits
				// at y -140.
				unity.transform.localPosition = new Vector3(0, -i * 70,0);
				
				label = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(unity, GUI_QUEST_REWARD_ITEM_DES_LABEL);
				label.text = quest.m_vecQuestDes[i];
				
				UISprite sprite = GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(unity, GUI_QUEST_REWARD_ITEM_ICON);
				ItemTable item = ItemTableManager.GetInstance().GetItem(quest.m_vecRewardItem[i]);
				// If the item id is not in the item table, the icon keeps the prefab's sprite and
				// the name label is set to an empty string.
				if(item != null)
				{
					sprite.spriteName = item.Img;
				}
				
				label = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(unity, GUI_QUEST_REWARD_ITEM_ICON_NUM);
				label.text = "" + quest.m_vecRewardItemNum[i];
				
				label = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(unity, GUI_QUEST_REWARD_ITEM_NAME);
				label.text = item != null ? "" + item.Name : "";
				
				
				GameObject btn = GUI_FINDATION.GET_GAME_OBJECT(unity, GUI_QUEST_REWARD_ITEM_BTN);
				// Only completed rewards get an enabled button, with a click handler that carries
				// the quest id and the reward index. Other rewards show a disabled button with no
				// handler.
				if(quest.m_vecComplete[i])
				{
					GameGUIUtility.SetGreenImageButtonEnable(btn, true);
					GUIComponentEvent event_ = btn.AddComponent<GUIComponentEvent>();
					event_.AddIntputDelegate(OnReward, quest.m_iID,i);
				}
				else
				{
					GameGUIUtility.SetGreenImageButtonEnable(btn, false);
				}
				
				m_lstRewardItem.Add(unity);
			}
			
			// The reward block is placed below the text sections. startY then moves by count * -70
			// - 80, so two rewards move it by -220.
			m_cQuestRewardItem.transform.localPosition = new Vector3(startX, startY, 0);
			startY += quest.m_vecRewardItem.Length * deltaYReward + deltaY;
		}
	}
	/// <summary>
	/// Reward claim handler: it shows the loading GUI, then sends the claim request for quest
	/// arg[0] and reward index arg[1].
	/// </summary>
	void OnReward(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			int id = (int)arg[0];
			int index = (int)arg[1];
			
			GameManager.GetInstance().GetGUIMgr().GetGUILoading().Show();
			SendAgent.GetInstance().ReqActiveQuestReward(id,index);
		}
	}
	/// <summary>
	/// Close button handler: a click hides the panel, which moves it out of view.
	/// </summary>
	void OnClose(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			Hiden();
		}
	}
	#region Resource

	/// <summary>
	/// Paths used with Resources.Load for the prefabs, plus child paths looked up under the main
	/// panel.
	/// </summary>
	const string GUI_ROOT = "ROOT/Anchor_Center";
    const string RES_MAIN = "GUIActiveQuest/GUIActiveQuest";
	const string RES_QUEST_UNITY = "GUIActiveQuest/Quest";

	const string RES_QUEST_REWARD_ITEM = "GUIActiveQuest/RewardItem";

    const string GUI_CLOSE_BTN = "All_Button/Close";
	const string GUI_QUEST_LST_DRAG = "MissionBtns";
	const string GUI_QUEST_LST_PARENT = "MissionBtns/parent";


	/// <summary>
	/// These two paths are relative to an instantiated quest row.
	/// </summary>
	const string GUI_QEUST_UNITY_TEXT = "name";
	const string GUI_QEUST_UNITY_TUIJIAN_UI = "tuijian";

	const string GUI_QUEST_DRAG = "QuestContent";
	const string GUI_QUEST_TITTLE = "QuestContent/Collider/Tittle";
	const string GUI_QUEST_TIME_DES = "QuestContent/Collider/TimeDes";
	const string GUI_QUEST_TIME_DES_LABEL = "QuestContent/Collider/TimeDes/Txt";
	const string GUI_QUEST_REWARD_DES = "QuestContent/Collider/RewardDes";
	const string GUI_QUEST_REWARD_DES_LABEL = "QuestContent/Collider/RewardDes/Txt";

	const string GUI_QEUST_REWARD_ITEM_PARENT = "QuestContent/Collider/RewardParent/RewardParent";
	const string GUI_QEUST_REWARD_ITEM = "QuestContent/Collider/RewardParent";

	const string GUI_QUEST_TIP = "QuestContent/Collider/TipDes";
	const string GUI_QUEST_TIP_LABEL = "QuestContent/Collider/TipDes/Txt";
	
	
	/// <summary>
	/// Paths from here down are relative to an instantiated reward row, not to the main panel.
	/// </summary>
	const string GUI_QUEST_REWARD_ITEM_DES_LABEL = "Txt";

	const string GUI_QUEST_REWARD_ITEM_NAME = "ItemObj/Name";
	const string GUI_QUEST_REWARD_ITEM_ICON = "ItemObj/Icon";
	const string GUI_QUEST_REWARD_ITEM_ICON_NUM = "ItemObj/ItemNum";
	const string GUI_QUEST_REWARD_ITEM_BTN = "RewardBtn";


	/// <summary>
	/// Prefabs loaded once in Show and instantiated once per quest row and once per reward row.
	/// </summary>
	GameObject m_cResQuestUnity;
	GameObject m_cResQuestRewardItem;

    GameObject m_cCloseBtn;
	GameObject m_cQuestDrag;
	GameObject m_cQuestLstDrag;
	GameObject m_cQuestLstParent;

	GameObject m_cQuestTittle;
	GameObject m_cQuestTimeDes;
	GameObject m_cQuestRewardDes;
	GameObject m_cQuestRewardItem;
	GameObject m_cQuestRewardItemParent;
	GameObject m_cQuestTip;

	/// <summary>
	/// Instances owned by the panel: quest rows are rebuilt in Show, and reward rows are rebuilt in
	/// ShowQuest. Both lists are destroyed before they are refilled.
	/// </summary>
	List<GameObject> m_lstQuest = new List<GameObject>();
	List<GameObject> m_lstRewardItem = new List<GameObject>();

	#endregion
}
