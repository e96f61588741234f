/*
 * Holds the client's process-wide static state: server endpoints, account fields, the selected
 * scene, area, city and fief, and nine monster map slots. Paired Save and Load methods persist
 * parts of it through PlayerPrefs; each Load copies stored values back into the static fields, so
 * a field must be set before its Save and loaded before it is read. Per-character data is keyed by
 * the current role's ID plus LAST_GAME_SERVER_NAME and LAST_GAME_SEVER_ADDRESS, so Role.ROLE and
 * those fields must be ready first. Device, version and server center details are requested from
 * the Android activity through Java calls.
 */
using UnityEngine;

public class GameGlobal
{
    //auth server     
    public const string DIR_SERVER_ADDRESS = "lst.gameserver.example";
    public const string DIR_AUTH_SERVER_ADDERSS = "auth.gameserver.example";
    public const int DIR_SERVER_PORT = 9933;

    //item define.
    public const int TUFEI_ITEM_ID = 52001;
    //universal asset bundle 
    public static AssetBundle ASSETS_BUNDLE = null;

    //abyss 
    public static int ABYSS_MAX_COUNT = 0;
    public static int ABYSS_CUR_COUNT = 0;

    // 加载场景的开始时间
    public static long TIME_START_GAME = 0;

    //game.
    public static int VERSION_CODE = 9;
    public static string VERSION = "V1.1.7";
	public static string IMEI = "windows";
	public static string IMSI = "unknown";
    public static string PHONE = "unknown";
    public static string PHONEMODEL = "unknown";
	public static string SDK = "unknown";    
    public static bool m_bNotic = false;
    public static float PixelSizeAdjustment = 1f;
    public static string HTTP_SERVERCENTER_ADDRESS = "http://servercenter.gameserver.example/";
    public static string HTTP_AUTH_ADDRESS = "http://authserver.gameserver.example/";

    //auth connection info
    public static string LOGIN_SEVER_ADDRESS = string.Empty;
	public static string LOGIN_SERVER_NAME = string.Empty;

	/// <summary>
	/// Starts at the same port as DIR_SERVER_PORT and is replaced by LoadLastLoginServer only when
	/// a saved address exists.
	/// </summary>
	public static int LOGIN_SEVER_PORT = 9933;
    //common assets id
    public static int ASSETS_ID = 1; 
    //account info.
    public static long m_lUserGID = 0;
    //security policy key of  m_lUserGID
    public static long m_lUserKEY = 0;

    /// <summary>
    /// SaveGameAccount writes these two strings to PlayerPrefs as they stand, and LoadGameAccount
    /// reads them back.
    /// </summary>
    public static string m_strUserAccount = string.Empty;    
    public static string m_strPassword = string.Empty;

    //last chosen game server info.
    public static string LAST_GAME_SERVER_NAME = string.Empty;
    /// <summary>
    /// These two fields are part of every per-role PlayerPrefs key below, so changing them switches
    /// which saved monster map and GUI values are read or written.
    /// </summary>
    public static string LAST_GAME_SEVER_ADDRESS = string.Empty;
    public static int LAST_GAME_SEVER_PORT = 9933;

    //monster map data
    public static int[,] m_vecMonsterPos = new int[9, 2];
    /// <summary>
    /// Nine monster map slots: m_vecMonsterPos holds [x, y] per slot and m_vecMonsterMapData holds
    /// a 7x7 grid packed into one long per slot; any slot index outside 0..8 throws.
    /// </summary>
    public static long[] m_vecMonsterMapData = new long[9];

	public static string g_strSelectChatType = null;
    //channel parameter.
    public static string PublishChannel = string.Empty;
    /// <summary>
    /// Persisted under the single key PUBLISH_CHANNEL_MSG by SaveChannelData and LoadChannelData.
    /// </summary>
    public static int PublishChannelMSG = 0;
    /// <summary>
    /// Calls three Java methods on the current Unity player activity, one after another; this
    /// method returns nothing, so their results have to reach the game by other paths.
    /// </summary>
    public static void GetPacketAndPhoneInfo()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("GetActivityMeta");


