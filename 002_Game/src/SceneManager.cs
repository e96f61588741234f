/*
 * Holds one long-lived instance of every game scene and switches between them, so one scene is
 * current at a time and receives Update. Each Change method runs OnExit on the outgoing scene,
 * makes the target current, records its ID in m_icurSceneID and runs its OnEnter. Every switch
 * except those to the title, login and create-role scenes also remembers the outgoing scene.
 * ReturnLastScene can restore that scene later, refreshing field or area data from the server on
 * the way back.
 */
using UnityEngine;

using Game.Utili;
using Game.Base;

public class SceneManager
{
    /// <summary>
    /// Scene currently receiving Update; it is null until the first Change call, which is why every
    /// switch checks it before calling OnExit.
    /// </summary>
    private SceneBase m_cCurrentScene = null;
    /// <summary>
    /// Outgoing scene saved by the in-game switches; the title, login and create-role switches
    /// leave it unchanged, so it can still point at a game scene after a return to login.
    /// </summary>
    private SceneBase m_cLastScene = null;

    private CreateRoleScene m_cCreateRoleScene = null;

    private TitleScene m_cTitleScene = null;

    private LoginScene m_cLoginScene = null;

    private WorldScene m_cWorldScene = null;

    private AreaScene m_cAreaScene = null;

    private FiefScene m_cFiefScene = null;

    private MMTScene m_cMMTScene = null;
    
    private TigerScene m_cTigerScene = null;

    private SneakBattleScene m_cSneakBattleScene = null;

    private RevengeBattleScene m_cRevengeBattleScene = null;

    private CityBattleScene m_cCityBattleScene = null;

	private FieldMonsterBattleScene m_cFieldMonsterBattleScene = null;

    private RankingBattleScene m_cRankingBattleScene = null;

    private ThreatenHeroBattleScene m_cThreatenHeroBattleScene = null;

    private SneakBattleLookScene m_cSneakBattleLookScene = null;

    private RobMonsterBattleScene m_cRobMonsterBattleScene = null;

    private AbyssMonsterListScene m_cAbyssMonsterListScene = null;

    private AbyssMonsterBattleScene m_cAbyssMonsterBattleScene = null;

    private PeakScene m_cPeakScene = null;

    private PeakBattleScene m_cPeakBattleScene = null;

    /// <summary>
    /// ID of the current scene, -1 before any switch; normally equal to m_cCurrentScene.ID, but the
    /// public CurSceneID setter can change it on its own.
    /// </summary>
    private int m_icurSceneID = -1;

    /// <summary>
    /// Every scene is built once here and reused, so a scene object keeps its fields between
    /// visits; switching only calls OnExit/OnEnter and never creates a new instance.
    /// </summary>
    public SceneManager()
    {
        m_cTitleScene = new TitleScene();
        m_cLoginScene = new LoginScene();
        m_cCreateRoleScene = new CreateRoleScene();
        m_cWorldScene = new WorldScene();
        m_cAreaScene = new AreaScene();
        m_cFiefScene = new FiefScene();
        m_cMMTScene = new MMTScene();
        m_cTigerScene = new TigerScene();
        m_cCityBattleScene = new CityBattleScene();
        m_cSneakBattleScene = new SneakBattleScene();
        m_cRevengeBattleScene = new RevengeBattleScene();
        m_cFieldMonsterBattleScene = new FieldMonsterBattleScene();
        m_cRankingBattleScene = new RankingBattleScene();
        m_cThreatenHeroBattleScene = new ThreatenHeroBattleScene();
        m_cSneakBattleLookScene = new SneakBattleLookScene();
        m_cRobMonsterBattleScene = new RobMonsterBattleScene();
        m_cAbyssMonsterListScene = new AbyssMonsterListScene();
        m_cAbyssMonsterBattleScene = new AbyssMonsterBattleScene();
        m_cPeakBattleScene = new PeakBattleScene();
        m_cPeakScene = new PeakScene();
    }
    

