/*
 * Owns one instance of each property type for a player and passes this role to each of them. init
 * builds them in a fixed order and calls each one's own init, so the getters return null until it
 * has run. Update drives the heartbeat of four of them, base, field, battle and hero, in that
 * order. ROLE is the shortcut for reaching the main player's role through the game manager.
 */
using Game.Base;

public class Role
{
    private BaseProperty m_cBaseProperty;
    private HeroProperty m_cHeroProperty;
    private BuddyProperty m_cBuddyProperty;
    private FieldProperty m_cFieldProperty;
    private BattleProperty m_cBattleProperty;
    private ItemProperty m_cItemProperty;
    private TaskProperty m_cTaskProperty;
    private MailProperty m_cMailProperty;
    private ActiveQuestProperty m_cActiveQuestProperty;

    public Role()
    {

    }

    public void init()
    {
        // Each property gets this role in its constructor; the lists inside a property exist only
        // after its own init call that follows.
        this.m_cBaseProperty = new BaseProperty(this);
        this.m_cBaseProperty.Init();
        this.m_cHeroProperty = new HeroProperty(this);
        this.m_cHeroProperty.init();
        this.m_cBuddyProperty = new BuddyProperty(this);
        this.m_cBuddyProperty.init();
        this.m_cFieldProperty = new FieldProperty(this);
        this.m_cFieldProperty.init();
        this.m_cBattleProperty = new BattleProperty(this);
        this.m_cBattleProperty.init();
        this.m_cItemProperty = new ItemProperty(this);
        this.m_cItemProperty.init();
        this.m_cTaskProperty = new TaskProperty(this);
        this.m_cTaskProperty.init();
        this.m_cMailProperty = new MailProperty(this);
        this.m_cMailProperty.Init();
        this.m_cActiveQuestProperty = new ActiveQuestProperty(this);
        this.m_cActiveQuestProperty.Init();
    }

    public void Update()
    {
        // Base runs first, so buff timers are refreshed before buildings and army timers are
        // checked in the same heartbeat.
        this.m_cBaseProperty.Update();
        this.m_cFieldProperty.Update();
        this.m_cBattleProperty.Update();
        this.m_cHeroProperty.Update();
    }

    public ActiveQuestProperty GetActiveQuestProperty()
    {
        return this.m_cActiveQuestProperty;
    }
    public MailProperty GetMailProperty()
    {
        return this.m_cMailProperty;
    }
    public BaseProperty GetBaseProperty()
    {
        return this.m_cBaseProperty;
    }
    public HeroProperty GetHeroProperty()
    {
        return this.m_cHeroProperty;
    }
    public BuddyProperty GetBuddyProperty()
    {
        return this.m_cBuddyProperty;
    }
    public FieldProperty GetFieldProperty()
    {
        return this.m_cFieldProperty;
    }
    public BattleProperty GetBattleProperty()
    {
        return this.m_cBattleProperty;
    }
    public ItemProperty GetItemProperty()
    {
        return this.m_cItemProperty;
    }
    public TaskProperty GetTaskProperty()
    {
        return this.m_cTaskProperty;
    }
    public static Role ROLE
    {
        get
        {
            // Looked up on every access rather than cached, so it follows whichever role the role
            // manager reports as the main one.
            return Singleton<GameManager>.GetInstance().GetRoleMgr().GetMainRole();
        }
    }
}
