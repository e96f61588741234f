/*
 * Shows the time until the next country election: a day count when more than one day remains,
 * otherwise a formatted time. Refresh and the per-update loop both read Country.NextElectionTime
 * in milliseconds. When both the next and the running election times are zero, the server is asked
 * once for new election data, and needDatRefresh blocks repeats until the next Refresh.
 */
using UnityEngine;
using Game.Base;
using Game.Utili;

/// <summary>
/// 国家选举计时器
/// </summary>
class GUICountryElectionTime : GUIBase
{
    private GameObject m_cElectionObjDay;
    private GameObject m_cElectionObjTime;

    private UILabel m_cElectionLabelDay;
    private UILabel m_cElectionLabelTime;

    private GameObject m_cParent;

    /// <summary>
    /// Set after the data request so it is sent only once; Refresh clears it.
    /// </summary>
    private bool needDatRefresh;

    public GUICountryElectionTime(GUIManager guiMgr,GameObject parent) : base(guiMgr)
    {
        m_cParent = parent;
    }

    public override void Initialize()
    {

    }

    private void CreateGUI()
    {
        if (this.m_cGUIObject != null) return;

        const string RES_ELECTION_TIME = "GUICountry/Country_Election_Time";

        const string GUI_OBJ_DAY = "Dats/Day";
        const string GUI_OBJ_TIME = "Dats/Time";
        const string GUI_LABEL_DAY = "Dats/Day/Time";
        const string GUI_LABEL_TIME = "Dats/Time/Time";

        GameObject mainRes = Resources.Load(RES_ELECTION_TIME) as GameObject;
        m_cGUIObject = GameObject.Instantiate(mainRes) as GameObject;

        // SetParent attaches the new object under the parent given to the constructor.
        this.SetParent(this.m_cParent.transform);

        this.m_cElectionObjDay = m_cGUIObject.transform.Find(GUI_OBJ_DAY).gameObject;
        this.m_cElectionObjTime = m_cGUIObject.transform.Find(GUI_OBJ_TIME).gameObject;
        this.m_cElectionLabelDay = m_cGUIObject.transform.Find(GUI_LABEL_DAY).GetComponent<UILabel>();
        this.m_cElectionLabelTime = m_cGUIObject.transform.Find(GUI_LABEL_TIME).GetComponent<UILabel>();       
    }

    public override void Refresh()
    {
        if (this.m_cGUIObject == null) return;

        this.needDatRefresh = false;

        ulong nextElecionTime = Country.GetInstance().NextElectionTime;

        // 24*60*60*1000 is one day in milliseconds. A value of exactly one day still takes the
        // time branch.
        if (nextElecionTime > 24 * 60 * 60 * 1000)
        {
            this.m_cElectionObjTime.SetActiveRecursively(false);
            this.m_cElectionObjDay.SetActiveRecursively(true);
            // Days are rounded up by adding one to the whole days, so 90,000,000 ms gives 1 + 1 =
            // 2.
            this.m_cElectionLabelDay.text = (nextElecionTime / (24 * 60 * 60 * 1000) + 1).ToString();
        }
        else
        {
            this.m_cElectionObjTime.SetActiveRecursively(true);
            this.m_cElectionObjDay.SetActiveRecursively(false);
            this.m_cElectionLabelTime.text = GameGUIUtility.UNIXTimeToTimeString((long)nextElecionTime);
        }

        base.Refresh();
    }

    private void UpdateElectionTime()
    {
        if (this.m_cGUIObject == null) return;

        // Country is updated first, so both times read below reflect that update.
        Country.GetInstance().Update();

        ulong nextElecionTime = Country.GetInstance().NextElectionTime;
        ulong electingTime = Country.GetInstance().LeftElectionTime;

        // A non-zero next time only updates the labels; the data request is considered only when
        // it is zero.
        if (nextElecionTime != 0)
        {
            if (nextElecionTime > 24 * 60 * 60 * 1000)
            {
                this.m_cElectionObjTime.SetActiveRecursively(false);
                this.m_cElectionObjDay.SetActiveRecursively(true);
                this.m_cElectionLabelDay.text = (nextElecionTime / (24 * 60 * 60 * 1000) + 1).ToString();
            }
            else
            {
                this.m_cElectionObjTime.SetActiveRecursively(true);
                this.m_cElectionObjDay.SetActiveRecursively(false);
                this.m_cElectionLabelTime.text = GameGUIUtility.UNIXTimeToTimeString((long)nextElecionTime);
            }
        }
        else if(electingTime == 0 && nextElecionTime == 0 && !needDatRefresh)
        {
            needDatRefresh = true;
            SendAgent.GetInstance().GetCountryElection();
        }
    }

    #region Show Hiden

    public override void Show()
    {
        CreateGUI();
        SetLocalPos(0, 0);
    }

    public override void Hiden()
    {
        // Hides the panel by moving it far off-screen instead of deactivating it.
        SetLocalPos(Vector3.one * 10000);
    }

    #endregion

    public override void Destory()
    {
        base.Destory();
    }

    public override bool Update()
    {
        UpdateElectionTime();
        return base.Update();
    }
}
