/*
 * Queues hero level-up notices and turns each into an NGUI message that fades in and out under the
 * top anchor. Callers record a hero's stats from before the level-up with AddHeroInfo and can test
 * Check for pending entries. Show then builds one message per queued hero that has no message on
 * screen yet, and empties the queue. Each message shows the recorded old values next to the hero's
 * current values. Update sets each panel's alpha from the message's age and destroys the message
 * when it expires. The two dictionaries keyed by hero id hold the live objects and their start
 * times, and they must stay in step.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Game.Base;
using Game.Utili;

public class GUIHeroLevelUpMessage : GUIBase
{
    const string GUI_ROOT = "ROOT/Anchor_Top";
    const string RES_MAIN = "GUIHero/GUIHeroLevelUpMessage";

    const string HERO_ICON_PATH = "Icon";
    const string HERO_NAME_PATH = "Name";
    const string HERO_LEVEL_PATH = "Level";
    const string HERO_STR_PATH = "Strength";
    const string HERO_INT_PATH = "Intelligence";
    const string HERO_LED_PATH = "Leader";

    GameObject m_cRoot = null;
    GameObject m_cResHeroUpMsg = null;

    /// <summary>
    /// Number of queued entries that Show walks; AddHeroInfo sets it to the list length.
    /// </summary>
    int m_iNum = 0;

    /// <summary>
    /// First message position; each further one is offset by HERO_DISTANCE, so the second lands at
    /// y = -130 and the third at y = -200.
    /// </summary>
    Vector3 HERO_BASE_POS = new Vector3(0, -60, -1600);
    Vector3 HERO_DISTANCE = new Vector3(0, -70, 0);
    float HERO_ALPHA_STEP = 0.05f;
    /// <summary>
    /// Seconds since a message was created: it fades in until 1, stays full until 3, fades out
    /// until 4, and is removed after that.
    /// </summary>
    float HERO_MSG_SHOW_IN_TIME = 1.0f;
    float HERO_MSG_SHOW_ING_TIME = 3.0f;
    float HERO_MSG_SHOW_OUT_TIME = 4.0f;

    /// <summary>
    /// Parallel lists: entry i of each list belongs to the same queued hero and holds that hero's
    /// values from before the level-up.
    /// </summary>
    private List<long> m_lstHeroID = new List<long>();
    private List<int> m_lstHeroLevel = new List<int>();
    private List<int> m_lstHeroSTR = new List<int>();
    private List<int> m_lstHeroINT = new List<int>();
    private List<int> m_lstHeroLED = new List<int>();

    /// <summary>
    /// Both maps are keyed by hero id, and Update removes an id from both together.
    /// </summary>
    private Dictionary<long, GameObject> m_mapHeroLevelUpMsg = new Dictionary<long, GameObject>();
    private Dictionary<long, float> m_mapHeroMsgTime = new Dictionary<long, float>();

   	public GUIHeroLevelUpMessage(GUIManager guiMgr)
        :base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_MESSAGE;
    }
    
    public override void Initialize()
    {
    }
    
    public override void Destory()
    {
        base.Destory();
    }
    
    /// <summary>
    /// The anchor and prefab are resolved once, on first use. A hero whose message is still visible
    /// is skipped, so a second level-up during that message's lifetime gives no new message. After
    /// the queue is cleared, all live messages are restacked in the map's enumeration order.
    /// </summary>
    public override void Show()
    {
        if (m_cRoot == null)
        {
            m_cRoot = GameObject.Find(GUI_ROOT);
            m_cResHeroUpMsg = Resources.Load(RES_MAIN) as GameObject;
        }

        for (int i = 0; i < m_iNum; ++i)
        {
            long id = m_lstHeroID[i];
            if (!m_mapHeroLevelUpMsg.ContainsKey(id))
            {
                CreateHeroUpMsgObj(i);
            }
        }

        m_lstHeroID.Clear();
        m_lstHeroLevel.Clear();
        m_lstHeroSTR.Clear();
        m_lstHeroINT.Clear();
        m_lstHeroLED.Clear();

        int index = 0;
        foreach (long id in m_mapHeroLevelUpMsg.Keys)
        {
            GameObject obj = m_mapHeroLevelUpMsg[id];
            obj.transform.localPosition = HERO_BASE_POS + HERO_DISTANCE * (index++);  
        }
    }

    /// <summary>
    /// Old values come from the queue lists and new values from the hero's current properties, so
    /// the hero data must already reflect the level-up when Show runs. The panel starts at alpha
    /// 0.1, and its creation time is stored for Update.
    /// </summary>
    GameObject CreateHeroUpMsgObj(int index)
    {
        long hero_id = m_lstHeroID[index];
        Hero SelectedHero = Role.ROLE.GetHeroProperty().GetHero(hero_id);

        int STR = m_lstHeroSTR[index];
        int INT = m_lstHeroINT[index];
        int LED = m_lstHeroLED[index];
        int level = m_lstHeroLevel[index];
        string name = SelectedHero.Name;

        GameObject obj = UnityEngine.Object.Instantiate(m_cResHeroUpMsg) as GameObject;
        obj.transform.parent = m_cRoot.transform;
        obj.transform.localScale = Vector3.one;

        UIPanel panel = obj.GetComponent<UIPanel>();
        panel.alpha = 0.1f;

        // Dictionary.Add throws on a duplicate id; Show checks ContainsKey before calling here.
        m_mapHeroLevelUpMsg.Add(hero_id, obj);
        m_mapHeroMsgTime.Add(hero_id, GameGUIUtility.GameRunTime());

        UILabel mHeroName = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, HERO_NAME_PATH);
        UILabel mStrText = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, HERO_STR_PATH);
        UILabel mIntText = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, HERO_INT_PATH);
        UILabel mLevelText = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, HERO_LEVEL_PATH);
        UILabel mLeadText = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, HERO_LED_PATH);

        UISprite mHeroIcon = GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(obj, HERO_ICON_PATH);

        mHeroName.text = SelectedHero.GetHeroQualityColor() + name;
        mHeroName.effectColor = Hero.GetHeroQualityOutLineColor(SelectedHero.Quality);
        // Each line reads "old -> new", with the new value after NGUI's bracketed color tag.
        mStrText.text = STR.ToString() + " -> [719970]" + SelectedHero.Strength.ToString(); ;
        mIntText.text = INT.ToString() + " -> [719970]" + SelectedHero.Intelligence.ToString();
        mLevelText.text = level + " -> [719970]" + SelectedHero.Level.ToString();
        mLeadText.text = LED.ToString() + " -> [719970]" + SelectedHero.Leader.ToString();
        
        GameGUIUtility.GUISetHeroIconMiddle(mHeroIcon, SelectedHero.Icon, SelectedHero.TableID == 1000);

        return obj;
    }

    public bool Check()
    {
        if (m_lstHeroID.Count > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Only the first report per hero id is kept until the queue is cleared, so the earliest old
    /// values win and later duplicates are dropped.
    /// </summary>
    public void AddHeroInfo(long id, int level, int STR, int INT, int LED)
    {
        bool found = false;

        for(int i = 0; i < m_lstHeroID.Count; ++i)
        {
            if (m_lstHeroID[i] == id)
            {
                found = true;
                break;
            }
        }

        if (!found)
        {
            m_lstHeroID.Add(id);
            m_lstHeroLevel.Add(level);
            m_lstHeroSTR.Add(STR);
            m_lstHeroINT.Add(INT);
            m_lstHeroLED.Add(LED);
            m_iNum = m_lstHeroID.Count;
        }
    }

    public override void Hiden()
    {
        this.SetLocalPos(Vector3.one * 0xFFFFFF);
        base.Hiden();
    }

    /// <summary>
    /// A click empties the queue and hides the panel; messages already live in the maps are left
    /// for Update to expire.
    /// </summary>
    void OnClose(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_iNum = 0;

            m_lstHeroID.Clear();
            m_lstHeroINT.Clear();
            m_lstHeroLED.Clear();
            m_lstHeroSTR.Clear();
            m_lstHeroLevel.Clear();

            Hiden();
        }
    }

    /// <summary>
    /// Alpha moves by a fixed step on each call rather than each second: from the 0.1 start, 18
    /// calls reach 1.0. Expired ids are collected first and removed after the loop, because a
    /// dictionary cannot be changed while its keys are being enumerated.
    /// </summary>
    public override bool Update()
    {
        List<long> end_ids = new List<long>();

        foreach (long hero_id in m_mapHeroLevelUpMsg.Keys)
        {

            GameObject obj = m_mapHeroLevelUpMsg[hero_id];
            float start_time = m_mapHeroMsgTime[hero_id];
            float pass_time = GameGUIUtility.GameRunTime() - start_time;

            if (pass_time < HERO_MSG_SHOW_IN_TIME)
            {
                UIPanel panel = obj.GetComponent<UIPanel>();
                panel.alpha += HERO_ALPHA_STEP;                
            }
            else if (pass_time < HERO_MSG_SHOW_ING_TIME)
            {
                UIPanel panel = obj.GetComponent<UIPanel>();
                panel.alpha = 1.0f;
            }
            else if (pass_time < HERO_MSG_SHOW_OUT_TIME)
            {
                UIPanel panel = obj.GetComponent<UIPanel>();
                panel.alpha -= HERO_ALPHA_STEP;
            }
            else
            {
                end_ids.Add(hero_id);
            }
        }

        foreach (long hero_id in end_ids)
        {
            GameObject obj = m_mapHeroLevelUpMsg[hero_id];

            m_mapHeroLevelUpMsg.Remove(hero_id);
            m_mapHeroMsgTime.Remove(hero_id);

            UnityEngine.Object.Destroy(obj);
        }

        end_ids.Clear();

        return base.Update();
    }
}