        AndroidJavaClass jc2 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo2 = jc2.GetStatic<AndroidJavaObject>("currentActivity");
        jo2.Call("GetVersion");


        AndroidJavaClass jc3 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo3 = jc3.GetStatic<AndroidJavaObject>("currentActivity");
        jo3.Call("GetPhoneInfo");
    }
    /// <summary>
    /// Asks the Android activity for server center and auth information through one Java call;
    /// nothing is returned here.
    /// </summary>
    public static void GetServerCenterAndAuth()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("GetServerCenterAndAuth");
    }
    /// <summary>
    /// The address, port and name are saved together so LoadLastLoginServer can restore all three
    /// after checking only the address key.
    /// </summary>
    public static void SaveLastLoginServer()
    {
        Debug.Log("SaveLastLoginServer   LOGIN_SEVER_ADDRESS = " + LOGIN_SEVER_ADDRESS +
            "  LOGIN_SERVER_NAME = " + LOGIN_SERVER_NAME);
        PlayerPrefs.SetString("LOGIN_SEVER_ADDRESS", LOGIN_SEVER_ADDRESS);
        PlayerPrefs.SetInt("LOGIN_SEVER_PORT", LOGIN_SEVER_PORT);
		PlayerPrefs.SetString("LOGIN_SERVER_NAME", LOGIN_SERVER_NAME);
		PlayerPrefs.Save();
    }
    /// <summary>
    /// Leaves the current values untouched when no address has been saved; if the address exists
    /// but the name or port key does not, PlayerPrefs defaults give an empty name and port 0.
    /// </summary>
    public static void LoadLastLoginServer()
    {
        if (PlayerPrefs.HasKey("LOGIN_SEVER_ADDRESS"))
        {
            LOGIN_SEVER_ADDRESS = PlayerPrefs.GetString("LOGIN_SEVER_ADDRESS");
            LOGIN_SERVER_NAME = PlayerPrefs.GetString("LOGIN_SERVER_NAME");
            LOGIN_SEVER_PORT = PlayerPrefs.GetInt("LOGIN_SEVER_PORT");
        }
    }
    /// <summary>
    /// Unlike the other Save and Load methods this pair is instance-level, so callers need a
    /// GameGlobal object even though ASSETS_ID is static.
    /// </summary>
    public void SaveGameAssetsID()
    {

        PlayerPrefs.SetInt("ASSETS_ID", ASSETS_ID);
        PlayerPrefs.Save();        
    }
    public void LoadGameAssetsID()
    {
        if (PlayerPrefs.HasKey("ASSETS_ID"))
        {
            ASSETS_ID = PlayerPrefs.GetInt("ASSETS_ID");                       
        }
        else
        {
            // -1 tells callers that no assets id was ever saved.
            ASSETS_ID = -1;
        }
    }
    public static void SaveUser()
    {
        // The 64-bit id is stored as a string because PlayerPrefs has no long type; LoadUser
        // parses it back.
        PlayerPrefs.SetString("DEVICE_ID", m_lUserGID.ToString());
        PlayerPrefs.Save();
    }
    public static void LoadUser()
    {
        if (PlayerPrefs.HasKey("DEVICE_ID"))
        {
            // long.Parse throws if the stored string is not a valid number.
            GameGlobal.m_lUserGID = long.Parse(PlayerPrefs.GetString("DEVICE_ID"));
        }
    }
    public static void SaveGameAccount()
    {        
        PlayerPrefs.SetString("USER_ACCOUNT_NAME", m_strUserAccount);
        PlayerPrefs.SetString("USER_ACCOUNT_PASSWORD", m_strPassword);
		PlayerPrefs.Save();

    }
    /// <summary>
    /// Missing keys read as empty strings, so a fresh install yields an empty account and password.
    /// </summary>
    public static void LoadGameAccount()
    {
        m_strUserAccount =PlayerPrefs.GetString("USER_ACCOUNT_NAME");
        m_strPassword = PlayerPrefs.GetString("USER_ACCOUNT_PASSWORD");
    }

    public static void SaveLastGameServer()
    {
        
        PlayerPrefs.SetString("LAST_LOGIN_SEVER_ADDRESS", LAST_GAME_SEVER_ADDRESS);
		PlayerPrefs.SetString("LAST_LOGIN_SERVER_NAME", LAST_GAME_SERVER_NAME);
		PlayerPrefs.SetInt("LAST_GAME_SEVER_PORT", LAST_GAME_SEVER_PORT);
        PlayerPrefs.Save();        
    }
    /// <summary>
    /// No HasKey checks here: with nothing saved, name and address become empty strings and the
    /// port becomes 0.
    /// </summary>
    public static void LoadLastGameServer()
    {
		LAST_GAME_SERVER_NAME = PlayerPrefs.GetString("LAST_LOGIN_SERVER_NAME");
		LAST_GAME_SEVER_ADDRESS = PlayerPrefs.GetString("LAST_LOGIN_SEVER_ADDRESS");            
		LAST_GAME_SEVER_PORT = PlayerPrefs.GetInt("LAST_GAME_SEVER_PORT");
    }


    /// <summary>
    /// Resets all nine slots to position (0, 0) with map data 131, the same value
    /// LoadMonsterMapData uses when a slot was never saved, and writes each slot under the current
    /// role and server keys.
    /// </summary>
    public static void ClearMonsterMapData()
    {
        for (int i = 0; i < 9; i++)
        {
            m_vecMonsterPos[i, 0] = 0;
            m_vecMonsterPos[i, 1] = 0;
            m_vecMonsterMapData[i] = 131;
            PlayerPrefs.SetInt(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "MONSTER_MAP_POS_X" + i, m_vecMonsterPos[i, 0]);
            PlayerPrefs.SetInt(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "MONSTER_MAP_POS_Y" + i, m_vecMonsterPos[i, 1]);
            PlayerPrefs.SetString(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "MONSTER_MAP_DATA" + i, m_vecMonsterMapData[i].ToString());
        }
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Packs a 7x7 grid into 49 bits of one long, cell [i, j] at bit i*7+j, then stores the slot in
    /// memory and in PlayerPrefs.
    /// </summary>
    public static void SaveMonsterMapData(int index, int x, int y, int[,] mapData)
    {

        long _sumMapData = 0;
        for (int _sumI = 0; _sumI < 7; _sumI++)
        {
            for (int _sumJ = 0; _sumJ < 7; _sumJ++)
            {
                // Cells are ORed at their shift, so only values 0 or 1 stay separate; for example
                // mapData[2, 3] = 1 sets bit 17 (2*7+3), and the highest bit used is 48 for cell
                // [6, 6].
                _sumMapData |= ((long)(mapData[_sumI, _sumJ]) << (_sumI * 7 + _sumJ));
            }
        }
        m_vecMonsterPos[index, 0] = x;
        m_vecMonsterPos[index, 1] = y;
        m_vecMonsterMapData[index] = _sumMapData;
        PlayerPrefs.SetInt(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "MONSTER_MAP_POS_X" + index, m_vecMonsterPos[index, 0]);
        PlayerPrefs.SetInt(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "MONSTER_MAP_POS_Y" + index, m_vecMonsterPos[index, 1]);
        PlayerPrefs.SetString(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "MONSTER_MAP_DATA" + index, m_vecMonsterMapData[index].ToString());
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Same as the grid overload, but takes an already packed long and stores it unchanged.
    /// </summary>
    public static void SaveMonsterMapData(int index, int x, int y, long mapData)
    {
        m_vecMonsterPos[index, 0] = x;
        m_vecMonsterPos[index, 1] = y;
        m_vecMonsterMapData[index] = mapData;
        PlayerPrefs.SetInt(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "MONSTER_MAP_POS_X" + index, m_vecMonsterPos[index, 0]);
        PlayerPrefs.SetInt(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "MONSTER_MAP_POS_Y" + index, m_vecMonsterPos[index, 1]);
        PlayerPrefs.SetString(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "MONSTER_MAP_DATA" + index, m_vecMonsterMapData[index].ToString());
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Each of the three values per slot falls back on its own when missing: 0 for x and y, 131 for
    /// map data, matching ClearMonsterMapData.
    /// </summary>
    public static void LoadMonsterMapData()
    {
        for (int i = 0; i < 9; i++)
        {
            if (PlayerPrefs.HasKey(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "MONSTER_MAP_POS_X" + i))
            {
                m_vecMonsterPos[i, 0] = PlayerPrefs.GetInt(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "MONSTER_MAP_POS_X" + i);
            }
            else
            {
                m_vecMonsterPos[i, 0] = 0;
            }
            if (PlayerPrefs.HasKey(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "MONSTER_MAP_POS_Y" + i))
            {
                m_vecMonsterPos[i, 1] = PlayerPrefs.GetInt(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "MONSTER_MAP_POS_Y" + i);
            }
            else
            {
                m_vecMonsterPos[i, 1] = 0;
            }
            if (PlayerPrefs.HasKey(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "MONSTER_MAP_DATA" + i))
            {

                // Map data is kept as a string because PlayerPrefs cannot hold a long; long.Parse
                // throws on a malformed value.
                m_vecMonsterMapData[i] = long.Parse(PlayerPrefs.GetString(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "MONSTER_MAP_DATA" + i));
            }
            else
            {
                m_vecMonsterMapData[i] = 131;
            }

        }
    }

    public static void LoadChannelData()
    {
        if (PlayerPrefs.HasKey("PUBLISH_CHANNEL_MSG"))
        {
            PublishChannelMSG = PlayerPrefs.GetInt("PUBLISH_CHANNEL_MSG");
        }        
    }
    /// <summary>
    /// Together with LoadChannelData, which keeps the in-memory value when the key is missing.
    /// </summary>
    public static void SaveChannelData()
    {
        PlayerPrefs.SetInt("PUBLISH_CHANNEL_MSG", PublishChannelMSG);
        PlayerPrefs.Save();
    }



     public static void SaveSoundSetting()
     {
        PlayerPrefs.SetInt("SoundOpen", s_iSound);
        PlayerPrefs.Save();
     }

     /// <summary>
     /// Keeps the default s_iSound of 1 when no setting has been saved.
     /// </summary>
     public static void ReadSoundSetting()
     {
         if (PlayerPrefs.HasKey("SoundOpen"))
         {
             s_iSound = PlayerPrefs.GetInt("SoundOpen");
         }
     }


 

    /// <summary>
    /// These defaults match ResetGUI; -1 marks no area, city, fief or army selected.
    /// </summary>
    static private int s_iCurrentScene = 1;
    static private int s_iCurrentArea = -1;
    static private int s_iCurrentCity = -1;
    static private long s_lCurrentFief = -1;
    static private long s_iCurrentArmyID = -1;
    public static int s_iSound = 1;

    /// <summary>
    /// Writes the four location values under role and server keys without calling PlayerPrefs.Save,
    /// and skips everything when no role is loaded.
    /// </summary>
    public static void SaveGUI()
    {
        if (Role.ROLE == null)
        {
            return;
        }
        PlayerPrefs.SetInt(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "CurrentScene", s_iCurrentScene);
        PlayerPrefs.SetInt(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "CurrentArea", s_iCurrentArea);
        PlayerPrefs.SetInt(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "CurrentCity", s_iCurrentCity);
        // The fief id is a long, so it goes in as a string under the suffix CurrentField, which
        // LoadGUI reads.
        PlayerPrefs.SetString(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "CurrentField", s_lCurrentFief.ToString());
        Debug.Log("GameGlobal SaveGUI: " + s_iCurrentScene + "  " + s_iCurrentArea + "  " + s_iCurrentCity + " " + s_lCurrentFief);
    }

    public static void ResetGUI()
    {
        s_iCurrentScene = 1;
        s_iCurrentArea = -1;
        s_iCurrentCity = -1;
        s_lCurrentFief = -1;
    }

    public static void LoadGUI()
    {
        if (Role.ROLE == null)
        {
            return;
        }
        // A missing key gives -1 for every value, including the scene, while ResetGUI uses 1 for
        // the scene.
        s_iCurrentScene = PlayerPrefs.HasKey(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "CurrentScene") ? PlayerPrefs.GetInt(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "CurrentScene") : -1;
        s_iCurrentArea = PlayerPrefs.HasKey(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "CurrentArea") ? PlayerPrefs.GetInt(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "CurrentArea") : -1;
        s_iCurrentCity = PlayerPrefs.HasKey(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "CurrentCity") ? PlayerPrefs.GetInt(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "CurrentCity") : -1;
        // long.Parse throws if the stored fief string is not numeric.
        s_lCurrentFief = PlayerPrefs.HasKey(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "CurrentField") ? long.Parse(PlayerPrefs.GetString(Role.ROLE.GetBaseProperty().ID + LAST_GAME_SERVER_NAME + LAST_GAME_SEVER_ADDRESS + "CurrentField")) : -1;
        Debug.Log("GameGlobal LoadGUI: " + s_iCurrentScene + "  " + s_iCurrentArea + "  " + s_iCurrentCity);

    }

    static public int CurrentScene
    {
        get { return s_iCurrentScene; }
        set { s_iCurrentScene = value; }
    }

    static public int CurrentArea
    {
        get { return s_iCurrentArea; }
        set { s_iCurrentArea = value; }
    }

    static public long CurrentFief
    {
        get
        {
            // When the fief is still -1, the getter falls back to the unscoped CurrentFief key
            // written by the setter, not the role-scoped CurrentField key that SaveGUI writes.
            if (-1 == s_lCurrentFief && PlayerPrefs.HasKey("CurrentFief"))
            {
                s_lCurrentFief = long.Parse(PlayerPrefs.GetString("CurrentFief"));
            }

            return s_lCurrentFief;
        }
        set
        {
            s_lCurrentFief = value;
            // Only real selections are persisted; setting -1 clears the in-memory value but leaves
            // the stored CurrentFief key as it was.
            if (-1 != s_lCurrentFief)
            {
                PlayerPrefs.SetString("CurrentFief", s_lCurrentFief.ToString());
                PlayerPrefs.Save();
            }
        }
    }
    static public long CurrentArmyID
    {
        get { return s_iCurrentArmyID; }
        set { s_iCurrentArmyID = value; }
    }

    static public int CurrentCityID
    {
        get { return s_iCurrentCity; }
        set { s_iCurrentCity = value; }
    }


    /// <summary>
    /// Sets the BAG_GUIDE flag to 1, and ResetBagGuide sets it back to 0; neither is read in this
    /// class.
    /// </summary>
    public static void SaveBagGuide()
    {
        PlayerPrefs.SetInt("BAG_GUIDE", 1);
        PlayerPrefs.Save();
    }

    public static void ResetBagGuide()
    {
        PlayerPrefs.SetInt("BAG_GUIDE", 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The enum member name is the PlayerPrefs key, so renaming a NotiFictionType member makes
    /// earlier saved states unreachable.
    /// </summary>
    public static void SaveNotification(NotiFictionType type, int state)
    {
        PlayerPrefs.SetInt(type.ToString(), state);
        PlayerPrefs.Save();
    }

    public static int LoadNotification(NotiFictionType type)
    {
        if (PlayerPrefs.HasKey(type.ToString()))
        {
            return PlayerPrefs.GetInt(type.ToString());
        }
        // -1 means no state was ever saved for this type.
        return -1;
    }

    public static void ClearNotification()
    {
        // Walks every integer from 0 up to MAX_NOTIFICATION and casts it to the enum, so the keys
        // found are those of members whose values lie in that range.
        int count = (int)(NotiFictionType.MAX_NOTIFICATION);
        for (int i = 0; i < count; ++i)
        {
            if (PlayerPrefs.HasKey(((NotiFictionType)(i)).ToString()))
            {
                // Deleted keys are not followed by PlayerPrefs.Save here.
                PlayerPrefs.DeleteKey(((NotiFictionType)(i)).ToString());
            }
        }
    }

    /// <summary>
    /// 保存作战计划
    /// </summary>
    public static long[] Abyss_Deploy_Armys = new long[5];
        
    public static bool debugMode = false;
}
