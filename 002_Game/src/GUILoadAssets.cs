/*
 * Shows a progress bar while a LoadAssets component loads assets for Url and Version. Show
 * attaches a new LoadAssets to the panel object and starts it. Update then polls that component
 * each frame and copies its progress into the slider until it reports done or an error. On error a
 * message box is shown once, and pressing Yes signs out through GameManager. Url and Version must
 * be set before Show.
 */
using UnityEngine;

public class GUILoadAssets : GUIBase
{
    public const string RES_MAIN = "GUILoadAssets/GUILoadAssets";

    private const string GUI_SLIDER_PROGRESS = "Progress";

    UISlider m_cSldProgress;

    private LoadAssets m_cLoadAssets;

    bool m_bIsError = false;

    bool m_bIsDone = false;

    string m_strUrl = string.Empty;

    /// <summary>
    /// -1 marks the version as not set, and Show checks for it.
    /// </summary>
    int m_iversion = -1;

    public GUILoadAssets(GUIManager guiMgr)
        : base(guiMgr)
    { 
        
    }

    public string Url
    {
        get { return m_strUrl; }
        set { m_strUrl = value; }
    }

    public int Version
    {
        get { return m_iversion; }
        set { m_iversion = value; }
    }

    public bool BIsError
    {
        get{ return m_bIsError; }
        set { m_bIsError = value; }
    }

    public bool BIsDone
    {
        get { return m_bIsDone; }
        set { m_bIsDone = value; }
    }

    public override void Initialize()
    { 
        
    }
    public override void Show()
    {
        if (null == base.m_cGUIObject)
        {
            GameObject obj = GameObject.Find("ROOT/Anchor_Center");
            base.m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
            // The panel is parented through the base-class SetParent rather than by assigning
            // transform.parent directly.
            this.SetParent(obj.transform);


            m_cSldProgress = m_cGUIObject.transform.Find(GUI_SLIDER_PROGRESS).GetComponent<UISlider>();
        }

        // Each Show puts the bar back to zero and clears the error flag so polling can resume.
        m_cSldProgress.sliderValue = 0f;
        m_bIsError = false;
        
        // An empty Url or a version of -1 is only logged, and loading still starts with those
        // values.
        if (m_strUrl.Equals(string.Empty) || m_iversion == -1)
        {
            Debug.LogError("需要设置Url 和Version");
        }

        SetLocalPos(0f, 0f);

        m_cLoadAssets = m_cGUIObject.AddComponent<LoadAssets>();
        m_cLoadAssets.StartLoadAssets(m_strUrl, m_iversion);


        base.Show();
    }

    public override void Hiden()
    {
        SetLocalPos( Vector3.one * 10000f);

        base.Hiden();
    }

    public override void Destory()
    {
        base.Destory();
    }

    public override bool Update()
    {
        if (IsShow())
        {
            // Once an error or completion has been recorded, polling stops, so the error message
            // box appears only once per Show.
            if( false == m_bIsError && false == m_bIsDone)
            {
                if( false == m_cLoadAssets.BIsError )
                {
                    m_cSldProgress.sliderValue = m_cLoadAssets.GetProgress();
                    if (m_cLoadAssets.BIsDone)
                    {
                        m_bIsDone = true;
                    }
                }
                else
                {
                    m_bIsError = true;
                    m_cGUIMgr.GetMessage().ShowMessageYes("游戏资源加载错误！", OnPressYesNo);
                }
            }
        }

        return base.Update();
    }

    private void OnPressYesNo(bool isYes, object[] arg)
    {
        if (isYes)
        {
            Game.Base.Singleton<GameManager>.GetInstance().SignOut();
        }
    }
}
