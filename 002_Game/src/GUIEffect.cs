/*
 * Provides an empty container under the center anchor for item-fly animations. Show creates the
 * container once and loads the icon animation prefab. AddItemInBag then clones that prefab at a
 * world position, sets its sprite to the item's image and tweens it toward the main menu's bag
 * while shrinking it. The clone is destroyed when the tween finishes. Hiding only moves the
 * container off-screen, so running animations keep playing out of view.
 */
using System;
using System.Collections;
using Game.Base;
using Game.Utili;
using UnityEngine;

public class GUIEffect : GUIBase {
	private const string GUI_ANCHOR = "ROOT/Anchor_Center";
    private const string RES_ICON_ANIMATION = "Effect/IconAnimation";
	
	// 图标飞入背包动效标签
	private const string GUI_SPRITE_EFFECT_ICON = "Icon";
    /// <summary>
    /// Prefab loaded by CreateGUI; while it is null, AddItemInBag does nothing, so Show must run
    /// first.
    /// </summary>
    private GameObject m_cResIconAnimation;
	
	private System.Collections.Generic.List<GameObject> m_lstAddInBagEffects = new System.Collections.Generic.List<GameObject>();
	
    public GUIEffect(GUIManager guiMgr) : base(guiMgr) { }
    
    public override void Initialize() {
        m_eLayer = GUILAYER.GUI_PANEL2;
    }
	
	
	/// <summary>
    /// 显示界面
    /// </summary>
    public override void Show() {
        CreateGUI();
        SetLocalPos(0, 0);
    }

    /// <summary>
    /// 隐藏界面
    /// </summary>
    public override void Hiden() {
        SetLocalPos(Vector3.one * 10000);
    }

    public override void Destory() {
        base.Destory();
    }
	
	/// <summary>
	/// 创建动画窗口
	/// </summary>
	public void CreateGUI() {
        if (m_cGUIObject != null) {
            return;
        }

        GameObject m_Anchor = GameObject.Find(GUI_ANCHOR);
		m_cResIconAnimation = Resources.Load(RES_ICON_ANIMATION) as GameObject;
        m_cGUIObject = new GameObject("GUIEffect");
        SetParent(m_Anchor.transform);
	}
	
	/// <summary>
    /// 每帧刷新
    /// </summary>
    /// <returns>
    /// A <see cref="System.Boolean"/>
    /// </returns>
    public override bool Update() {
        return base.Update();
    }
	
	/// <summary>
	/// 显示物品飞入背包动画
	/// </summary>
	/// <param name="itemID">
	/// A <see cref="System.Int32"/>
	/// </param>
	/// <param name="worldPos">
	/// A <see cref="Vector3"/>
	/// </param>
	public void AddItemInBag(Int32 itemID, Vector3 worldPos) {
		if (m_cResIconAnimation == null) {
			return;
		}
		
		// 查询物品表
		ItemTable itemTable = Singleton<ItemTableManager>.GetInstance().GetItem(itemID);
		
		GameObject resIconAnimation = (GameObject)UnityEngine.Object.Instantiate(m_cResIconAnimation);
		UISprite spriteEffectIcon   = resIconAnimation.transform.Find(GUI_SPRITE_EFFECT_ICON).GetComponent<UISprite>();
		
		resIconAnimation.transform.parent = m_cGUIObject.transform;
		resIconAnimation.transform.localScale = Vector3.one;
		
		// The world position is converted into the container's local space and flattened to z 0 so
		// the icon sits on the UI plane.
		Vector3 pos = m_cGUIObject.transform.InverseTransformPoint(worldPos);
		pos.z = 0;
		resIconAnimation.transform.localPosition = pos;
		
		spriteEffectIcon.spriteName              = itemTable.Img;
		
		m_lstAddInBagEffects.Add(resIconAnimation);

		Vector3 targetPos = m_cGUIMgr.GetGUIMainMenu().GetBagWroldPos();
		Vector3 localPos = m_cGUIObject.transform.InverseTransformPoint(targetPos);
		localPos.z = 0;
		
		// Sets iTween's shared default to local space so the localPos given to MoveTo is read
		// relative to the parent. The setting is global and stays in effect for later tweens.
		iTween.Defaults.isLocal = true;
		
		Hashtable ht = new Hashtable();
		ht.Add("position",localPos);
		// Move and scale both last 1.5 s, so the icon shrinks to 30% as it reaches the bag.
		ht.Add("time",1.5);
		ht.Add("oncomplete","OnTweenComplete");
		ht.Add("oncompleteparams", resIconAnimation);
		iTween.MoveTo(resIconAnimation,ht);
		iTween.ScaleTo(resIconAnimation,new Vector3(0.3f,0.3f,1),1.5f);
		
		// OnComplete is registered on the clone's event component and destroys the GameObject it
		// receives, which is the clone passed as oncompleteparams.
		GUIComponentEvent comp = resIconAnimation.AddComponent<GUIComponentEvent>();
		comp.AddTweenDelgate(OnComplete);

	}
	
	private void OnComplete(object arg)
	{
		GameObject go = arg as GameObject;
		GameObject.Destroy(go);
	}
}