    /// <summary>
    /// 切换至登录场景
    /// </summary>
    public void ChangeLogin()
    {
        // m_cLastScene is not updated here, so a ReturnLastScene from the login scene goes to the
        // scene recorded by the last in-game switch, not to the scene just left.
        if (m_cCurrentScene != null)
        {
            m_cCurrentScene.OnExit();
        }
        // The ID is written before OnEnter, so LoginScene.OnEnter already sees it through
        // CurSceneID.
        m_icurSceneID = m_cLoginScene.ID;
        m_cCurrentScene = m_cLoginScene;
        m_cCurrentScene.OnEnter();
    }

    /// <summary>
    /// 切换到游戏标题场景
    /// </summary>
    public void ChangeTitle()
    {
        if (m_cCurrentScene != null)
        {
            m_cCurrentScene.OnExit();
        }
        m_icurSceneID = m_cTitleScene.ID;
        m_cCurrentScene = m_cTitleScene;
        m_cCurrentScene.OnEnter();
    }

    /// <summary>
    /// 切换至创建角色场景
    /// </summary>
    public void ChangeCreateRole()
    {
        // Like ChangeLogin and ChangeTitle, this does not record the outgoing scene, so the scene
        // left here is never the one ReturnLastScene restores.
        if (m_cCurrentScene != null)
        {
            m_cCurrentScene.OnExit();
        }

        m_icurSceneID = m_cCreateRoleScene.ID;
        m_cCurrentScene = m_cCreateRoleScene;

        m_cCurrentScene.OnEnter();
    }

    /// <summary>
    /// 切换至游戏世界场景
    /// </summary>
    public void ChangeWorld()
    {
        // The outgoing scene is recorded only when there is one, so a first switch after start
        // leaves m_cLastScene null.
        if (m_cCurrentScene != null)
        {
            m_cCurrentScene.OnExit();
            m_cLastScene = m_cCurrentScene;
        }

        m_cCurrentScene = m_cWorldScene;
        // OnEnter runs before m_icurSceneID is updated below, unlike most switches, so code
        // reading CurSceneID during WorldScene.OnEnter still sees the previous scene's ID (or -1).
        m_cCurrentScene.OnEnter();
        m_icurSceneID = m_cWorldScene.ID;
    }

    /// <summary>
    /// 切换至游戏区场景
    /// </summary>
    public void ChangeArea()
    {
        if (m_cCurrentScene != null)
        {
            m_cCurrentScene.OnExit();
            m_cLastScene = m_cCurrentScene;
        }

        m_icurSceneID = m_cAreaScene.ID;
        m_cCurrentScene = m_cAreaScene;

        m_cCurrentScene.OnEnter();
    }

    /// <summary>
    /// 切换到领地场景
    /// </summary>
    public void ChangeField()
    {
        if (m_cCurrentScene != null)
        {
            m_cCurrentScene.OnExit();
            m_cLastScene = m_cCurrentScene;
        }

        m_cCurrentScene = m_cFiefScene;
        m_icurSceneID = m_cFiefScene.ID;
        m_cCurrentScene.OnEnter();
    }

    /// <summary>
    /// 切换到名人堂场景
    /// </summary>
    public void ChangeMMT()
    {
        if (m_cCurrentScene != null)
        {
            m_cCurrentScene.OnExit();
            m_cLastScene = m_cCurrentScene;
        }

        m_cCurrentScene = m_cMMTScene;
        m_icurSceneID = m_cMMTScene.ID;
        m_cCurrentScene.OnEnter();
    }

    /// <summary>
    /// 切换到点金堂场景
    /// </summary>
    public void ChangeTiger()
    {
        if (m_cCurrentScene != null)
        {
            m_cCurrentScene.OnExit();
            m_cLastScene = m_cCurrentScene;
        }

        m_cCurrentScene = m_cTigerScene;
        m_icurSceneID = m_cTigerScene.ID;
        // OnEnter is called on m_cTigerScene directly; it is the same object just stored in
        // m_cCurrentScene, so the effect matches the other switches.
        m_cTigerScene.OnEnter();
    }

    #region 切换到城池战场景 ChangeCityBattle

    /// <summary>
    /// 切换到城池战场景
    /// </summary>
    public void ChangeCityBattle()
    {
        if (m_cCurrentScene != null)
        {
            m_cCurrentScene.OnExit();
            m_cLastScene = m_cCurrentScene;
        }

        m_cCurrentScene = m_cCityBattleScene;
        m_icurSceneID = m_cCityBattleScene.ID;
        m_cCurrentScene.OnEnter();
    }
    #endregion

