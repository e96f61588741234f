/*
 * Shows the player's VIP panel: name, big hero icon, VIP badge, experience bar, the experience
 * threshold for each level, and gold that can be claimed back. Callers set IVIPExp, IReturnGold,
 * StrDes1 and StrDes2 before Show. Show builds the GUI once through CreateGUI and copies those
 * values into labels, and nothing redraws them until Show runs again. The badge level is looked up
 * in the VIP table from the experience value, not read from IVIPLevel. Both buttons send server
 * requests and show the loading overlay.
 */
using UnityEngine;

public class TagVIPRole : GUIBase
{
    const string RES_MAIN = "GUIVip/TagVIPRole";

        const string GUI_BTN_BUY_GOLD = "Buttons/BuyGold";
        const string GUI_BTN_GET_RETURN_GOLD = "Buttons/GetReturnGold";
        
        const string GUI_LABEL_DESC1 = "Dats/Desc1";
        const string GUI_LABEL_DESC2 = "Dats/Desc2";
        const string GUI_LABEL_EXP = "Dats/VipExp";
        const string GUI_LABEL_NAME = "Dats/Name";
        const string GUI_LABEL_RETURN_GOLD = "Dats/ReturnGold";
        const string GUI_LABEL_VIP = "Dats/VIP";

        const string GUI_SPRITE_ICON = "Dats/Icon";
        const string GUI_SPRITE_VIP_SHOW = "Dats/VipShow";

        const string GUI_SLIDER_EXP = "Dats/Exp";

        GameObject m_cBtnGetReturnGold = null;

        UILabel m_cLabelDesc1 = null;
        UILabel m_cLabelDesc2 = null;
        UILabel m_cLabelVipExp = null;
        UILabel m_cLabelName = null;
        UILabel m_cLabelReturnGold = null;
        
        /// <summary>
        /// Holds one label per VIP level 1..6, found as "Dats/VIP1" through "Dats/VIP6". Show
        /// writes each level's experience threshold into it.
        /// </summary>
        UILabel[] m_lstLabelVIP = null;

        UISprite m_cSpriteIcon = null;
        UISprite m_cSpriteVipShow = null;

        UISlider m_cSliderExp = null;

        /// <summary>
        /// The properties below only store these values. They appear on screen at the next Show.
        /// </summary>
        int m_iVIPLevel;
        int m_iVIPExp;
        int m_iReturnGold;
        
        string m_strDes1;
        string m_strDes2;

        public TagVIPRole(GUIManager guiMgr)
            : base(guiMgr)
        {

        }
        public int IVIPLevel
        {
            get
            {
                return m_iVIPLevel;
            }
            set
            {
                m_iVIPLevel = value;
            }
        }
        public int IVIPExp
        {
            get
            {
                return m_iVIPExp;
            }
            set
            {
                m_iVIPExp = value;
            }
        }
        public int IReturnGold
        {
            get
            {
                return m_iReturnGold;
            }
            set
            {
                m_iReturnGold = value;
            }
        }
        public string StrDes1
        {
            get
            {
                return m_strDes1;
            }
            set
            {
                m_strDes1 = value;
            }
        }
        public string StrDes2
        {
            get
            {
                return m_strDes2;
            }
            set
            {
                m_strDes2 = value;
            }
        }
        public override void Initialize()
        {
        }

        private void CreateGUI()
        {
            if (m_cGUIObject != null && m_cGUIObject != null)
            {
                return;
            }
            // Loads and instantiates the prefab from Resources. Later calls return early while
            // this object exists.
            m_cGUIObject = (GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject);

            GameObject btnBuyGold = m_cGUIObject.transform.Find(GUI_BTN_BUY_GOLD).gameObject;
            m_cBtnGetReturnGold = m_cGUIObject.transform.Find(GUI_BTN_GET_RETURN_GOLD).gameObject;

            m_cLabelDesc1 = m_cGUIObject.transform.Find(GUI_LABEL_DESC1).GetComponent<UILabel>();
            m_cLabelDesc2 = m_cGUIObject.transform.Find(GUI_LABEL_DESC2).GetComponent<UILabel>();
            m_cLabelVipExp = m_cGUIObject.transform.Find(GUI_LABEL_EXP).GetComponent<UILabel>();
            m_cLabelName = m_cGUIObject.transform.Find(GUI_LABEL_NAME).GetComponent<UILabel>();
            m_cLabelReturnGold = m_cGUIObject.transform.Find(GUI_LABEL_RETURN_GOLD).GetComponent<UILabel>();

            // The count is fixed at six labels. Show fills exactly six of them and reads VIP table
            // entries 1..6.
            m_lstLabelVIP = new UILabel[6];
            for (int i = 0; i < m_lstLabelVIP.Length; i++)
            {
                m_lstLabelVIP[i] = m_cGUIObject.transform.Find(GUI_LABEL_VIP + (i + 1)).GetComponent<UILabel>();
            }

            m_cSpriteIcon = m_cGUIObject.transform.Find(GUI_SPRITE_ICON).GetComponent<UISprite>();
            m_cSpriteVipShow = m_cGUIObject.transform.Find(GUI_SPRITE_VIP_SHOW).GetComponent<UISprite>();

            m_cSliderExp = m_cGUIObject.transform.Find(GUI_SLIDER_EXP).GetComponent<UISlider>();

            GUIComponentEvent evenComponent;
            evenComponent = m_cBtnGetReturnGold.AddComponent<GUIComponentEvent>();
            evenComponent.AddIntputDelegate(OnGetReturnGold);

            evenComponent = btnBuyGold.AddComponent<GUIComponentEvent>();
            evenComponent.AddIntputDelegate(OnBuyExp);
        }

