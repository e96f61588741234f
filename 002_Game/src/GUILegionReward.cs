/*
 * Lists the legion skill table entries for the current legion level, each as a row with icon, name
 * and description. Show builds the window once and then calls Refresh itself, so opening it always
 * shows data for the level at that moment. Refresh clears the old rows and stacks new ones 50
 * units apart, starting from zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUILegionReward : GUIBase
{
    private const string RES_MAIN = "GUILegion/LegionReward/GUILegionReward";
    private const string RES_REWARD_CONTAIN = "GUILegion/LegionReward/RewardContain";
    private const string GUI_REWARD_CONTAIN_PARENT = "Parent";
    private const string GUI_SPRITE_REWARD_ICON = "Icon";
    private const string GUI_LABEL_REWARD_NAME = "Name";
    private const string GUI_LABEL_REWARD_INFO = "Info";

    /// <summary>
    /// Row prefab, loaded in CreateGUI and instantiated once per skill entry.
    /// </summary>
    private GameObject m_cResRewardContain = null;
    private GameObject m_cRewardParent = null;
    private Vector3 m_cVectorRewardNextPos = Vector3.zero;
    private Vector3 m_cVectorRewardDis = new Vector3(0, -50, 0);

    #region Functions
    public GUILegionReward(GUIManager guiMgr)
        : base(guiMgr)
    {
    }

    public override void Initialize()
    {
    }

    public override void Show()
    {
        CreateGUI();
        // Refresh needs m_cRewardParent, so it must come after CreateGUI.
        Refresh();
        base.Show();
    }

    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    public override void Destory()
    {
        base.Destory();
    }

    public override void Refresh()
    {
        // Old rows are destroyed (removed at frame end) and the position is reset, so repeated
        // Refresh calls do not stack duplicates.
        int childCount = m_cRewardParent.transform.childCount;

        for (int i = 0; i < childCount; ++i)
        {
            Transform child = m_cRewardParent.transform.GetChild(i);
            GameObject.Destroy(child.gameObject);
        }
        m_cVectorRewardNextPos = Vector3.zero;

        int iLegionLevel = Game.Base.Singleton<Legion>.GetInstance().Level;
        // Rows come from the skill table filtered by the legion's Level, in the order returned,
        // and an empty result leaves the list blank. For example, three entries land at y 0, -50
        // and -100.
        List<LegionSkillTabel> lstSkillTable = Game.Base.Singleton<LegionSkillTabelManager>.GetInstance().GetTablesByLevel(iLegionLevel);
        foreach (LegionSkillTabel tmpSkillT in lstSkillTable)
        {
            AddRewardContain(tmpSkillT);
        }

        base.Refresh();
    }

    /// <summary>
    /// 创建GUI
    /// </summary>
    private void CreateGUI()
    {
        if (null != m_cGUIObject)
        {
            return;
        }

        GameObject cRootCenter = GameObject.Find("ROOT/Anchor_Center");
        m_cResRewardContain = Resources.Load(RES_REWARD_CONTAIN) as GameObject;
        m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
        SetParent(cRootCenter.transform);

        m_cRewardParent = m_cGUIObject.transform.Find(GUI_REWARD_CONTAIN_PARENT).gameObject;
    }

    private void AddRewardContain(LegionSkillTabel skillT)
    {
        GameObject rewardContain = GameObject.Instantiate(m_cResRewardContain) as GameObject;
        rewardContain.transform.parent = m_cRewardParent.transform;
        rewardContain.transform.localScale = Vector3.one;
        rewardContain.transform.localPosition = m_cVectorRewardNextPos;
        m_cVectorRewardNextPos += m_cVectorRewardDis;

        UISprite sprite_Icon = rewardContain.transform.Find(GUI_SPRITE_REWARD_ICON).GetComponent<UISprite>();
        UILabel label_Name = rewardContain.transform.Find(GUI_LABEL_REWARD_NAME).GetComponent<UILabel>();
        UILabel label_Info = rewardContain.transform.Find(GUI_LABEL_REWARD_INFO).GetComponent<UILabel>();
        // The icon shows whatever sprite name the table entry holds, as given.
        sprite_Icon.spriteName = skillT.IconName;
        label_Name.text = skillT.SkillName;
        label_Info.text = skillT.Des;
    }
    #endregion
}