    #region 切换到偷袭战场景 ChangeSneakBattle
    /// <summary>
    /// 切换到偷袭战场景
    /// </summary>
    public void ChangeSneakBattle()
    {
        if (m_cCurrentScene != null)
        {
            m_cCurrentScene.OnExit();
            m_cLastScene = m_cCurrentScene;
        }

        m_icurSceneID = m_cSneakBattleScene.ID;
        m_cCurrentScene = m_cSneakBattleScene;

        m_cCurrentScene.OnEnter();
    }
    #endregion

    #region 切换到复仇战场景 ChangeRevengeBattle
    /// <summary>
    /// 切换到复仇战场景
    /// </summary>
    public void ChangeRevengeBattle()
    {
        if (m_cCurrentScene != null)
        {
            m_cCurrentScene.OnExit();
            m_cLastScene = m_cCurrentScene;
        }

        m_icurSceneID = m_cRevengeBattleScene.ID;
        m_cCurrentScene = m_cRevengeBattleScene;

        m_cCurrentScene.OnEnter();
    }
    #endregion

    #region 切换到偷袭观看战场景 ChangeSneakBattleLook
    /// <summary>
    /// 切换到偷袭观看战场景
    /// </summary>
    public void ChangeSneakBattleLook()
    {
        if (m_cCurrentScene != null)
        {
            m_cCurrentScene.OnExit();
            m_cLastScene = m_cCurrentScene;
        }

        m_icurSceneID = m_cSneakBattleLookScene.ID;
        m_cCurrentScene = m_cSneakBattleLookScene;

        m_cCurrentScene.OnEnter();
    }
    #endregion

    #region 切换到威胁至尊战场景 ChangeThreatenHeroBattle
    /// <summary>
    /// 切换到威胁至尊战场景
    /// </summary>
    public void ChangeThreatenHeroBattle()
    {
        if (m_cCurrentScene != null)
        {
            m_cCurrentScene.OnExit();
            m_cLastScene = m_cCurrentScene;
        }

        m_icurSceneID = m_cThreatenHeroBattleScene.ID;
        m_cCurrentScene = m_cThreatenHeroBattleScene;

        m_cCurrentScene.OnEnter();
    }
    #endregion

	#region 切换到领地小怪战斗场景 ChangeFieldMonsterBattle
	/// <summary>
	/// Same exit, record, enter sequence as the other battle switches; the scene left here becomes
	/// the target of a later ReturnLastScene.
	/// </summary>
	public void ChangeFieldMonsterBattle()
	{
		if (m_cCurrentScene != null)
		{
			m_cCurrentScene.OnExit();
			m_cLastScene = m_cCurrentScene;
		}
		
		m_icurSceneID = m_cFieldMonsterBattleScene.ID;
		m_cCurrentScene = m_cFieldMonsterBattleScene;
		m_cCurrentScene.OnEnter();
	}
	#endregion

    #region 切换到排位战战斗场景 ChangeRankingBattle
    public void ChangeRankingBattle()
    {
        if (m_cCurrentScene != null)
        {
            m_cCurrentScene.OnExit();
            m_cLastScene = m_cCurrentScene;
        }

        m_icurSceneID = m_cRankingBattleScene.ID;

        m_cCurrentScene = m_cRankingBattleScene;
        m_cCurrentScene.OnEnter();
    }
    #endregion

    #region 切换到劫取神兽 ChangeRobMonsterBattleScene
    public void ChangeRobMonsterBattleScene()
    {
        if (m_cCurrentScene != null)
        {
            m_cCurrentScene.OnExit();
            m_cLastScene = m_cCurrentScene;
        }

        m_icurSceneID = m_cRobMonsterBattleScene.ID;

        m_cCurrentScene = m_cRobMonsterBattleScene;
        m_cCurrentScene.OnEnter();
    }
    #endregion