        public override void Show()
        {
            CreateGUI();
            m_cLabelDesc1.text = m_strDes1;
            m_cLabelDesc2.text = m_strDes2;

            string tempStr = GAMESTRING.STRING(2504);
            // Each label is a localized prefix from GAMESTRING followed by the raw number.
            m_cLabelVipExp.text = tempStr + m_iVIPExp;
            m_cLabelName.text = Role.ROLE.GetBaseProperty().RoleName;
            tempStr = GAMESTRING.STRING(2505);
            m_cLabelReturnGold.text = tempStr + m_iReturnGold;

            // Takes the player's hero. This throws if the role has no such hero.
            Hero hero = Role.ROLE.GetHeroProperty().GetHero_Quality(GAME_DEFINE.HERO_QUALITY_PLAYER)[0];
            Game.Utili.GameGUIUtility.GUISetHeroIconBig(m_cSpriteIcon, hero.Icon, true);

            // Finds the table row that matches the current experience. Level 0 hides the badge;
            // any other level shows the sprite named "vip" plus that level, for example "vip3".
            VipTable curVipTable = Game.Base.Singleton<VipTableManager>.GetInstance().GetCurVipTable(m_iVIPExp);
            if (curVipTable.ILevel == 0)
            {
                m_cSpriteVipShow.enabled = false;
            }
            else
            {
                m_cSpriteVipShow.enabled = true;
                m_cSpriteVipShow.spriteName = "vip" + curVipTable.ILevel;
            }
            
            VipTable lastVipTable = Game.Base.Singleton<VipTableManager>.GetInstance().LstVipTable[Game.Base.Singleton<VipTableManager>.GetInstance().LstVipTable.Count - 1];
            // Scales the bar against the experience of the last table row, the top level's
            // threshold. With 500 experience and a top threshold of 2000, the bar shows 0.25.
            m_cSliderExp.sliderValue = (float)m_iVIPExp / lastVipTable.IExp;
            Debug.Log("m_cSliderExp.sliderValue = " + m_cSliderExp.sliderValue +"   " + lastVipTable.IExp);

            for (int i = 0; i < 6; i++)
            {
                // Requires at least seven table rows. Entry 0 is skipped, and entries 1..6 fill
                // the six labels, each threshold wrapped in parentheses, for example "(100)".
                m_lstLabelVIP[i].text = "(" + Game.Base.Singleton<VipTableManager>.GetInstance().LstVipTable[i + 1].IExp.ToString() + ")";
            }

            // Enables the claim button only when there is gold to claim back.
            Game.Utili.GameGUIUtility.SetRedImageButtonEnable(m_cBtnGetReturnGold, m_iReturnGold == 0 ? false : true);

            base.Show();
        }

        public override void Hiden()
        {
            // Hides the panel by moving it to (10000, 10000, 10000). The built GUI is kept, so the
            // next Show reuses it.
            SetLocalPos(Vector3.one * 10000);
            base.Hiden();
        }

        public override void Destory()
        {
            base.Destory();
        }

        public override bool Update()
        {
            return base.Update();
        }


        //////////////////////////

        void OnGetReturnGold(GUI_INPUT_INFO info, object[] arg)
        {
            if (info.m_eType != GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
                return;

            // Shows the loading overlay and sends the claim request. This handler does not change
            // any labels itself.
            m_cGUIMgr.GetGUILoading().Show();
            Game.Base.Singleton<SendAgent>.GetInstance().VIPGetGoldReturn();      
        }

        void OnBuyExp(GUI_INPUT_INFO info, object[] arg)
        {
            if (info.m_eType != GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
                return;

            // Requests the recharge rate, shows the loading overlay and hides the VIP window that
            // the GUI manager holds.
            Game.Base.Singleton<SendAgent>.GetInstance().ReqRechargeRate();
            m_cGUIMgr.GetGUILoading().Show();
            m_cGUIMgr.GetGUIVip().Hiden();
        }
    }
