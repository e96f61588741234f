/*
 * Shows a timed splash sequence under the centre anchor: first a logo from the Cp atlas, then, on
 * most platforms, a second logo from the Sp atlas, and then it asks the scene manager to switch to
 * login. Show builds the sprite once and starts the clock. Update runs while the logo is shown,
 * compares elapsed run time with SHOW_TIME, moves m_iShowIndex forward and changes the GUI
 * camera's background colour at each stage. Hiden moves the object far off-screen and does not
 * destroy it.
 */
using Game.Base;
using Game.Utili;
using System;
using UnityEngine;

public class GUILogo : GUIBase
{
    private const float SHOW_TIME = 3f;

    private const string RES_SP_ATLAS = "Atlas/Logo/Sp";
    private const string RES_CP_ATLAS = "Atlas/Logo/Cp";
    private const string GUI_CAMERA = "ROOT/Camera";

    private string CP_COLOR = "FFFFFF";
    /// <summary>
    /// Read once from the platform manager when this object is constructed; if it is empty, the
    /// camera colour stays unchanged when the second logo appears.
    /// </summary>
    private string SP_COLOR = Singleton<PlatformManager>.GetInstance().SPLogoBackColor;
    private string GAME_COLOR = "000000";
    /// <summary>
    /// Run time at which the current stage began; it is reset after every stage change, so each
    /// stage lasts SHOW_TIME seconds.
    /// </summary>
    private float m_fShowStartTime;
    private UIAtlas m_cAtlasSp;
    private UIAtlas m_cAtlasCp;
    private UISprite m_cSpriteLogo;

    private Camera m_cCamera;
    /// <summary>
    /// Stage counter: 0 while the first logo is up, 1 after the switch to the Sp logo.
    /// </summary>
    private int m_iShowIndex;
    public GUILogo(GUIManager guiMgr)
        : base(guiMgr)
    {
    }

    public override void Initialize()
    {
    }

    public override void Show()
    {
        if (this.m_cGUIObject == null)
        {
            GameObject cParent = GameObject.Find("ROOT/Anchor_Center");
            this.m_cCamera = GameObject.Find(GUI_CAMERA).GetComponent<Camera>();

            this.m_cGUIObject = new GameObject("logo");
            this.m_cAtlasSp =( Resources.Load(RES_SP_ATLAS, typeof(UIAtlas))as UIAtlas);
            this.m_cAtlasCp = (Resources.Load(RES_CP_ATLAS, typeof(UIAtlas)) as UIAtlas);

            base.SetParent(cParent.transform);
            // Takes the first sprite listed in the atlas, so the atlas must hold at least one
            // sprite.
            this.m_cSpriteLogo = NGUITools.AddSprite(this.m_cGUIObject, this.m_cAtlasCp, this.m_cAtlasCp.GetListOfSprites()[0]);
            this.m_cSpriteLogo.MakePixelPerfect();
            if (this.CP_COLOR.Equals(string.Empty) == false)
            {
                this.m_cCamera.backgroundColor = NGUITools.ParseColor(CP_COLOR,0);
            }
            // The timer starts only when the logo is first built; a later Show keeps the old start
            // time.
            this.m_fShowStartTime = GameGUIUtility.GameRunTime();
        }
        this.SetLocalPos(0f,0f);
        base.Show();
    }

    public override void Hiden()
    {
        // Moving it 10000 units on each axis takes the logo out of view but keeps its objects for
        // a later Show.
        this.SetLocalPos(Vector3.one * 10000f);
        base.Hiden();
    }


    public override void Destory()
    {
        this.m_cAtlasSp = null;
        this.m_cAtlasCp = null;
        this.m_cSpriteLogo = null;


        base.Destory();
    }

    public override bool Update()
    {
        if (!IsShow())
        {
            return false;
        }

        float fRunTime = GameGUIUtility.GameRunTime();
        // For example, with a start time of 10.0 the stage changes on the first Update after run
        // time passes 13.0.
        if (fRunTime - this.m_fShowStartTime > SHOW_TIME)
        {
            if (this.m_iShowIndex == 0)
            {
                // The four listed platforms skip the Sp logo and go straight to login; every other
                // platform shows it for another SHOW_TIME.
                if ((int)Singleton<PlatformManager>.GetInstance().PLATFORM_TYPE != (int)PlatformManager.PlatformType.SP_PLATFORM &&
                    (int)Singleton<PlatformManager>.GetInstance().PLATFORM_TYPE != (int)PlatformManager.PlatformType.ZX_PLATFORM &&
                    (int)Singleton<PlatformManager>.GetInstance().PLATFORM_TYPE != (int)PlatformManager.PlatformType.PPS_PLATFORM &&
                    (int)Singleton<PlatformManager>.GetInstance().PLATFORM_TYPE != (int)PlatformManager.PlatformType.MZWH_PLATFORM)
                {
                    this.m_cSpriteLogo.atlas = this.m_cAtlasSp;
                    this.m_cSpriteLogo.spriteName = this.m_cAtlasSp.GetListOfSprites()[0];
                    this.m_cSpriteLogo.MakePixelPerfect();
                    if (this.SP_COLOR.Equals(string.Empty) == false)
                    {
                        this.m_cCamera.backgroundColor = NGUITools.ParseColor(SP_COLOR,0);
                    }
                    this.m_iShowIndex++;
                }
                else
                {
                    Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeLogin();
                    this.m_cCamera.backgroundColor = NGUITools.ParseColor(GAME_COLOR,0);
                }
            }
            else if (this.m_iShowIndex == 1)
            {
                Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeLogin();
                this.m_cCamera.backgroundColor = NGUITools.ParseColor(GAME_COLOR, 0);
            }
            // Restarts the timer for whichever stage comes next.
            this.m_fShowStartTime = GameGUIUtility.GameRunTime();
        }

        return base.Update();
    }
}
