/*
 * Displays a looping loading animation on the GUI_LOADING layer and hides itself with a timeout
 * message when it stays up too long. Show records a start time from GameRunTime only if none is
 * recorded, and Hiden clears it. Update compares the elapsed time against 300. Setting the public
 * m_cbConnect to false clears the start time on the next Update, which stops the timeout until
 * Show runs again.
 */
using UnityEngine;

public class GUILoading : GUIBase
{
    const string GUI_ROOT = "ROOT/Anchor_Center";

    const string RES_MAIN = "GUILoading/GUILoading";

    const string EFFECT_OBJ_PATH = "Loading";

    UISprite m_cSprEffect;
    private TDAnimation m_cEffect;
    int m_cnTime;
    public bool m_cbConnect = true;
    public GUILoading(GUIManager gMrg)
        : base(gMrg)
    {
        this.m_eLayer = GUILAYER.GUI_LOADING;
    }

    public override void Initialize()
    { 
    
    }

    public override void Destory()
    {
        base.Destory();
    }

    public override void Show()
    {
        if (null == base.m_cGUIObject)
        {
            base.m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
            GameObject obj = GameObject.Find(GUI_ROOT);
            base.m_cGUIObject.transform.parent = obj.transform;
            base.m_cGUIObject.transform.localScale = Vector3.one;
            base.m_cGUIObject.transform.localPosition = Vector3.zero;

            m_cSprEffect = GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(this.m_cGUIObject, EFFECT_OBJ_PATH);

            m_cEffect = new TDAnimation(m_cSprEffect.atlas, m_cSprEffect);

            m_cEffect.Play("LoadingEffect", Game.Base.TDAnimationMode.Loop);
        }
        // Repeated Show calls keep the first start time, so the timeout counts from the first
        // call.
        if (m_cnTime == 0)
        {
            m_cnTime = (int)Game.Utili.GameGUIUtility.GameRunTime();
        }
        m_cbConnect = true;
        this.SetLocalPos(0f, 0f);
        base.Show();
    }

    public override void Hiden()
    {
        m_cnTime = 0;
        this.SetLocalPos(Vector3.one * 16777215f);
        base.Hiden();
    }

    public override bool Update()
    {
        if (IsShow())
        {
            m_cEffect.Update();
        }
        if (IsShow() && m_cnTime != 0)
        {
            // Example: with a start of 1000, the panel hides and shows the timeout message on the
            // first Update where GameRunTime is above 1300.
            if (Game.Utili.GameGUIUtility.GameRunTime() - m_cnTime > 300f)
            {
                this.Hiden();
                m_cnTime = 0;
                Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes("连接超时");
            }
        }

        if (!m_cbConnect)
        {
            m_cnTime = 0;
        }
        return base.Update();
    }
}