    #region 切换到深渊关卡列表 ChangeAbyssMonsterListScene
    public void ChangeAbyssMonsterListScene()
    {
        if (m_cCurrentScene != null)
        {
            m_cCurrentScene.OnExit();
            m_cLastScene = m_cCurrentScene;
        }

        // An abyss battle started from this list scene records the list as its last scene, so
        // ReturnLastScene from the battle comes back here.
        m_icurSceneID = m_cAbyssMonsterListScene.ID;

        m_cCurrentScene = m_cAbyssMonsterListScene;
        m_cCurrentScene.OnEnter();
    }
    #endregion

    #region 切换到深渊关卡战场景 ChangeAbyssMonsterBattleScene
    public void ChangeAbyssMonsterBattleScene()
    {
        if (m_cCurrentScene != null)
        {
            m_cCurrentScene.OnExit();
            m_cLastScene = m_cCurrentScene;
        }

        m_icurSceneID = m_cAbyssMonsterBattleScene.ID;

        m_cCurrentScene = m_cAbyssMonsterBattleScene;
        m_cCurrentScene.OnEnter();
    }
    #endregion

    #region 切换到巅峰乱斗战场景 ChangePeakBattleScene
    /// <summary>
    /// When started from the peak scene, ReturnLastScene afterwards restores the peak scene,
    /// provided its ID is above GUI_DEFINE.GAME_SCENE_LOGIN.
    /// </summary>
    public void ChangePeakBattleScene()
    {
        if (m_cCurrentScene != null)
        {
            m_cCurrentScene.OnExit();
            m_cLastScene = m_cCurrentScene;
        }

        m_icurSceneID = m_cPeakBattleScene.ID;

        m_cCurrentScene = m_cPeakBattleScene;
        m_cCurrentScene.OnEnter();
    }
    #endregion

    #region 切换到巅峰乱斗场景 ChangePeakScene
    public void ChangePeakScene()
    {
        if (m_cCurrentScene != null)
        {
            m_cCurrentScene.OnExit();
            m_cLastScene = m_cCurrentScene;
        }

        m_icurSceneID = m_cPeakScene.ID;

        m_cCurrentScene = m_cPeakScene;
        m_cCurrentScene.OnEnter();
    }
    #endregion

    /// <summary>
    /// Restores the scene saved in m_cLastScene and returns true, or returns false without changing
    /// anything. m_cLastScene itself is not updated, so it then equals the current scene, and a
    /// second call exits and re-enters that same scene.
    /// </summary>
    public bool ReturnLastScene()
    {
        // Scenes with an ID up to and including the login scene (title and login) are never
        // returned to. The caller gets false and nothing changes.
        if (m_cLastScene == null || m_cLastScene.ID <= GUI_DEFINE.GAME_SCENE_LOGIN)
        {
            return false;
        }

        if (m_cCurrentScene != null)
        {
            m_cCurrentScene.OnExit();
        }
        m_cCurrentScene = m_cLastScene;
        m_icurSceneID = m_cCurrentScene.ID;

        //特殊处理一下
        if (m_cCurrentScene.ID == GUI_DEFINE.GAME_SCENE_FIELD)
        {
            // The request for the current fief's data (or, below, the current area's cities) is
            // sent before OnEnter; other restored scenes are re-entered without any server
            // request.
            SendAgent.GetInstance().ReqFieldInfo(GameGlobal.CurrentFief);
        }
        else if (m_cCurrentScene.ID == GUI_DEFINE.GAME_SCENE_AREA)
        {
            SendAgent.GetInstance().ReqAreaCity(GameGlobal.CurrentArea);
        }


        m_cCurrentScene.OnEnter();

        return true;
    }

    /// <summary>
    /// 场景Update
    /// </summary>
    public void Update()
    {
        // Only the current scene is updated; scenes that were left get no calls until they are
        // entered again.
        if (m_cCurrentScene != null)
        {
            m_cCurrentScene.Update();
        }
    }

    /// <summary>
    /// 当前场景ID
    /// </summary>
    public int CurSceneID
    {
        // The setter writes the ID without switching scenes or calling OnExit/OnEnter.
        get { return m_icurSceneID; }
        set { m_icurSceneID = value; }
    }

    public SceneBase CurScene
    {
        get { return m_cCurrentScene; }
        // Setting this swaps the current scene without OnExit/OnEnter and without updating
        // CurSceneID.
        set { m_cCurrentScene = value; }
    }
}
