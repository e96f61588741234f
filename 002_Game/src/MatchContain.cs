/*
 * Ranking-match tab hosted inside a GUIRanking, whose properties hold all the data shown here:
 * MatchRoleInfos, CurPlayerRanking, MatchNum and IsCanReward. Show builds the prefab once under
 * the supplied parent object, then asks the server for match role info. Refresh shows the player's
 * ranking, remaining match count and the reward text for that ranking, and rebuilds one row per
 * opponent. A row's match button opens the battle-deploy panel and requests the target's army
 * layout while matches remain. The reward button requests the ranking reward.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

public class MatchContain : GUIBase
{
    const string RES_MAIN = "GUIRanking/MatchContain";
    const string RES_MATCH_ROLE = "GUIRanking/MatchRole";

    const string GUI_MATCH_ROLE_PARENT = "Parent";

    const string GUI_LABEL_PLAYER_RANKING = "Dats/Ranking";
    const string GUI_LABEL_PLAYER_MATCH_NUM = "Dats/MatchNum";
    const string GUI_LABEL_REWARDS = "Dats/Rewards";
 

    const string GUI_BTN_REWARD = "Buttons/Reward";

    const string GUI_LABEL_ROLE_RANKING = "Ranking";
    const string GUI_LABEL_ROLE_LEVEL = "Level";
    const string GUI_LABEL_ROLE_COUNTRY = "Country";
    const string GUI_LABEL_ROLE_NAME = "Name";

    const string GUI_BTN_MATCH = "Match";

    const string GUI_SPRITE_RANKING_ICON = "RankingIcon";
    const string GUI_LABEL_RANKING_LEVEL = "RankingLevel";

    UILabel m_cLabelRanking;
    UILabel m_cLabelMatchNum;
    UILabel m_cLabelRankingRewards;

    GameObject m_cMatchRoleParent;
    GameObject m_cBtnReward;

    GameObject m_cResMatchRole;
    GameObject m_cObjParent;

    GUIRanking m_cGUIParent;

    /// <summary>
    /// Position for the next opponent row, reset to zero on each Refresh. With the −50 step below,
    /// rows land at y = 0, −50, −100 and so on.
    /// </summary>
    Vector3 m_cRankingRoleInfoNextPos = Vector3.zero;
    Vector3 m_cRankingRoleInfoDis = new Vector3(0, -50, 0);
    public MatchContain(GUIManager guiMgr, GUIRanking guiParent, GameObject objParent)
        : base(guiMgr)
    {
        m_cObjParent = objParent;
        m_cGUIParent = guiParent;
    }

    public override void Initialize()
    {

    }

    public override void Show()
    {
        CreateGUI();

        // The request is sent on every Show, including repeat ones.
        Singleton<SendAgent>.GetInstance().ReqRankingMatchRoleInfo();

        SetLocalPos(0, 0);
        base.Show();
    }

    public override void Hiden()
    {
        // Skips the cleanup while not shown; in that state the labels may not have been created
        // yet.
        if (IsShow() == false)
        {
            return;
        }

        m_cLabelMatchNum.text = string.Empty;
        m_cLabelRanking.text = string.Empty;
        m_cLabelRankingRewards.text = string.Empty;

        // Opponent rows are destroyed on hide and rebuilt by the next Refresh.
        ClearMatchRoleObjs();
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    public override void Destory()
    {
        base.Destory();
    }
    
    /// <summary>
    /// With no match data yet, returns early and leaves every label and row as it was.
    /// </summary>
    public override void Refresh()
    {
        if (m_cGUIParent.MatchRoleInfos == null)
        {
            return;
        }

        // A ranking of −1 marks an unranked player, shown as "无".
        if (m_cGUIParent.CurPlayerRanking == -1)
        {
            m_cLabelRanking.text = "无";
        }
        else
        {
            m_cLabelRanking.text = m_cGUIParent.CurPlayerRanking.ToString();
        }

        m_cLabelMatchNum.text = m_cGUIParent.MatchNum.ToString();
        
        //排名对应的奖励
        RankingRewardTable cRankingRewardTable = Singleton<RankingTableManager>.GetInstance().GetRankingRewardTable(m_cGUIParent.CurPlayerRanking);

        // Old rows are destroyed before new ones are created. Unity defers Destroy to the end of
        // the frame, so they still exist as children this frame, but the new rows are placed from
        // position zero anyway.
        ClearMatchRoleObjs();

        List<RankingRoleInfo> aRankingRoleInfos = m_cGUIParent.MatchRoleInfos;

        m_cRankingRoleInfoNextPos = Vector3.zero;

        foreach (RankingRoleInfo info in aRankingRoleInfos)
        {
            CountryTable cCountryTable = Singleton<CountryTableManager>.GetInstance().GetCountry(info.CountryID);

            GameObject roleObj = GameObject.Instantiate(m_cResMatchRole) as GameObject;

            RankingNameTable cRankingTables = Singleton<RankingTableManager>.GetInstance().GetRankingName(info.Ranking);

            roleObj.transform.parent = m_cMatchRoleParent.transform;
            roleObj.transform.localScale = Vector3.one;
            roleObj.transform.localPosition = m_cRankingRoleInfoNextPos;

            m_cRankingRoleInfoNextPos += m_cRankingRoleInfoDis;

            UILabel nameLabel = roleObj.transform.Find(GUI_LABEL_ROLE_NAME).GetComponent<UILabel>();
            UILabel levelLabel = roleObj.transform.Find(GUI_LABEL_ROLE_LEVEL).GetComponent<UILabel>();
            UILabel countryIcon = roleObj.transform.Find(GUI_LABEL_ROLE_COUNTRY).GetComponent<UILabel>();
            UILabel rankingIcon = roleObj.transform.Find(GUI_LABEL_ROLE_RANKING).GetComponent<UILabel>();
            GameObject matchIcon = roleObj.transform.Find(GUI_BTN_MATCH).gameObject;
            UILabel rankingLevel = roleObj.transform.Find(GUI_LABEL_RANKING_LEVEL).GetComponent<UILabel>();
            UISprite rankingSprite = roleObj.transform.Find(GUI_SPRITE_RANKING_ICON).GetComponent<UISprite>();

            // The local player's own row hides its match button so it cannot challenge itself.
            if (Role.ROLE.GetBaseProperty().ID == info.RoleID)
            {
                matchIcon.SetActiveRecursively(false);
            }
            else
            {
                matchIcon.SetActiveRecursively(true);
            }

            nameLabel.text = info.Name;
            levelLabel.text = info.Level.ToString();
            countryIcon.text = cCountryTable.Name;
            rankingIcon.text = info.Ranking.ToString();

            // A ranking with no name-table row gets blank stage text and no icon.
            if (cRankingTables == null)
            {
                rankingLevel.text = string.Empty;
                rankingSprite.spriteName = string.Empty;
            }
            else
            {
                rankingLevel.text = cRankingTables.RankingStageLevel;
                // Rows use the "_small" variant of the ranking icon.
                rankingSprite.spriteName = cRankingTables.RankingIcon + "_small";
            }

            // The row's RankingRoleInfo is passed through and arrives as arg[0] in OnMatch.
            GUIComponentEvent cGUIComponentEvent = matchIcon.AddComponent<GUIComponentEvent>();
            cGUIComponentEvent.AddIntputDelegate(OnMatch, info);
        }

        // Builds one line per non-zero reward item and skips zero IDs. For example, items {101, 0,
        // 205} with counts {2, 0, 1} give two lines. RewardNums must be at least as long as
        // RewardItems.
        m_cLabelRankingRewards.text = string.Empty;
        if (cRankingRewardTable != null)
        {
            for (int i = 0; i < cRankingRewardTable.RewardItems.Length; i++)
            {
                int itemID = cRankingRewardTable.RewardItems[i];
                int itemNum = cRankingRewardTable.RewardNums[i];
                if (itemID != 0)
                {
                    ItemTable itemTable = Singleton<ItemTableManager>.GetInstance().GetItem(itemID);
                    m_cLabelRankingRewards.text += itemTable.Name + " × " + itemNum;
                    m_cLabelRankingRewards.text += "\n";
                }
            }
        }

        // The reward button's enabled look follows the parent's IsCanReward flag on each refresh.
        GameGUIUtility.SetGreenImageButtonEnable(m_cBtnReward, m_cGUIParent.IsCanReward);
        base.Refresh();
    }

    /// <summary>
    /// The child count is read once. Destroy is deferred, so GetChild indices stay valid while the
    /// loop runs.
    /// </summary>
    void ClearMatchRoleObjs()
    {
        for (int iChild = 0, nCount = m_cMatchRoleParent.transform.childCount; iChild < nCount; iChild++)
        {
            GameObject itemObj = m_cMatchRoleParent.transform.GetChild(iChild).gameObject;
            GameObject.Destroy(itemObj);
        }
    }

    /// <summary>
    /// Runs only once. The row prefab is loaded here and instantiated per opponent in Refresh.
    /// </summary>
    void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }

        m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
        m_cResMatchRole = Resources.Load(RES_MATCH_ROLE) as GameObject;

        SetParent(m_cObjParent.transform);

        m_cLabelRanking = m_cGUIObject.transform.Find(GUI_LABEL_PLAYER_RANKING).GetComponent<UILabel>();
        m_cLabelMatchNum = m_cGUIObject.transform.Find(GUI_LABEL_PLAYER_MATCH_NUM).GetComponent<UILabel>();
        m_cLabelRankingRewards = m_cGUIObject.transform.Find(GUI_LABEL_REWARDS).GetComponent<UILabel>();


        m_cMatchRoleParent = m_cGUIObject.transform.Find(GUI_MATCH_ROLE_PARENT).gameObject;

        m_cBtnReward = m_cGUIObject.transform.Find(GUI_BTN_REWARD).gameObject;

        // The reward button starts disabled until Refresh applies IsCanReward.
        GameGUIUtility.SetGreenImageButtonEnable(m_cBtnReward, false);

        GUIComponentEvent cGUIComponentEvent = m_cBtnReward.AddComponent<GUIComponentEvent>();
        cGUIComponentEvent.AddIntputDelegate(OnReward);

    }

    /// <summary>
    /// With matches left, the deploy panel is shown and given the target ID, the target's army
    /// layout is requested, and a loading screen is shown. Otherwise the text of error-table entry
    /// 4100 is shown in a yes-only message.
    /// </summary>
    void OnMatch(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            RankingRoleInfo rankingRoleInfo = (RankingRoleInfo)arg[0];

            if (m_cGUIParent.MatchNum > 0)
            {
                m_cGUIMgr.GetGUIRankingBattleDeploy().Show();
                m_cGUIMgr.GetGUIRankingBattleDeploy().LTargetRoleID = rankingRoleInfo.RoleID;
                Singleton<SendAgent>.GetInstance().ReqRankingMatchArmyDeploy(rankingRoleInfo.RoleID);
                m_cGUIMgr.GetGUILoading().Show();
            }
            else
            {
                string strMessage = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(4100).MessageText;
                m_cGUIMgr.GetMessage().ShowMessageYes(strMessage);
            }
        }
    }

    /// <summary>
    /// A click sends the reward request.
    /// </summary>
    void OnReward(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Singleton<SendAgent>.GetInstance().ReqRankingReward();
        }
    }
}
