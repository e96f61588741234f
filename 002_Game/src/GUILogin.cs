/*
 * Builds and drives the server-selection login panel. Show creates the prefab once under the
 * center anchor, shows the loading screen and requests the server list over HTTP. SetServerInfos
 * rebuilds the clickable rows, sorted by index, and splits them into a main column and a
 * recommended column. RefreshDefaultServer then preselects a server, either the saved last login
 * or the first recommended entry. Clicking the start button or a row copies that server's address,
 * name and port into GameGlobal, saves them and goes through StartGame, which hides the panel and
 * reconnects SendAgent to that login server. A sound toggle persists its setting through
 * GameGlobal and switches the background music.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Game.Base;
public class GUILogin : GUIBase
{
    /// <summary>
    /// Login state values exposed to other code; nothing in this class reads or assigns them.
    /// </summary>
    public const int LOGIN_STATE_NONE = 0;
    public const int LOGIN_STATE_TEMPING = 1;
    public const int LOGIN_STATE_ACCOUNTING = 2;
    public const int LOGIN_STATE_COMPLETE = 3;
    /// <summary>
    /// Scene path of the anchor the panel is parented to; it must exist when CreateGUI runs, or
    /// m_c_anchor.transform throws.
    /// </summary>
    private const string GUI_MAIN_PATH = "ROOT/Anchor_Center";
    private const string RES_MAIN = "GUILogin/LoginPanel";
    /// <summary>
    /// These child paths are relative to the instantiated panel and are looked up once in
    /// CreateGUI; a renamed prefab node makes Find return null and the .gameObject access throw.
    /// </summary>
    private const string GUI_START_BUTTON = "All_Button/StartGame";
    private const string GUI_SERVER_LIST_REQ = "All_Button/YouXiGengXi";
    private const string GUI_ACCOUNT_SAFE = "All_Button/ZhangHao";
    private const string GUI_SOUND = "All_Button/Sound";
    private const string GUI_SERVER_PARENT = "Dats/ServerParent";
    private const string GUI_SERVER_REMEMBER_PARENT = "Dats/RememberParent";
    private const string GUI_SERVER_DEFAULT = "Dats/DefaultServerName";
    private const string GUI_VERSION_INFO = "Dats/Version";
    /// <summary>
    /// Prefab instantiated once per server row; the four names after it are child paths inside that
    /// row.
    /// </summary>
    private const string GUI_SERVER_INFO_RES = "GUILogin/ServerInfo";
    private const string GUI_SERVER_INFO_BACK = "Background";
    private const string GUI_SERVER_INFO_NAME = "Name";
    private const string GUI_SERVER_INFO_STATE_LIGHT = "StateSprite";
    private const string GUI_SERVER_INFO_STATE_TEXT = "StateText";

    private GameObject m_c_anchor;
    private GameObject m_cStartBtn;
    private GameObject m_cCreateUserBtn;
    private GameObject m_cOtherUserBtn;
    private GameObject m_cReqServerList;
    private GameObject m_cAccountSafe;
    private GameObject m_cSound;
    private GameObject m_cServerParent;
    private GameObject m_cServerRememberParent;
    private GameObject m_cDefaultServer;
    private string m_strSelectIP;

    //服务器列表布局参数
    private const int c_iNumX = 4; //根据预制每行个数确定
    private const float c_fOffsetX = 0;
    private const float c_fOffsetY = -60;
    /// <summary>
    /// Local position of the next main-column row; AddServerInfo advances it, and Initialize and
    /// Destory reset it to zero.
    /// </summary>
    private float m_fNextOffsetX;
    private float m_fNextOffsetY;
    private UILabel m_cLabelDefaultServerName;
    /// <summary>
    /// Null means no server is chosen, which makes the start button only show a prompt.
    /// </summary>
    private ServerInfo m_cDefaultServerInfo;   //默认选择的服
    private List<ServerInfo> m_lstServers;  //保存服务器列表
    /// <summary>
    /// Every row GameObject created by AddServerInfo and AddRememberServerInfo, kept so that
    /// SetServerInfos can destroy them before rebuilding.
    /// </summary>
    List<GameObject> m_lstServerListObj = new List<GameObject>();
    // 用于 最近登陆的服务器
    private Vector3 m_vNextRememberServerPos = new Vector3(0, 0, -10);
    /// <summary>
    /// Step between recommended rows; z also steps by -10, so the third row sits at (0, -120, -30).
    /// </summary>
    private Vector3 m_vRememberServerDistance = new Vector3(0, -60, -10);

    /// <summary>
    /// The layer is fixed here at construction, while Initialize only resets the layout cursors.
    /// </summary>
    public GUILogin(GUIManager guiMgr) : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }
    /// <summary>
    /// Resets both layout cursors to the first row position; SetServerInfos and the refresh button
    /// call it again before rows are re-added.
    /// </summary>
    public override void Initialize()
    {
        m_fNextOffsetX = 0;
        m_fNextOffsetY = 0;
        m_vNextRememberServerPos = new Vector3( 0 , 0 , -10 );
    }
    /// <summary>
    /// The body runs only once: the m_cGUIObject check makes later Show calls reuse the existing
    /// panel, so the button handlers are attached a single time.
    /// </summary>
    private void CreateGUI( )
    {
        if( m_cGUIObject != null )
        {
            return;
        }

       
        m_c_anchor = GameObject.Find(GUI_MAIN_PATH);

    
        GameObject res = Resources.Load(RES_MAIN) as GameObject;
        m_cGUIObject = GameObject.Instantiate(res) as GameObject;
        SetParent(m_c_anchor.transform);

        Transform panel = m_cGUIObject.transform;
        m_cStartBtn = panel.Find(GUI_START_BUTTON).gameObject;
        m_cReqServerList = panel.Find(GUI_SERVER_LIST_REQ).gameObject;
        m_cAccountSafe = panel.Find(GUI_ACCOUNT_SAFE).gameObject;
        m_cSound = panel.Find(GUI_SOUND).gameObject;
        m_cServerParent = panel.Find(GUI_SERVER_PARENT).gameObject;
        m_cServerRememberParent = panel.Find(GUI_SERVER_REMEMBER_PARENT).gameObject;
        m_cDefaultServer = panel.Find(GUI_SERVER_DEFAULT).gameObject;
        GameObject versionInfo = panel.Find(GUI_VERSION_INFO).gameObject;
        // Fills the version label from GameGlobal.VERSION after a fixed prefix.
        versionInfo.GetComponent<UILabel>().text = "版本号: " + GameGlobal.VERSION;
        
        m_cLabelDefaultServerName = m_cDefaultServer.GetComponent<UILabel>();
        m_cLabelDefaultServerName.text = string.Empty;
        // Each button gets a GUIComponentEvent whose delegate receives the input info; the
        // handlers below react only to CLICK.
        GUIComponentEvent btnEvent = m_cStartBtn.AddComponent<GUIComponentEvent>();
        btnEvent.AddIntputDelegate(OnStartBtn);

        btnEvent = m_cReqServerList.AddComponent<GUIComponentEvent>();
        btnEvent.AddIntputDelegate(OnReqServerList);

        btnEvent = m_cAccountSafe.AddComponent<GUIComponentEvent>();
        btnEvent.AddIntputDelegate(OnAccountSafe);

        btnEvent = m_cSound.AddComponent<GUIComponentEvent>();
        // The checkbox's current startsChecked value is passed as the delegate's extra argument.
        btnEvent.AddIntputDelegate(OnSound, m_cSound.GetComponent<UICheckbox>().startsChecked);
   
        // Loads the persisted sound flag before applying it; s_iSound == 0 stops the music and
        // disables the sound manager.
        GameGlobal.ReadSoundSetting();
 

        if (GameGlobal.s_iSound == 0)
        {
            Game.Base.Singleton<GameManager>.GetInstance().GetSoundManager().StopBGM();
        	Game.Base.Singleton<GameManager>.GetInstance().GetSoundManager().BEnable = false;
            
        }

        // The checkbox starts checked whenever sound is disabled, including when it was already
        // disabled before this panel was built.
        if (!Game.Base.Singleton<GameManager>.GetInstance().GetSoundManager().BEnable)
        {
            m_cSound.GetComponent<UICheckbox>().startsChecked = true;
        }

        // The account button stays visible only when PLATFORM_TYPE is 4 or 8; for any other value
        // it is deactivated together with its children.
        if( Singleton< PlatformManager >.GetInstance().PLATFORM_TYPE != 4
            && Singleton< PlatformManager >.GetInstance().PLATFORM_TYPE != 8
            )
        {
            m_cAccountSafe.SetActiveRecursively(false);
        }
    }
    /// <summary>
    /// Every Show, not only the first, shows the loading screen and sends a new HTTP server-list
    /// request; the panel then moves back to the origin, undoing the off-screen offset that Hiden
    /// applies.
    /// </summary>
    public override void Show()
    {
        CreateGUI();

        m_cGUIMgr.GetGUILoading().Show();
        HTTPAgent.HTTPServerList();

        SetLocalPos(0f, 0f);

        base.Show();
    }

    /// <summary>
    /// Clears the layout cursors and the selected server, so that after the panel is rebuilt
    /// RefreshDefaultServer reads the saved last login again.
    /// </summary>
    public override void Destory()
    {
        m_fNextOffsetX = 0;
        m_fNextOffsetY = 0;
        m_vNextRememberServerPos = new Vector3( 0 , 0 , -10 );
        m_cDefaultServerInfo = null;
        base.Destory();
    }
    /// <summary>
    /// Hides the panel by moving it far off-screen rather than deactivating it, so its objects and
    /// handlers stay alive; Show puts it back at (0, 0).
    /// </summary>
    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 1048575f);
 
    }
    /// <summary>
    /// Without a selected server this only shows a prompt. Otherwise the server becomes
    /// GameGlobal's login target and is saved as the last login, and StartGame runs its checks.
    /// </summary>
    private void OnStartBtn(GUI_INPUT_INFO info, object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                    if (m_cDefaultServerInfo == null)
                    {
                        Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes(" 请选择服务器! ");
                        return;
                    }
                   
                    GameGlobal.LOGIN_SEVER_ADDRESS = m_cDefaultServerInfo.m_strIp;
                    GameGlobal.LOGIN_SERVER_NAME = m_cDefaultServerInfo.m_strName;
                    GameGlobal.LOGIN_SEVER_PORT = m_cDefaultServerInfo.m_iPort;
                    GameGlobal.SaveLastLoginServer();
                    m_cGUIMgr.GetGUILoading().Show();
                    StartGame(m_cDefaultServerInfo);
                break;
        }
    }
    /// <summary>
    /// Destroys the rows from the previous build, resets the layout cursors and keeps the passed
    /// list, which is sorted in place, so the caller's list is reordered too. Rows with
    /// m_iIsRecommend == 0 go to the main column and all others to the recommended column; indexes
    /// 3, 1, 2, for example, are laid out as 1, 2, 3.
    /// </summary>
    public void SetServerInfos(List<ServerInfo> servers)
    {
        foreach (var obj in m_lstServerListObj)
        {
            GameObject.Destroy(obj);
        }
        m_lstServerListObj.Clear();

        Initialize(); //重置布局位置参数
        m_lstServers = servers;

        m_lstServers.Sort(ServerListSort);
        foreach (var info in m_lstServers)
        {
            if (info.m_iIsRecommend == 0)
            {
                AddServerInfo( info );
            }
            else
            {
                AddRememberServerInfo( info );
            }
        }
        
    }
    
    /// <summary>
    /// Sorts ascending by m_iIndex: a negative result puts server1 first.
    /// </summary>
    int ServerListSort( ServerInfo server1, ServerInfo server2 )
    {
        return server1.m_iIndex - server2.m_iIndex;
    }

    /// <summary>
    /// 刷新默认登陆服务器信息
    /// </summary>
    public void RefreshDefaultServer()
    {
        // Does nothing once a server is selected. Otherwise it reads the last login and scans the
        // whole list without breaking, so if several entries match both IP and name, the last one
        // wins. m_lstServers must already have been set by SetServerInfos.
        if (m_cDefaultServerInfo == null)
        {
            GameGlobal.LoadLastLoginServer();
            bool isExist = false;
            foreach (var info in m_lstServers)
            {
                if (info.m_strIp == GameGlobal.LOGIN_SEVER_ADDRESS && info.m_strName.Equals( GameGlobal.LOGIN_SERVER_NAME ) )
                {
                    isExist = true;
                    m_cDefaultServerInfo = info;
                    m_cLabelDefaultServerName.text = info.m_strName;
                }
            }
            if (!isExist)
            {
                // Fallback is the first entry, in sorted order, whose m_iIsRecommend is exactly 1,
                // although SetServerInfos puts every nonzero value in the recommended column. If
                // no such entry exists, the label is cleared and the selection stays null.
                if (m_lstServers.Count > 0)
                {
                    foreach (var info in m_lstServers)
                    {
                        // 若 缓存没找到，则 重置为 推荐服务器
                        if( info.m_iIsRecommend == 1 )
                        {
                            m_cDefaultServerInfo = info;
                            break;
                        }
                    }

                    if (m_cDefaultServerInfo != null)
                    {
                        m_cLabelDefaultServerName.text = m_cDefaultServerInfo.m_strName;
                    }
                    else
                    {
                        m_cLabelDefaultServerName.text = string.Empty;
                    }
                }
                else
                {
                    m_cDefaultServerInfo = null;
                    m_cLabelDefaultServerName.text = string.Empty;
                }
            }
        }
    }
    /// <summary>
    /// Empties the kept list, destroys the row children under both parents, resets the layout and
    /// requests the list again behind the loading screen.
    /// </summary>
    private void OnReqServerList(GUI_INPUT_INFO info, object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:

                    if (m_lstServers != null)
                    {
                        m_lstServers.Clear();
                    }

                    // Destroy is deferred to the end of the frame, so childCount stays stable and
                    // the index loop reaches every child.
                    for (int i = 0; i < m_cServerParent.transform.childCount; i++)
                    {
                        GameObject obj = m_cServerParent.transform.GetChild(i).gameObject;
                        GameObject.Destroy(obj);
                    }                    
                    
                    for (int i = 0; i < m_cServerRememberParent.transform.childCount; i++)
                    {
                        GameObject obj = m_cServerRememberParent.transform.GetChild(i).gameObject;
                        GameObject.Destroy(obj);
                    }
                    Initialize();
                    m_cGUIMgr.GetGUILoading().Show();
                    HTTPAgent.HTTPServerList();
                break;
        }
    }
    /// <summary>
    /// Opens the account panel obtained from the GUI manager.
    /// </summary>
    private void OnAccountSafe(GUI_INPUT_INFO info, object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                    GUIAccountSafePanel panel = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAccountSafePanel();
                    panel.Show();
                break;
        }
    }

    /// <summary>
    /// Toggles by the stored s_iSound flag, not by the checkbox state. 0 enables the sound manager
    /// and starts BGM_load, while any other value stops the music and disables it. Both branches
    /// persist the new flag immediately.
    /// </summary>
    private void OnSound(GUI_INPUT_INFO info, object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                if (GameGlobal.s_iSound == 0)
                {   Debug.Log("");
                    Game.Base.Singleton<GameManager>.GetInstance().GetSoundManager().BEnable = true;
                    Game.Base.Singleton<GameManager>.GetInstance().GetSoundManager().PlayBGM(1, "BGM_load");
                    GameGlobal.s_iSound = 1;
                    GameGlobal.SaveSoundSetting();
                }
                else
                {
                    Game.Base.Singleton<GameManager>.GetInstance().GetSoundManager().StopBGM();
                    Game.Base.Singleton<GameManager>.GetInstance().GetSoundManager().BEnable = false;
                    GameGlobal.s_iSound = 0;
                    GameGlobal.SaveSoundSetting();
                }
                break;
        }
    }


    /// <summary>
    /// Does nothing before CreateGUI has built the panel. Each row is named after the server IP,
    /// parented under the main column and placed at the current cursor, which then moves 60 units
    /// down, so rows land at y = 0, -60, -120 while x stays 0. The ServerInfo is bound as the click
    /// argument.
    /// </summary>
    public void AddServerInfo(ServerInfo info)
    {
        if (m_cGUIObject == null)
        {
            return;
        }

        GameObject res = Resources.Load(GUI_SERVER_INFO_RES) as GameObject;
        res = GameObject.Instantiate(res) as GameObject;
        GameObject name = res.transform.Find(GUI_SERVER_INFO_NAME).gameObject;
        if (name != null)
        {
            UILabel label = name.GetComponent<UILabel>();
            label.text = info.m_strName;
        }
        res.name = info.m_strIp;
        res.transform.parent = m_cServerParent.transform;
        res.transform.localPosition = new Vector3(m_fNextOffsetX, m_fNextOffsetY, - 10);
        res.transform.localScale = new Vector3(1f, 1f, 1f);
        
        m_fNextOffsetY += c_fOffsetY;

        GUIComponentEvent evt = res.AddComponent<GUIComponentEvent>();
        evt.AddIntputDelegate(OnServerInfoEvent, info);
        
        UISprite back = res.transform.Find(GUI_SERVER_INFO_BACK).GetComponent<UISprite>();
        UISprite sta = res.transform.Find(GUI_SERVER_INFO_STATE_LIGHT).GetComponent<UISprite>();
        UILabel stat = res.transform.Find(GUI_SERVER_INFO_STATE_TEXT).GetComponent<UILabel>();

        // State 0 gets the grey background and light; 1 and 2 get the normal background with
        // different light sprites, colors and texts. Any other value leaves the prefab's defaults.
        switch( info.m_iState )
        {
            case 0:
                back.spriteName = "fuwuqi_quan_grey";
                sta.spriteName = "Hui_se";
                stat.color = NGUITools.ParseColor("c9c3bc", 0);
                stat.text = "维护";
                break;
            case 1:
                back.spriteName = "fuwuqi_quan";
                sta.spriteName = "Lv_se";
                stat.color = NGUITools.ParseColor("b9d8c2", 0);
                stat.text = "畅通";
                break;
            case 2:
                back.spriteName = "fuwuqi_quan";
                sta.spriteName = "Hong_se";
                stat.color = NGUITools.ParseColor("daa78e", 0);
                stat.text = "繁忙";
                break;
        }

        m_lstServerListObj.Add(res);
    }
    
    // 增加 记住的服务器列表
    public void AddRememberServerInfo( ServerInfo info )
    {
        // Builds rows the same way as AddServerInfo, but under the recommended parent, with a
        // Vector3 cursor and OnRememberServerEvent as the handler. It relies on
        // m_cServerRememberParent having been set by CreateGUI.
        GameObject res = Resources.Load(GUI_SERVER_INFO_RES) as GameObject;
        res = GameObject.Instantiate(res) as GameObject;
        GameObject name = res.transform.Find(GUI_SERVER_INFO_NAME).gameObject;
        if (name != null)
        {
            UILabel label = name.GetComponent<UILabel>();
            label.text = info.m_strName;
        }
        res.name = info.m_strIp;
        res.transform.parent = m_cServerRememberParent.transform;
        res.transform.localPosition = m_vNextRememberServerPos;
        res.transform.localScale = new Vector3(1f, 1f, 1f);

            // Adds (0, -60, -10): the first row sits at (0, 0, -10) and the second at (0, -60,
            // -20).
            m_vNextRememberServerPos += m_vRememberServerDistance;

        GUIComponentEvent evt = res.AddComponent<GUIComponentEvent>();
        evt.AddIntputDelegate(OnRememberServerEvent, info);

        UISprite back = res.transform.Find(GUI_SERVER_INFO_BACK).GetComponent<UISprite>();
        UISprite sta = res.transform.Find(GUI_SERVER_INFO_STATE_LIGHT).GetComponent<UISprite>();
        UILabel stat = res.transform.Find(GUI_SERVER_INFO_STATE_TEXT).GetComponent<UILabel>();

        switch( info.m_iState )
        {
            case 0:
                back.spriteName = "fuwuqi_quan_grey";
                sta.spriteName = "Hui_se";
                stat.color = NGUITools.ParseColor("c9c3bc", 0);
                stat.text = "维护";
                break;
            case 1:
                back.spriteName = "fuwuqi_quan";
                sta.spriteName = "Lv_se";
                stat.color = NGUITools.ParseColor("b9d8c2", 0);
                stat.text = "畅通";
                break;
            case 2:
                back.spriteName = "fuwuqi_quan";
                sta.spriteName = "Hong_se";
                stat.color = NGUITools.ParseColor("daa78e", 0);
                stat.text = "繁忙";
                break;
        }

        // Tracked in the same list as the main rows, so one rebuild clears both columns.
        m_lstServerListObj.Add(res);
    }
    
    /// <summary>
    /// arg[0] is the ServerInfo bound when the row was built. State 0 shows error message 3 and
    /// stops; any other state saves the server as the last login and calls StartGame directly,
    /// without changing the selected default.
    /// </summary>
    private void OnServerInfoEvent(GUI_INPUT_INFO eventInfo, object[] arg)
    {
        switch (eventInfo.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                    ServerInfo info = (ServerInfo)arg[0];
                    if (info.m_iState == 0)
                    {
                        string msg = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(3).MessageText;
                        m_cGUIMgr.GetMessage().ShowMessageYes(msg);
                        
                        return;
                    }
                    GameGlobal.LOGIN_SEVER_ADDRESS = info.m_strIp;
                    GameGlobal.LOGIN_SERVER_NAME = info.m_strName;
                    GameGlobal.LOGIN_SEVER_PORT = info.m_iPort;
                    GameGlobal.SaveLastLoginServer();
                    StartGame(info);
                break;
        }
    }

    /// <summary>
    /// Same logic as OnServerInfoEvent, for rows in the recommended column.
    /// </summary>
    private void OnRememberServerEvent( GUI_INPUT_INFO eventInfo , object[] arg )
    {
        switch( eventInfo.m_eType )
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                ServerInfo info = ( ServerInfo )arg[ 0 ];
                if( info.m_iState == 0 )
                {
                    string msg = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage( 3 ).MessageText;
                    m_cGUIMgr.GetMessage().ShowMessageYes( msg );

                    return;
                }
                GameGlobal.LOGIN_SEVER_ADDRESS = info.m_strIp;
                GameGlobal.LOGIN_SERVER_NAME = info.m_strName;
                GameGlobal.LOGIN_SEVER_PORT = info.m_iPort;
                GameGlobal.SaveLastLoginServer();
                StartGame(info);
                break;
        }
    }

    /// <summary>
    /// Checks run in order: an empty login address prompts for a server, no network shows error
    /// message 4, and state 0 shows error message 3. Only when all of them pass is the panel
    /// hidden, the loading screen shown, and the login connection dropped and reopened to the
    /// address and port that the callers set in GameGlobal just before.
    /// </summary>
    private void StartGame(ServerInfo info)
    {
        if (GameGlobal.LOGIN_SEVER_ADDRESS.Equals(string.Empty))
        {
            m_cGUIMgr.GetMessage().ShowMessageYes("请选择服务器");
            return;
        }

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            string msg = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(4).MessageText;
            m_cGUIMgr.GetMessage().ShowMessageYes(msg);
            return;
        }
        if (info.m_iState == 0)
        {
            string msg = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(3).MessageText;
            m_cGUIMgr.GetMessage().ShowMessageYes(msg);
        }
        else
        {
            Hiden();
            m_cGUIMgr.GetGUILoading().Show();
            Singleton<SendAgent>.GetInstance().DisconnectLogin();
            Singleton<SendAgent>.GetInstance().ConnectLogin(GameGlobal.LOGIN_SEVER_ADDRESS, GameGlobal.LOGIN_SEVER_PORT);
        }
    }

    public override bool Update()
    {
        return base.Update();
    }

    /// <summary>
    /// A yes answer signs out through GameManager; a no answer does nothing.
    /// </summary>
    private void OnPressYesNo(bool isYes, object arg)
    {
        if (isYes)
        {
            Game.Base.Singleton <GameManager>.GetInstance().SignOut();         
        }
    }
}
